/* The stand-in's RF parameter blocks and the Bluetooth MAC address, kept per reader (slot
 * r->index). See bluebox.h.
 *
 * The RF block: 16 bytes a reader, carried whole by BLUEBOX_ReadRfParameters/WriteRfParameters
 * (the calls pass no size: the caller's buffer holds 16 bytes). Two layouts share it; the
 * reader's model picks the one its defaults follow, as the command tree gives each reader the
 * panel of its layout:
 * - the RF block of PrivotecRfConfigurationUserControl in bytes 0-6 (7-15 unused): byte 0 the HF
 *   modulation (32 ASK, 48 FSK), the UHF region (2 Europe, 1 North America, 3 Brazil) or the
 *   ACT attenuation; 1 power; 2 channel; 3 antenna mask (bit 0 = antenna 1); 4 Q << 4 |
 *   session << 2 | target; 5 allocation and 6 pause time (below 100: that many 100 ms, from 100:
 *   seconds + 100);
 * - the per-antenna block of PrivotecUhfRfConfigurationUserControl (INDUSTRIAL UHF short and long
 *   range readers and PORTAL UHF readers, of any release, as the tree offers a model the same
 *   commands whatever its release): bytes 4k..4k+3 for antenna k+1, the power in 1/10 dBm then
 *   the dwell time in ms, high bytes first; power 0 = antenna off.
 * The RF 2 block (BLUEBOX_ReadRf2Parameters/WriteRf2Parameters, PrivotecRf2ConfigurationUserControl):
 * 7 bytes, byte 0 the UHF receiver sensitivity in -dBm, the others reserved.
 * The blocks take their defaults at the first use and again whenever the general parameters do
 * (BLUEBOX_DefaultParameters, BLUEBOX_DefaultConfiguration).
 */
#include <stdio.h>
#include <string.h>
#include "bluebox.h"

#define RF_BLOCK 16
#define RF2_BLOCK 7

static unsigned char rf[MAX_READERS][RF_BLOCK], rf2[MAX_READERS][RF2_BLOCK];
static int rf_set[MAX_READERS];

/* Antenna 1 on at 30.0 dBm for 1000 ms. */
static const unsigned char antenna_defaults[RF_BLOCK] = {0x01, 0x2C, 0x03, 0xE8};
/* Europe, 20 dBm, channel 1, antenna 1, Q 4 in session 0 target A, 4 s allocation, 100 ms pause. */
static const unsigned char uhf_defaults[RF_BLOCK] = {2, 20, 1, 0x01, 0x40, 104, 1};
/* ASK, power level 1, channel 1. */
static const unsigned char hf_defaults[RF_BLOCK] = {32, 1, 1};
static const unsigned char act_defaults[RF_BLOCK] = {0};
static const unsigned char rf2_defaults[RF2_BLOCK] = {70};

void bluebox_default_rf(reader *r)
{
    rf_set[r->index] = 0;
}

/* The reader's RF state, set to the defaults of its model first when needed. */
static int rf_state(reader *r)
{
    char type[32] = "INDUSTRIAL", frequency[32] = "UHF", range[32] = "LONG";
    int i = r->index;
    const unsigned char *defaults;
    if (!rf_set[i]) {
        sscanf(r->model, "%31[^/]/%31[^/]/%31[^/]", type, frequency, range);
        if (strcmp(frequency, "UHF") == 0)
            defaults = strcmp(type, "PORTAL") == 0
                               || (strcmp(type, "INDUSTRIAL") == 0 && strcmp(range, "MID") != 0)
                           ? antenna_defaults
                           : uhf_defaults;
        else
            defaults = strcmp(frequency, "ACT") == 0 ? act_defaults : hf_defaults;
        memcpy(rf[i], defaults, RF_BLOCK);
        memcpy(rf2[i], rf2_defaults, RF2_BLOCK);
        rf_set[i] = 1;
    }
    return i;
}

/* Copies a block of the reader's RF state (which: 1 the RF block, 2 the RF 2 block) to or from
   the caller. */
static int rf_block(int *handle, unsigned char *data, int which, int write)
{
    connection *c;
    reader *r;
    unsigned char *block;
    int size = which == 1 ? RF_BLOCK : RF2_BLOCK;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if (!data)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    block = which == 1 ? rf[rf_state(r)] : rf2[rf_state(r)];
    memcpy(write ? block : data, write ? data : block, size);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_ReadRfParameters(int *handle, unsigned char *parameters) { return rf_block(handle, parameters, 1, 0); }
int BLUEBOX_WriteRfParameters(int *handle, unsigned char *parameters) { return rf_block(handle, parameters, 1, 1); }
int BLUEBOX_ReadRf2Parameters(int *handle, unsigned char *parameters) { return rf_block(handle, parameters, 2, 0); }
int BLUEBOX_WriteRf2Parameters(int *handle, unsigned char *parameters) { return rf_block(handle, parameters, 2, 1); }

/* The reader's Bluetooth MAC address: a fixed prefix, then its slot. */
int BLUEBOX_ReadBluetoothMACAddress(int *handle, unsigned char *mac)
{
    static const unsigned char prefix[5] = {0x00, 0x1B, 0xDC, 0xB1, 0x0E};
    connection *c;
    reader *r;
    int result = bluebox_enter(handle, &c, &r);
    if (result)
        return result;
    if (!mac)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    memcpy(mac, prefix, sizeof prefix);
    mac[5] = (unsigned char)(r->index + 1);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}
