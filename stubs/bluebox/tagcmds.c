/* The stand-in's tag commands and set commands: locks, passwords, system info, AFI lock, ICODE SLI-S,
   ISO 18000-6C program EPC/lock/kill, Monza 4QT QT, Magnus S and CYCLON sensors, TITAN reset and
   password; outputs, RF on/off, reading test, tag coding, KL notify. They act on the tags of the
   field (their memory and their tag_state) and on the reader's state. See bluebox.h.

   A tag answers only on an antenna whose RF is on. ISO 15693 IDs are 8 bytes; an ISO 18000-6C ID
   (its EPC) is matched on the field tag's own length, as the commands pass none. ISO 18000-6C
   memory holds the banks one after the other, BANK bytes each: Reserved (kill password, access
   password, then the Magnus sensor words: S2 sensor code at word 0Bh, S3 sensor code 0Ch, on-chip
   RSSI 0Dh, S3 temperature code 0Eh), EPC, TID, User (Magnus S3 calibration at words 8h-0Bh:
   code 1, temperature 1, code 2, temperature 2, in tenths of a degree above -80 C; CYCLON ambient,
   contact temperature and pressure at words 10h-12h, signed tenths of C and hundredths of bar).
   TITAN tags are those with a BLUEBOX code (types 1-3), their password the first 4 bytes of memory. */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "bluebox.h"

#define BANK 256
enum { RESERVED, EPC, TID, USER };
enum { ISO15693 = 12, ISO18K6C = 21, ICODE_SLI_S = 25 };
enum { READ_PASSWORD = 1, WRITE_PASSWORD = 2, PRIVACY_PASSWORD = 4, DESTROY_PASSWORD = 8 };
enum { BLOCK_LOCKED = 1, BLOCK_READ_PASSWORD = 2, BLOCK_WRITE_PASSWORD = 4, PAGE_LOCKED = 8 };

static const int iso15693[] = {ISO15693, 13, 14, 15, 16, 17, ICODE_SLI_S, 0}, sli_s[] = {ICODE_SLI_S, 0};
static const int epc_c1g2[] = {ISO18K6C, 0}, titan[] = {1, 2, 3, 0};

/* Per reader: the reading test, the tag coding, the KL notify status, and a count of output
   changes that cancels a pending timed switch-off. Zero: the defaults. */
static unsigned char reading_test[MAX_READERS], tag_coding[MAX_READERS], kl_notify[MAX_READERS];
static unsigned output_changes[MAX_READERS][3];

static int in_family(int type, const int *types)
{
    for (; *types; types++)
        if (*types == type)
            return 1;
    return 0;
}

/* Whether the tag's ID is the given one: length bytes, or (0) the tag's own length. */
static int id_is(const field_tag *t, const unsigned char *id, int length)
{
    int i;
    if (length && length != t->id_length)
        return 0;
    for (i = 0; i < t->id_length; i++)
        if (t->id[i] != id[i])
            return 0;
    return 1;
}

/* Enters the library and finds the tag of the family with that ID (NULL: any) on that antenna (0:
   any) under RF; a SLI-S tag in privacy answers only when private_ok. On an error it has left. */
static int enter_tag(int *handle, int antenna, const unsigned char *id, int length, const int *types,
                     int private_ok, field_tag **found)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r), i;
    if (result)
        return result;
    if (antenna < 0 || antenna > 4 || (!id && types != titan))
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    for (i = 0; i < field_count; i++) {
        field_tag *t = &field[i];
        if (in_family(t->type, types) && (!antenna || t->antenna == antenna) && t->antenna >= 1
            && t->antenna <= 4 && bluebox_answers(r, t) && (!id || id_is(t, id, length))
            && (private_ok || !t->state.privacy)) {
            *found = t;
            return BLUEBOX_ERROR_NONE;
        }
    }
    return bluebox_leave(BLUEBOX_ERROR_TAGNOTFOUND);
}

/* The tag leaves the field for good (killed, destroyed). */
static int remove_tag(field_tag *t)
{
    memmove(t, t + 1, (char *)&field[--field_count] - (char *)t);
    return BLUEBOX_ERROR_NONE;
}

static int done(int refused)
{
    return bluebox_leave(refused ? BLUEBOX_ERROR_TAG : BLUEBOX_ERROR_NONE);
}

/* ---- TITAN ---- */

int BLUEBOX_Reset_TITAN(int *handle, int antenna)
{
    field_tag *t;
    int result = enter_tag(handle, antenna, NULL, 0, titan, 0, &t);
    if (result)
        return result;
    t->state.logged_in = 0;
    return done(0);
}

int BLUEBOX_WritePassword_TITAN(int *handle, int antenna, const unsigned char *old_password,
                                const unsigned char *new_password)
{
    field_tag *t;
    int result = enter_tag(handle, antenna, NULL, 0, titan, 0, &t);
    if (result)
        return result;
    if (!old_password || !new_password)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (memcmp(t->memory, old_password, 4))
        return done(1);
    memcpy(t->memory, new_password, 4);
    t->memory_length = t->memory_length < 4 ? 4 : t->memory_length;
    return done(0);
}

/* ---- ISO 15693 (4-byte blocks) ---- */

static int blocks(const field_tag *t)
{
    int n = t->memory_length / 4;
    return n > 256 ? 256 : n;
}

int BLUEBOX_LockMultiPage_ISO15693(int *handle, int antenna, const unsigned char *id, int page, int count)
{
    field_tag *t;
    int result = enter_tag(handle, antenna, id, 8, iso15693, 0, &t);
    if (result)
        return result;
    if (page < 0 || count < 1 || page + count > blocks(t))
        return done(1);
    while (count--)
        t->state.block[page++] |= BLOCK_LOCKED;
    return done(0);
}

int BLUEBOX_LockPage_ISO15693(int *handle, int antenna, const unsigned char *id, int page)
{
    return BLUEBOX_LockMultiPage_ISO15693(handle, antenna, id, page, 1);
}

int BLUEBOX_Lock_AFI_ISO15693(int *handle, int antenna, const unsigned char *id)
{
    field_tag *t;
    int result = enter_tag(handle, antenna, id, 8, iso15693, 0, &t);
    if (result)
        return result;
    if (t->state.afi_locked)
        return done(1);
    t->state.afi_locked = 1;
    return done(0);
}

/* Info flags (DSFID, AFI, memory size and IC reference present), UID, DSFID (0: no command
   writes one), AFI, number of blocks - 1, block size - 1, IC reference (the tag type). */
int BLUEBOX_GetSystemInfo_ISO15693(int *handle, int antenna, const unsigned char *id, unsigned char *info)
{
    field_tag *t;
    int result = enter_tag(handle, antenna, id, 8, iso15693, 0, &t);
    if (result)
        return result;
    if (!info)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    info[0] = 0x0F;
    memcpy(info + 1, t->id, 8);
    info[9] = 0;
    info[10] = (unsigned char)t->afi;
    info[11] = (unsigned char)(blocks(t) - 1);
    info[12] = 3;
    info[13] = (unsigned char)t->type;
    return done(0);
}

/* ---- ICODE SLI-S: a password protected command needs SetPassword with that password first ---- */

static int password_index(int identifier)
{
    int i;
    for (i = 0; i < 5; i++)
        if (identifier == 1 << i)
            return i;
    return -1;
}

static int enter_sli_s(int *handle, int antenna, const unsigned char *id, int private_ok, field_tag **t)
{
    return enter_tag(handle, antenna, id, 8, sli_s, private_ok, t);
}

int BLUEBOX_GetRandomNumber_ICODE_SLI_S(int *handle, int antenna, const unsigned char *id, unsigned char *number)
{
    field_tag *t;
    int result = enter_sli_s(handle, antenna, id, 1, &t);
    if (result)
        return result;
    if (!number)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    t->state.random = (unsigned short)rand();
    t->state.random_drawn = 1;
    number[0] = t->state.random >> 8;
    number[1] = t->state.random & 0xFF;
    return done(0);
}

int BLUEBOX_SetPassword_ICODE_SLI_S(int *handle, int antenna, const unsigned char *id, int identifier,
                                    const unsigned char *password, const unsigned char *number)
{
    field_tag *t;
    int result = enter_sli_s(handle, antenna, id, 1, &t), i = password_index(identifier);
    if (result)
        return result;
    if (i < 0 || !password || !number)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (!t->state.random_drawn || t->state.random != (number[0] << 8 | number[1])
        || memcmp(t->state.password[i], password, 4))
        return done(1);
    t->state.given_passwords |= identifier;
    if (identifier == PRIVACY_PASSWORD)
        t->state.privacy = 0;
    return done(0);
}

int BLUEBOX_WritePassword_ICODE_SLI_S(int *handle, int antenna, const unsigned char *id, int identifier,
                                      const unsigned char *password)
{
    field_tag *t;
    int result = enter_sli_s(handle, antenna, id, 0, &t), i = password_index(identifier);
    if (result)
        return result;
    if (i < 0 || !password)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (!(t->state.given_passwords & identifier) || (t->state.locked_passwords & identifier))
        return done(1);
    memcpy(t->state.password[i], password, 4);
    return done(0);
}

int BLUEBOX_LockPassword_ICODE_SLI_S(int *handle, int antenna, const unsigned char *id, int identifier)
{
    field_tag *t;
    int result = enter_sli_s(handle, antenna, id, 0, &t);
    if (result)
        return result;
    if (password_index(identifier) < 0)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (!(t->state.given_passwords & identifier))
        return done(1);
    t->state.locked_passwords |= identifier;
    return done(0);
}

int BLUEBOX_64BitPasswordProtection_ICODE_SLI_S(int *handle, int antenna, const unsigned char *id)
{
    field_tag *t;
    int result = enter_sli_s(handle, antenna, id, 0, &t);
    if (result)
        return result;
    if ((t->state.given_passwords & (READ_PASSWORD | WRITE_PASSWORD)) != (READ_PASSWORD | WRITE_PASSWORD))
        return done(1);
    t->state.protection_64 = 1;
    return done(0);
}

/* A page is 4 blocks. Status (BLUEBOX_ICODE_SLI_S_ProtectionStatus): bit 0 read password, bit 1
   lock bit; writes always need the write password. */
int BLUEBOX_ProtectPage_ICODE_SLI_S(int *handle, int antenna, const unsigned char *id, int page, int status)
{
    field_tag *t;
    int result = enter_sli_s(handle, antenna, id, 0, &t), i;
    if (result)
        return result;
    if (page < 0 || page > 9 || status < 0 || status > 3)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if ((t->state.locked_pages >> page) & 1)
        return done(1);
    for (i = page * 4; i < page * 4 + 4; i++)
        t->state.block[i] = (t->state.block[i] & BLOCK_LOCKED) | BLOCK_WRITE_PASSWORD
                            | (status & 1 ? BLOCK_READ_PASSWORD : 0) | (status & 2 ? BLOCK_LOCKED : 0);
    return done(0);
}

int BLUEBOX_LockPageProtectionCondition_ICODE_SLI_S(int *handle, int antenna, const unsigned char *id, int page)
{
    field_tag *t;
    int result = enter_sli_s(handle, antenna, id, 0, &t);
    if (result)
        return result;
    if (page < 0 || page > 9)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    t->state.locked_pages |= 1 << page;
    return done(0);
}

int BLUEBOX_GetMultipleBlockProtectionStatus_ICODE_SLI_S(int *handle, int antenna, const unsigned char *id,
                                                          int block, int count, int *status)
{
    field_tag *t;
    int result = enter_sli_s(handle, antenna, id, 0, &t), i;
    if (result)
        return result;
    if (!status || block < 0 || count < 1 || block + count > 40)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    for (i = 0; i < count; i++, block++)
        status[i] = t->state.block[block] | ((t->state.locked_pages >> (block / 4)) & 1 ? PAGE_LOCKED : 0);
    return done(0);
}

/* Destroy and privacy need their password given first. */
static int destroy_or_hide(int *handle, int antenna, const unsigned char *id, int identifier)
{
    field_tag *t;
    int result = enter_sli_s(handle, antenna, id, 0, &t);
    if (result)
        return result;
    if (!(t->state.given_passwords & identifier))
        return done(1);
    if (identifier == DESTROY_PASSWORD)
        return bluebox_leave(remove_tag(t));
    t->state.privacy = 1;
    t->state.given_passwords = 0;
    return done(0);
}

int BLUEBOX_Destroy_SLI_S_ICODE_SLI_S(int *handle, int antenna, const unsigned char *id)
{
    return destroy_or_hide(handle, antenna, id, DESTROY_PASSWORD);
}

int BLUEBOX_EnablePrivacy_ICODE_SLI_S(int *handle, int antenna, const unsigned char *id)
{
    return destroy_or_hide(handle, antenna, id, PRIVACY_PASSWORD);
}

/* ---- ISO 18000-6C: no antenna ---- */

static unsigned char *bank(field_tag *t, int b)
{
    return t->memory + b * BANK;
}

static unsigned word(field_tag *t, int b, int w)
{
    return bank(t, b)[2 * w] << 8 | bank(t, b)[2 * w + 1];
}

/* Secured state: the access password given is the tag's. */
static int secured(field_tag *t, const unsigned char *password)
{
    return password && !memcmp(bank(t, RESERVED) + 4, password, 4);
}

/* A permission (BLUEBOX_ISO18K6C_*Permission) lets a write: 0/1 always, 2 secured, 3 never. */
static int allowed(int permission, field_tag *t, const unsigned char *password)
{
    return permission < 2 || (permission == 2 && secured(t, password));
}

static int enter_epc(int *handle, const unsigned char *id, field_tag **t)
{
    return enter_tag(handle, 0, id, 0, epc_c1g2, 0, t);
}

int BLUEBOX_ProgramEPC_ISO18K6C(int *handle, const unsigned char *id, const unsigned char *password, int length,
                                const unsigned char *epc)
{
    field_tag *t;
    int result = enter_epc(handle, id, &t);
    if (result)
        return result;
    if (!epc || length < 2 || length > MAX_ID || length % 2)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (!allowed(t->state.permission[2], t, password))
        return done(1);
    memcpy(t->id, epc, length);
    t->id_length = length;
    /* The EPC bank: the PC word's length bits, then the EPC. */
    if (t->memory_length >= EPC * BANK + 4 + length) {
        bank(t, EPC)[2] = (unsigned char)((bank(t, EPC)[2] & 0x07) | (length / 2) << 3);
        memcpy(bank(t, EPC) + 4, epc, length);
    }
    return done(0);
}

int BLUEBOX_Lock_ISO18K6C(int *handle, const unsigned char *id, const unsigned char *password, int kill_password,
                          int access_password, int epc, int tid, int user)
{
    field_tag *t;
    int result = enter_epc(handle, id, &t), wanted[5] = {kill_password, access_password, epc, tid, user}, i;
    if (result)
        return result;
    for (i = 0; i < 5; i++)
        if (wanted[i] < 0 || wanted[i] > 4)
            return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (!secured(t, password))
        return done(1);
    /* A permanent permission (1 or 3) stays as it is. */
    for (i = 0; i < 5; i++)
        if (wanted[i] != 4 && wanted[i] != t->state.permission[i] && t->state.permission[i] % 2)
            return done(1);
    for (i = 0; i < 5; i++)
        if (wanted[i] != 4)
            t->state.permission[i] = (unsigned char)wanted[i];
    return done(0);
}

int BLUEBOX_Kill_ISO18K6C(int *handle, const unsigned char *id, const unsigned char *password)
{
    static const unsigned char none[4];
    field_tag *t;
    int result = enter_epc(handle, id, &t);
    if (result)
        return result;
    if (!password || !memcmp(bank(t, RESERVED), none, 4) || memcmp(bank(t, RESERVED), password, 4))
        return done(1);
    return bluebox_leave(remove_tag(t));
}

/* The QT control word: bit 0 short range, bit 1 public memory map. */
int BLUEBOX_QTReadCommand_MONZA_4QT(int *handle, const unsigned char *id, const unsigned char *password,
                                    unsigned char *control)
{
    field_tag *t;
    int result = enter_epc(handle, id, &t);
    if (result)
        return result;
    if (!control)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (!secured(t, password))
        return done(1);
    control[0] = t->state.qt >> 8;
    control[1] = t->state.qt & 0xFF;
    return done(0);
}

int BLUEBOX_QTWriteCommand_MONZA_4QT(int *handle, const unsigned char *id, const unsigned char *password,
                                     int persistence, const unsigned char *control)
{
    field_tag *t;
    int result = enter_epc(handle, id, &t);
    if (result)
        return result;
    if (!control || (persistence != 0 && persistence != 0x4000))
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (!secured(t, password))
        return done(1);
    t->state.qt = (control[0] << 8 | control[1]) & 3;
    return done(0);
}

/* The tag answers only when its RSSI matches: 0 at most the threshold, 1 above it. */
static int read_rssi(int *handle, const unsigned char *id, int match, int threshold, unsigned char *rssi)
{
    field_tag *t;
    int result = enter_epc(handle, id, &t), value;
    if (result)
        return result;
    if (!rssi || match < 0 || match > 1 || threshold < 0 || threshold > 0x1F)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    value = word(t, RESERVED, 0xD) & 0x1F;
    if ((value > threshold) != match)
        return bluebox_leave(BLUEBOX_ERROR_TAGNOTFOUND);
    *rssi = (unsigned char)value;
    return done(0);
}

int BLUEBOX_ReadOnChipRSSI_MagnusS2(int *handle, const unsigned char *id, const unsigned char *password,
                                    unsigned char match, unsigned char threshold, unsigned char *rssi)
{
    return read_rssi(handle, id, match, threshold, rssi);
}

int BLUEBOX_ReadOnChipRSSI_MagnusS3(int *handle, const unsigned char *id, const unsigned char *password,
                                    unsigned char match, unsigned char threshold, unsigned char *rssi)
{
    return read_rssi(handle, id, match, threshold, rssi);
}

/* A Reserved bank word of the tag, masked. */
static int read_word(int *handle, const unsigned char *id, int w, unsigned mask, unsigned short *value,
                     field_tag **found)
{
    field_tag *t;
    int result = enter_epc(handle, id, &t);
    if (result)
        return result;
    if (!value)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    *value = (unsigned short)(word(t, RESERVED, w) & mask);
    *found = t;
    return BLUEBOX_ERROR_NONE;
}

int BLUEBOX_ReadSensorCode_MagnusS2(int *handle, const unsigned char *id, const unsigned char *password,
                                    unsigned short *code)
{
    field_tag *t;
    int result = read_word(handle, id, 0xB, 0x1F, code, &t);
    return result ? result : done(0);
}

int BLUEBOX_ReadSensorCode_MagnusS3(int *handle, const unsigned char *id, const unsigned char *password,
                                    unsigned short *code)
{
    field_tag *t;
    int result = read_word(handle, id, 0xC, 0x1FF, code, &t);
    return result ? result : done(0);
}

/* From the two calibration points of the User bank; none (equal codes) is a tag error. */
int BLUEBOX_ReadTemperature_MagnusS3(int *handle, const unsigned char *id, const unsigned char *password,
                                     unsigned short *code, double *temperature)
{
    field_tag *t;
    int result = read_word(handle, id, 0xE, 0xFFF, code, &t), code1, code2;
    double temperature1, temperature2;
    if (result)
        return result;
    code1 = word(t, USER, 8);
    temperature1 = word(t, USER, 9);
    code2 = word(t, USER, 10);
    temperature2 = word(t, USER, 11);
    if (!temperature || code1 == code2)
        return done(1);
    *temperature = (temperature1 + (temperature2 - temperature1) * (*code - code1) / (code2 - code1) - 800) / 10;
    return done(0);
}

int BLUEBOX_ReadTemperature_CYCLON(int *handle, const unsigned char *id, const unsigned char *password,
                                   double *ambient, double *contact)
{
    field_tag *t;
    int result = enter_epc(handle, id, &t);
    if (result)
        return result;
    if (!ambient || !contact)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    *ambient = (short)word(t, USER, 0x10) / 10.0;
    *contact = (short)word(t, USER, 0x11) / 10.0;
    return done(0);
}

int BLUEBOX_ReadPressure_CYCLON(int *handle, const unsigned char *id, const unsigned char *password, double *pressure)
{
    field_tag *t;
    int result = enter_epc(handle, id, &t);
    if (result)
        return result;
    if (!pressure)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    *pressure = word(t, USER, 0x12) / 100.0;
    return done(0);
}

/* ---- Set commands ---- */

typedef struct {
    reader *r;
    int output, seconds;
    unsigned change;
} switch_off;

static void *switch_off_later(void *argument)
{
    switch_off later = *(switch_off *)argument;
    free(argument);
    sleep(later.seconds);
    pthread_mutex_lock(&bluebox_lock);
    if (output_changes[later.r->index][later.output] == later.change)
        later.r->status &= ~(later.output == 1 ? STATUS_RELAY_1 : STATUS_RELAY_2);
    pthread_mutex_unlock(&bluebox_lock);
    return NULL;
}

/* period: 0x80 off, 0x81 on, 1-99 on for that many seconds, then off. */
int BLUEBOX_SetOutput(int *handle, int output, unsigned char period)
{
    connection *c;
    reader *r;
    pthread_t thread;
    switch_off *later;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if ((output != 1 && output != 2) || period == 0 || (period > 99 && period != 0x80 && period != 0x81))
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    later = malloc(sizeof *later);
    if (!later)
        return bluebox_leave(BLUEBOX_ERROR_MEMORY);
    later->r = r;
    later->output = output;
    later->seconds = period;
    later->change = ++output_changes[r->index][output];
    if (period == 0x80)
        r->status &= ~(output == 1 ? STATUS_RELAY_1 : STATUS_RELAY_2);
    else
        r->status |= output == 1 ? STATUS_RELAY_1 : STATUS_RELAY_2;
    if (period > 99 || pthread_create(&thread, NULL, switch_off_later, later))
        free(later);
    else
        pthread_detach(thread);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* Sets one of the reader's state bytes (flag) to value, or (NULL) the RF of the antenna (0: all). */
static int set_state(int *handle, unsigned char *flag, int antenna, int value, int max)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r), i;
    if (result)
        return result;
    if (value < 0 || value > max || antenna < 0 || antenna > 4)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (flag) {
        flag[r->index] = (unsigned char)value;
        return bluebox_leave(BLUEBOX_ERROR_NONE);
    }
    for (i = 1; i <= 4; i++)
        if (!antenna || i == antenna)
            r->rf_off[i] = !value;
    /* The status word's RF bit: some antenna radiates. */
    r->status = (r->status & ~STATUS_RF) | (memchr(r->rf_off + 1, 0, 4) ? STATUS_RF : 0);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_RfOnOff(int *handle, short on)
{
    return set_state(handle, NULL, 0, on, 1);
}

int BLUEBOX_SelectiveRfOnOff(int *handle, int antenna, short on)
{
    return antenna ? set_state(handle, NULL, antenna, on, 1) : BLUEBOX_ERROR_PARAMETER;
}

int BLUEBOX_SetRfReadingTest(int *handle, short on)
{
    return set_state(handle, reading_test, 0, on, 1);
}

int BLUEBOX_SetTagCoding(int *handle, unsigned char coding)
{
    return set_state(handle, tag_coding, 0, coding, 2);
}

int BLUEBOX_KL_Notify(int *handle, unsigned char status)
{
    return set_state(handle, kl_notify, 0, status, 1);
}

int BLUEBOX_GetRfReadingTest(int *handle, short *on)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if (!on)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    *on = reading_test[r->index];
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}
