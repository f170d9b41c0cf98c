/*
 * Stand-in fix, not part of the program: an LD_PRELOAD library for running Boot-Tool-V1 under
 * Mono 6.8 against the stand-in chip (isp_device.py). Mono sets RTS and DTR with the ioctls
 * TIOCMGET and TIOCMSET, which a pseudo-terminal refuses with ENOTTY, so SerialPort.Open fails
 * with "Inappropriate ioctl for device". Where the real call fails so, these two calls answer 0
 * (no modem lines); every other call goes on to the real ioctl unchanged.
 * Build: gcc -shared -fPIC -o stubs/ptyfix.so stubs/ptyfix.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (real_ioctl == 0)
    {
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    }
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
    {
        if (request == TIOCMGET && arg != 0)
        {
            *(int *)arg = 0;
        }
        errno = 0;
        return 0;
    }
    return result;
}
