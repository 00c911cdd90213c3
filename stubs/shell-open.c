/* Stand-in for Windows' shell "open" (ShellExecute opening a file with its program, a folder or a URL),
 * which Mono 6.8 lacks: Process.Start(file|folder|url) fails Mono's executable check in process_create.
 * LD_PRELOAD shim, active only in mono processes and only when SHELL_OPEN_HANDLER names a program:
 * - access(X_OK) and the stat() right after it pass for a non-executable file, a folder or a scheme:// URL,
 *   and execve of such a path runs the handler with the path (or URL) and the other arguments instead;
 * - a file name Windows-style already in quotes ("x"), which Mono quotes again (""x""), is unquoted.
 * Built by stubs/start.sh: gcc -shared -fPIC -o shell-open.so shell-open.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

static char *handler;
static __thread char checked[PATH_MAX];

__attribute__((constructor)) static void init(void)
{
    char exe[PATH_MAX];
    ssize_t n = readlink("/proc/self/exe", exe, sizeof exe - 1);
    const char *h = getenv("SHELL_OPEN_HANDLER");
    if (n <= 0 || !h || !*h)
        return;
    exe[n] = 0;
    if (strncmp(strrchr(exe, '/') + 1, "mono", 4) == 0)
        handler = strdup(h);
}

static int real_access(const char *p, int m) { return ((int (*)(const char *, int))dlsym(RTLD_NEXT, "access"))(p, m); }
static int real_stat(const char *p, struct stat *s) { return ((int (*)(const char *, struct stat *))dlsym(RTLD_NEXT, "stat"))(p, s); }

/* <dir>/""name"" -> <dir>/name, or name when it is absolute. */
static const char *unquote(const char *p, char *buf)
{
    const char *q = strstr(p, "\"\"");
    size_t n = strlen(p);
    if (!q || q + 4 > p + n || strcmp(p + n - 2, "\"\"") != 0)
        return p;
    int len = (int)(p + n - 2 - (q + 2));
    if (q[2] == '/')
        snprintf(buf, PATH_MAX, "%.*s", len, q + 2);
    else
        snprintf(buf, PATH_MAX, "%.*s%.*s", (int)(q - p), p, len, q + 2);
    return buf;
}

/* The URL in <dir>/scheme://rest, or NULL. */
static const char *url(const char *p)
{
    const char *c = strstr(p, "://");
    if (!c)
        return NULL;
    while (c > p && (c[-1] == '+' || c[-1] == '-' || c[-1] == '.' || (c[-1] >= '0' && c[-1] <= '9')
                     || ((c[-1] | 32) >= 'a' && (c[-1] | 32) <= 'z')))
        c--;
    return (c == p || c[-1] == '/') && (*c | 32) >= 'a' && (*c | 32) <= 'z' ? c : NULL;
}

/* What the shell would open rather than run. */
static int is_target(const char *p)
{
    struct stat s;
    if (url(p))
        return 1;
    if (real_stat(p, &s) != 0)
        return 0;
    return S_ISDIR(s.st_mode) || (S_ISREG(s.st_mode) && real_access(p, X_OK) != 0);
}

int access(const char *p, int m)
{
    char buf[PATH_MAX];
    if (!handler)
        return real_access(p, m);
    p = unquote(p, buf);
    if ((m & X_OK) && is_target(p))
    {
        snprintf(checked, sizeof checked, "%s", p);
        return 0;
    }
    return real_access(p, m);
}

int stat(const char *p, struct stat *s)
{
    char buf[PATH_MAX];
    int match;
    if (!handler)
        return real_stat(p, s);
    p = unquote(p, buf);
    match = checked[0] && strcmp(p, checked) == 0;
    checked[0] = 0;
    return real_stat(match ? handler : p, s);
}

int execve(const char *p, char *const argv[], char *const envp[])
{
    int (*real_execve)(const char *, char *const[], char *const[]) = dlsym(RTLD_NEXT, "execve");
    char buf[PATH_MAX];
    if (!handler)
        return real_execve(p, argv, envp);
    p = unquote(p, buf);
    if (!is_target(p))
        return real_execve(p, argv, envp);
    int n = 0;
    while (argv[n])
        n++;
    char *args[n + 2];
    args[0] = handler;
    args[1] = (char *)(url(p) ? url(p) : p);
    for (int i = 1; i <= n; i++)
        args[i + 1] = argv[i];
    return real_execve(handler, args, envp);
}
