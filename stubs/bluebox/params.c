/* The stand-in's parameter blocks beside the general parameters (kept in core.c's reader): the
   EPC C1G2 block (7 bytes), the EPC C1G2 2 block (14 bytes), the serial number (6 bytes, packed
   BCD) and the reader's clock (the host's local time plus an offset that SetDateTime sets, so it
   goes on ticking). Default restores the general parameters and these blocks (not the clock).
   See bluebox.h. */
#include <stdio.h>
#include <string.h>
#include <time.h>
#include "bluebox.h"

#define EPC_C1G2 7
#define EPC_C1G2_2 14
#define SERIAL_NUMBER 6

enum { GENERAL, EPC, EPC_2, SERIAL };

typedef struct {
    int ready;
    unsigned char epc[EPC_C1G2], epc_2[EPC_C1G2_2], serial[SERIAL_NUMBER];
    time_t clock_offset;
} blocks;

/* EPC C1G2: inventory mode 2 (standard multi tag), link frequency 2 (160 kHz), coding 1
   (Miller 2), modulation index 100, dynamic EPC size, no AFI. EPC C1G2 2: no password, bank 0 from
   address 0, no blocks, the ID is the EPC (byte 10 bit 1). */
static const unsigned char default_epc[EPC_C1G2] = {2, 2, 1, 100, 0, 0, 0};
static const unsigned char default_epc_2[EPC_C1G2_2] = {0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0x02, 0, 0, 0};
static blocks state[MAX_READERS];

static void default_blocks(const reader *r)
{
    blocks *b = &state[r->index];
    memcpy(b->epc, default_epc, EPC_C1G2);
    memcpy(b->epc_2, default_epc_2, EPC_C1G2_2);
    /* The serial number is the slot number + 1: 000000000001 for the first reader. */
    memset(b->serial, 0, SERIAL_NUMBER);
    b->serial[SERIAL_NUMBER - 1] = (unsigned char)(((r->index + 1) / 10) << 4 | (r->index + 1) % 10);
    b->ready = 1;
}

void bluebox_default_blocks(reader *r)
{
    bluebox_default_parameters(r);
    default_blocks(r);
}

static blocks *blocks_of(const reader *r)
{
    if (!state[r->index].ready)
        default_blocks(r);
    return &state[r->index];
}

static unsigned char *block_of(reader *r, int block, int *size)
{
    blocks *b = blocks_of(r);
    switch (block) {
    case GENERAL: *size = GENERAL_PARAMETERS; return r->parameters;
    case EPC: *size = EPC_C1G2; return b->epc;
    case EPC_2: *size = EPC_C1G2_2; return b->epc_2;
    default: *size = SERIAL_NUMBER; return b->serial;
    }
}

static int packed_bcd(const unsigned char *data, int size)
{
    int i;
    for (i = 0; i < size; i++)
        if ((data[i] >> 4) > 9 || (data[i] & 0x0F) > 9)
            return 0;
    return 1;
}

/* Copies a whole block out of the reader or into it (a serial number must be packed BCD). */
static int transfer(int *handle, int block, unsigned char *data, int write)
{
    connection *c;
    reader *r;
    unsigned char *stored;
    int size, result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    stored = block_of(r, block, &size);
    if (!data || (write && block == SERIAL && !packed_bcd(data, size)))
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    memcpy(write ? stored : data, write ? data : stored, size);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_WriteParameters(int *handle, unsigned char *parameters) { return transfer(handle, GENERAL, parameters, 1); }
int BLUEBOX_ReadEPCC1G2Parameters(int *handle, unsigned char *parameters) { return transfer(handle, EPC, parameters, 0); }
int BLUEBOX_WriteEPCC1G2Parameters(int *handle, unsigned char *parameters) { return transfer(handle, EPC, parameters, 1); }
int BLUEBOX_ReadEPCC1G22Parameters(int *handle, unsigned char *parameters) { return transfer(handle, EPC_2, parameters, 0); }
int BLUEBOX_WriteEPCC1G22Parameters(int *handle, unsigned char *parameters) { return transfer(handle, EPC_2, parameters, 1); }
int BLUEBOX_ReadSerialNumber(int *handle, unsigned char *serial) { return transfer(handle, SERIAL, serial, 0); }
int BLUEBOX_WriteSerialNumber(int *handle, unsigned char *serial) { return transfer(handle, SERIAL, serial, 1); }

int BLUEBOX_DefaultParameters(int *handle)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    bluebox_default_blocks(r);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* The reader's clock as "yyyyMMddHHmmss". */
int BLUEBOX_GetDateTime(int *handle, char *date_time)
{
    connection *c;
    reader *r;
    struct tm now;
    time_t t;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if (!date_time)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    t = time(NULL) + blocks_of(r)->clock_offset;
    localtime_r(&t, &now);
    strftime(date_time, 15, "%Y%m%d%H%M%S", &now);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* Sets the reader's clock from "yyyyMMddHHmmss"; a date that does not exist is refused. */
int BLUEBOX_SetDateTime(int *handle, const char *date_time)
{
    connection *c;
    reader *r;
    struct tm set, check;
    time_t t;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    memset(&set, 0, sizeof set);
    if (!date_time || strlen(date_time) != 14
        || sscanf(date_time, "%4d%2d%2d%2d%2d%2d", &set.tm_year, &set.tm_mon, &set.tm_mday, &set.tm_hour,
                  &set.tm_min, &set.tm_sec) != 6)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    set.tm_year -= 1900;
    set.tm_mon -= 1;
    set.tm_isdst = -1;
    check = set;
    t = mktime(&set);
    if (t == (time_t)-1 || set.tm_mday != check.tm_mday || set.tm_mon != check.tm_mon || set.tm_min != check.tm_min)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    blocks_of(r)->clock_offset = t - time(NULL);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}
