/*
 * Stand-in for the Win32 entry points of user32.dll the add-in calls, under Mono on Linux, mapped
 * by the dllmap in TorleRen.Utils.dll.config. It answers from this machine's real state:
 * - GetLastInputInfo: the last input is the latest access to an input device (/dev/input) or
 *   terminal (/dev/pts), given on the same millisecond clock as Environment.TickCount. With no
 *   such access since boot the machine has had no input, and the time is 0.
 * - FindWindow, BringWindowToTop, ShowWindow: windows are the X server's (DISPLAY), found by
 *   their title; libX11 is loaded when first needed, and without a display no window is found.
 */
#include <dirent.h>
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

typedef struct { uint32_t cbSize; uint32_t dwTime; } LASTINPUTINFO;

static void latest_access(const char *dir, struct timespec *last)
{
    DIR *d = opendir(dir);
    struct dirent *e;
    char path[512];
    struct stat st;
    if (!d)
        return;
    while ((e = readdir(d)) != NULL) {
        if (e->d_name[0] == '.' || strcmp(e->d_name, "ptmx") == 0)
            continue;
        snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
        if (stat(path, &st) == 0 && S_ISCHR(st.st_mode) && st.st_atim.tv_sec > last->tv_sec)
            *last = st.st_atim;
    }
    closedir(d);
}

int GetLastInputInfo(LASTINPUTINFO *plii)
{
    struct timespec last = {0, 0}, now_real, now_mono;
    long long ms;
    latest_access("/dev/input", &last);
    latest_access("/dev/pts", &last);
    clock_gettime(CLOCK_REALTIME, &now_real);
    clock_gettime(CLOCK_MONOTONIC, &now_mono);
    ms = 0;
    if (last.tv_sec != 0)
        ms = now_mono.tv_sec * 1000LL + now_mono.tv_nsec / 1000000
             - ((now_real.tv_sec - last.tv_sec) * 1000LL + (now_real.tv_nsec - last.tv_nsec) / 1000000);
    plii->dwTime = (uint32_t)(ms < 0 ? 0 : ms);
    return 1;
}

typedef unsigned long XID;
static void *display;
static void *(*pXOpenDisplay)(const char *);
static XID (*pXDefaultRootWindow)(void *);
static int (*pXQueryTree)(void *, XID, XID *, XID *, XID **, unsigned int *);
static int (*pXFetchName)(void *, XID, char **);
static int (*pXFree)(void *);
static int (*pXRaiseWindow)(void *, XID);
static int (*pXMapWindow)(void *, XID);
static int (*pXFlush)(void *);

static int open_display(void)
{
    void *x11;
    if (display)
        return 1;
    x11 = dlopen("libX11.so.6", RTLD_LAZY);
    if (!x11)
        return 0;
    pXOpenDisplay = dlsym(x11, "XOpenDisplay");
    pXDefaultRootWindow = dlsym(x11, "XDefaultRootWindow");
    pXQueryTree = dlsym(x11, "XQueryTree");
    pXFetchName = dlsym(x11, "XFetchName");
    pXFree = dlsym(x11, "XFree");
    pXRaiseWindow = dlsym(x11, "XRaiseWindow");
    pXMapWindow = dlsym(x11, "XMapWindow");
    pXFlush = dlsym(x11, "XFlush");
    display = pXOpenDisplay(NULL);
    return display != NULL;
}

static XID find_window(XID window, const char *title)
{
    char *name = NULL;
    XID root, parent, *children = NULL, found = 0;
    unsigned int count = 0, i;
    if (pXFetchName(display, window, &name) && name) {
        if (strcmp(name, title) == 0)
            found = window;
        pXFree(name);
    }
    if (!found && pXQueryTree(display, window, &root, &parent, &children, &count)) {
        for (i = 0; i < count && !found; i++)
            found = find_window(children[i], title);
        if (children)
            pXFree(children);
    }
    return found;
}

void *FindWindow(const char *className, const char *windowName)
{
    if (!windowName || !open_display())
        return NULL;
    return (void *)find_window(pXDefaultRootWindow(display), windowName);
}

int BringWindowToTop(void *window)
{
    if (!open_display())
        return 0;
    pXRaiseWindow(display, (XID)window);
    pXFlush(display);
    return 1;
}

int ShowWindow(void *window, int command)
{
    if (!open_display())
        return 0;
    pXMapWindow(display, (XID)window);
    pXFlush(display);
    return 1;
}
