/* Stand-in for the modem-line ioctls of a real serial port, preloaded into Mono (LD_PRELOAD).
   Mono 6.8's SerialPort.Open sets DTR and RTS; on a pseudo-terminal (socat pty) Linux 5.13 and later
   answer ENOTTY, which that Mono does not forgive, so no pty could be opened as a serial port.
   Here TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC that fail with ENOTTY succeed with no lines set;
   every other ioctl goes to the C library unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return r;
}
