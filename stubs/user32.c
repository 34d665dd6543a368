/* Stand-in for Windows' User32.dll (no Windows DLL exists here): the two calls the program makes.
 * Built by BlastersDesktop.csproj into libuser32.so, which a Mono <dllmap> in App.config maps to User32.dll.
 * PostMessage (ucProductKeyMgr -> the main window's WndProc) sends the window an X ClientMessage with the atom
 * "_SWF_PostMessageAtom", which Mono's X11 WinForms driver reads as a posted message (hwnd, message, wParam,
 * lParam), so it reaches the window's WndProc after the current handler, as on Windows.
 * SetForegroundWindow (Utilities.OpenBlastersDesktop) raises the window and gives it the input focus.
 * libX11 is opened at run time, so the build needs no X headers. */
#include <dlfcn.h>
#include <string.h>

typedef struct {
    int type;
    unsigned long serial;
    int send_event;
    void *display;
    unsigned long window;
    unsigned long message_type;
    int format;
    long l[5];
} ClientMessage;

typedef union {
    ClientMessage xclient;
    long pad[24];
} Event;

static void *x11;
static void *(*XOpenDisplay)(const char *);
static int (*XCloseDisplay)(void *);
static unsigned long (*XInternAtom)(void *, const char *, int);
static int (*XSendEvent)(void *, unsigned long, int, long, Event *);
static int (*XRaiseWindow)(void *, unsigned long);
static int (*XSetInputFocus)(void *, unsigned long, int, unsigned long);
static int (*XFlush)(void *);

static void *OpenDisplay(void)
{
    if (x11 == NULL) {
        x11 = dlopen("libX11.so.6", RTLD_NOW);
        if (x11 == NULL)
            return NULL;
        XOpenDisplay = dlsym(x11, "XOpenDisplay");
        XCloseDisplay = dlsym(x11, "XCloseDisplay");
        XInternAtom = dlsym(x11, "XInternAtom");
        XSendEvent = dlsym(x11, "XSendEvent");
        XRaiseWindow = dlsym(x11, "XRaiseWindow");
        XSetInputFocus = dlsym(x11, "XSetInputFocus");
        XFlush = dlsym(x11, "XFlush");
    }
    return XOpenDisplay(NULL);
}

int PostMessage(void *hWnd, int msg, int wParam, int lParam)
{
    void *display;
    Event ev;
    if (hWnd == NULL || (display = OpenDisplay()) == NULL)
        return 0;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = 33; /* ClientMessage */
    ev.xclient.window = (unsigned long)hWnd;
    ev.xclient.message_type = XInternAtom(display, "_SWF_PostMessageAtom", 0);
    ev.xclient.format = 32;
    ev.xclient.l[0] = (long)hWnd;
    ev.xclient.l[1] = msg;
    ev.xclient.l[2] = wParam;
    ev.xclient.l[3] = lParam;
    XSendEvent(display, (unsigned long)hWnd, 0, 0, &ev);
    XFlush(display);
    XCloseDisplay(display);
    return 1;
}

int SetForegroundWindow(void *hWnd)
{
    void *display;
    if (hWnd == NULL || (display = OpenDisplay()) == NULL)
        return 0;
    XRaiseWindow(display, (unsigned long)hWnd);
    XSetInputFocus(display, (unsigned long)hWnd, 2 /* RevertToParent */, 0 /* CurrentTime */);
    XFlush(display);
    XCloseDisplay(display);
    return 1;
}
