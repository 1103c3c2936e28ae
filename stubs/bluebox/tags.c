/* The stand-in's tag commands: inventories, IDs, logins and the tags' memory. See bluebox.h.
   A family is the set of tag type codes (the library's BLUEBOX_TagType) its commands act on. The
   type list names no HITAG 2, HITAG S, EM4305, T5557, Q5 or TITAN: the HITAG commands act on the
   HITAG tags (26), the others on the tags that carry a BLUEBOX code (1 SHORT, 2 MEDIUM, 3 LARGE:
   4, 5 and 8 bytes), which the read-only writes program.
   A tag's memory (the field file's memory bytes) is a row of pages at the family's page size:
   HITAG and TITAN, ISO 15693 (4 or 8 bytes as asked), Ultralight and NTAG pages of 4 bytes, MIFARE
   blocks of 16, SR176 blocks of 2, ISO 18000-6B bytes; ISO 18000-6C words of 2 bytes in four banks
   of 256 bytes one after the other (reserved, EPC, TID, user). Writes change it until the next
   Open. Bytes past the tag's memory are a tag error, and so is a wrong secret: the HITAG 2
   password (page 1), the TITAN password (word 0), the MIFARE key A or B of the block's sector
   trailer, the ISO 18000-6C access password (reserved bank, bytes 4 to 7). */
#include <string.h>
#include "bluebox.h"

static const int families[][16] = {
    [FAMILY_ISO15693] = {12, 13, 14, 15, 16, 17, 25},
    [FAMILY_ISO14443A] = {8, 9, 10, 11, 27, 28, 29, 30, 31, 32, 37, 38, 39},
    [FAMILY_ISO14443B] = {18, 19, 33},
    [FAMILY_PICOPASS] = {35},
    [FAMILY_ISO18K6B] = {20},
    [FAMILY_ISO18K6C] = {21},
    [FAMILY_LF_CODED] = {1, 2, 3},
    [FAMILY_LF] = {1, 2, 3, 26},
    [FAMILY_HITAG] = {26},
    [FAMILY_MIFARE_1K] = {9},
    [FAMILY_MIFARE_4K] = {10},
    [FAMILY_MIFARE_1K_7BUID] = {29},
    [FAMILY_MIFARE_4K_7BUID] = {30},
    [FAMILY_ULTRALIGHT] = {11},
    [FAMILY_SR176] = {19},
};
static const int code_lengths[] = {0, 4, 5, 8};

#define BANK_SIZE 256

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
    return bluebox_leave(bluebox_list_tags(r, accept, &s, tags, count));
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

/* The UHF inventories have no antenna: the tags of every antenna answer (where the RF is on). */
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

int bluebox_enter_tag(int *handle, int family, int antenna, const void *id, field_tag **tag)
{
    connection *c;
    reader *r;
    selection s = {family, antenna, -1};
    int result = bluebox_enter(handle, &c, &r), i;
    if (result)
        return result;
    for (i = 0; i < field_count; i++) {
        if (accept(&field[i], &s) && (!id || memcmp(field[i].id, id, field[i].id_length) == 0)
            && bluebox_answers(r, &field[i])) {
            *tag = &field[i];
            return BLUEBOX_ERROR_NONE;
        }
    }
    return bluebox_leave(BLUEBOX_ERROR_TAGNOTFOUND);
}

/* The first tag of the family on the antenna: its type, and its ID (at most size bytes). */
static int read_id(int *handle, int family, int antenna, int *type, unsigned char *id, int size)
{
    field_tag *t;
    int result = bluebox_enter_tag(handle, family, antenna, NULL, &t);
    if (result)
        return result;
    if (!type || !id)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    *type = t->type;
    memcpy(id, t->id, t->id_length < size ? t->id_length : size);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_ReadID_EM4305(int *h, int antenna, int *type, void *id) { return read_id(h, FAMILY_LF_CODED, antenna, type, id, 4); }
int BLUEBOX_ReadID_T5557(int *h, int antenna, int *type, void *id) { return read_id(h, FAMILY_LF_CODED, antenna, type, id, 8); }
int BLUEBOX_ReadID_Q5(int *h, int antenna, int *type, void *id) { return read_id(h, FAMILY_LF_CODED, antenna, type, id, 5); }
int BLUEBOX_ReadID_TITAN(int *h, int antenna, int *type, void *id) { return read_id(h, FAMILY_LF_CODED, antenna, type, id, 8); }
int BLUEBOX_ReadID_HITAG1(int *h, int antenna, int *type, void *id) { return read_id(h, FAMILY_HITAG, antenna, type, id, 4); }
int BLUEBOX_ReadID_HITAG2(int *h, int antenna, int *type, void *id) { return read_id(h, FAMILY_HITAG, antenna, type, id, 4); }
int BLUEBOX_ReadID_HITAGS(int *h, int antenna, int *type, void *id) { return read_id(h, FAMILY_HITAG, antenna, type, id, 4); }

/* Programs the first tag of the family on the antenna with a BLUEBOX code of that type. */
static int write_code(int *handle, int family, int antenna, const void *code, int type)
{
    field_tag *t;
    int result = bluebox_enter_tag(handle, family, antenna, NULL, &t);
    if (result)
        return result;
    if (!code || type < 1 || type > 3)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    t->type = type;
    t->id_length = code_lengths[type];
    memcpy(t->id, code, t->id_length);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_Write_EM4305(int *h, int antenna, const void *code, int type) { return write_code(h, FAMILY_LF_CODED, antenna, code, type); }
int BLUEBOX_Write_T5557(int *h, int antenna, const void *code, int type) { return write_code(h, FAMILY_LF_CODED, antenna, code, type); }
int BLUEBOX_Write_Q5(int *h, int antenna, const void *code, int type) { return write_code(h, FAMILY_LF_CODED, antenna, code, type); }
int BLUEBOX_Write_HITAG2(int *h, int antenna, const void *code, int type) { return write_code(h, FAMILY_LF, antenna, code, type); }
int BLUEBOX_Write_HITAGS(int *h, int antenna, const void *code, int type) { return write_code(h, FAMILY_LF, antenna, code, type); }

/* Whether the tag commands (tagcmds.c) locked the byte at offset against writes: its ISO 15693
   block (4 bytes) by its lock bit (bit 0); for ISO 18000-6C, the permission of its kill password
   (Reserved bytes 0-3), access password (4-7) or bank (EPC, TID, User) is 3, forbidden. Permission
   2 (secured) lets the write pass, as tag_bytes always asks the access password. */
static int locked(const field_tag *t, int family, long offset)
{
    if (family == FAMILY_ISO15693)
        return offset < 1024 && t->state.block[offset / 4] & 1;
    return family == FAMILY_ISO18K6C && (offset < 8 || offset >= BANK_SIZE)
           && t->state.permission[offset < 8 ? offset / 4 : offset / BANK_SIZE + 1] == 3;
}

/* A tag memory command: the tag of the family with that ID (NULL: the first) on the antenna; its
   secret_length bytes at secret_at must equal secret; then length bytes at offset are read into
   data, or written from it unless one is locked. A TITAN password given logs the tag in. */
static int tag_bytes(int *handle, int family, int antenna, const void *id, const void *secret, long secret_at,
                     int secret_length, long offset, long length, void *data, int write)
{
    field_tag *t;
    long i;
    int result = bluebox_enter_tag(handle, family, antenna, id, &t);
    if (result)
        return result;
    if (!data || (secret_length && !secret) || offset < 0 || length < 0)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (offset + length > t->memory_length || secret_at + secret_length > t->memory_length
        || (secret_length && memcmp(t->memory + secret_at, secret, secret_length) != 0))
        return bluebox_leave(BLUEBOX_ERROR_TAG);
    for (i = offset; write && i < offset + length; i++)
        if (locked(t, family, i))
            return bluebox_leave(BLUEBOX_ERROR_TAG);
    t->state.logged_in |= family == FAMILY_LF_CODED && secret_length;
    if (write)
        memcpy(t->memory + offset, data, length);
    else
        memcpy(data, t->memory + offset, length);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* A login only checks the password. */
int BLUEBOX_Login_HITAG2(int *h, int antenna, const void *id, const void *password)
{
    return tag_bytes(h, FAMILY_HITAG, antenna, id, password, 4, 4, 0, 0, (void *)password, 0);
}

int BLUEBOX_Login_TITAN(int *h, int antenna, const void *password)
{
    return tag_bytes(h, FAMILY_LF_CODED, antenna, NULL, password, 0, 4, 0, 0, (void *)password, 0);
}

/* The read and the write of pages of a family, with no secret: size bytes at page * size. */
#define PAGES(name, family, size)                                                                 \
    int BLUEBOX_Read##name(int *h, int antenna, const void *id, int page, void *data)             \
    {                                                                                             \
        return tag_bytes(h, family, antenna, id, NULL, 0, 0, page * (long)size, size, data, 0);    \
    }                                                                                             \
    int BLUEBOX_Write##name(int *h, int antenna, const void *id, int page, void *data)            \
    {                                                                                             \
        return tag_bytes(h, family, antenna, id, NULL, 0, 0, page * (long)size, size, data, 1);    \
    }

PAGES(Page_HITAG1, FAMILY_HITAG, 4)
PAGES(Page_HITAGS, FAMILY_HITAG, 4)
PAGES(Block_MIFARE_Ultralight, FAMILY_ULTRALIGHT, 4)
PAGES(Block_NTAG213, FAMILY_ULTRALIGHT, 4)
PAGES(Block_NTAG215, FAMILY_ULTRALIGHT, 4)
PAGES(Block_NTAG216, FAMILY_ULTRALIGHT, 4)
PAGES(Block_SR176, FAMILY_SR176, 2)

int BLUEBOX_ReadPage_HITAG2(int *h, int antenna, const void *id, const void *password, int page, void *data)
{
    return tag_bytes(h, FAMILY_HITAG, antenna, id, password, 4, 4, page * 4L, 4, data, 0);
}

int BLUEBOX_WritePage_HITAG2(int *h, int antenna, const void *id, const void *password, int page, void *data)
{
    return tag_bytes(h, FAMILY_HITAG, antenna, id, password, 4, 4, page * 4L, 4, data, 1);
}

/* TITAN: count words of 4 bytes from word on, of the first tag on the antenna. */
int BLUEBOX_SelectiveRead_TITAN(int *h, int antenna, int word, int count, void *data)
{
    return tag_bytes(h, FAMILY_LF_CODED, antenna, NULL, NULL, 0, 0, word * 4L, count * 4L, data, 0);
}

int BLUEBOX_SelectiveWrite_TITAN(int *h, int antenna, int word, int count, void *data)
{
    return tag_bytes(h, FAMILY_LF_CODED, antenna, NULL, NULL, 0, 0, word * 4L, count * 4L, data, 1);
}

/* ISO 15693: count pages of size bytes from page on. */
int BLUEBOX_ReadMultiPage_ISO15693(int *h, int antenna, const void *id, int page, int size, int count, void *data)
{
    return tag_bytes(h, FAMILY_ISO15693, antenna, id, NULL, 0, 0, (long)page * size, (long)count * size, data, 0);
}

int BLUEBOX_WriteMultiPage_ISO15693(int *h, int antenna, const void *id, int page, int size, int count, void *data)
{
    return tag_bytes(h, FAMILY_ISO15693, antenna, id, NULL, 0, 0, (long)page * size, (long)count * size, data, 1);
}

int BLUEBOX_ReadPage_ISO15693(int *h, int antenna, const void *id, int page, int size, void *data)
{
    return BLUEBOX_ReadMultiPage_ISO15693(h, antenna, id, page, size, 1, data);
}

int BLUEBOX_WritePage_ISO15693(int *h, int antenna, const void *id, int page, int size, void *data)
{
    return BLUEBOX_WriteMultiPage_ISO15693(h, antenna, id, page, size, 1, data);
}

int BLUEBOX_Write_AFI_ISO15693(int *handle, int antenna, const void *id, unsigned char afi)
{
    field_tag *t;
    int result = bluebox_enter_tag(handle, FAMILY_ISO15693, antenna, id, &t);
    if (result)
        return result;
    if (t->state.afi_locked)
        return bluebox_leave(BLUEBOX_ERROR_TAG);
    t->afi = afi;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* A MIFARE Classic block, after the key of its sector's trailer: the last block of each sector of
   4 blocks, and above block 127 of 16 blocks. */
static int mifare(int *h, int family, int antenna, const void *id, int key_type, const void *key, int block, void *data, int write)
{
    long trailer = block < 128 ? block | 3 : block | 15;
    return tag_bytes(h, family, antenna, id, key, trailer * 16 + (key_type ? 10 : 0), 6, block * 16L, 16, data, write);
}

#define MIFARE(name, family)                                                                      \
    int BLUEBOX_ReadBlock_MIFARE_##name(int *h, int antenna, const void *id, int key_type, const void *key, \
                                        int block, void *data)                                    \
    {                                                                                             \
        return mifare(h, family, antenna, id, key_type, key, block, data, 0);                     \
    }                                                                                             \
    int BLUEBOX_WriteBlock_MIFARE_##name(int *h, int antenna, const void *id, int key_type, const void *key, \
                                         int block, void *data)                                   \
    {                                                                                             \
        return mifare(h, family, antenna, id, key_type, key, block, data, 1);                     \
    }

MIFARE(1k, FAMILY_MIFARE_1K)
MIFARE(4k, FAMILY_MIFARE_4K)
/* The 2k 7-byte-UID calls serve the MIFARE 1k 7-byte-UID tags (their first 64 blocks). */
MIFARE(2k_7BUID, FAMILY_MIFARE_1K_7BUID)
MIFARE(4k_7BUID, FAMILY_MIFARE_4K_7BUID)

/* ISO 18000-6B: count bytes from address on. */
int BLUEBOX_Read_ISO18K6B(int *h, const void *id, int address, int count, void *data)
{
    return tag_bytes(h, FAMILY_ISO18K6B, 0, id, NULL, 0, 0, address, count, data, 0);
}

int BLUEBOX_Write_ISO18K6B(int *h, const void *id, int address, int count, void *data)
{
    return tag_bytes(h, FAMILY_ISO18K6B, 0, id, NULL, 0, 0, address, count, data, 1);
}

/* ISO 18000-6C: count words of the bank from word on; a range past the bank is a tag error. */
static int iso18k6c(int *h, const void *epc, const void *password, int bank, int word, int count, void *data, int write)
{
    long offset = (long)bank * BANK_SIZE + word * 2L;
    if (bank < 0 || bank > 3 || word < 0 || count < 0 || (word + (long)count) * 2 > BANK_SIZE)
        offset = MAX_MEMORY;
    return tag_bytes(h, FAMILY_ISO18K6C, 0, epc, password, 4, 4, offset, count * 2L, data, write);
}

int BLUEBOX_Read_ISO18K6C(int *h, const void *epc, const void *password, int bank, int word, int count, void *data)
{
    return iso18k6c(h, epc, password, bank, word, count, data, 0);
}

int BLUEBOX_Write_ISO18K6C(int *h, const void *epc, const void *password, int bank, int word, int count, void *data)
{
    return iso18k6c(h, epc, password, bank, word, count, data, 1);
}

/* The stand-in writes a block of words as it writes them one by one. */
int BLUEBOX_BlockWrite_ISO18K6C(int *h, const void *epc, const void *password, int bank, int word, int count, void *data)
{
    return iso18k6c(h, epc, password, bank, word, count, data, 1);
}
