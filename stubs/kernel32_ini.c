/* kernel32!GetPrivateProfileString の代替 (Mono 上で App.config の dllmap から使う)。
   INI は UTF-8。パスの '\' は '/' にする。 */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

/* 前後の空白 (改行を含む) を除く */
static char *trim(char *s)
{
	char *e;
	while (isspace((unsigned char)*s))
		s++;
	e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1]))
		*--e = '\0';
	return s;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
	char *ret, unsigned int size, const char *file)
{
	char path[4096], line[4096], *p, *v;
	const char *val = def ? def : "";
	int in = 0;
	size_t n;
	FILE *f;

	snprintf(path, sizeof path, "%s", file);
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	if ((f = fopen(path, "r")) != NULL) {
		while (fgets(line, sizeof line, f)) {
			p = trim(line);
			if (*p == '[') {
				if ((v = strchr(p, ']')) != NULL)
					*v = '\0';
				in = strcasecmp(p + 1, section) == 0;
			} else if (in && (v = strchr(p, '=')) != NULL) {
				*v = '\0';
				if (strcasecmp(trim(p), key) == 0) {
					val = trim(v + 1);
					break;
				}
			}
		}
		fclose(f);
	}
	if (size == 0)
		return 0;
	n = strlen(val);
	if (n > size - 1)
		n = size - 1;
	memcpy(ret, val, n);
	ret[n] = '\0';
	return (int)n;
}
