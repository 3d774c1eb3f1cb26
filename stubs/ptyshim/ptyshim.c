/*
 * Stand-in for the modem lines and parity of a serial adapter, part of the controller stand-in
 * (stubs/DeviceStandIn). A pseudo-terminal has neither, so on a pty Mono's SerialPort.Open throws:
 * the ioctls for the modem lines (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC, e.g. for DtrEnable)
 * fail with "Inappropriate ioctl for device", and tcsetattr of the program's 8E1 fails with
 * "Invalid argument" as the pty drops the parity bit. Preloaded (LD_PRELOAD), this library answers
 * those four ioctls on a pty with success (TIOCMGET reports DTR, RTS, CTS and DSR up) and, on a
 * pty only, applies a refused tcsetattr again without parity; every other call goes to the real
 * function.
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

static int (*real_ioctl)(int, unsigned long, ...);
static int (*real_tcsetattr)(int, int, const struct termios *);

/* A pty end: the master (/dev/ptmx) or a slave under /dev/pts/. */
static int is_pty(int fd)
{
    char name[64];
    int saved = errno;
    int pty = ptsname_r(fd, name, sizeof name) == 0
        || (ttyname_r(fd, name, sizeof name) == 0 && strncmp(name, "/dev/pts/", 9) == 0);
    errno = saved;
    return pty;
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    if ((request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) && is_pty(fd))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR;
        return 0;
    }
    return real_ioctl(fd, request, arg);
}

int tcsetattr(int fd, int actions, const struct termios *t)
{
    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");

    int result = real_tcsetattr(fd, actions, t);
    if (result != 0 && is_pty(fd))
    {
        struct termios plain = *t;
        plain.c_cflag &= ~(PARENB | PARODD | CMSPAR);
        result = real_tcsetattr(fd, actions, &plain);
    }
    return result;
}
