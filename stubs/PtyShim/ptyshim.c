/* Stands in for the modem-control lines of a serial port (DTR, RTS, CTS, DSR, CD) on a
 * pseudo-terminal, which has none: Mono's SerialPort sets and reads them with the ioctls
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC and fails to open a pty when they fail.
 * Loaded with LD_PRELOAD. Each of these four ioctls goes to the real call first; only when that
 * fails as "not a tty"/"invalid", the lines are kept here per descriptor, with the far end's
 * lines (CTS, DSR, CD) always on.
 * Build: gcc -shared -fPIC -o libptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines[1024];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int ret = real_ioctl(fd, request, arg);
    if (ret == -1 && (errno == ENOTTY || errno == EINVAL) && fd >= 0 && fd < 1024 && arg &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        int *bits = (int *)arg;
        if (request == TIOCMGET)
            *bits = lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        else if (request == TIOCMSET)
            lines[fd] = *bits;
        else if (request == TIOCMBIS)
            lines[fd] |= *bits;
        else
            lines[fd] &= ~*bits;
        errno = 0;
        ret = 0;
    }
    return ret;
}
