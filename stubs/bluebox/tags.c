/* The stand-in's tag commands: inventories of the field's tags by family. See bluebox.h.
   A family is the set of tag type codes (the library's BLUEBOX_TagType) its commands act on. */
#include <string.h>
#include "bluebox.h"

static const int families[][16] = {
    [FAMILY_ISO15693] = {12, 13, 14, 15, 16, 17, 25},
    [FAMILY_ISO14443A] = {8, 9, 10, 11, 27, 28, 29, 30, 31, 32, 37, 38, 39},
    [FAMILY_ISO14443B] = {18, 19, 33},
    [FAMILY_PICOPASS] = {35},
    [FAMILY_ISO18K6B] = {20},
    [FAMILY_ISO18K6C] = {21},
};

typedef struct {
    int family, antenna, afi; /* antenna 0: any; afi -1: any */
} selection;

static int accept(const field_tag *tag, const void *filter)
{
    const selection *s = filter;
    const int *type;
    for (type = families[s->family]; *type && *type != tag->type; type++)
        ;
    return *type && (s->antenna == 0 || tag->antenna == s->antenna) && (s->afi < 0 || tag->afi == s->afi);
}

static int inventory(int *handle, int family, int antenna, int afi, BLUEBOX_Tag **tags, int *count)
{
    connection *c;
    reader *r;
    selection s = {family, antenna, afi};
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    return bluebox_leave(bluebox_list_tags(accept, &s, tags, count));
}

/* With afi_used, only the tags whose AFI is afi answer. */
int BLUEBOX_Inventory_ISO15693(int *handle, int antenna, short afi_used, unsigned char afi, BLUEBOX_Tag **tags, int *count)
{
    return inventory(handle, FAMILY_ISO15693, antenna, afi_used ? afi : -1, tags, count);
}

int BLUEBOX_Inventory_ISO14443A(int *handle, int antenna, BLUEBOX_Tag **tags, int *count)
{
    return inventory(handle, FAMILY_ISO14443A, antenna, -1, tags, count);
}

int BLUEBOX_Inventory_ISO14443B(int *handle, int antenna, BLUEBOX_Tag **tags, int *count)
{
    return inventory(handle, FAMILY_ISO14443B, antenna, -1, tags, count);
}

int BLUEBOX_Inventory_PICOPASS(int *handle, int antenna, BLUEBOX_Tag **tags, int *count)
{
    return inventory(handle, FAMILY_PICOPASS, antenna, -1, tags, count);
}

/* The UHF inventories have no antenna: every antenna answers. */
int BLUEBOX_Inventory_ISO18K6B(int *handle, BLUEBOX_Tag **tags, int *count)
{
    return inventory(handle, FAMILY_ISO18K6B, 0, -1, tags, count);
}

int BLUEBOX_Inventory_ISO18K6C(int *handle, BLUEBOX_Tag **tags, int *count)
{
    return inventory(handle, FAMILY_ISO18K6C, 0, -1, tags, count);
}

/* The stand-in models no signal strength: the same tags as the plain inventory. */
int BLUEBOX_Inventory_ISO18K6C_with_RSSI(int *handle, BLUEBOX_Tag **tags, int *count)
{
    return inventory(handle, FAMILY_ISO18K6C, 0, -1, tags, count);
}
