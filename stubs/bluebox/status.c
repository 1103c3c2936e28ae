/* The stand-in's status and live values of each reader: its status word (bluebox.h), hardware
   faults and temperature; the UHF tuner (set by the hardware test) and what follows from it:
   tuning info, reflected power sweeps, RF power and sensitivity tests, benchmarks; the Cyleren
   work and write cycle counters; the Telvitia accessory on the reader: its tag code (the first
   tag of the field) and its two ADIS16209 inclinometers, register by register. See bluebox.h. */
#include <math.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "bluebox.h"

#define AMBIENT 25.0
#define CENTRE 866000 /* kHz: the band centre where the tests judge the antenna's match */
#define FORWARD 27.0  /* dBm radiated by a matched antenna */
#define REGISTERS (0x50 / 2)

/* ADIS16209 register addresses. */
enum { ENDURANCE = 0x00, SUPPLY_OUT = 0x02, XACCL_OUT = 0x04, TEMP_OUT = 0x0A, XINCL_OUT = 0x0C,
       ROT_OUT = 0x10, XACCL_NULL = 0x12, ALM_MAG1 = 0x20, MSC_CTRL = 0x34, SMPL_PRD = 0x36,
       AVG_CNT = 0x38, DIAG_STAT = 0x3C, GLOB_CMD = 0x3E, PROD_ID = 0x4A };

static int ready[MAX_READERS];
static double celsius[MAX_READERS], celsius_time[MAX_READERS];
static unsigned char tuner[MAX_READERS][3]; /* Cin, Cser, Cout: 0-31 */
static int sweep[MAX_READERS][4];           /* tuning reports made, per antenna */
static unsigned int cycles[MAX_READERS][2]; /* work, write */
static unsigned short adis[MAX_READERS][2][REGISTERS];
/* What the accessory's inclinometers feel (device 1, 2): X and Y tilt, vertical rotation, degrees. */
static const double tilt[2][3] = {{2.5, -1.25, 12.5}, {2.75, -1.0, 12.75}};

static double seconds(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

/* Enters the library (bluebox_enter) and sets up the reader's state at its first use. */
static int enter(const int *handle, reader **r)
{
    connection *c;
    int result = bluebox_enter(handle, &c, r), i, d;
    if (result || ready[i = (*r)->index])
        return result;
    ready[i] = 1;
    celsius[i] = AMBIENT;
    celsius_time[i] = seconds();
    memset(tuner[i], 15, 3);
    for (d = 0; d < 2; d++) {
        adis[i][d][SUPPLY_OUT / 2] = 2705; /* 3.3 V at 1.22 mV a bit */
        adis[i][d][SMPL_PRD / 2] = 1;
        adis[i][d][AVG_CNT / 2] = 4;
        adis[i][d][PROD_ID / 2] = 16209;
    }
    return result;
}

/* The reader's temperature: it settles toward ambient, or 20 degrees above it while the RF is on,
   with a time constant of 30 s; RF tests warm it at once. */
static double temperature(reader *r)
{
    int i = r->index;
    double now = seconds(), target = AMBIENT + (r->status & STATUS_RF ? 20.0 : 0.0);
    celsius[i] += (target - celsius[i]) * (1 - exp(-(now - celsius_time[i]) / 30.0));
    celsius_time[i] = now;
    return celsius[i];
}

/* The antenna's return loss (dB) at a frequency (kHz): 25 dB at its resonance, which the tuner
   moves (at 15, 15, 15 antenna 1 resonates at the band centre, each further antenna 1.5 MHz up). */
static double return_loss(reader *r, int antenna, int khz)
{
    unsigned char *t = tuner[r->index];
    double x = (khz - CENTRE - 700.0 * (t[0] + 2 * t[1] - t[2] - 30) - 1500.0 * (antenna - 1)) / 4000.0;
    return 25.0 / (1 + x * x);
}

/* The power lost to the mismatch at the band centre (dB). */
static double mismatch(reader *r, int antenna)
{
    return -10 * log10(1 - pow(10, -return_loss(r, antenna, CENTRE) / 10));
}

int BLUEBOX_GetReaderStatus(int *handle, unsigned short *status)
{
    reader *r;
    int result = enter(handle, &r);
    if (result)
        return result;
    if (!status)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    *status = r->status;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* Test hook: the reader's input lines (STATUS_INPUT_*), which only the outside world changes. */
int bluebox_status_set(int *handle, unsigned short inputs)
{
    reader *r;
    int result = enter(handle, &r);
    if (result)
        return result;
    r->status &= ~(STATUS_INPUT_1 | STATUS_INPUT_2);
    r->status |= inputs & (STATUS_INPUT_1 | STATUS_INPUT_2);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* A set bit is a fault: TEMPERAT. (bit 11) above 60 degrees; RF POWER (bit 5) when antenna 1 is
   matched worse than 10 dB at the band centre; TUNE C IN, OUT, SER (bits 6, 7, 8) for a tuner at
   an end stop. */
int BLUEBOX_GetHardwareStatus(int *handle, unsigned int *faults)
{
    reader *r;
    unsigned char *t;
    int result = enter(handle, &r);
    if (result)
        return result;
    if (!faults)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    t = tuner[r->index];
    *faults = (temperature(r) > 60 ? 0x800 : 0) | (return_loss(r, 1, CENTRE) < 10 ? 0x20 : 0)
              | (t[0] % 31 ? 0 : 0x40) | (t[2] % 31 ? 0 : 0x80) | (t[1] % 31 ? 0 : 0x100);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_GetTemperature(int *handle, double *degrees)
{
    reader *r;
    int result = enter(handle, &r);
    if (result)
        return result;
    if (!degrees)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    *degrees = temperature(r);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* Sets the UHF tuner's capacitors (0-31 each). */
int BLUEBOX_HardwareTest(int *handle, unsigned char cin, unsigned char cser, unsigned char cout)
{
    reader *r;
    int result = enter(handle, &r);
    if (result)
        return result;
    if (cin > 31 || cser > 31 || cout > 31)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    tuner[r->index][0] = cin;
    tuner[r->index][1] = cser;
    tuner[r->index][2] = cout;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* The antenna's next tuning report: its sweep runs over 10 channels of 200 kHz from 865.7 MHz,
   antenna n starting n - 1 channels on; the tuner and the reflected power (dBm) there. */
int BLUEBOX_GetTuningInfo(int *handle, int antenna, int *frequency, unsigned char *cin, unsigned char *cser,
                          unsigned char *cout, int *reflected)
{
    reader *r;
    int result = enter(handle, &r);
    if (result)
        return result;
    if (antenna < 1 || antenna > 4 || !frequency || !cin || !cser || !cout || !reflected)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    *frequency = 865700 + 200 * ((sweep[r->index][antenna - 1]++ + antenna - 1) % 10);
    *cin = tuner[r->index][0];
    *cser = tuner[r->index][1];
    *cout = tuner[r->index][2];
    *reflected = (int)lround(FORWARD - return_loss(r, antenna, *frequency));
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* One point of a reflected power sweep on an antenna (0: the connected one, antenna 1) at a
   frequency (kHz): I and Q, the return loss (dB) at the reflection's phase, and in mode 0 the
   reflected power (dBm), in mode 1 the RSSI of the field (-90 dBm, 10 dB more a tag there). */
int BLUEBOX_ReadReflectedPower(int *handle, int antenna, int frequency, int mode, int *i_value, int *q_value,
                               double *power)
{
    reader *r;
    double loss, phase = frequency / 3000.0;
    int result = enter(handle, &r), tags = 0, k;
    if (result)
        return result;
    if (antenna < 0 || antenna > 4 || mode < 0 || mode > 1 || !i_value || !q_value || !power)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    antenna = antenna ? antenna : 1;
    loss = return_loss(r, antenna, frequency);
    for (k = 0; k < field_count; k++)
        tags += field[k].antenna == antenna;
    *i_value = (int)lround(loss * cos(phase));
    *q_value = (int)lround(loss * sin(phase));
    *power = mode ? -90.0 + 10 * tags : FORWARD - loss;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* RF power test: the power the antenna radiates on a channel (1-50), in dBm: 27 less its mismatch
   loss at the band centre and 0.02 dB a degree above ambient; sensitivity test: the weakest tag
   signal read, -80 dBm worsened by the same. Each test warms the reader by a degree. */
static int rf_test(int *handle, int antenna, int channel, int *dbm, int sensitivity)
{
    reader *r;
    double loss;
    int result = enter(handle, &r);
    if (result)
        return result;
    if (antenna < 1 || antenna > 4 || channel < 1 || channel > 50 || !dbm)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    loss = mismatch(r, antenna) + 0.02 * (temperature(r) - AMBIENT);
    *dbm = (int)lround(sensitivity ? -80 + loss : FORWARD - loss);
    celsius[r->index] += 1.0;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_RfPowerTest(int *handle, int antenna, int channel, int *dbm)
{
    return rf_test(handle, antenna, channel, dbm, 0);
}

int BLUEBOX_RfSensitivityTest(int *handle, int antenna, int channel, int *dbm)
{
    return rf_test(handle, antenna, channel, dbm, 1);
}

/* The reader's inventory rounds over the field: 2^Q slots for its tags, a round lasting 2 ms and
   1 ms a slot; a tag answers a round as often as antenna 1 is matched at the band centre (its
   return loss out of 25 dB). */
int BLUEBOX_GetBenchmarks(int *handle, unsigned int *inventories, unsigned int *queries, unsigned int *reads,
                          unsigned int *rate)
{
    reader *r;
    int result = enter(handle, &r), slots = 1;
    if (result)
        return result;
    if (!inventories || !queries || !reads || !rate)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    while (slots < 2 * field_count)
        slots *= 2;
    *inventories = 1000 / (2 + slots);
    *queries = *inventories * slots;
    *reads = (unsigned int)lround(*inventories * field_count * return_loss(r, 1, CENTRE) / 25.0);
    *rate = *reads * 100 / *queries;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* Work cycles: the commands the reader has served; write cycles: its configuration (ROM) writes. */
void bluebox_count_cycle(int index, int write)
{
    cycles[index][write]++;
}

/* Reads a counter into *count, or (reset) sets it to 0. */
static int cycles_of(int *handle, int write, unsigned int *count, int reset)
{
    reader *r;
    int result = enter(handle, &r);
    if (result)
        return result;
    if (!count && !reset)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (reset)
        cycles[r->index][write] = 0;
    else
        *count = cycles[r->index][write];
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

int BLUEBOX_GetWorkCycles(int *handle, unsigned int *count)
{
    return cycles_of(handle, 0, count, 0);
}

int BLUEBOX_GetWriteCycles(int *handle, unsigned int *count)
{
    return cycles_of(handle, 1, count, 0);
}

int BLUEBOX_ResetWorkCycles(int *handle)
{
    return cycles_of(handle, 0, NULL, 1);
}

int BLUEBOX_ResetWriteCycles(int *handle)
{
    return cycles_of(handle, 1, NULL, 1);
}

/* The accessory's tag code: the first 10 memory bytes of the first tag in the field (family,
   model, code and number, then the serial number; high byte first). */
int BLUEBOX_GetAccessoryTagCode(int *handle, unsigned char *code)
{
    reader *r;
    int result = enter(handle, &r);
    if (result)
        return result;
    if (!code)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (!field_count)
        return bluebox_leave(BLUEBOX_ERROR_TAGNOTFOUND);
    memcpy(code, field[0].memory, 10);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* The inclinometer's outputs that have a null register (at XACCL_NULL + 2 k): X/Y acceleration
   (0.244 mg a bit), X/Y inclination and vertical rotation (0.025 degree a bit). */
static const int outputs[5] = {XACCL_OUT, XACCL_OUT + 2, XINCL_OUT, XINCL_OUT + 2, ROT_OUT};

static int measure(int device, int k)
{
    double degrees = tilt[device][k < 2 ? k : k - 2];
    return (int)lround(k < 2 ? sin(degrees * M_PI / 180) / 0.000244 : degrees / 0.025);
}

static int signed14(unsigned short value)
{
    return ((value & 0x3FFF) ^ 0x2000) - 0x2000;
}

/* An ADIS16209 register: an output is its measure plus its null (14 bits, two's complement);
   TEMP_OUT follows the reader's temperature; DIAG_STAT bit 8 (alarm 1) is set while the rotation
   is beyond a non-zero ALM_MAG1. */
static unsigned short adis_read(reader *r, int device, int address)
{
    unsigned short *reg = adis[r->index][device];
    int k;
    for (k = 0; k < 5; k++)
        if (address == outputs[k])
            return (measure(device, k) + reg[XACCL_NULL / 2 + k]) & 0x3FFF;
    if (address == TEMP_OUT)
        return (unsigned short)(1278 - lround((temperature(r) - AMBIENT) / 0.47));
    if (address == DIAG_STAT)
        return reg[ALM_MAG1 / 2] && abs(signed14(adis_read(r, device, ROT_OUT))) > reg[ALM_MAG1 / 2]
                   ? 0x100
                   : 0;
    return reg[address / 2];
}

/* Writes a register as the chip does: outputs, DIAG_STAT and PROD_ID are read-only; GLOB_CMD bit 0
   nulls the outputs, bit 1 restores the factory nulls (0), bit 3 stores to flash (ENDURANCE
   counts it); MSC_CTRL bit 8 runs the self-test, which passes and clears the bit. */
static void adis_write(reader *r, int device, int address, unsigned short value)
{
    unsigned short *reg = adis[r->index][device];
    int k;
    if (address <= ROT_OUT || address == DIAG_STAT || address == PROD_ID)
        return;
    if (address != GLOB_CMD) {
        reg[address / 2] = address == MSC_CTRL ? value & ~0x100 : value;
        return;
    }
    for (k = 0; k < 5 && value & 3; k++)
        reg[XACCL_NULL / 2 + k] = value & 1 ? (unsigned short)-measure(device, k) : 0;
    reg[ENDURANCE / 2] += (value & 8) != 0;
}

static int peripheral_register(int *handle, unsigned char device, unsigned char address, unsigned char *value,
                               int write)
{
    reader *r;
    unsigned short v;
    int result = enter(handle, &r);
    if (result)
        return result;
    if (device < 1 || device > 2 || address & 1 || address >= 2 * REGISTERS || !value)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    if (write)
        adis_write(r, device - 1, address, (unsigned short)(value[0] << 8 | value[1]));
    v = adis_read(r, device - 1, address);
    value[0] = v >> 8;
    value[1] = v & 0xFF;
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}

/* One 16-bit register of the accessory's inclinometer 1 or 2, high byte first; a write answers
   the register as it reads afterwards. */
int BLUEBOX_ReadPeripheralRegister(int *handle, unsigned char device, unsigned char address, unsigned char *value)
{
    return peripheral_register(handle, device, address, value, 0);
}

int BLUEBOX_WritePeripheralRegister(int *handle, unsigned char device, unsigned char address, unsigned char *value)
{
    return peripheral_register(handle, device, address, value, 1);
}

/* The accessory's vertical incline: each inclinometer's ROT_OUT in degrees with its DIAG_STAT,
   and their mean. */
int BLUEBOX_GetVerticalIncline(int *handle, double *angle, double *angle1, unsigned short *status1, double *angle2,
                               unsigned short *status2)
{
    reader *r;
    double a[2];
    int result = enter(handle, &r), d;
    if (result)
        return result;
    if (!angle || !angle1 || !status1 || !angle2 || !status2)
        return bluebox_leave(BLUEBOX_ERROR_PARAMETER);
    for (d = 0; d < 2; d++)
        a[d] = signed14(adis_read(r, d, ROT_OUT)) * 0.025;
    *angle1 = a[0];
    *angle2 = a[1];
    *angle = (a[0] + a[1]) / 2;
    *status1 = adis_read(r, 0, DIAG_STAT);
    *status2 = adis_read(r, 1, DIAG_STAT);
    return bluebox_leave(BLUEBOX_ERROR_NONE);
}
