/* The stand-in's core: handles, channel, open/close, releases, general parameters, the field and
   data requests. See bluebox.h. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "bluebox.h"

#define MAX_CONNECTIONS 16

pthread_mutex_t bluebox_lock = PTHREAD_MUTEX_INITIALIZER;
field_tag field[MAX_FIELD_TAGS];
int field_count;

static connection connections[MAX_CONNECTIONS];
static reader readers[MAX_READERS];
static int reader_count;
static const unsigned char default_parameters[GENERAL_PARAMETERS] = {0xFF, 0x48, 0x10, 0, 0, 0, 0, 0};
/* An LF reader's: byte 4's low nibble is the LF panels' gain, whose values start at 1 (x1). */
static const unsigned char lf_parameters[GENERAL_PARAMETERS] = {0xFF, 0x48, 0x10, 0, 1, 0, 0, 0};
/* A KL EXT reader's layout (KlExtConfigurationUserControl): byte 1 the link (bits 0-2 the baud
   code of klext_bauds, bit 3 seven data bits, bit 4 two stop bits, bits 5-6 the parity: 1 even,
   2 odd), 2-4 hold, wait and signal time in seconds, 5 the nibble coding, 6 flags (bit 0:
   continuous mode off). */
static const unsigned char klext_parameters[GENERAL_PARAMETERS] = {0xFF, 0x00, 0, 0, 0, 0, 0, 0};

static const int baud_codes[] = {1200, 2400, 4800, 9600, 19200, 38400};
static const int klext_bauds[8] = {19200, 1200, 2400, 4800, 9600, 38400};

static int klext(const reader *r)
{
    return strncmp(r->model, "KLEXT", 5) == 0 && (r->model[5] == '/' || !r->model[5]);
}

/* The model's frequency (its second part) is LF. */
static int lf(const reader *r)
{
    char frequency[32] = "";
    return sscanf(r->model, "%*[^/]/%31[^/]", frequency) == 1 && strcmp(frequency, "LF") == 0;
}

void bluebox_default_parameters(reader *r)
{
    memcpy(r->parameters, klext(r) ? klext_parameters : lf(r) ? lf_parameters : default_parameters, GENERAL_PARAMETERS);
    bluebox_default_rf(r);
}

/* Builds the bus from BLUEBOX_BUS once. */
static void load_bus(void)
{
    const char *bus = getenv("BLUEBOX_BUS");
    char list[1024], *item, *save = NULL, *colon;
    if (reader_count)
        return;
    snprintf(list, sizeof list, "%s", bus && *bus ? bus : "255");
    for (item = strtok_r(list, ",", &save); item && reader_count < MAX_READERS; item = strtok_r(NULL, ",", &save)) {
        reader *r = &readers[reader_count];
        r->index = reader_count++;
        r->status = STATUS_RF;
        colon = strchr(item, ':');
        snprintf(r->model, sizeof r->model, "%s", colon ? colon + 1 : "");
        bluebox_default_parameters(r);
        r->parameters[0] = (unsigned char)atoi(item);
    }
}

static reader *reader_at(int address)
{
    int i;
    load_bus();
    for (i = 0; i < reader_count; i++)
        if (readers[i].parameters[0] == address)
            return &readers[i];
    return address == 255 ? &readers[0] : NULL;
}

field_tag *bluebox_find_tag(const unsigned char *id, int id_length, int antenna)
{
    int i;
    for (i = 0; i < field_count; i++)
        if (field[i].id_length == id_length && memcmp(field[i].id, id, id_length) == 0
            && (antenna == 0 || field[i].antenna == antenna))
            return &field[i];
    return NULL;
}

static connection *connection_of(const int *handle)
{
    if (!handle || *handle < 1 || *handle > MAX_CONNECTIONS || !connections[*handle - 1].used)
        return NULL;
    return &connections[*handle - 1];
}

/* A serial link only talks when its settings are the reader's own (general parameters bytes 1
   and 2: baud code and data bits, stop bits code and parity; a KL EXT reader's byte 1). */
static int link_matches(const connection *c, const reader *r)
{
    int baud_code = -1, parity = c->parity == 'e' ? 1 : c->parity == 'o' ? 2 : 0, link = r->parameters[1], i;
    for (i = 0; i < (int)(sizeof baud_codes / sizeof *baud_codes); i++)
        if (baud_codes[i] == c->baud)
            baud_code = i << 4;
    if (klext(r))
        return c->tcp || (klext_bauds[link & 7] == c->baud && (link & 8 ? 7 : 8) == c->data_bits
                          && (link & 16 ? 2 : 1) == c->stop_bits && (link >> 5 & 3) == parity);
    return c->tcp || ((link & 0xF0) == baud_code && (link & 0x0F) == c->data_bits
                      && (r->parameters[2] & 0xF0) == c->stop_bits << 4 && (r->parameters[2] & 0x0F) == parity);
}

int bluebox_enter(const int *handle, connection **c, reader **r)
{
    pthread_mutex_lock(&bluebox_lock);
    *c = connection_of(handle);
    if (!*c)
        return bluebox_leave(BLUEBOX_ERROR_HANDLE);
    if (!(*c)->open)
        return bluebox_leave(BLUEBOX_ERROR_CONNECTION);
    *r = reader_at((*c)->address);
    if (!*r || !link_matches(*c, *r))
        return bluebox_leave(BLUEBOX_ERROR_COMMSTOP);
    bluebox_count_cycle((*r)->index, 0);
    return BLUEBOX_ERROR_NONE;
}

int bluebox_leave(int result)
{
    pthread_mutex_unlock(&bluebox_lock);
    return result;
}

static int hex_bytes(const char *text, unsigned char *out, int max)
{
    int n = 0;
    unsigned int b;
    while (n < max && sscanf(text, "%2x", &b) == 1) {
        out[n++] = (unsigned char)b;
        text += 2;
    }
    return n;
}

static void load_field(void)
{
    const char *path = getenv("BLUEBOX_FIELD");
    char line[2 * MAX_MEMORY + 256], id[2 * MAX_ID + 1], memory[2 * MAX_MEMORY + 1];
    FILE *f = path ? fopen(path, "r") : NULL;
    field_count = 0;
    while (f && field_count < MAX_FIELD_TAGS && fgets(line, sizeof line, f)) {
        field_tag *t = &field[field_count];
        int n;
        char *hash = strchr(line, '#');
        if (hash)
            *hash = 0;
        memory[0] = 0;
        n = sscanf(line, "%d %d %d %64s %8192s", &t->type, &t->antenna, &t->input, id, memory);
        if (n < 4)
            continue;
        t->id_length = hex_bytes(id, t->id, MAX_ID);
        memset(t->memory, 0, MAX_MEMORY);
        t->afi = 0;
        memset(&t->state, 0, sizeof t->state);
        t->memory_length = hex_bytes(memory, t->memory, MAX_MEMORY);
        field_count++;
    }
    if (f)
        fclose(f);
}

int BLUEBOX_GetSwRelease(char *release)
{
    if (!release)
        return BLUEBOX_ERROR_PARAMETER;
    strcpy(release, "1.0.0 stand-in");
    return BLUEBOX_ERROR_NONE;
}

int BLUEBOX_Init(int *handle)
{
    int i;
    if (!handle)
        return BLUEBOX_ERROR_PARAMETER;
    pthread_mutex_lock(&bluebox_lock);
    for (i = 0; i < MAX_CONNECTIONS; i++) {
        if (!connections[i].used) {
            memset(&connections[i], 0, sizeof connections[i]);
            connections[i].used = 1;
            connections[i].address = 255;
            *handle = i + 1;
            return bluebox_leave(BLUEBOX_ERROR_NONE);
        }
    }
    return bluebox_leave(BLUEBOX_ERROR_MEMORY);
}

int BLUEBOX_End(int *handle)
{
    connection *c;
    pthread_mutex_lock(&bluebox_lock);
    if (!(c = connection_of(handle)))
        return bluebox_leave(BLUEBOX_ERROR_HANDLE);
    c->used = 0;
    *handle = 0;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_SetAddress(int *handle, unsigned char address)
{
    connection *c;
    pthread_mutex_lock(&bluebox_lock);
    if (!(c = connection_of(handle)))
        return bluebox_leave(BLUEBOX_ERROR_HANDLE);
    c->address = address;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* channel "RS232" or "RS485" with settings "port,baud,data bits,parity,stop bits[,...]";
   channel "TCP" with settings "host:port". */
int BLUEBOX_SetChannel(int *handle, const char *channel, const char *settings)
{
    connection *c, parsed;
    int tcp_port = 0, fields, i, baud_ok = 0;
    pthread_mutex_lock(&bluebox_lock);
    if (!(c = connection_of(handle)))
        return bluebox_leave(BLUEBOX_ERROR_HANDLE);
    if (!channel || !settings)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    memset(&parsed, 0, sizeof parsed);
    if (strcmp(channel, "TCP") == 0) {
        if (sscanf(settings, "%63[^:]:%d", parsed.host, &tcp_port) != 2 || tcp_port <= 0 || tcp_port > 65535)
            return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
        parsed.tcp = 1;
    } else if (strcmp(channel, "RS232") == 0 || strcmp(channel, "RS485") == 0) {
        fields = sscanf(settings, "%63[^,],%d,%d,%c,%d", parsed.port, &parsed.baud, &parsed.data_bits,
                        &parsed.parity, &parsed.stop_bits);
        parsed.parity = (char)tolower((unsigned char)parsed.parity);
        for (i = 0; i < (int)(sizeof baud_codes / sizeof *baud_codes); i++)
            baud_ok |= baud_codes[i] == parsed.baud;
        if (fields != 5 || !baud_ok || (parsed.data_bits != 7 && parsed.data_bits != 8)
            || (parsed.stop_bits != 1 && parsed.stop_bits != 2) || !strchr("neo", parsed.parity))
            return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    } else {
        return bluebox_leave(BLUEBOX_ERROR_CHANNEL);
    }
    snprintf(c->channel, sizeof c->channel, "%s", channel);
    memcpy(c->port, parsed.port, sizeof c->port);
    memcpy(c->host, parsed.host, sizeof c->host);
    c->tcp = parsed.tcp;
    c->baud = parsed.baud;
    c->data_bits = parsed.data_bits;
    c->stop_bits = parsed.stop_bits;
    c->parity = parsed.parity;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* A serial port must exist on this machine; a TCP reader is simulated on this machine only. */
int BLUEBOX_Open(int *handle)
{
    connection *c;
    pthread_mutex_lock(&bluebox_lock);
    if (!(c = connection_of(handle)))
        return bluebox_leave(BLUEBOX_ERROR_HANDLE);
    if (!c->channel[0])
        return bluebox_leave(BLUEBOX_ERROR_CHANNEL);
    if (c->tcp ? strcmp(c->host, "127.0.0.1") != 0 && strcmp(c->host, "localhost") != 0
               : access(c->port, F_OK) != 0)
        return bluebox_leave(BLUEBOX_ERROR_CONNECTION);
    load_field();
    c->open = 1;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_Close(int *handle)
{
    connection *c;
    pthread_mutex_lock(&bluebox_lock);
    if (!(c = connection_of(handle)))
        return bluebox_leave(BLUEBOX_ERROR_HANDLE);
    c->open = 0;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_GetDevice(int *handle, char *type, char *frequency, char *range, char *channels, int *major,
                      int *minor, char *variant);

/* The reader's firmware release: its model's MAJOR and MINOR as BLUEBOX_GetDevice reads them,
   written as the database's command names write releases (3 and 2: "3.02"). */
int BLUEBOX_GetFwRelease(int *handle, int sub_reader, char *release)
{
    char type[32], frequency[32], range[32], channels[32], variant[32];
    int major, minor, result = BLUEBOX_GetDevice(handle, type, frequency, range, channels, &major, &minor, variant);
    if (result)
        return result;
    if (!release || sub_reader != 0)
        return BLUEBOX_ERROR_PARAMETER;
    sprintf(release, "%d.%02d", major, minor);
    return BLUEBOX_ERROR_NONE;
}

int BLUEBOX_ReadParameters(int *handle, unsigned char *parameters)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if (!parameters)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    memcpy(parameters, r->parameters, GENERAL_PARAMETERS);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int bluebox_answers(const reader *r, const field_tag *t)
{
    return (unsigned)t->antenna > 4 || !r->rf_off[t->antenna];
}

int bluebox_list_tags(const reader *r, int (*accept)(const field_tag *tag, const void *filter), const void *filter,
                      BLUEBOX_Tag **tags, int *count)
{
    int i, n = 0;
    if (!tags || !count)
        return BLUEBOX_ERROR_PARAMETER;
    *count = 0;
    if (!(*tags = calloc(field_count ? field_count : 1, sizeof(BLUEBOX_Tag))))
        return BLUEBOX_ERROR_MEMORY;
    for (i = 0; i < field_count; i++) {
        if ((accept && !accept(&field[i], filter)) || !bluebox_answers(r, &field[i]))
            continue;
        (*tags)[n].TagType = field[i].type;
        (*tags)[n].Antenna = field[i].antenna;
        (*tags)[n].Input = field[i].input;
        (*tags)[n].Length = field[i].id_length;
        (*tags)[n].Id = malloc(field[i].id_length ? field[i].id_length : 1);
        memcpy((*tags)[n++].Id, field[i].id, field[i].id_length);
    }
    if (n == 0) {
        free(*tags);
        *tags = NULL;
        return BLUEBOX_ERROR_TAGNOTFOUND;
    }
    *count = n;
    return BLUEBOX_ERROR_NONE;
}

/* Returns the tags in the field that answer; none is BLUEBOX_ERROR_TAGNOTFOUND. The caller frees
   the block with BLUEBOX_FreeTagsMemory. */
int BLUEBOX_DataRequest(int *handle, BLUEBOX_Tag **tags, int *count)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r), i;
    if (result)
        return result;
    result = bluebox_list_tags(r, NULL, NULL, tags, count);
    for (i = 0; result == BLUEBOX_ERROR_NONE && i < field_count; i++)
        if (bluebox_answers(r, &field[i]))
            bluebox_record_read(r, &field[i]);
    return bluebox_leave(result);
}

int BLUEBOX_FreeTagsMemory(int *handle, BLUEBOX_Tag **tags, int count)
{
    connection *c;
    int i;
    pthread_mutex_lock(&bluebox_lock);
    if (!(c = connection_of(handle)))
        return bluebox_leave(BLUEBOX_ERROR_HANDLE);
    if (!tags)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    for (i = 0; *tags && i < count; i++)
        free((*tags)[i].Id);
    free(*tags);
    *tags = NULL;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* The reader's device description, from its model (see bluebox.h). */
int BLUEBOX_GetDevice(int *handle, char *type, char *frequency, char *range, char *channels, int *major,
                      int *minor, char *variant)
{
    connection *c;
    reader *r;
    char parts[7][32] = {"INDUSTRIAL", "UHF", "LONG", "QUAD", "1", "0", "A"}, model[64], *part, *save = NULL;
    int result = bluebox_enter(handle, &c, &r), i = 0;
    if (result)
        return result;
    if (!type || !frequency || !range || !channels || !major || !minor || !variant)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    snprintf(model, sizeof model, "%s", r->model);
    for (part = strtok_r(model, "/", &save); part && i < 7; part = strtok_r(NULL, "/", &save))
        snprintf(parts[i++], sizeof parts[0], "%s", part);
    strcpy(type, parts[0]);
    strcpy(frequency, parts[1]);
    strcpy(range, parts[2]);
    strcpy(channels, parts[3]);
    *major = atoi(parts[4]);
    *minor = atoi(parts[5]);
    strcpy(variant, parts[6]);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}
