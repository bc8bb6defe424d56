/*
 * Stand-in for user32.dll (Windows): the functions the program imports.
 * GetDC/GetWindowDC give a memory-held DC naming the X window (under Mono a Control.Handle is the
 * X window id; NULL means the screen), which gdi32's BitBlt reads. X11 cannot blend a window per
 * pixel, so UpdateLayeredWindow gives the window's top-level X window an empty shape (bounding and
 * input): the layered window shows nothing rather than an opaque box. ShowWindow, HideCaret and
 * SendMessage return without effect.
 */
#include <stdlib.h>
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/extensions/shape.h>
#include "stubdc.h"

static Display *dpy;

static Display *display(void)
{
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    return dpy;
}

StubDC *GetWindowDC(void *hwnd)
{
    StubDC *dc = calloc(1, sizeof(StubDC));
    dc->kind = STUBDC_WINDOW;
    dc->window = (unsigned long)(uintptr_t)hwnd;
    return dc;
}

StubDC *GetDC(void *hwnd)
{
    return GetWindowDC(hwnd);
}

int ReleaseDC(void *hwnd, StubDC *hdc)
{
    (void)hwnd;
    if (!hdc || hdc->kind != STUBDC_WINDOW)
        return 0;
    hdc->kind = 0;
    free(hdc);
    return 1;
}

int UpdateLayeredWindow(void *hwnd, void *hdcDst, void *pptDst, void *psize, void *hdcSrc,
                        void *pptSrc, unsigned int crKey, void *pblend, unsigned int flags)
{
    Display *d = display();
    Window w = (Window)(uintptr_t)hwnd, root, parent, *children;
    unsigned int n;
    int ev, er;
    (void)hdcDst; (void)pptDst; (void)psize; (void)hdcSrc; (void)pptSrc; (void)crKey;
    (void)pblend; (void)flags;

    if (!d || !w || !XShapeQueryExtension(d, &ev, &er))
        return 0;
    /* Climb to the top-level window: the one whose parent is the root. */
    for (;;) {
        if (!XQueryTree(d, w, &root, &parent, &children, &n))
            return 0;
        if (children)
            XFree(children);
        if (parent == root || parent == 0)
            break;
        w = parent;
    }
    XShapeCombineRectangles(d, w, ShapeBounding, 0, 0, NULL, 0, ShapeSet, Unsorted);
    XShapeCombineRectangles(d, w, ShapeInput, 0, 0, NULL, 0, ShapeSet, Unsorted);
    XSync(d, False);
    return 1;
}

int ShowWindow(void *hwnd, int cmd)
{
    (void)hwnd; (void)cmd;
    return 0;
}

int HideCaret(void *hwnd)
{
    (void)hwnd;
    return 1;
}

intptr_t SendMessageW(void *hwnd, unsigned int msg, uintptr_t wparam, intptr_t lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}

intptr_t SendMessageA(void *hwnd, unsigned int msg, uintptr_t wparam, intptr_t lparam)
{
    return SendMessageW(hwnd, msg, wparam, lparam);
}
