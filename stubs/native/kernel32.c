/*
 * Stand-in for kernel32.dll (Windows): the few functions the program imports.
 * LocalAlloc/LocalFree are calloc/free, LoadLibrary is dlopen.
 */
#include <stdlib.h>
#include <dlfcn.h>

void *LocalAlloc(unsigned int flags, int size)
{
    (void)flags;
    return calloc(1, size > 0 ? (size_t)size : 1);
}

void *LocalFree(void *p)
{
    free(p);
    return NULL;
}

void *LoadLibraryA(const char *name)
{
    return dlopen(name, RTLD_LAZY);
}

void *LoadLibrary(const char *name)
{
    return LoadLibraryA(name);
}
