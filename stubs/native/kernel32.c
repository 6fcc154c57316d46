/* Stand-in for the two kernel32.dll calls FolderProtect makes (Mono maps kernel32.dll here through
 * <dllmap>): GetVolumeNameForVolumeMountPoint answers "\\?\Volume{GUID}\" built from
 * /etc/machine-id, and MoveFileEx moves the file at once, as no reboot follows here. */
#include <stdio.h>
#include <errno.h>
#include <unistd.h>
#include <sys/stat.h>
#include "u16.h"

#define MOVEFILE_REPLACE_EXISTING 1
#define MOVEFILE_COPY_ALLOWED 2

int GetVolumeNameForVolumeMountPointW(const u16 *mountPoint, u16 *volumeName, uint32_t bufferLength)
{
    char id[64] = "", text[64];
    FILE *f = fopen("/etc/machine-id", "r");
    if (!f) return 0;
    if (fscanf(f, "%32s", id) != 1 || strlen(id) != 32) { fclose(f); return 0; }
    fclose(f);
    snprintf(text, sizeof text, "\\\\?\\Volume{%.8s-%.4s-%.4s-%.4s-%.12s}\\", id, id + 8, id + 12, id + 16, id + 20);
    size_t n = strlen(text);
    if (!volumeName || bufferLength < n + 1) return 0;
    for (size_t i = 0; i <= n; i++) volumeName[i] = (u16)text[i];
    return 1;
}

int GetVolumeNameForVolumeMountPoint(const u16 *mountPoint, u16 *volumeName, uint32_t bufferLength)
{
    return GetVolumeNameForVolumeMountPointW(mountPoint, volumeName, bufferLength);
}

/* UTF-16 path to a UTF-8 path, "\" read as "/" */
static char *to_path(const u16 *s)
{
    size_t n = u16len(s), o = 0;
    char *p = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) { c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00); }
        if (c == '\\') c = '/';
        if (c < 0x80) p[o++] = (char)c;
        else if (c < 0x800) { p[o++] = 0xC0 | (c >> 6); p[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { p[o++] = 0xE0 | (c >> 12); p[o++] = 0x80 | ((c >> 6) & 0x3F); p[o++] = 0x80 | (c & 0x3F); }
        else { p[o++] = 0xF0 | (c >> 18); p[o++] = 0x80 | ((c >> 12) & 0x3F); p[o++] = 0x80 | ((c >> 6) & 0x3F); p[o++] = 0x80 | (c & 0x3F); }
    }
    p[o] = 0;
    return p;
}

static int copy_file(const char *from, const char *to)
{
    char buf[65536];
    size_t n;
    int ok = 1;
    FILE *in = fopen(from, "rb"), *out;
    if (!in) return 0;
    out = fopen(to, "wb");
    if (!out) { fclose(in); return 0; }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0)
        if (fwrite(buf, 1, n, out) != n) { ok = 0; break; }
    fclose(in);
    if (fclose(out) != 0) ok = 0;
    return ok && unlink(from) == 0;
}

int MoveFileExW(const u16 *existingFileName, const u16 *newFileName, uint32_t flags)
{
    struct stat st;
    int ok;
    char *from = to_path(existingFileName), *to = to_path(newFileName);
    if (!(flags & MOVEFILE_REPLACE_EXISTING) && stat(to, &st) == 0) ok = 0;
    else if (rename(from, to) == 0) ok = 1;
    else ok = (errno == EXDEV && (flags & MOVEFILE_COPY_ALLOWED)) ? copy_file(from, to) : 0;
    free(from);
    free(to);
    return ok;
}

int MoveFileEx(const u16 *existingFileName, const u16 *newFileName, uint32_t flags)
{
    return MoveFileExW(existingFileName, newFileName, flags);
}
