/* Stand-in for Windows CE's coredll.dll: the process calls that CeProcess makes, on POSIX. */
#include <errno.h>
#include <stdint.h>
#include <sys/wait.h>
#include <unistd.h>

typedef struct { intptr_t hProcess, hThread; int ProcessId, ThreadId; } ProcessInfo;

int CreateProcess(const char *image, const char *cmdLine, void *pa, void *ta, int inherit,
                  int flags, void *env, void *dir, void *si, ProcessInfo *pi)
{
    pid_t pid = fork();
    if (pid == 0) {
        char *path = (char *)image, *p, *argv[] = { path, cmdLine && *cmdLine ? (char *)cmdLine : NULL, NULL };
        for (p = path; *p; p++)
            if (*p == '\\')
                *p = '/';
        execv(path, argv);
        _exit(127);
    }
    if (pid < 0)
        return 0;
    pi->hProcess = pi->ProcessId = pid;
    pi->hThread = pi->ThreadId = 0;
    return 1;
}

/* waits until the process ends, leaving it to CloseHandle to reap */
uint32_t WaitForSingleObject(intptr_t h, uint32_t ms)
{
    siginfo_t info;
    while (waitid(P_PID, h, &info, WEXITED | WNOWAIT) != 0)
        if (errno != EINTR)
            return 0xFFFFFFFF;
    return 0;
}

int GetExitCodeProcess(intptr_t h, int *code)
{
    siginfo_t info = { 0 };
    if (waitid(P_PID, h, &info, WEXITED | WNOWAIT | WNOHANG) != 0)
        return 0;
    *code = info.si_pid ? info.si_status : 259; /* STILL_ACTIVE */
    return 1;
}

int CloseHandle(intptr_t h)
{
    return h && waitpid(h, NULL, WNOHANG) >= 0;
}
