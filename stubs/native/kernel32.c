/* Stand-in for the two kernel32 functions that Micros9700v3Svc calls, built as libkernel32.so
 * beside the exe. AllocConsole succeeds. SetConsoleCtrlHandler keeps the handler and calls it
 * with CTRL_C_EVENT (0) from a thread of its own when SIGINT arrives; when the handler returns
 * false the process ends as an unhandled Ctrl+C would. SIGTERM is left alone (mono-service). */
#include <pthread.h>
#include <semaphore.h>
#include <signal.h>
#include <string.h>
#include <unistd.h>

typedef int (*ctrl_handler)(unsigned int);

static ctrl_handler handler;
static sem_t sigint_sem;
static int started;

static void on_sigint(int sig)
{
	(void)sig;
	sem_post(&sigint_sem);
}

/* Runs the handler on a short-lived thread, so the runtime that the call attaches it to does not
 * wait for it at exit. */
static void *call_handler(void *arg)
{
	(void)arg;
	if (handler == 0 || !handler(0)) {
		signal(SIGINT, SIG_DFL);
		raise(SIGINT);
	}
	return 0;
}

static void *dispatch(void *arg)
{
	(void)arg;
	for (;;) {
		pthread_t t;
		while (sem_wait(&sigint_sem) != 0)
			;
		pthread_create(&t, 0, call_handler, 0);
		pthread_detach(t);
	}
	return 0;
}

int AllocConsole(void)
{
	return 1;
}

int SetConsoleCtrlHandler(ctrl_handler routine, int add)
{
	handler = add ? routine : 0;
	if (!started) {
		pthread_t t;
		struct sigaction sa;
		started = 1;
		sem_init(&sigint_sem, 0, 0);
		memset(&sa, 0, sizeof sa);
		sa.sa_handler = on_sigint;
		sigaction(SIGINT, &sa, 0);
		pthread_create(&t, 0, dispatch, 0);
		pthread_detach(t);
	}
	return 1;
}
