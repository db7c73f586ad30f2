/* Stand-in for a serial line's modem-control lines, built as libptyserial.so and loaded with
 * LD_PRELOAD. Mono's SerialPort.Open sets DTR and RTS with modem-control ioctls, which a pty
 * refuses (ENOTTY); on a terminal that refuses them this keeps the line bits per descriptor and
 * answers TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC from them, so that a socat pty pair stands in for
 * the serial line. Every other ioctl, and every device that accepts these, goes to the real call. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FDS 1024

static int lines[MAX_FDS];

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int rc;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (real_ioctl == 0)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	rc = real_ioctl(fd, request, arg);
	if (rc == 0 || errno != ENOTTY || fd < 0 || fd >= MAX_FDS || !isatty(fd))
		return rc;
	switch (request) {
	case TIOCMGET:
		*(int *)arg = lines[fd];
		return 0;
	case TIOCMSET:
		lines[fd] = *(int *)arg;
		return 0;
	case TIOCMBIS:
		lines[fd] |= *(int *)arg;
		return 0;
	case TIOCMBIC:
		lines[fd] &= ~*(int *)arg;
		return 0;
	}
	errno = ENOTTY;
	return rc;
}
