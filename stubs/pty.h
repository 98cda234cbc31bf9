/* Shared by the device stand-ins in stubs/ (not part of the program): makes a raw pty, keeps its
   slave side open so the line survives the program closing and reopening it, and links the slave
   at the path the program looks for. The link goes away on SIGTERM or SIGINT. */
#define _GNU_SOURCE
#include <fcntl.h>
#include <sched.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

static const char *pty_link;
static int pty_slave;

static void pty_unlink(int sig)
{
    unlink(pty_link);
    _exit(sig == SIGTERM ? 0 : 1);
}

static int pty_open(const char *link)
{
    struct termios t;
    int master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) || unlockpt(master)) {
        perror("pty");
        exit(1);
    }
    pty_slave = open(ptsname(master), O_RDWR | O_NOCTTY);
    tcgetattr(pty_slave, &t);
    cfmakeraw(&t);
    tcsetattr(pty_slave, TCSANOW, &t);
    pty_link = link;
    unlink(link);
    if (symlink(ptsname(master), link)) {
        perror(link);
        exit(1);
    }
    /* a device answers at once, whatever the host is busy with (needs root; ignored otherwise) */
    struct sched_param sp = {.sched_priority = 10};
    sched_setscheduler(0, SCHED_FIFO, &sp);
    signal(SIGTERM, pty_unlink);
    signal(SIGINT, pty_unlink);
    return master;
}

static double now_s(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}
