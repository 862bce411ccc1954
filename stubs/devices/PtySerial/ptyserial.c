/* Stand-in for the modem-line ioctls of a real serial port, preloaded into Mono (LD_PRELOAD).
   Mono 6.8's SerialPort.Open sets DTR and RTS; on a pseudo-terminal (socat pty) Linux 5.13 and later
   answer ENOTTY, which that Mono does not forgive, so no pty could be opened as a serial port.
   Here TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC that fail with ENOTTY succeed with no lines set;
   A device stand-in may set the lines the driver reads: TIOCMGET on /dev/pts/N answers the decimal
   TIOCM_* bits written in /tmp/ptyserial-ptsN.lines (e.g. 64 = TIOCM_CD), none when that file is absent.
   Every other ioctl goes to the C library unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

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
        {
            char link[64], pts[64], path[96], text[16] = {0};
            ssize_t n;
            int lines = 0, f;
            snprintf(link, sizeof link, "/proc/self/fd/%d", fd);
            n = readlink(link, pts, sizeof pts - 1);
            if (n > 9 && (pts[n] = 0, strncmp(pts, "/dev/pts/", 9) == 0))
            {
                snprintf(path, sizeof path, "/tmp/ptyserial-pts%s.lines", pts + 9);
                if ((f = open(path, O_RDONLY)) >= 0)
                {
                    if (read(f, text, sizeof text - 1) > 0)
                        lines = atoi(text);
                    close(f);
                }
            }
            *(int *)arg = lines;
        }
        return 0;
    }
    return r;
}
