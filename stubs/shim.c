/*
 * Stand-in support for the collar device, which we don't have.
 *
 * LD_PRELOAD shim for the host program's mono process (also loaded, harmlessly, into
 * dotnet test processes). It does three things and nothing else:
 *  1. ioctl TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC on a tty that rejects them (a pty answers
 *     ENOTTY or EINVAL) is answered from a kept modem-bits word, so Mono's SerialPort.Open
 *     can set DTR/RTS on the stand-in's pty. Every other ioctl, and every ioctl the kernel
 *     accepts, passes through unchanged.
 *  2. open/open64/openat/openat64 (and the _2 fortify variants) of /dev/ttyS* (also through
 *     a symlink) fail with EBUSY before the kernel is touched: /dev/ttyS0 is this machine's
 *     console and must never be opened. Mono turns EBUSY into an IOException, so the host's
 *     port scan just leaves those ports out.
 *  3. A pty slave (/dev/pts/N) that is opened gets its input queue flushed, the way a real
 *     serial port drops what arrives while it is closed: a late reply meant for an earlier
 *     job cannot leak into the next one.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <stdarg.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/types.h>
#include <termios.h>
#include <unistd.h>

static int modem_bits = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;

static void *next(const char *name)
{
    return dlsym(RTLD_NEXT, name);
}

/* 1: refuse, 0: allow. Only absolute /dev paths are looked at. */
static int refused(const char *path)
{
    char real[PATH_MAX];
    if (path == NULL || strncmp(path, "/dev/", 5) != 0)
        return 0;
    if (strncmp(path, "/dev/ttyS", 9) == 0)
        return 1;
    if (realpath(path, real) != NULL && strncmp(real, "/dev/ttyS", 9) == 0)
        return 1;
    return 0;
}

static void after_open(const char *path, int fd)
{
    char real[PATH_MAX];
    if (fd < 0 || path == NULL || strncmp(path, "/dev/", 5) != 0)
        return;
    if (realpath(path, real) != NULL && strncmp(real, "/dev/pts/", 9) == 0)
        tcflush(fd, TCIFLUSH);
}

static int has_mode(int flags)
{
    return (flags & O_CREAT) != 0 || (flags & O_TMPFILE) == O_TMPFILE;
}

#define OPEN_WRAPPER(NAME)                                                   \
    int NAME(const char *path, int flags, ...)                               \
    {                                                                        \
        static int (*real)(const char *, int, ...);                          \
        mode_t mode = 0;                                                     \
        int fd;                                                              \
        if (has_mode(flags)) {                                               \
            va_list ap;                                                      \
            va_start(ap, flags);                                             \
            mode = (mode_t)va_arg(ap, int);                                  \
            va_end(ap);                                                      \
        }                                                                    \
        if (refused(path)) {                                                 \
            errno = EBUSY;                                                   \
            return -1;                                                       \
        }                                                                    \
        if (real == NULL)                                                    \
            real = (int (*)(const char *, int, ...))next(#NAME);             \
        if (real == NULL) {                                                  \
            errno = ENOSYS;                                                  \
            return -1;                                                       \
        }                                                                    \
        fd = real(path, flags, mode);                                        \
        after_open(path, fd);                                                \
        return fd;                                                           \
    }

#define OPENAT_WRAPPER(NAME)                                                 \
    int NAME(int dirfd, const char *path, int flags, ...)                    \
    {                                                                        \
        static int (*real)(int, const char *, int, ...);                     \
        mode_t mode = 0;                                                     \
        int fd;                                                              \
        if (has_mode(flags)) {                                               \
            va_list ap;                                                      \
            va_start(ap, flags);                                             \
            mode = (mode_t)va_arg(ap, int);                                  \
            va_end(ap);                                                      \
        }                                                                    \
        if (refused(path)) {                                                 \
            errno = EBUSY;                                                   \
            return -1;                                                       \
        }                                                                    \
        if (real == NULL)                                                    \
            real = (int (*)(int, const char *, int, ...))next(#NAME);        \
        if (real == NULL) {                                                  \
            errno = ENOSYS;                                                  \
            return -1;                                                       \
        }                                                                    \
        fd = real(dirfd, path, flags, mode);                                 \
        after_open(path, fd);                                                \
        return fd;                                                           \
    }

OPEN_WRAPPER(open)
OPEN_WRAPPER(open64)
OPENAT_WRAPPER(openat)
OPENAT_WRAPPER(openat64)

/* Fortified callers (_FORTIFY_SOURCE) reach these instead; they never carry a mode. */
#define OPEN2_WRAPPER(NAME)                                                  \
    int NAME(const char *path, int flags)                                    \
    {                                                                        \
        static int (*real)(const char *, int);                               \
        int fd;                                                              \
        if (refused(path)) {                                                 \
            errno = EBUSY;                                                   \
            return -1;                                                       \
        }                                                                    \
        if (real == NULL)                                                    \
            real = (int (*)(const char *, int))next(#NAME);                  \
        if (real == NULL) {                                                  \
            errno = ENOSYS;                                                  \
            return -1;                                                       \
        }                                                                    \
        fd = real(path, flags);                                              \
        after_open(path, fd);                                                \
        return fd;                                                           \
    }

#define OPENAT2_WRAPPER(NAME)                                                \
    int NAME(int dirfd, const char *path, int flags)                         \
    {                                                                        \
        static int (*real)(int, const char *, int);                          \
        int fd;                                                              \
        if (refused(path)) {                                                 \
            errno = EBUSY;                                                   \
            return -1;                                                       \
        }                                                                    \
        if (real == NULL)                                                    \
            real = (int (*)(int, const char *, int))next(#NAME);             \
        if (real == NULL) {                                                  \
            errno = ENOSYS;                                                  \
            return -1;                                                       \
        }                                                                    \
        fd = real(dirfd, path, flags);                                       \
        after_open(path, fd);                                                \
        return fd;                                                           \
    }

OPEN2_WRAPPER(__open_2)
OPEN2_WRAPPER(__open64_2)
OPENAT2_WRAPPER(__openat_2)
OPENAT2_WRAPPER(__openat64_2)

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc, saved;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (real == NULL)
        real = (int (*)(int, unsigned long, ...))next("ioctl");
    if (real == NULL) {
        errno = ENOSYS;
        return -1;
    }
    rc = real(fd, request, arg);
    if (rc != -1)
        return rc;
    saved = errno;
    if ((saved != ENOTTY && saved != EINVAL) || arg == NULL || !isatty(fd)) {
        errno = saved;
        return rc;
    }
    switch (request) {
    case TIOCMGET:
        *(int *)arg = modem_bits;
        return 0;
    case TIOCMSET:
        modem_bits = *(const int *)arg;
        return 0;
    case TIOCMBIS:
        modem_bits |= *(const int *)arg;
        return 0;
    case TIOCMBIC:
        modem_bits &= ~*(const int *)arg;
        return 0;
    }
    errno = saved;
    return rc;
}
