/*
 * Stand-in for kernel32.dll away from Windows: only the calls ObriRa.Common makes.
 * - Profile calls (IniFile): a small INI reader and writer. Section and key names match
 *   whatever their case; a path is read as Windows reads it, '\' separating folders.
 * - Global atoms (HotKeyHelper): an atom table in this process, atoms from 0xC000 up.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAX_LINES 4096
#define MAX_LINE 1024

typedef struct
{
    int count;
    char *lines[MAX_LINES];
} IniText;

static void to_unix_path(const char *path, char *out, size_t size)
{
    size_t i;
    for (i = 0; path[i] != 0 && i < size - 1; i++)
    {
        out[i] = path[i] == '\\' ? '/' : path[i];
    }
    out[i] = 0;
}

/* Copies s without its surrounding blanks into out. */
static void trim(const char *s, size_t len, char *out)
{
    while (len > 0 && isspace((unsigned char)*s))
    {
        s++;
        len--;
    }
    while (len > 0 && isspace((unsigned char)s[len - 1]))
    {
        len--;
    }
    memcpy(out, s, len);
    out[len] = 0;
}

static void load(const char *path, IniText *ini)
{
    char unixPath[MAX_LINE];
    char line[MAX_LINE];
    FILE *f;
    ini->count = 0;
    to_unix_path(path, unixPath, sizeof unixPath);
    f = fopen(unixPath, "r");
    if (f == NULL)
    {
        return;
    }
    while (ini->count < MAX_LINES && fgets(line, sizeof line, f) != NULL)
    {
        line[strcspn(line, "\r\n")] = 0;
        ini->lines[ini->count++] = strdup(line);
    }
    fclose(f);
}

static int save(const char *path, IniText *ini)
{
    char unixPath[MAX_LINE];
    FILE *f;
    int i;
    to_unix_path(path, unixPath, sizeof unixPath);
    f = fopen(unixPath, "w");
    for (i = 0; i < ini->count; i++)
    {
        if (f != NULL)
        {
            fprintf(f, "%s\r\n", ini->lines[i]);
        }
        free(ini->lines[i]);
    }
    ini->count = 0;
    return f != NULL && fclose(f) == 0;
}

/* The line index of "[section]", or -1. */
static int find_section(IniText *ini, const char *section)
{
    char name[MAX_LINE];
    int i;
    for (i = 0; i < ini->count; i++)
    {
        char *open = ini->lines[i] + strspn(ini->lines[i], " \t");
        char *close = strchr(open, ']');
        if (*open == '[' && close != NULL)
        {
            trim(open + 1, close - open - 1, name);
            if (strcasecmp(name, section) == 0)
            {
                return i;
            }
        }
    }
    return -1;
}

/* The line after the last line of the section that starts at line start. */
static int section_end(IniText *ini, int start)
{
    int i = start + 1;
    while (i < ini->count && ini->lines[i][strspn(ini->lines[i], " \t")] != '[')
    {
        i++;
    }
    return i;
}

/* The line index of key in the section starting at start, or -1; value gets its value. */
static int find_key(IniText *ini, int start, const char *key, char *value)
{
    char name[MAX_LINE];
    int end = section_end(ini, start);
    int i;
    for (i = start + 1; i < end; i++)
    {
        char *eq = strchr(ini->lines[i], '=');
        if (eq != NULL)
        {
            trim(ini->lines[i], eq - ini->lines[i], name);
            if (strcasecmp(name, key) == 0)
            {
                trim(eq + 1, strlen(eq + 1), value);
                return i;
            }
        }
    }
    return -1;
}

static void remove_lines(IniText *ini, int from, int to)
{
    int i;
    for (i = from; i < to; i++)
    {
        free(ini->lines[i]);
    }
    memmove(&ini->lines[from], &ini->lines[to], (ini->count - to) * sizeof(char *));
    ini->count -= to - from;
}

static void insert_line(IniText *ini, int at, const char *text)
{
    if (ini->count < MAX_LINES)
    {
        memmove(&ini->lines[at + 1], &ini->lines[at], (ini->count - at) * sizeof(char *));
        ini->lines[at] = strdup(text);
        ini->count++;
    }
}

static void release(IniText *ini)
{
    remove_lines(ini, 0, ini->count);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *path)
{
    IniText ini;
    char value[MAX_LINE];
    int start;
    int len;
    load(path, &ini);
    start = find_section(&ini, section);
    if (start < 0 || find_key(&ini, start, key, value) < 0)
    {
        trim(def == NULL ? "" : def, def == NULL ? 0 : strlen(def), value);
    }
    release(&ini);
    if (size <= 0)
    {
        return 0;
    }
    len = (int)strlen(value);
    if (len > size - 1)
    {
        len = size - 1;
    }
    memcpy(buffer, value, len);
    buffer[len] = 0;
    return len;
}

long long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    IniText ini;
    char line[MAX_LINE];
    char old[MAX_LINE];
    int start;
    int at;
    load(path, &ini);
    start = find_section(&ini, section);
    at = start < 0 ? -1 : find_key(&ini, start, key, old);
    if (value == NULL)
    {
        if (at < 0)
        {
            release(&ini);
            return 1;
        }
        remove_lines(&ini, at, at + 1);
        return save(path, &ini);
    }
    snprintf(line, sizeof line, "%s=%s", key, value);
    if (at >= 0)
    {
        free(ini.lines[at]);
        ini.lines[at] = strdup(line);
    }
    else
    {
        if (start < 0)
        {
            snprintf(old, sizeof old, "[%s]", section);
            insert_line(&ini, ini.count, old);
            start = ini.count - 1;
        }
        insert_line(&ini, section_end(&ini, start), line);
    }
    return save(path, &ini);
}

/* Only the forms without a struct: a null key removes the section, a key only that key. */
int WritePrivateProfileStruct(const char *section, const char *key, const void *data, unsigned int size, const char *path)
{
    (void)size;
    IniText ini;
    int start;
    if (data != NULL || key != NULL)
    {
        return data == NULL && WritePrivateProfileString(section, key, NULL, path);
    }
    load(path, &ini);
    start = find_section(&ini, section);
    if (start < 0)
    {
        release(&ini);
        return 1;
    }
    remove_lines(&ini, start, section_end(&ini, start));
    return save(path, &ini);
}

#define MAX_ATOMS 0x4000

static char *atomNames[MAX_ATOMS];
static int atomRefs[MAX_ATOMS];

short GlobalFindAtom(const char *name)
{
    int i;
    for (i = 0; i < MAX_ATOMS; i++)
    {
        if (atomRefs[i] > 0 && strcasecmp(atomNames[i], name) == 0)
        {
            return (short)(0xC000 + i);
        }
    }
    return 0;
}

short GlobalAddAtom(const char *name)
{
    short atom = GlobalFindAtom(name);
    int i;
    if (atom != 0)
    {
        atomRefs[(unsigned short)atom - 0xC000]++;
        return atom;
    }
    for (i = 0; i < MAX_ATOMS; i++)
    {
        if (atomRefs[i] == 0)
        {
            free(atomNames[i]);
            atomNames[i] = strdup(name);
            atomRefs[i] = 1;
            return (short)(0xC000 + i);
        }
    }
    return 0;
}

/* Gives 0 on success, else the atom. */
short GlobalDeleteAtom(unsigned short atom)
{
    if (atom < 0xC000 || atomRefs[atom - 0xC000] == 0)
    {
        return (short)atom;
    }
    atomRefs[atom - 0xC000]--;
    return 0;
}
