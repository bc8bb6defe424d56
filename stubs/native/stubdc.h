/*
 * Shared by the user32 and gdi32 stand-ins (libuser32.so, libgdi32.so): what a device context
 * handle (HDC) points to. A window DC (GetDC, GetWindowDC) names an X window, 0 meaning the whole
 * screen; a memory DC (CreateCompatibleDC) holds the object selected into it.
 */
#ifndef STUBDC_H
#define STUBDC_H

#define STUBDC_WINDOW 0x43445701
#define STUBDC_MEMORY 0x43444d01

typedef struct {
    int kind;
    unsigned long window;
    void *selected;
} StubDC;

#endif
