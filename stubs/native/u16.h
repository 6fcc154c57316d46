/* Helpers shared by the native stand-ins: the DllImports pass strings as UTF-16 (CharSet.Unicode). */
#ifndef U16_H
#define U16_H
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t u16;

static inline size_t u16len(const u16 *s) { size_t n = 0; if (s) while (s[n]) n++; return n; }

static inline u16 *u16dup(const u16 *s)
{
    size_t n = u16len(s);
    u16 *d = malloc((n + 1) * sizeof(u16));
    if (n) memcpy(d, s, n * sizeof(u16));
    d[n] = 0;
    return d;
}

static inline int u16eq(const u16 *a, const u16 *b)
{
    size_t n = u16len(a);
    return n == u16len(b) && (n == 0 || memcmp(a, b, n * sizeof(u16)) == 0);
}

/* Copies into a StringBuilder buffer; the marshaler gives it room for at least 8192 characters. */
static inline void u16out(u16 *dst, const u16 *src)
{
    size_t n = u16len(src);
    if (!dst) return;
    if (n > 8191) n = 8191;
    if (n) memcpy(dst, src, n * sizeof(u16));
    dst[n] = 0;
}
#endif
