/*
 * Stand-in for BLUEBOXLib.dll, the reader vendor's native library, and for the reader behind it.
 * It is no real driver: it simulates readers in memory (one per bus address) and the tags in
 * their field, and does the real work on that model. Built to libBLUEBOXLib.so beside each
 * program, where Mono resolves DllImport("BLUEBOXLib.dll") to it.
 *
 * The bus: the environment variable BLUEBOX_BUS lists its readers, "address[:model]" separated
 * by commas (default "255": one reader at address 255). A model is
 * "TYPE/FREQUENCY/RANGE/CHANNELS/MAJOR/MINOR/VARIANT" as BLUEBOX_GetDevice reports it; missing
 * parts take those of INDUSTRIAL/UHF/LONG/QUAD/1/0/A. A command goes to the reader whose
 * address (general parameters byte 0) is the connection's; address 255 reaches the first reader.
 * Each reader has a slot index (reader.index) by which the files keep their own state of it.
 *
 * The tags in the field are read at BLUEBOX_Open from the text file named by the environment
 * variable BLUEBOX_FIELD: one tag a line, "type antenna input ID-hex [memory-hex]"; '#' starts
 * a comment.
 */
#ifndef BLUEBOX_H
#define BLUEBOX_H

#include <pthread.h>

enum {
    BLUEBOX_ERROR_NONE = 0,
    BLUEBOX_ERROR_INIT = -1,
    BLUEBOX_ERROR_HANDLE = -2,
    BLUEBOX_ERROR_CHANNEL = -3,
    BLUEBOX_ERROR_PARAMETER = -4,
    BLUEBOX_ERROR = -5,
    BLUEBOX_ERROR_COMMSTOP = -6,
    BLUEBOX_ERROR_COMMUNICATION = -7,
    BLUEBOX_ERROR_CONNECTION = -8,
    BLUEBOX_ERROR_MEMORY = -9,
    BLUEBOX_ERROR_COMMANDNOTSUPPORTED = -10,
    BLUEBOX_ERROR_TAGNOTFOUND = -11,
    BLUEBOX_ERROR_IGNORED = -12,
    BLUEBOX_ERROR_TAG = -13,
    BLUEBOX_ERROR_FILE = -14
};

/* The library's tag record (the callers' BLUEBOX_Tag: natural alignment). */
typedef struct {
    int TagType;
    unsigned char *Id;
    int Length;
    int Antenna;
    int Input;
} BLUEBOX_Tag;

#define MAX_FIELD_TAGS 64
#define MAX_ID 32
#define MAX_MEMORY 4096

/* What the tag commands (tagcmds.c) change on a tag besides its memory; cleared when the field is
   read. The locks (block, permission, afi_locked) are for the page/block and AFI writes to honour. */
typedef struct {
    unsigned char block[256];      /* ISO 15693 blocks: BLUEBOX_ICODE_SLI_S_BlockProtectionStatus bits */
    unsigned char permission[5];   /* ISO 18000-6C lock: kill and access password, EPC, TID, User */
    unsigned char afi_locked, logged_in; /* logged_in: TITAN, until Reset_TITAN */
    unsigned char password[5][4];  /* ICODE SLI-S, by identifier bit: read, write, privacy, destroy, EAS */
    unsigned char locked_passwords, given_passwords, privacy, protection_64;
    unsigned short random, locked_pages, qt; /* random: SLI-S, if random_drawn; qt: Monza 4QT */
    int random_drawn;
} tag_state;

typedef struct {
    int type, antenna, input;
    unsigned char id[MAX_ID];
    int id_length;
    unsigned char memory[MAX_MEMORY];
    int memory_length;
    int afi; /* an ISO 15693 tag's application family identifier: 0 at Open */
    tag_state state;
} field_tag;

#define GENERAL_PARAMETERS 8

/* Status word bits: the inputs and the relays (outputs). */
#define STATUS_INPUT_1 0x0001
#define STATUS_INPUT_2 0x0002
#define STATUS_RELAY_1 0x0100
#define STATUS_RELAY_2 0x0200
/* The RF field is on (the reader status panels' "RF status" light): some antenna's RF on
   (RfOnOff, SelectiveRfOnOff); every antenna's is on at power-up. */
#define STATUS_RF 0x2000

#define MAX_READERS 16

typedef struct {
    int index;
    char model[64];
    unsigned char parameters[GENERAL_PARAMETERS];
    unsigned short status;
    unsigned char rf_off[5]; /* by antenna 1-4: RF switched off (RfOnOff), its tags do not answer */
} reader;

typedef struct {
    int used, open, address, tcp;
    char channel[16];
    char port[64], host[64];
    int baud, data_bits, stop_bits;
    char parity;
} connection;

extern pthread_mutex_t bluebox_lock;
extern field_tag field[MAX_FIELD_TAGS];
extern int field_count;

/* Locks the library and finds the open connection's reader; on an error it unlocks and returns
   the code. */
int bluebox_enter(const int *handle, connection **c, reader **r);
int bluebox_leave(int result);

/* The general parameters back to their defaults (address 255, 19200 8 N 1; an LF reader's gain
   x1; a KLEXT reader's in the KL EXT layout), and the RF blocks (bluebox_default_rf). */
void bluebox_default_parameters(reader *r);
/* The RF blocks (rf.c) back to the defaults of the reader's model. */
void bluebox_default_rf(reader *r);
/* The general parameters and the other parameter blocks (params.c) back to their defaults. */
void bluebox_default_blocks(reader *r);
void bluebox_reset_pages(int index);
/* The tag of the field with that ID, on that antenna (0: any antenna), or NULL. */
field_tag *bluebox_find_tag(const unsigned char *id, int id_length, int antenna);
/* Counts one of the reader's work cycles (a command served) or write cycles (write 1: a write
   of its configuration ROM); status.c keeps the counters. */
void bluebox_count_cycle(int index, int write);
/* Whether the tag answers the reader: it is not on an antenna 1-4 whose RF is off. */
int bluebox_answers(const reader *r, const field_tag *t);
/* Inside bluebox_enter: the field's tags that answer the reader and that accept takes (accept
   NULL: all of them) as a block the caller frees with BLUEBOX_FreeTagsMemory; none is
   BLUEBOX_ERROR_TAGNOTFOUND. */
int bluebox_list_tags(const reader *r, int (*accept)(const field_tag *tag, const void *filter), const void *filter,
                      BLUEBOX_Tag **tags, int *count);

/* The families of tag commands, each acting on some tag type codes (tags.c). */
enum {
    FAMILY_ISO15693, FAMILY_ISO14443A, FAMILY_ISO14443B, FAMILY_PICOPASS, FAMILY_ISO18K6B, FAMILY_ISO18K6C,
    FAMILY_LF_CODED, FAMILY_LF, FAMILY_HITAG, FAMILY_MIFARE_1K, FAMILY_MIFARE_4K, FAMILY_MIFARE_1K_7BUID,
    FAMILY_MIFARE_4K_7BUID, FAMILY_ULTRALIGHT, FAMILY_SR176
};
/* Like bluebox_enter, then finds the field's tag of the family with that ID (NULL: the first one)
   on that antenna (0: any antenna); none is BLUEBOX_ERROR_TAGNOTFOUND (and unlocks). */
int bluebox_enter_tag(int *handle, int family, int antenna, const void *id, field_tag **tag);
/* Records a tag the reader has read: its queue and its registrations (data.c). */
void bluebox_record_read(reader *r, const field_tag *t);

#endif
