/*
 * Stand-in for the Win32 entry point GetLastInputInfo (user32.dll) under Mono on Linux, mapped by
 * the dllmap in TorleRen.Utils.dll.config. It answers from this machine's real state: the last
 * input is the latest access to an input device (/dev/input) or terminal (/dev/pts), given on
 * the same millisecond clock as Environment.TickCount. With no such access since boot the
 * machine has had no input, and the time is 0.
 */
#include <dirent.h>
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
