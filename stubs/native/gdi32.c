/*
 * Stand-in for gdi32.dll (Windows): the GDI functions the program imports.
 * DCs and DIB sections live in memory; GetDeviceCaps(LOGPIXELSX/Y) gives the X display's DPI;
 * BitBlt from a window DC into a DIB section selected in a memory DC copies that X window's pixels
 * (XGetImage). DeleteObject of a handle not made here (Mono's Bitmap.GetHbitmap gives a libgdiplus
 * bitmap) hands it back to libgdiplus (GdipDisposeImage).
 */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <dlfcn.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include "stubdc.h"

#define LOGPIXELSX 88
#define LOGPIXELSY 90
#define SRCCOPY 0x00CC0020

typedef struct {
    uint32_t biSize;
    int32_t biWidth;
    int32_t biHeight;
    uint16_t biPlanes;
    uint16_t biBitCount;
    uint32_t biCompression, biSizeImage;
    int32_t biXPelsPerMeter, biYPelsPerMeter;
    uint32_t biClrUsed, biClrImportant;
} BitmapInfoHeader;

/* A DIB section; every one made here is on the list, so DeleteObject knows its own. */
typedef struct Dib {
    int width, height, bpp, stride;
    int bottom_up;
    unsigned char *bits;
    struct Dib *next;
} Dib;

static Dib *dibs;
static Dib stock_bitmap = { 1, 1, 1, 4, 0, NULL, NULL };
static Display *dpy;

static Display *display(void)
{
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    return dpy;
}

static Dib *find_dib(void *h)
{
    Dib *d;
    for (d = dibs; d; d = d->next)
        if (d == h)
            return d;
    return NULL;
}

int GetDeviceCaps(StubDC *hdc, int index)
{
    Display *d = display();
    char *xft;
    int scr;
    (void)hdc;
    if (!d || (index != LOGPIXELSX && index != LOGPIXELSY))
        return 0;
    xft = XGetDefault(d, "Xft", "dpi");
    if (xft && atof(xft) > 0)
        return (int)(atof(xft) + 0.5);
    scr = DefaultScreen(d);
    if (index == LOGPIXELSX)
        return (int)(DisplayWidth(d, scr) * 25.4 / DisplayWidthMM(d, scr) + 0.5);
    return (int)(DisplayHeight(d, scr) * 25.4 / DisplayHeightMM(d, scr) + 0.5);
}

StubDC *CreateCompatibleDC(StubDC *hdc)
{
    StubDC *dc = calloc(1, sizeof(StubDC));
    (void)hdc;
    dc->kind = STUBDC_MEMORY;
    dc->selected = &stock_bitmap;
    return dc;
}

int DeleteDC(StubDC *hdc)
{
    if (!hdc || hdc->kind != STUBDC_MEMORY)
        return 0;
    hdc->kind = 0;
    free(hdc);
    return 1;
}

void *SelectObject(StubDC *hdc, void *obj)
{
    void *old;
    if (!hdc || hdc->kind != STUBDC_MEMORY || !obj)
        return NULL;
    old = hdc->selected;
    hdc->selected = obj;
    return old;
}

Dib *CreateDIBSection(StubDC *hdc, const BitmapInfoHeader *bmi, unsigned int usage,
                      void **bits, void *section, unsigned int offset)
{
    Dib *d;
    (void)hdc; (void)usage; (void)section; (void)offset;
    if (bits)
        *bits = NULL;
    if (!bmi || bmi->biWidth <= 0 || bmi->biHeight == 0 || bmi->biBitCount == 0)
        return NULL;
    d = calloc(1, sizeof(Dib));
    d->width = bmi->biWidth;
    d->bottom_up = bmi->biHeight > 0;
    d->height = d->bottom_up ? bmi->biHeight : -bmi->biHeight;
    d->bpp = bmi->biBitCount;
    d->stride = ((d->width * d->bpp + 31) / 32) * 4;
    d->bits = calloc((size_t)d->stride, (size_t)d->height);
    d->next = dibs;
    dibs = d;
    if (bits)
        *bits = d->bits;
    return d;
}

int DeleteObject(void *obj)
{
    Dib **p;
    if (!obj)
        return 0;
    if (obj == &stock_bitmap)
        return 1;
    for (p = &dibs; *p; p = &(*p)->next) {
        if (*p == obj) {
            Dib *d = *p;
            *p = d->next;
            free(d->bits);
            free(d);
            return 1;
        }
    }
    /* Not ours: a libgdiplus bitmap from Mono's Bitmap.GetHbitmap. */
    {
        void *lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
        int (*dispose)(void *) = lib ? (int (*)(void *))dlsym(lib, "GdipDisposeImage") : NULL;
        return dispose ? dispose(obj) == 0 : 0;
    }
}

static int x_error;

static int on_x_error(Display *d, XErrorEvent *e)
{
    (void)d; (void)e;
    x_error = 1;
    return 0;
}

int BitBlt(StubDC *dst, int x, int y, int w, int h, StubDC *src, int xs, int ys, unsigned int rop)
{
    Display *d = display();
    XWindowAttributes wa;
    XErrorHandler old;
    XImage *img;
    Window win, child;
    Dib *dib;
    int ax, ay, i, j;

    if (!d || !dst || dst->kind != STUBDC_MEMORY || !src || src->kind != STUBDC_WINDOW)
        return 0;
    if ((rop & 0x00FFFFFF) != SRCCOPY)
        return 0;
    dib = find_dib(dst->selected);
    if (!dib || (dib->bpp != 32 && dib->bpp != 24))
        return 0;
    win = src->window ? (Window)src->window : DefaultRootWindow(d);

    x_error = 0;
    old = XSetErrorHandler(on_x_error);
    if (!XGetWindowAttributes(d, win, &wa) || x_error || wa.map_state != IsViewable) {
        XSetErrorHandler(old);
        return 0;
    }
    /* XGetImage wants the area inside the window and on the screen: clip to both. */
    XTranslateCoordinates(d, win, wa.root, 0, 0, &ax, &ay, &child);
    if (xs < 0) { x -= xs; w += xs; xs = 0; }
    if (ys < 0) { y -= ys; h += ys; ys = 0; }
    if (ax + xs < 0) { x -= ax + xs; w += ax + xs; xs = -ax; }
    if (ay + ys < 0) { y -= ay + ys; h += ay + ys; ys = -ay; }
    if (xs + w > wa.width) w = wa.width - xs;
    if (ys + h > wa.height) h = wa.height - ys;
    if (ax + xs + w > WidthOfScreen(wa.screen)) w = WidthOfScreen(wa.screen) - ax - xs;
    if (ay + ys + h > HeightOfScreen(wa.screen)) h = HeightOfScreen(wa.screen) - ay - ys;
    if (x < 0) { xs -= x; w += x; x = 0; }
    if (y < 0) { ys -= y; h += y; y = 0; }
    if (x + w > dib->width) w = dib->width - x;
    if (y + h > dib->height) h = dib->height - y;
    if (w <= 0 || h <= 0) {
        XSetErrorHandler(old);
        return 1;
    }
    img = XGetImage(d, win, xs, ys, (unsigned)w, (unsigned)h, AllPlanes, ZPixmap);
    XSync(d, False);
    XSetErrorHandler(old);
    if (!img || x_error) {
        if (img)
            XDestroyImage(img);
        return 0;
    }
    /* TrueColor 24/32-bit visual: pixel 0x00RRGGBB, stored as B, G, R(, 0) like a Windows DIB. */
    for (j = 0; j < h; j++) {
        int row = dib->bottom_up ? dib->height - 1 - (y + j) : y + j;
        unsigned char *p = dib->bits + (size_t)row * dib->stride + (size_t)x * (dib->bpp / 8);
        for (i = 0; i < w; i++) {
            unsigned long px = XGetPixel(img, i, j);
            p[0] = px & 0xff;
            p[1] = (px >> 8) & 0xff;
            p[2] = (px >> 16) & 0xff;
            if (dib->bpp == 32)
                p[3] = 0;
            p += dib->bpp / 8;
        }
    }
    XDestroyImage(img);
    return 1;
}
