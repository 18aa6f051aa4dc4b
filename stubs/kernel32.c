/*
 * Stand-in for the two kernel32 calls that TiffConverter.IniFile makes, GetPrivateProfileString
 * and WritePrivateProfileString, which do not exist off Windows. The build puts it beside the
 * assemblies as libkernel32.so, where Mono finds DllImport("kernel32").
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE_SIZE 4096

/* Backslashes in the path are taken as separators. */
static void unix_path(const char *path, char *out)
{
    size_t i;
    for (i = 0; path[i] && i < LINE_SIZE - 1; i++)
        out[i] = path[i] == '\\' ? '/' : path[i];
    out[i] = '\0';
}

/* The whole file, or NULL when it is missing. */
static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *text;
    long size;
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    rewind(f);
    text = malloc(size + 1);
    text[fread(text, 1, size, f)] = '\0';
    fclose(f);
    return text;
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* Copies the line at p into buf and returns the start of the next line. */
static const char *next_line(const char *p, char *buf)
{
    size_t n = strcspn(p, "\n"), len = n < LINE_SIZE - 1 ? n : LINE_SIZE - 1;
    memcpy(buf, p, len);
    buf[len] = '\0';
    return p[n] ? p + n + 1 : p + n;
}

/*
 * For a "[name]" line, sets *in_section to whether name is section. For a "key=value" line of
 * key inside the section, returns the value; otherwise NULL. Names compare without case.
 */
static char *match(char *buf, const char *section, const char *key, int *in_section)
{
    char *s = trim(buf), *mark;
    if (*s == '[') {
        if ((mark = strchr(s, ']')))
            *mark = '\0';
        *in_section = strcasecmp(trim(s + 1), section) == 0;
        return NULL;
    }
    if (!*in_section || !(mark = strchr(s, '=')))
        return NULL;
    *mark = '\0';
    return strcasecmp(trim(s), key) == 0 ? trim(mark + 1) : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char path[LINE_SIZE], buf[LINE_SIZE], *text;
    const char *p, *value = def ? def : "";
    int in_section = 0, n;

    unix_path(file, path);
    text = read_all(path);
    for (p = text; p && *p;) {
        char *found;
        p = next_line(p, buf);
        if ((found = match(buf, section, key, &in_section))) {
            value = found;
            break;
        }
    }
    n = (int)strlen(value);
    if (n > size - 1)
        n = size - 1;
    memcpy(ret, value, n);
    ret[n] = '\0';
    free(text);
    return n;
}

/*
 * Replaces the key's line, or adds it after the last line of its section, or adds the section
 * at the end of the file; the file is created when missing and other lines are kept.
 */
long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *file)
{
    char path[LINE_SIZE], buf[LINE_SIZE], *text;
    const char *p, *next, *insert = NULL, *rest = NULL;
    int in_section = 0;
    FILE *f;

    unix_path(file, path);
    if (!(text = read_all(path)))
        text = calloc(1, 1);
    for (p = text; *p; p = next) {
        int was_in = in_section;
        next = next_line(p, buf);
        if (match(buf, section, key, &in_section)) {
            insert = p;
            rest = next;
            break;
        }
        if (was_in && !in_section)
            break;
        if (in_section && *trim(buf))
            insert = next;
    }

    if (!(f = fopen(path, "wb"))) {
        free(text);
        return 0;
    }
    if (!insert) {
        insert = rest = text + strlen(text);
        fputs(text, f);
        if (insert > text && insert[-1] != '\n')
            fputs("\r\n", f);
        fprintf(f, "[%s]\r\n", section);
    } else {
        fwrite(text, 1, insert - text, f);
        if (insert > text && insert[-1] != '\n')
            fputs("\r\n", f);
    }
    fprintf(f, "%s=%s\r\n%s", key, val, rest ? rest : insert);
    fclose(f);
    free(text);
    return 1;
}
