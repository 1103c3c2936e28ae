/* The stand-in's device check for a bus behind a converter: the caller tells the library which
   device it talks to at the current address, and a description that is not the addressed
   reader's own (BLUEBOX_GetDevice) is refused. See bluebox.h. */
#include <string.h>
#include "bluebox.h"

int BLUEBOX_GetDevice(int *handle, char *type, char *frequency, char *range, char *channels, int *major,
                      int *minor, char *variant);

int BLUEBOX_SetDevice(int *handle, const char *type, const char *frequency, const char *range,
                      const char *channels, int major, int minor, char variant)
{
    char own[4][32], own_variant[32];
    int own_major, own_minor;
    int result = BLUEBOX_GetDevice(handle, own[0], own[1], own[2], own[3], &own_major, &own_minor, own_variant);
    if (result)
        return result;
    if (!type || !frequency || !range || !channels)
        return BLUEBOX_ERROR_PARAMETER;
    if (strcmp(type, own[0]) || strcmp(frequency, own[1]) || strcmp(range, own[2]) || strcmp(channels, own[3])
        || major != own_major || minor != own_minor || variant != own_variant[0])
        return BLUEBOX_ERROR_PARAMETER;
    return BLUEBOX_ERROR_NONE;
}
