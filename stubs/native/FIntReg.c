/* Stand-in for FIntReg.dll, the registry filter driver's interface behind clsRegProtect. Nothing is
 * filtered here: the entries are kept in memory, in order, and every call whose password differs
 * from the one the entries were added with fails. */
#include "u16.h"

#define MAX_ENTRIES 256

typedef struct {
    u16 *fileInc, *fileExc, *procInc, *procExc;
    int active;
    uint32_t flags, timeout, protection;
} Entry;

static Entry g_entries[MAX_ENTRIES];
static int g_count = 0;
static u16 *g_password = NULL;

static int password_ok(const u16 *password)
{
    return g_count == 0 || u16eq(password, g_password);
}

static void free_entry(Entry *e)
{
    free(e->fileInc); free(e->fileExc); free(e->procInc); free(e->procExc);
}

static int remove_at(int id)
{
    if (id < 0 || id >= g_count) return 0;
    free_entry(&g_entries[id]);
    memmove(&g_entries[id], &g_entries[id + 1], (g_count - id - 1) * sizeof(Entry));
    g_count--;
    return 1;
}

int Flt_RIInit(void) { return 1; }

int Flt_RIClear(const u16 *password)
{
    if (!password_ok(password)) return 0;
    while (g_count > 0) remove_at(g_count - 1);
    return 1;
}

int Flt_RIDeInit(void)
{
    while (g_count > 0) remove_at(g_count - 1);
    return 1;
}

static int set_all_active(const u16 *password, int active)
{
    if (!password_ok(password)) return 0;
    for (int i = 0; i < g_count; i++) g_entries[i].active = active;
    return 1;
}

int Flt_RIActivate(const u16 *password) { return set_all_active(password, 1); }
int Flt_RIDeactivate(const u16 *password) { return set_all_active(password, 0); }

int Flt_RIGetNumEntries(int *entries, const u16 *password)
{
    if (!password_ok(password)) return 0;
    *entries = g_count;
    return 1;
}

int Flt_RIAddEntry(const u16 *password, const u16 *fileInc, const u16 *fileExc, const u16 *procInc, const u16 *procExc,
                   int active, uint32_t flags, uint32_t timeout, uint32_t protection, int saveToRegistry)
{
    if (!password_ok(password) || g_count >= MAX_ENTRIES) return -1;
    if (g_count == 0) { free(g_password); g_password = u16dup(password); }
    Entry *e = &g_entries[g_count];
    e->fileInc = u16dup(fileInc); e->fileExc = u16dup(fileExc);
    e->procInc = u16dup(procInc); e->procExc = u16dup(procExc);
    e->active = active; e->flags = flags; e->timeout = timeout; e->protection = protection;
    return g_count++;
}

int Flt_RIGetEntryID(int id, const u16 *password, u16 *fileInc, u16 *fileExc, u16 *procInc, u16 *procExc,
                     int *active, uint32_t *protection)
{
    if (!password_ok(password) || id < 0 || id >= g_count) return 0;
    Entry *e = &g_entries[id];
    u16out(fileInc, e->fileInc); u16out(fileExc, e->fileExc);
    u16out(procInc, e->procInc); u16out(procExc, e->procExc);
    *active = e->active;
    *protection = e->protection;
    return 1;
}

int Flt_RISetEnableEntry(int id, const u16 *password, int active)
{
    if (!password_ok(password) || id < 0 || id >= g_count) return 0;
    g_entries[id].active = active;
    return 1;
}

int Flt_RIRemoveEntry(int id, const u16 *password)
{
    return password_ok(password) && remove_at(id);
}
