/*
 * ЗАГЛУШКА (stand-in) модемных линий COM-порта для псевдотерминала.
 * SerialPort в Mono ставит и читает DTR/RTS/CTS/DSR/CD через ioctl, а псевдотерминал
 * их не поддерживает ("Inappropriate ioctl for device"). Эта библиотека, подгружаемая
 * через LD_PRELOAD, делает TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC успешными на таком
 * терминале (CTS, DSR и CD подняты) и передаёт все прочие вызовы дальше.
 *   gcc -shared -fPIC -o modemlines.so modemlines.c -ldl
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
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == 0 || (errno != ENOTTY && errno != EINVAL))
        return result;
    switch (request) {
    case TIOCMGET:
        *(int *)arg = TIOCM_CTS | TIOCM_DSR | TIOCM_CD | TIOCM_DTR | TIOCM_RTS;
        return 0;
    case TIOCMSET:
    case TIOCMBIS:
    case TIOCMBIC:
        return 0;
    }
    return result;
}
