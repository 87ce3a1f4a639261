/* Stand-in for the Windows kernel32 library under Mono on Linux: the calls the project imports
 * (GetPrivateProfileString, which reads the INI file for real, and the performance counter). */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <time.h>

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

/* Copies value into buffer (size chars with the terminator) and returns the count copied. */
static int copy_out(const char *value, char *buffer, int size)
{
    int n = (int)strlen(value);
    if (size <= 0)
        return 0;
    if (n > size - 1)
        n = size - 1;
    memcpy(buffer, value, n);
    buffer[n] = '\0';
    return n;
}

/* Value of key in [section] of file (names compared without case, value trimmed and stripped of
 * one pair of enclosing quotes); the default when the file, the section or the key is missing. */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *file)
{
    char line[4096], *s, *eq, *value;
    size_t n;
    int in_section = 0;
    FILE *f = (section && key && file) ? fopen(file, "r") : NULL;

    if (f) {
        while (fgets(line, sizeof line, f)) {
            s = line;
            if ((unsigned char)s[0] == 0xEF && (unsigned char)s[1] == 0xBB && (unsigned char)s[2] == 0xBF)
                s += 3;
            s = trim(s);
            if (*s == '[') {
                char *close = strchr(s, ']');
                if (close)
                    *close = '\0';
                in_section = strcasecmp(trim(s + 1), section) == 0;
                continue;
            }
            if (!in_section || *s == ';' || !(eq = strchr(s, '=')))
                continue;
            *eq = '\0';
            if (strcasecmp(trim(s), key) != 0)
                continue;
            value = trim(eq + 1);
            n = strlen(value);
            if (n >= 2 && (value[0] == '"' || value[0] == '\'') && value[n - 1] == value[0]) {
                value[n - 1] = '\0';
                value++;
            }
            fclose(f);
            return copy_out(value, buffer, size);
        }
        fclose(f);
    }
    return copy_out(def ? def : "", buffer, size);
}

int QueryPerformanceFrequency(int64_t *frequency)
{
    *frequency = 1000000000;
    return 1;
}

int QueryPerformanceCounter(int64_t *count)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    *count = (int64_t)ts.tv_sec * 1000000000 + ts.tv_nsec;
    return 1;
}
