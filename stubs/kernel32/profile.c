/*
 * Stand-in for kernel32's GetPrivateProfileStringA and WritePrivateProfileStringA, which exist
 * on Windows only. Built to libkernel32.so beside the programs, so DllImport("kernel32") finds
 * it under Mono. It reads and writes real INI files ("[Section]" lines, then "Key=Value" lines);
 * a backslash in the path stands for '/'.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

static char *read_all(const char *path)
{
    char *local = unix_path(path), *text;
    FILE *f = fopen(local, "rb");
    long n;
    free(local);
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    text = calloc(1, n + 1);
    if (fread(text, 1, n, f) != (size_t)n)
        n = 0;
    text[n] = 0;
    fclose(f);
    return text;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = 0;
    return s;
}

/* A "[Name]" line: copies the name and returns 1. */
static int line_section(char *line, char *name, size_t size)
{
    char *t = trim(line), *end;
    if (*t != '[' || !(end = strchr(t, ']')))
        return 0;
    *end = 0;
    snprintf(name, size, "%s", trim(t + 1));
    return 1;
}

/* A "Key=Value" line of that key: returns the value, trimmed, inside the line. */
static char *line_value(char *line, const char *key)
{
    char *eq = strchr(line, '=');
    if (!eq)
        return NULL;
    *eq = 0;
    if (strcasecmp(trim(line), key) != 0)
        return NULL;
    return trim(eq + 1);
}

unsigned int GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                                      char *value, unsigned int size, const char *filename)
{
    char *text = read_all(filename), *line, *save = NULL, current[256] = "";
    const char *found = def ? def : "";
    char copy[1024];
    if (text) {
        for (line = strtok_r(text, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save)) {
            char *v;
            snprintf(copy, sizeof copy, "%s", line);
            if (line_section(copy, current, sizeof current))
                continue;
            if (strcasecmp(current, section) == 0 && (v = line_value(copy, key))) {
                found = v;
                break;
            }
        }
    }
    if (size > 0) {
        snprintf(value, size, "%s", found);
    }
    free(text);
    return size > 0 ? (unsigned int)strlen(value) : 0;
}

int WritePrivateProfileStringA(const char *section, const char *key, const char *value,
                               const char *filename)
{
    char *text = read_all(filename), *line, *save = NULL, current[256] = "", copy[1024];
    char *local = unix_path(filename);
    int in_section = 0, written = 0;
    FILE *f = fopen(local, "wb");
    free(local);
    if (!f) {
        free(text);
        return 0;
    }
    for (line = text ? strtok_r(text, "\r\n", &save) : NULL; line; line = strtok_r(NULL, "\r\n", &save)) {
        snprintf(copy, sizeof copy, "%s", line);
        if (line_section(copy, current, sizeof current)) {
            if (in_section && !written) {
                fprintf(f, "%s=%s\r\n", key, value);
                written = 1;
            }
            in_section = strcasecmp(current, section) == 0;
        } else if (in_section && line_value(copy, key)) {
            if (!written)
                fprintf(f, "%s=%s\r\n", key, value);
            written = 1;
            continue;
        }
        fprintf(f, "%s\r\n", line);
    }
    if (!written) {
        if (!in_section)
            fprintf(f, "[%s]\r\n", section);
        fprintf(f, "%s=%s\r\n", key, value);
    }
    fclose(f);
    free(text);
    return 1;
}
