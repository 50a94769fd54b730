/* Stand-in for Windows' user32.dll PrintWindow, built as libUser32.so. Under Mono a control's Handle is
 * its X window and Graphics.GetHdc() gives libgdiplus's GpGraphics (marked busy): the window is read
 * from the X server and drawn into that graphics. As PrintWindow makes the window paint itself, even where
 * others cover it, its top-level window is raised and the pending messages of Mono's Windows Forms are
 * handled (Application.DoEvents through Mono's embedding API) before the window is read. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
extern int GdipReleaseDC(void *graphics, void *hdc);
extern int GdipDrawImageI(void *graphics, void *image, int x, int y);
extern int GdipGetDC(void *graphics, void **hdc);
extern int GdipDisposeImage(void *image);

static void paint_pending(void)
{
    void *(*image_loaded)(const char *) = dlsym(RTLD_DEFAULT, "mono_image_loaded");
    void *(*class_from_name)(void *, const char *, const char *) = dlsym(RTLD_DEFAULT, "mono_class_from_name");
    void *(*method_from_name)(void *, const char *, int) = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    void *(*runtime_invoke)(void *, void *, void **, void **) = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    if (!image_loaded || !class_from_name || !method_from_name || !runtime_invoke) return;
    void *image = image_loaded("System.Windows.Forms");
    void *application = image ? class_from_name(image, "System.Windows.Forms", "Application") : 0;
    void *do_events = application ? method_from_name(application, "DoEvents", 0) : 0;
    if (do_events) runtime_invoke(do_events, 0, 0, 0);
}

int PrintWindow(void *hwnd, void *hdc, unsigned int flags)
{
    (void)flags;
    Display *display = XOpenDisplay(NULL);
    if (!display) return 0;
    /* PrintWindow draws a window even where others cover it: its top-level window is raised first. */
    Window window = (Window)hwnd, root, parent, *children;
    unsigned int count;
    while (XQueryTree(display, window, &root, &parent, &children, &count)) {
        if (children) XFree(children);
        if (parent == root) break;
        window = parent;
    }
    XRaiseWindow(display, window);
    XSync(display, False);
    paint_pending();
    XSync(display, False);
    XWindowAttributes attributes;
    if (!XGetWindowAttributes(display, (Window)hwnd, &attributes)) { XCloseDisplay(display); return 0; }
    XImage *image = XGetImage(display, (Window)hwnd, 0, 0, attributes.width, attributes.height, AllPlanes, ZPixmap);
    if (!image) { XCloseDisplay(display); return 0; }
    for (int y = 0; y < image->height; y++)
        for (int x = 0; x < image->width; x++)
            image->data[y * image->bytes_per_line + x * 4 + 3] = (char)0xFF;
    void *bitmap = 0, *dc = 0;
    GdipCreateBitmapFromScan0(image->width, image->height, image->bytes_per_line, 0x0026200A, (unsigned char *)image->data, &bitmap);
    GdipReleaseDC(hdc, hdc);
    GdipDrawImageI(hdc, bitmap, 0, 0);
    GdipGetDC(hdc, &dc);
    GdipDisposeImage(bitmap);
    XDestroyImage(image);
    XCloseDisplay(display);
    return 1;
}
