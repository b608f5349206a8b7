/* Stand-in for kernel32/user32/psapi under Mono: real INI profile functions, no-op window helpers (libwin32stub.so). */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>
#include <errno.h>
#include <sys/syscall.h>

/* ---- INI files: the whole file is held as lines; strings are UTF-8 (Mono's Ansi/Auto) ---- */

typedef struct { char **line; int n; } ini_t;

static char *fix_path(const char *p)
{
    char *s = strdup(p ? p : ""), *r, *w;
    for (r = s; *r; r++)
        if (*r == '\\')
            *r = '/';
    for (r = w = s; *r; r++)              /* "dir//file" -> "dir/file" */
        if (!(*r == '/' && w > s && w[-1] == '/'))
            *w++ = *r;
    *w = 0;
    return s;
}

static void ini_load(ini_t *f, const char *path)
{
    char *p = fix_path(path), *buf = NULL;
    size_t cap = 0;
    ssize_t len;
    FILE *fp = fopen(p, "r");
    f->line = NULL;
    f->n = 0;
    free(p);
    if (!fp)
        return;
    while ((len = getline(&buf, &cap, fp)) >= 0)
    {
        while (len > 0 && (buf[len - 1] == '\n' || buf[len - 1] == '\r'))
            buf[--len] = 0;
        f->line = realloc(f->line, sizeof(char *) * (f->n + 1));
        f->line[f->n] = strdup(f->n == 0 && !strncmp(buf, "\xEF\xBB\xBF", 3) ? buf + 3 : buf);
        f->n++;
    }
    free(buf);
    fclose(fp);
}

static int ini_save(ini_t *f, const char *path)
{
    char *p = fix_path(path);
    FILE *fp = fopen(p, "w");
    free(p);
    if (!fp)
        return 0;
    for (int i = 0; i < f->n; i++)
        fprintf(fp, "%s\r\n", f->line[i]);
    return fclose(fp) == 0;
}

static void ini_free(ini_t *f)
{
    for (int i = 0; i < f->n; i++)
        free(f->line[i]);
    free(f->line);
}

/* Trimmed copy of [b, e). */
static char *trim(const char *b, const char *e)
{
    while (b < e && (*b == ' ' || *b == '\t'))
        b++;
    while (e > b && (e[-1] == ' ' || e[-1] == '\t'))
        e--;
    return strndup(b, e - b);
}

/* Section name if the line is "[name]", else NULL. */
static char *sect_of(const char *l)
{
    const char *b = l + strspn(l, " \t"), *e;
    if (*b != '[' || !(e = strchr(b, ']')))
        return NULL;
    return trim(b + 1, e);
}

/* Key of a "key=value" line (value in *val), else NULL. */
static char *key_of(const char *l, char **val)
{
    const char *b = l + strspn(l, " \t"), *eq = strchr(l, '=');
    if (*b == ';' || *b == '#' || *b == '[' || !eq)
        return NULL;
    if (val)
    {
        *val = trim(eq + 1, eq + strlen(eq));
        size_t n = strlen(*val);
        if (n >= 2 && ((*val)[0] == '"' || (*val)[0] == '\'') && (*val)[n - 1] == (*val)[0])
        {
            memmove(*val, *val + 1, n - 2);
            (*val)[n - 2] = 0;
        }
    }
    return trim(b, eq);
}

/* Line index of "[section]", or -1; *end gets the index after its last line. */
static int find_sect(ini_t *f, const char *section, int *end)
{
    int start = -1;
    for (int i = 0; i < f->n; i++)
    {
        char *s = sect_of(f->line[i]);
        if (s && start >= 0)
        {
            free(s);
            *end = i;
            return start;
        }
        if (s && !strcasecmp(s, section))
            start = i;
        free(s);
    }
    *end = f->n;
    return start;
}

static int find_key(ini_t *f, int start, int end, const char *key, char **val)
{
    for (int i = start + 1; i < end; i++)
    {
        char *v = NULL, *k = key_of(f->line[i], &v);
        int hit = k && !strcasecmp(k, key);
        free(k);
        if (hit)
        {
            if (val)
                *val = v;
            else
                free(v);
            return i;
        }
        free(v);
    }
    return -1;
}

/* Appends s and a NUL to the double-NUL list in buf; returns 0 when it no longer fits. */
static int list_add(char *buf, unsigned size, unsigned *pos, const char *s)
{
    size_t n = strlen(s);
    if (*pos + n + 2 > size)
        return 0;
    memcpy(buf + *pos, s, n + 1);
    *pos += n + 1;
    return 1;
}

static unsigned list_end(char *buf, unsigned size, unsigned pos, int full)
{
    if (size < 2)
    {
        if (size)
            buf[0] = 0;
        return 0;
    }
    if (full)                       /* truncated: Windows returns size - 2 */
    {
        buf[size - 2] = 0;
        buf[size - 1] = 0;
        return size - 2;
    }
    buf[pos] = 0;
    return pos;
}

static unsigned copy_str(char *buf, unsigned size, const char *s)
{
    size_t n = strlen(s);
    if (!size)
        return 0;
    if (n > size - 1)
        n = size - 1;
    memcpy(buf, s, n);
    buf[n] = 0;
    return (unsigned)n;
}

unsigned GetPrivateProfileString(const char *app, const char *key, const char *def, char *buf, unsigned size, const char *file)
{
    ini_t f;
    unsigned pos = 0, ret;
    int full = 0, end, start;
    if (!buf)
        return 0;
    ini_load(&f, file);
    if (!app)                                   /* all section names */
    {
        for (int i = 0; i < f.n && !full; i++)
        {
            char *s = sect_of(f.line[i]);
            if (s && !list_add(buf, size, &pos, s))
                full = 1;
            free(s);
        }
        ret = list_end(buf, size, pos, full);
    }
    else if (!key)                              /* all keys of a section */
    {
        start = find_sect(&f, app, &end);
        for (int i = start + 1; start >= 0 && i < end && !full; i++)
        {
            char *k = key_of(f.line[i], NULL);
            if (k && !list_add(buf, size, &pos, k))
                full = 1;
            free(k);
        }
        ret = list_end(buf, size, pos, full);
    }
    else
    {
        char *v = NULL, *d = trim(def ? def : "", def ? def + strlen(def) : "");
        start = find_sect(&f, app, &end);
        if (start >= 0 && find_key(&f, start, end, key, &v) >= 0)
            ret = copy_str(buf, size, v);
        else
            ret = copy_str(buf, size, d);
        free(v);
        free(d);
    }
    ini_free(&f);
    return ret;
}

long WritePrivateProfileString(const char *app, const char *key, const char *val, const char *file)
{
    ini_t f;
    int end, start, i;
    long ok;
    if (!app)
        return 0;
    ini_load(&f, file);
    start = find_sect(&f, app, &end);
    if (!key)                                   /* delete the section */
    {
        if (start >= 0)
        {
            for (i = start; i < end; i++)
                free(f.line[i]);
            memmove(f.line + start, f.line + end, sizeof(char *) * (f.n - end));
            f.n -= end - start;
        }
    }
    else if (!val)                              /* delete the key */
    {
        if (start >= 0 && (i = find_key(&f, start, end, key, NULL)) >= 0)
        {
            free(f.line[i]);
            memmove(f.line + i, f.line + i + 1, sizeof(char *) * (f.n - i - 1));
            f.n--;
        }
    }
    else
    {
        char *l;
        if (asprintf(&l, "%s=%s", key, val) < 0)
            return 0;
        if (start < 0)
        {
            f.line = realloc(f.line, sizeof(char *) * (f.n + 2));
            if (asprintf(&f.line[f.n], "[%s]", app) < 0)
                return 0;
            start = f.n++;
            end = f.n;
        }
        if ((i = find_key(&f, start, end, key, NULL)) >= 0)
        {
            free(f.line[i]);
            f.line[i] = l;
        }
        else
        {
            while (end > start + 1 && f.line[end - 1][strspn(f.line[end - 1], " \t")] == 0)
                end--;                          /* keep blank lines after the section's keys */
            f.line = realloc(f.line, sizeof(char *) * (f.n + 1));
            memmove(f.line + end + 1, f.line + end, sizeof(char *) * (f.n - end));
            f.line[end] = l;
            f.n++;
        }
    }
    ok = ini_save(&f, file);
    ini_free(&f);
    return ok;
}

unsigned GetPrivateProfileSection(const char *app, char *buf, unsigned size, const char *file)
{
    ini_t f;
    unsigned pos = 0, ret;
    int full = 0, end, start;
    if (!buf)
        return 0;
    ini_load(&f, file);
    start = app ? find_sect(&f, app, &end) : -1;
    for (int i = start + 1; start >= 0 && i < end && !full; i++)
    {
        const char *l = f.line[i] + strspn(f.line[i], " \t");
        if (*l && *l != ';' && *l != '#' && !list_add(buf, size, &pos, l))
            full = 1;
    }
    ret = list_end(buf, size, pos, full);
    ini_free(&f);
    return ret;
}

unsigned GetPrivateProfileSectionNames(char *buf, unsigned size, const char *file)
{
    return GetPrivateProfileString(NULL, NULL, NULL, buf, size, file);
}

/* ---- user32 / kernel32 / psapi: there are no Win32 windows or processes here; each call returns "none" ---- */

typedef int (*enum_proc)(void *hwnd, int lparam);

int OpenProcess(unsigned access, int inherit, unsigned pid) { return 0; }
unsigned GetModuleFileNameEx(int h, void *mod, char *buf, unsigned size) { if (buf && size) buf[0] = 0; return 0; }
int EnumWindows(enum_proc proc, int lparam) { return 1; }
int EnumChildWindows(void *parent, enum_proc proc, int lparam) { return 0; }
int GetClassName(void *hwnd, char *buf, int size) { if (buf && size > 0) buf[0] = 0; return 0; }
int GetWindowText(void *hwnd, char *buf, int size) { if (buf && size > 0) buf[0] = 0; return 0; }
int IsWindowVisible(void *hwnd) { return 0; }
int GetWindowTextLength(void *hwnd) { return 0; }
void *FindWindow(const char *cls, const char *title) { return NULL; }
int ShowWindow(void *hwnd, unsigned cmd) { return 0; }
unsigned GetWindowThreadProcessId(void *hwnd, unsigned *pid) { if (pid) *pid = 0; return 0; }
int IsWindow(void *hwnd) { return 0; }
void SetLastError(unsigned code) { errno = (int)code; }
void keybd_event(int vk, unsigned char scan, unsigned flags, unsigned extra) { }
int PostMessageA(void *hwnd, int msg, unsigned wparam, unsigned lparam) { return 0; }
int SendMessage(void *hwnd, int msg, int wparam, void *lparam) { return 0; }
void *GetParent(void *hwnd) { return NULL; }
int ShowWindowAsync(void *hwnd, int cmd) { return 0; }
int SetForegroundWindow(void *hwnd) { return 0; }
int AttachThreadInput(int from, int to, int attach) { return 0; }
int GetCurrentThreadId(void) { return (int)syscall(SYS_gettid); }
int SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, int flags) { return 0; }
void *GetForegroundWindow(void) { return NULL; }
long GetWindowLongW(void *hwnd, int index) { return 0; }
long SetWindowLongW(void *hwnd, int index, long value) { return 0; }
int IsHungAppWindow(void *hwnd) { return 0; }
int GetActiveWindow(void) { return 0; }
int GetFocus(void) { return 0; }
