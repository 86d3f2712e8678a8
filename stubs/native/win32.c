/* Stand-in of the host program's Windows: the kernel32 and user32 calls of the plug-in that Mono cannot
 * serve. The INI calls really read and write INI files (UTF-8 text; section and key names match without
 * regard to ASCII case); the window calls answer as a window system with no such window. SendMessage is
 * here too, since Pencil4_Spreadsheet_Max.dll.config maps user32 here and Mono's own is no longer reached.
 * Strings come as UTF-16 (CharSet.Unicode). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t wchar;

static char *to_utf8(const wchar *s)
{
	if (!s)
		return NULL;
	size_t n = 0;
	while (s[n])
		n++;
	char *out = malloc(n * 3 + 1), *o = out;
	for (size_t i = 0; i < n; i++) {
		uint32_t c = s[i];
		if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
		if (c < 0x80) {
			*o++ = c;
		} else if (c < 0x800) {
			*o++ = 0xC0 | c >> 6;
			*o++ = 0x80 | (c & 0x3F);
		} else if (c < 0x10000) {
			*o++ = 0xE0 | c >> 12;
			*o++ = 0x80 | (c >> 6 & 0x3F);
			*o++ = 0x80 | (c & 0x3F);
		} else {
			*o++ = 0xF0 | c >> 18;
			*o++ = 0x80 | (c >> 12 & 0x3F);
			*o++ = 0x80 | (c >> 6 & 0x3F);
			*o++ = 0x80 | (c & 0x3F);
		}
	}
	*o = 0;
	return out;
}

/* Copies UTF-8 s into out as UTF-16, at most size - 1 units and a terminating zero; returns the units copied. */
static int from_utf8(const char *s, wchar *out, int size)
{
	int n = 0;
	const unsigned char *p = (const unsigned char *)s;
	while (*p && n < size - 1) {
		uint32_t c = *p++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		c &= more ? 0x3F >> more : 0x7F;
		while (more-- && (*p & 0xC0) == 0x80)
			c = c << 6 | (*p++ & 0x3F);
		if (c >= 0x10000) {
			if (n + 2 > size - 1)
				break;
			out[n++] = 0xD800 + ((c - 0x10000) >> 10);
			c = 0xDC00 + ((c - 0x10000) & 0x3FF);
		}
		out[n++] = c;
	}
	if (size > 0)
		out[n] = 0;
	return n;
}

static char *trim(char *s)
{
	while (*s == ' ' || *s == '\t')
		s++;
	char *end = s + strlen(s);
	while (end > s && strchr(" \t\r\n", end[-1]))
		*--end = 0;
	return s;
}

/* Reads the file into lines; returns the count. */
static int read_lines(const char *path, char ***lines)
{
	int n = 0;
	char buffer[4096];
	FILE *f = fopen(path, "r");
	*lines = NULL;
	while (f && fgets(buffer, sizeof buffer, f)) {
		*lines = realloc(*lines, (n + 1) * sizeof **lines);
		(*lines)[n++] = strdup(buffer);
	}
	if (f)
		fclose(f);
	return n;
}

/* Is this line the header of the section? */
static int is_section(const char *line, const char *section)
{
	char *copy = strdup(line), *s = trim(copy);
	int yes = s[0] == '[' && s[strlen(s) - 1] == ']' && (s[strlen(s) - 1] = 0, !strcasecmp(trim(s + 1), section));
	free(copy);
	return yes;
}

/* Is this line key=...? */
static int is_key(const char *line, const char *key)
{
	char *copy = strdup(line), *eq = strchr(copy, '=');
	int yes = eq && (*eq = 0, !strcasecmp(trim(copy), key));
	free(copy);
	return yes;
}

int GetPrivateProfileString(const wchar *section, const wchar *key, const wchar *fallback, wchar *out, int size, const wchar *file)
{
	char *s = to_utf8(section), *k = to_utf8(key), *d = to_utf8(fallback), *path = to_utf8(file), **lines;
	int n = read_lines(path, &lines), inside = 0, copied = -1;
	for (int i = 0; i < n && s && k; i++) {
		if (lines[i][strspn(lines[i], " \t")] == '[')
			inside = is_section(lines[i], s);
		else if (inside && copied < 0 && is_key(lines[i], k))
			copied = from_utf8(trim(strchr(lines[i], '=') + 1), out, size);
	}
	if (copied < 0)
		copied = from_utf8(d ? d : "", out, size);
	for (int i = 0; i < n; i++)
		free(lines[i]);
	free(lines), free(s), free(k), free(d), free(path);
	return copied;
}

/* Sets key=value in the section (adding the section or key as needed); a null value removes the key, a
 * null key the whole section. Returns 1, or 0 when the file cannot be written. */
int WritePrivateProfileString(const wchar *section, const wchar *key, const wchar *value, const wchar *file)
{
	char *s = to_utf8(section), *k = to_utf8(key), *v = to_utf8(value), *path = to_utf8(file), **lines;
	int n = read_lines(path, &lines), inside = 0, done = 0;
	FILE *f = fopen(path, "w");
	for (int i = 0; f && i <= n; i++) {
		int header = i < n && lines[i][strspn(lines[i], " \t")] == '[';
		if ((header || i == n) && inside && !done && k && v) {
			fprintf(f, "%s=%s\n", k, v);
			done = 1;
		}
		if (i == n)
			break;
		if (header)
			inside = is_section(lines[i], s);
		if (inside && (!k || (is_key(lines[i], k) && (done = 1, !v || (fprintf(f, "%s=%s\n", k, v), 1)))))
			continue;
		fputs(lines[i], f);
		if (lines[i][strlen(lines[i]) - 1] != '\n')
			fputc('\n', f);
	}
	if (f && !done && k && v)
		fprintf(f, "[%s]\n%s=%s\n", s, k, v);
	for (int i = 0; i < n; i++)
		free(lines[i]);
	free(lines), free(s), free(k), free(v), free(path);
	return f && fclose(f) == 0;
}

int SetWindowLong(void *window, int index, unsigned int value) { return 0; }

void *GetSystemMenu(void *window, unsigned int revert) { return NULL; }

int AppendMenu(void *menu, unsigned int flags, unsigned int id, const wchar *text) { return 0; }

void *FindWindow(const wchar *windowClass, const wchar *title) { return NULL; }

int ShowWindow(void *window, int command) { return 0; }

void *SendMessage(void *window, int message, void *wParam, void *lParam) { return NULL; }
