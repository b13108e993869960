/*
 * Stand-in for the device's serial line, preloaded into Mono (LD_PRELOAD) beside a socat
 * pseudo-terminal pair. On a terminal it takes two failures of a pty as success: tcsetattr's
 * EINVAL, since a pty drops the PARENB bit that even parity sets, and ENOTTY from the modem-line
 * ioctls, since a pty has no modem lines. Everything else goes to the C library unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

int tcsetattr(int fd, int actions, const struct termios *settings)
{
	static int (*next)(int, int, const struct termios *);
	if (!next)
		next = dlsym(RTLD_NEXT, "tcsetattr");
	int result = next(fd, actions, settings);
	int error = errno;
	if (result < 0 && error == EINVAL && isatty(fd))
		return 0;
	errno = error;
	return result;
}

int ioctl(int fd, unsigned long request, ...)
{
	va_list arguments;
	va_start(arguments, request);
	void *argument = va_arg(arguments, void *);
	va_end(arguments);
	static int (*next)(int, unsigned long, void *);
	if (!next)
		next = dlsym(RTLD_NEXT, "ioctl");
	int result = next(fd, request, argument);
	int error = errno;
	if (result < 0 && error == ENOTTY && isatty(fd)
		&& (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
		return 0;
	errno = error;
	return result;
}
