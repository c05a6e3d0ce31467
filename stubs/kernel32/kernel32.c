/*
 * KERNEL32 stand-in: the three private-profile (INI file) functions of Windows' KERNEL32.DLL
 * that MailIniSettings imports, for running the program under Mono on Linux, where KERNEL32
 * does not exist. Mono resolves KERNEL32.DLL imports inside its own process, so this library
 * is loaded with LD_PRELOAD. Strings arrive as UTF-8 and are kept as UTF-8 in the file.
 * Section and key names are matched without regard to case, as Windows does.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Reads the whole file; NULL when it cannot be read. */
static char *read_file(const char *path) {
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(n + 1);
    if (!buf || fread(buf, 1, n, f) != (size_t)n) { free(buf); fclose(f); return NULL; }
    buf[n] = '\0';
    fclose(f);
    return buf;
}

/* Trims spaces at both ends of [*s, *e). */
static void trim(const char **s, const char **e) {
    while (*s < *e && isspace((unsigned char)**s)) (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1])) (*e)--;
}

static int same(const char *s, const char *e, const char *name) {
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/*
 * Walks the lines of text. Finds the section's header line and, within the section, the key's
 * line. Sets *sec_end to the end of the section's last line. Returns the start of the key's
 * line, or NULL; *val and *val_end give its value.
 */
static const char *find(const char *text, const char *section, const char *key,
                        const char **sec_end, const char **val, const char **val_end) {
    int in = 0;
    *sec_end = NULL;
    for (const char *line = text; *line; ) {
        const char *eol = strchr(line, '\n');
        const char *next = eol ? eol + 1 : line + strlen(line);
        const char *s = line, *e = eol ? eol : next;
        trim(&s, &e);
        if (s < e && *s == '[') {
            const char *close = memchr(s, ']', e - s);
            if (!close) close = e;
            const char *ns = s + 1, *ne = close;
            trim(&ns, &ne);
            in = same(ns, ne, section);
            if (in) *sec_end = next;
        } else if (in) {
            *sec_end = next;
            const char *eq = memchr(s, '=', e - s);
            if (eq) {
                const char *ke = eq;
                trim(&s, &ke);
                if (same(s, ke, key)) {
                    *val = eq + 1;
                    *val_end = e;
                    trim(val, val_end);
                    return line;
                }
            }
        }
        line = next;
    }
    return NULL;
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                     char *out, unsigned int size, const char *file) {
    if (!out || size == 0) return 0;
    char *text = file ? read_file(file) : NULL;
    const char *sec_end, *val = NULL, *val_end = NULL;
    if (!text || !section || !key || !find(text, section, key, &sec_end, &val, &val_end)) {
        val = def ? def : "";
        val_end = val + strlen(val);
    }
    size_t n = val_end - val;
    if (n > size - 1) {
        n = size - 1;
        /* no UTF-8 character is cut in half */
        while (n > 0 && ((unsigned char)val[n] & 0xC0) == 0x80) n--;
    }
    memcpy(out, val, n);
    out[n] = '\0';
    free(text);
    return (unsigned int)n;
}

unsigned int GetPrivateProfileInt(const char *section, const char *key, int def, const char *file) {
    char buf[64];
    GetPrivateProfileString(section, key, "", buf, sizeof buf, file);
    char *end;
    long v = strtol(buf, &end, 10);
    return end == buf ? (unsigned int)def : (unsigned int)v;
}

unsigned int WritePrivateProfileString(const char *section, const char *key, const char *value,
                                       const char *file) {
    if (!section || !key || !file) return 0;
    char *text = read_file(file);
    if (!text) text = calloc(1, 1);
    const char *sec_end, *val, *val_end;
    const char *line = find(text, section, key, &sec_end, &val, &val_end);
    /* deleting a key that is not there leaves the file as it is */
    if (!line && !value) { free(text); return 1; }
    FILE *f = fopen(file, "wb");
    if (!f) { free(text); return 0; }
    if (line) {
        /* replaces the key's line, or deletes it for a NULL value */
        const char *eol = strchr(line, '\n');
        const char *next = eol ? eol + 1 : line + strlen(line);
        fwrite(text, 1, line - text, f);
        if (value) fprintf(f, "%s=%s\n", key, value);
        fputs(next, f);
    } else if (sec_end) {
        /* adds the key at the end of its section */
        fwrite(text, 1, sec_end - text, f);
        if (sec_end[-1] != '\n') fputc('\n', f);
        fprintf(f, "%s=%s\n", key, value);
        fputs(sec_end, f);
    } else {
        /* adds the section at the end of the file */
        fputs(text, f);
        if (*text && text[strlen(text) - 1] != '\n') fputc('\n', f);
        fprintf(f, "[%s]\n%s=%s\n", section, key, value);
    }
    free(text);
    return fclose(f) == 0;
}
