/* Stand-in for FIntDrv.dll, the file access protection driver's interface behind clsItls. Nothing is
 * filtered here: Flt_FIInit hands out a handle, the entries are kept in memory, in order, and every
 * call with another handle, or with a password other than the one set by Flt_FIChangePassword, fails. */
#include "u16.h"

#define MAX_ENTRIES 256

typedef struct {
    u16 *fileInc, *fileExc, *users, *procExc;
    uint32_t operation;
    int valid;
} Entry;

static Entry g_entries[MAX_ENTRIES];
static int g_count = 0;
static int g_handle = 0, g_lastHandle = 0;
static u16 *g_password = NULL;

static int call_ok(int handle, const u16 *password)
{
    return handle > 0 && handle == g_handle && u16eq(password, g_password);
}

static void remove_at(int id)
{
    Entry *e = &g_entries[id];
    free(e->fileInc); free(e->fileExc); free(e->users); free(e->procExc);
    memmove(&g_entries[id], &g_entries[id + 1], (g_count - id - 1) * sizeof(Entry));
    g_count--;
}

int Flt_FIInit(void)
{
    if (g_handle == 0) g_handle = ++g_lastHandle;
    return g_handle;
}

int Flt_FIDeInit(int handle)
{
    if (handle <= 0 || handle != g_handle) return 0;
    while (g_count > 0) remove_at(g_count - 1);
    g_handle = 0;
    return 1;
}

int Flt_FIChangePassword(int handle, const u16 *newPassword)
{
    if (handle <= 0 || handle != g_handle) return 0;
    free(g_password);
    g_password = u16dup(newPassword);
    return 1;
}

int Flt_FIAddEntry(int handle, const u16 *password, uint32_t operation, const u16 *fileInc, const u16 *fileExc,
                   const u16 *users, const u16 *procExc, int valid, int saveToRegistry)
{
    if (!call_ok(handle, password) || g_count >= MAX_ENTRIES) return -1;
    Entry *e = &g_entries[g_count];
    e->fileInc = u16dup(fileInc); e->fileExc = u16dup(fileExc);
    e->users = u16dup(users); e->procExc = u16dup(procExc);
    e->operation = operation; e->valid = valid;
    return g_count++;
}

int Flt_FIGetNumEntries(int handle, int *entries, const u16 *password)
{
    if (!call_ok(handle, password)) return 0;
    *entries = g_count;
    return 1;
}

int Flt_FIGetEntryID(int handle, int id, const u16 *password, u16 *fileInc, uint32_t *operation)
{
    if (!call_ok(handle, password) || id < 0 || id >= g_count) return 0;
    u16out(fileInc, g_entries[id].fileInc);
    *operation = g_entries[id].operation;
    return 1;
}

int Flt_FIRemoveEntry(int handle, int id, const u16 *password)
{
    if (!call_ok(handle, password) || id < 0 || id >= g_count) return 0;
    remove_at(id);
    return 1;
}

int Flt_FISaveToRegistry(int handle, const u16 *password)
{
    return call_ok(handle, password);
}
