/* The stand-in's configuration pages: 256 pages of 240 bytes a reader, in a RAM and a ROM copy.
   The plain Read/Write act on the working (RAM) copy and, for a write, on the ROM too; a Reset
   reloads RAM from ROM (see bluebox_reset_pages). See bluebox.h. */
#include <stdlib.h>
#include <string.h>
#include "bluebox.h"

#define PAGES 256
#define PAGE_SIZE 240

enum { RAM = 1, ROM = 2 };

static unsigned char *copies[MAX_READERS][2];

static unsigned char *page_of(int index, int copy, int page)
{
    int i;
    if (!copies[index][0])
        for (i = 0; i < 2; i++)
            copies[index][i] = calloc(PAGES, PAGE_SIZE);
    return copies[index][copy == ROM] + page * PAGE_SIZE;
}

static int read_page(int *handle, int page, unsigned char *data, int copy)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if (page < 0 || page >= PAGES || !data)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    memcpy(data, page_of(r->index, copy, page), PAGE_SIZE);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

static int write_page(int *handle, int page, const unsigned char *data, int copies_to)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if (page < 0 || page >= PAGES || !data)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (copies_to & RAM)
        memcpy(page_of(r->index, RAM, page), data, PAGE_SIZE);
    if (copies_to & ROM) {
        memcpy(page_of(r->index, ROM, page), data, PAGE_SIZE);
        bluebox_count_cycle(r->index, 1);
    }
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_ReadConfiguration(int *handle, int page, unsigned char *data) { return read_page(handle, page, data, RAM); }
int BLUEBOX_ReadRAMConfiguration(int *handle, int page, unsigned char *data) { return read_page(handle, page, data, RAM); }
int BLUEBOX_ReadROMConfiguration(int *handle, int page, unsigned char *data) { return read_page(handle, page, data, ROM); }
int BLUEBOX_WriteConfiguration(int *handle, int page, unsigned char *data) { return write_page(handle, page, data, RAM | ROM); }
int BLUEBOX_WriteRAMConfiguration(int *handle, int page, unsigned char *data) { return write_page(handle, page, data, RAM); }
int BLUEBOX_WriteROMConfiguration(int *handle, int page, unsigned char *data) { return write_page(handle, page, data, ROM); }

/* Reloads the working copy from the ROM, as a reader does at its start. */
void bluebox_reset_pages(int index)
{
    memcpy(page_of(index, RAM, 0), page_of(index, ROM, 0), PAGES * PAGE_SIZE);
}

/* The factory configuration: every page cleared, and the general parameters (the link) and the
   other parameter blocks back to their defaults. */
int BLUEBOX_DefaultConfiguration(int *handle)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    memset(page_of(r->index, RAM, 0), 0, PAGES * PAGE_SIZE);
    memset(page_of(r->index, ROM, 0), 0, PAGES * PAGE_SIZE);
    bluebox_default_blocks(r);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}
