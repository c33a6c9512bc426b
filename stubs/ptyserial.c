/*
 * Stand-in for a USB serial adapter's modem lines and parity on a pseudo-terminal (pty), loaded
 * with LD_PRELOAD by stubs/serial-env. A pty has neither, so Mono's SerialPort fails on it: for pty
 * descriptors only, the modem-line ioctls that fail with ENOTTY succeed instead (TIOCMGET reports
 * CTS, DSR and CD), and tcsetattr clears PARENB and PARODD before the real call. Everything else
 * is passed on unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

static int is_pty(int fd)
{
    char name[64];

    return ttyname_r(fd, name, sizeof name) == 0 && strncmp(name, "/dev/pts/", 9) == 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC) &&
        is_pty(fd))
    {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }
    return result;
}

int tcsetattr(int fd, int optional_actions, const struct termios *termios_p)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    struct termios without_parity;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");

    if (is_pty(fd))
    {
        without_parity = *termios_p;
        without_parity.c_cflag &= ~(PARENB | PARODD);
        termios_p = &without_parity;
    }
    return real_tcsetattr(fd, optional_actions, termios_p);
}
