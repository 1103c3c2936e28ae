/* The stand-in's data side: what each reader has read (its queue and its registrations) and the
   generic command. See bluebox.h.

   Every tag a data request returns is recorded (bluebox_record_read):
   - the queue: the tag is queued unless it is already waiting; BLUEBOX_QueueRequest returns the
     waiting tags (none: BLUEBOX_ERROR_TAGNOTFOUND) and empties the queue;
   - the registrations: the tag, with the time of the read ("yyyyMMddHHmmss", the machine's
     clock), oldest first, up to MAX_REGISTRATIONS (then the memory is full and no more are
     kept). They stay until cancelled. The reader has a read position:
     BLUEBOX_ReadOlderRegistration(handle, &from_oldest, &registration) returns the oldest
     registration not read yet and moves past it (from_oldest non-zero: start again from the
     oldest), BLUEBOX_ERROR_TAGNOTFOUND when none is left; BLUEBOX_CancelOlderRegistration(handle,
     n) cancels the n oldest (n above the number stored: BLUEBOX_ERROR_PARAMETER).

   BLUEBOX_GenericCommand(handle, command, reply): the command is an ASCII command name, in any
   case, answered from the reader's state in ASCII (the reply buffer holds at least 64 bytes):
     VERSION        the firmware release, as BLUEBOX_GetFwRelease gives it (MAJOR.MINOR: "3.02")
     ADDRESS        the reader's address (general parameters byte 0), in decimal ("255")
     PARAMETERS     the 8 general parameter bytes in hex ("FF48100000000000")
     STATUS         the status word, 4 hex digits ("0000")
     TAGS           the number of tags in the field
     QUEUE          the number of tags queued
     REGISTRATIONS  the number of registrations
   An empty command is BLUEBOX_ERROR_PARAMETER; any other is BLUEBOX_ERROR_COMMANDNOTSUPPORTED. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include "bluebox.h"

#define MAX_REGISTRATIONS 256

/* The library's registration record (the callers' BLUEBOX_Registration). */
typedef struct {
    int TagType;
    char DateTime[16];
    int Length;
    unsigned char Id[MAX_ID];
} BLUEBOX_Registration;

static field_tag queue[MAX_READERS][MAX_FIELD_TAGS];
static int queued[MAX_READERS];
static BLUEBOX_Registration registrations[MAX_READERS][MAX_REGISTRATIONS];
static int registered[MAX_READERS], read_position[MAX_READERS];

int BLUEBOX_GetFwRelease(int *handle, int sub_reader, char *release);

void bluebox_record_read(reader *r, const field_tag *t)
{
    int i, n = queued[r->index];
    time_t now = time(NULL);
    BLUEBOX_Registration *g = &registrations[r->index][registered[r->index]];
    for (i = 0; i < n && !(queue[r->index][i].type == t->type && queue[r->index][i].antenna == t->antenna
                           && queue[r->index][i].id_length == t->id_length
                           && memcmp(queue[r->index][i].id, t->id, t->id_length) == 0); i++)
        ;
    if (i == n && n < MAX_FIELD_TAGS)
        queue[r->index][queued[r->index]++] = *t;
    if (registered[r->index] == MAX_REGISTRATIONS)
        return;
    g->TagType = t->type;
    strftime(g->DateTime, sizeof g->DateTime, "%Y%m%d%H%M%S", localtime(&now));
    g->Length = t->id_length;
    memcpy(g->Id, t->id, t->id_length);
    registered[r->index]++;
}

/* Returns the queued tags and empties the queue. The caller frees the block with
   BLUEBOX_FreeTagsMemory. */
int BLUEBOX_QueueRequest(int *handle, BLUEBOX_Tag **tags, int *count)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r), i;
    if (result)
        return result;
    if (!tags || !count)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    *tags = NULL;
    *count = 0;
    if (queued[r->index] == 0)
        return bluebox_leave(BLUEBOX_ERROR_TAGNOTFOUND);
    if (!(*tags = calloc(queued[r->index], sizeof(BLUEBOX_Tag))))
        return bluebox_leave(BLUEBOX_ERROR_MEMORY);
    for (i = 0; i < queued[r->index]; i++) {
        field_tag *t = &queue[r->index][i];
        (*tags)[i].TagType = t->type;
        (*tags)[i].Antenna = t->antenna;
        (*tags)[i].Input = t->input;
        (*tags)[i].Length = t->id_length;
        (*tags)[i].Id = malloc(t->id_length ? t->id_length : 1);
        memcpy((*tags)[i].Id, t->id, t->id_length);
    }
    *count = queued[r->index];
    queued[r->index] = 0;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_ReadNumberOfRegistrations(int *handle, int *number)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if (!number)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    *number = registered[r->index];
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_ReadOlderRegistration(int *handle, int *from_oldest, BLUEBOX_Registration *registration)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if (!from_oldest || !registration)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (*from_oldest)
        read_position[r->index] = 0;
    if (read_position[r->index] >= registered[r->index])
        return bluebox_leave(BLUEBOX_ERROR_TAGNOTFOUND);
    *registration = registrations[r->index][read_position[r->index]++];
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_CancelOlderRegistration(int *handle, int number)
{
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r), *n;
    if (result)
        return result;
    n = &registered[r->index];
    if (number < 0 || number > *n)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    memmove(registrations[r->index], registrations[r->index] + number, (*n - number) * sizeof(BLUEBOX_Registration));
    *n -= number;
    read_position[r->index] = read_position[r->index] > number ? read_position[r->index] - number : 0;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_GenericCommand(int *handle, const char *command, char *reply)
{
    connection *c;
    reader *r;
    char name[32];
    int result = bluebox_enter(handle, &c, &r), i;
    if (result)
        return result;
    if (!command || !reply || sscanf(command, "%31s", name) != 1)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (strcasecmp(name, "VERSION") == 0) {
        bluebox_leave(BLUEBOX_ERROR_NONE);
        return BLUEBOX_GetFwRelease(handle, 0, reply);
    }
    if (strcasecmp(name, "ADDRESS") == 0)
        sprintf(reply, "%d", r->parameters[0]);
    else if (strcasecmp(name, "PARAMETERS") == 0)
        for (i = 0; i < GENERAL_PARAMETERS; i++)
            sprintf(reply + 2 * i, "%02X", r->parameters[i]);
    else if (strcasecmp(name, "STATUS") == 0)
        sprintf(reply, "%04X", r->status);
    else if (strcasecmp(name, "TAGS") == 0)
        sprintf(reply, "%d", field_count);
    else if (strcasecmp(name, "QUEUE") == 0)
        sprintf(reply, "%d", queued[r->index]);
    else if (strcasecmp(name, "REGISTRATIONS") == 0)
        sprintf(reply, "%d", registered[r->index]);
    else
        return bluebox_leave(BLUEBOX_ERROR_COMMANDNOTSUPPORTED);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}
