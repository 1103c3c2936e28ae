/* The stand-in's configuration pages: 256 pages of 240 bytes a reader, in a RAM and a ROM copy.
   The plain Read/Write act on the working (RAM) copy and, for a write, on the ROM too; a Reset
   reloads RAM from ROM (see bluebox_reset_pages). Page 254 holds the reader's MAC address (what
   BLUEBOX_ReadMACAddress answers) and page 255 its USB serial number. See bluebox.h. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "bluebox.h"

#define PAGES 256
#define PAGE_SIZE 240

#define MAC_PAGE 254
#define USB_SERIAL_PAGE 255

enum { RAM = 1, ROM = 2 };

static unsigned char *copies[MAX_READERS][2];

/* The factory configuration: zeros, except the bytes whose panel offers no zero value, and the
   reader's own MAC address (00:1B:5F:00:00:slot+1) and USB serial number (slot+1, 14 digits). */
static void default_pages(int index)
{
    static const struct {
        int page, offset, length;
        unsigned char bytes[14];
    } values[] = {
        {1, 0, 1, {70}},                   /* RF input sensitivity -70 dBm */
        {2, 0, 3, {2, 20, 1}},             /* RF region Europe, 20 dBm, channel 1 */
        {7, 1, 2, {1, 10}},                /* dynamic power steps 1 dB, 1000 ms */
        {13, 3, 1, {10}},                  /* tuning hysteresis 10% */
        {128, 0, 14, {0x0B, 0xB8, 192, 168, 4, 200, 255, 255, 255, 0}}, /* TCP port 3000, IP, mask */
        {129, 6, 1, {10}},                 /* spontaneous message server timeout 10 s */
        {129, 13, 1, {10}},                /* auto connection server timeout 10 s */
        {131, 0, 2, {1, 5}},               /* CAN bus address 1, 250 kbit/s */
    };
    unsigned char mac[6] = {0x00, 0x1B, 0x5F, 0x00, 0x00, (unsigned char)(index + 1)};
    char serial[15];
    int copy, i;
    snprintf(serial, sizeof serial, "%014d", index + 1);
    for (copy = 0; copy < 2; copy++) {
        unsigned char *pages = copies[index][copy];
        memset(pages, 0, PAGES * PAGE_SIZE);
        for (i = 0; i < (int)(sizeof values / sizeof *values); i++)
            memcpy(pages + values[i].page * PAGE_SIZE + values[i].offset, values[i].bytes, values[i].length);
        memcpy(pages + MAC_PAGE * PAGE_SIZE, mac, sizeof mac);
        memcpy(pages + USB_SERIAL_PAGE * PAGE_SIZE, serial, 14);
    }
}

static unsigned char *page_of(int index, int copy, int page)
{
    int i;
    if (!copies[index][0]) {
        for (i = 0; i < 2; i++)
            copies[index][i] = malloc(PAGES * PAGE_SIZE);
        default_pages(index);
    }
    return copies[index][copy == ROM] + page * PAGE_SIZE;
}

static int read_page(int *handle, int page, unsigned char *data, int copy, int length)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if (page < 0 || page >= PAGES || !data)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    memcpy(data, page_of(r->index, copy, page), length);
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

int BLUEBOX_ReadConfiguration(int *handle, int page, unsigned char *data) { return read_page(handle, page, data, RAM, PAGE_SIZE); }
int BLUEBOX_ReadRAMConfiguration(int *handle, int page, unsigned char *data) { return read_page(handle, page, data, RAM, PAGE_SIZE); }
int BLUEBOX_ReadROMConfiguration(int *handle, int page, unsigned char *data) { return read_page(handle, page, data, ROM, PAGE_SIZE); }
int BLUEBOX_WriteConfiguration(int *handle, int page, unsigned char *data) { return write_page(handle, page, data, RAM | ROM); }
int BLUEBOX_WriteRAMConfiguration(int *handle, int page, unsigned char *data) { return write_page(handle, page, data, RAM); }
int BLUEBOX_WriteROMConfiguration(int *handle, int page, unsigned char *data) { return write_page(handle, page, data, ROM); }

/* Reloads the working copy from the ROM, as a reader does at its start. */
void bluebox_reset_pages(int index)
{
    memcpy(page_of(index, RAM, 0), page_of(index, ROM, 0), PAGES * PAGE_SIZE);
}

/* The factory configuration (see default_pages), and the general parameters (the link) and the
   other parameter blocks back to their defaults. */
int BLUEBOX_DefaultConfiguration(int *handle)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    page_of(r->index, RAM, 0);
    default_pages(r->index);
    bluebox_default_blocks(r);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* The reader's MAC address: bytes 0-5 of its working MAC page. */
int BLUEBOX_ReadMACAddress(int *handle, unsigned char *mac)
{
    return read_page(handle, MAC_PAGE, mac, RAM, 6);
}
