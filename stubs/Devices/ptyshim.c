/* Stand-in helper, not part of the program: an LD_PRELOAD shim so Mono's SerialPort can open the
 * pseudo-terminals of the device stand-ins. A pty has no modem lines: the TIOCM* ioctls (TIOCMGET,
 * TIOCMBIS, TIOCMBIC, TIOCMSET) fail there with ENOTTY, which Mono's SerialPort.Open treats as fatal.
 * This shim makes them succeed on ptys (TIOCMGET reports DSR/CTS/CD on); everything else is passed on.
 * Build: cc -shared -fPIC -O2 -o libptyshim.so ptyshim.c -ldl */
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
    int ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET)) {
        /* Only terminals answer TIOCGWINSZ; a real serial port never fails TIOCM*, so this
         * only changes the answer on ptys. */
        struct winsize ws;
        if (real_ioctl(fd, TIOCGWINSZ, &ws) == 0) {
            if (request == TIOCMGET)
                *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD | TIOCM_DTR | TIOCM_RTS;
            errno = 0;
            return 0;
        }
        errno = ENOTTY;
    }
    return ret;
}
