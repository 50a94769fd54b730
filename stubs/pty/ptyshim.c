/* Stand-in for the serial driver behaviour that Windows gives System.IO.Ports and Linux does not.
 * LD_PRELOAD library: on pseudo-terminals (majors 136-143) it reports DTR|RTS for TIOCMGET, accepts
 * TIOCMSET/TIOCMBIS/TIOCMBIC and clears PARENB|PARODD before tcsetattr, so Mono can open a pty as a
 * serial port. On serial devices (ttyS, ttyUSB, ttyACM and ptys) a read poll without timeout
 * returns at once, so ReadExisting gives "" when nothing has arrived, as it does on Windows. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <termios.h>

static int is_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

static int is_serial(int fd)
{
    struct stat st;
    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode)) return 0;
    unsigned int m = major(st.st_rdev);
    return m == 4 || m == 166 || m == 188 || (m >= 136 && m <= 143);
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = dlsym(RTLD_NEXT, "ioctl");
    if (is_pty(fd)) {
        if (request == TIOCMGET) { *(int *)arg = TIOCM_DTR | TIOCM_RTS; return 0; }
        if (request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) return 0;
    }
    return real(fd, request, arg);
}

int tcsetattr(int fd, int action, const struct termios *t)
{
    static int (*real)(int, int, const struct termios *);
    if (!real) real = dlsym(RTLD_NEXT, "tcsetattr");
    if (is_pty(fd)) {
        struct termios copy = *t;
        copy.c_cflag &= ~(PARENB | PARODD);
        return real(fd, action, &copy);
    }
    return real(fd, action, t);
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    static int (*real)(struct pollfd *, nfds_t, int);
    if (!real) real = dlsym(RTLD_NEXT, "poll");
    if (nfds == 1 && timeout < 0 && fds[0].events == POLLIN && is_serial(fds[0].fd)) {
        int n = real(fds, 1, 0);
        if (n == 0) { fds[0].revents = POLLIN; n = 1; }
        return n;
    }
    return real(fds, nfds, timeout);
}
