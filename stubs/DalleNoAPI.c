/*
 * DalleNoAPI.c - a plain stand-in for the DalleNoAPI native library of the DalleNo
 * servo motors. It simulates one or more units on a bus so that GarvoRio runs on a
 * machine without the motor. It is NOT the vendor's code: it is written only from
 * the callers (MelteRix/DalleNoContext.cs, DalleNoDevice.cs, DalleNoCommon.cs) and
 * the register map of the register files in GarvoRio/data, with register 142
 * (analog full scale in 1/100 V, 0 = 5 V) that the Start tab reads by number.
 *
 * Build (Mono maps DllImport("DalleNoAPI.dll") to libDalleNoAPI.so beside the exe):
 *   gcc -shared -fPIC -O2 -o libDalleNoAPI.so stubs/DalleNoAPI.c -lpthread
 *
 * Bus:      DALLENO_STUB_UNITS="1,5" lists the bus addresses of the units
 *           (1..126, at most 16; default one unit at address 1). All contexts share
 *           the one simulated bus, so state persists across contexts in a process.
 * Calls:    cdecl; SmResult is an int in the C# enum's order; strings are char*.
 * Words:    a 32-bit register keeps its high word at the address and its low word
 *           at address + 1; a string takes 10 registers, 2 chars each, low byte first.
 * CAN:      the register argument is (subindex << 24) | (0x2000 + register).
 * Units:    speed in rpm*256/60 ("speed units", 16 counts/s each; 4096 counts per
 *           turn); RampAccMax/RampDecMax/HomeAcc n means n*50 speed units per second;
 *           a ramp value of 0 means no limit.
 * Time:     every API call advances the simulation to the monotonic clock in
 *           sub-steps of at most 0.5 ms, so motion and recordings go on between calls.
 */
#define _POSIX_C_SOURCE 200809L
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

typedef enum {
    RESULT_OK, RESULT_ERROR, RESULT_MEM, RESULT_NOT_OPEN, RESULT_ALREADY_OPEN,
    ERROR_NOT_IMPLEMENTED, RESULT_PARAMETERS, RESULT_NOT_FOUND, RESULT_LOCK_TIMEOUT
} SmResult;

enum { CTX_MODBUS = 0, CTX_USB = 1, CTX_CAN = 2 };

/* Register addresses used by the simulation (the register files in GarvoRio/data). */
enum {
    R_ADDRESS = 50, R_INPUT = 145, R_ANALOG1 = 170,
    R_POS = 200, R_SPEED = 202, R_TORQUE = 203, R_TORQUE_MAX = 204,
    R_RAMP_SPEED = 320, R_SPEED_MAX = 321, R_ACC_MAX = 322, R_DEC_MAX = 323,
    R_MODE = 400, R_STATUS = 401, R_ERROR = 415,
    R_TARGET = 450, R_TARGET_SEL = 452, R_MUL = 453, R_DIV = 454, R_OFFSET = 455,
    R_TMIN = 456, R_TMAX = 458, R_HOME_SEQ = 480, R_HOME_SPEED = 491, R_HOME_ACC = 492,
    R_HOME_DONE = 494, R_HOME_OFFSET = 496,
    R_REC_STATE = 600, R_REC_TRIGGER = 601, R_REC_PERIOD = 602, R_REC_PRECEDING = 603,
    R_REC_OFFSET = 604, R_REC_REG1 = 605,
    R_EVT_CONTROL = 680, R_EVT_TRG_REG = 700, R_EVT_TRG_DATA = 720,
    R_EVT_SRC_REG = 740, R_EVT_SRC_DATA = 760, R_EVT_DST_REG = 780
};

/* RegStatus bits (MelteRix/DalleNoEnums.cs). */
enum {
    ST_INTERN = 0x0001, ST_MOVING = 0x0100, ST_REVERSE = 0x0200, ST_TARGET = 0x0400,
    ST_INPUTA = 0x1000, ST_INPUTB = 0x2000, ST_USER = 0xC000
};

/* RegRecState values. */
enum { REC_IDLE = 0, REC_CONTINUOUS = 1, REC_SINGLE = 2, REC_TRIGGER = 3 };

#define NREG 800            /* registers 0..799 */
#define NSAMPLES 500        /* DalleNoDevice.RECORDER_SAMPLES */
#define MAX_UNITS 16
#define STEP 0.0005         /* simulation sub-step, s */
#define COUNTS_PER_SU 16.0  /* counts/s per speed unit: 4096 / 256 */
#define ACC_SCALE 50.0      /* speed units/s per ramp unit */
#define BUSY_TIME 1.0       /* calibration and PCBA test modes, s */

/* ---- Register map --------------------------------------------------------- */

enum { T_U16 = 1, T_I16, T_I32, T_STR };
#define PARAM 0x10          /* kept by Store (9), restored by Reload (8) and Factory (7) */

static const struct { int addr, n, type; } reg_map[] = {
    {1, 3, T_U16}, {10, 1, T_STR}, {20, 1, T_STR}, {50, 1, T_U16 | PARAM},
    {100, 1, T_U16}, {101, 2, T_I16}, {142, 1, T_U16 | PARAM}, {145, 1, T_U16},
    {150, 8, T_U16 | PARAM}, {160, 1, T_U16 | PARAM}, {170, 4, T_U16},
    {200, 1, T_I32}, {202, 2, T_I16}, {204, 1, T_I16 | PARAM},
    {300, 7, T_U16 | PARAM}, {320, 1, T_I16}, {321, 4, T_I16 | PARAM},
    {400, 2, T_U16}, {415, 1, T_U16}, {450, 1, T_I32},
    {452, 1, T_U16 | PARAM}, {453, 3, T_I16 | PARAM}, {456, 2, T_I32 | PARAM},
    {460, 2, T_U16 | PARAM}, {480, 4, T_U16 | PARAM}, {491, 5, T_U16 | PARAM},
    {496, 1, T_I32 | PARAM}, {500, 2, T_U16 | PARAM}, {510, 4, T_I32 | PARAM},
    {600, 9, T_U16}, {620, 1, T_U16 | PARAM}, {680, 120, T_U16 | PARAM},
};

/* Per address: 0 = no register, else type | PARAM. */
static uint8_t g_kind[NREG];

static int reg_ok(int reg) { return reg >= 0 && reg < NREG && g_kind[reg] != 0; }
static int regs_ok(int reg, int n)
{
    for (int i = 0; i < n; i++)
        if (!reg_ok(reg + i)) return 0;
    return n > 0;
}

/* ---- Units, contexts, handles --------------------------------------------- */

typedef struct {
    uint16_t r[NREG];       /* live registers */
    uint16_t def[NREG];     /* factory defaults */
    uint16_t saved[NREG];   /* stored copy (Store / Reload) */
    double pos;             /* MotorPosition, counts */
    double v;               /* speed command = motor speed, speed units */
    double busy_until;      /* end of calibration / PCBA test mode */
    uint16_t rec[4][NSAMPLES];
    int rec_w;              /* next slot in the circular buffer */
    int rec_left;           /* samples still to take in Single */
    double rec_next, rec_dt;
} Unit;

struct SmContext { int type; int timeout_ms; };
struct SmHandle { int type; Unit *u; const char *err; };
typedef struct SmContext SmContext;
typedef struct SmHandle SmHandle;

static pthread_mutex_t g_mx = PTHREAD_MUTEX_INITIALIZER;
static Unit g_units[MAX_UNITS];
static int g_nunits;
static int g_ready;
static double g_t0, g_t;    /* clock origin, simulated time (s since g_t0) */

static double mono_now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (double)ts.tv_sec + (double)ts.tv_nsec * 1e-9;
}

static uint32_t get32(const Unit *u, int reg) { return ((uint32_t)u->r[reg] << 16) | u->r[reg + 1]; }
static void put32(uint16_t *r, int reg, uint32_t v) { r[reg] = (uint16_t)(v >> 16); r[reg + 1] = (uint16_t)v; }
static int16_t s16(uint16_t w) { return (int16_t)w; }

static void put_str(uint16_t *r, int reg, const char *s)
{
    char b[20] = {0};
    size_t n = strlen(s);
    memcpy(b, s, n > 20 ? 20 : n);
    for (int i = 0; i < 10; i++)
        r[reg + i] = (uint16_t)((uint8_t)b[2 * i] | ((uint8_t)b[2 * i + 1] << 8));
}

static void unit_defaults(Unit *u, int addr)
{
    static const struct { int reg, val; } dv[] = {
        {1, 0x0105}, {2, 0x0210}, {3, 0x0100},
        {100, 2400}, {101, 2500}, {102, 2650}, {145, 0x0005},
        {170, 1650}, {171, 3300}, {172, 0}, {173, 825},
        {204, 1000},                                    /* MotorTorqueMax, mNm */
        {300, 60}, {301, 10}, {302, 20}, {303, 1000}, {304, 1}, {305, 5}, {306, 10},
        {321, 25600}, {322, 200}, {323, 200}, {324, 0},
        {453, 1}, {454, 1},
        {491, 2133}, {492, 1000}, {493, 500}, {494, 21},
        {602, 15}, {603, 100}, {605, 201}, {606, 202}, {607, 203}, {608, 320},
    };
    char sn[24];
    memset(u, 0, sizeof *u);
    for (size_t i = 0; i < sizeof dv / sizeof dv[0]; i++)
        u->r[dv[i].reg] = (uint16_t)dv[i].val;
    u->r[R_ADDRESS] = (uint16_t)addr;
    put32(u->r, R_TMIN, 0x80000000u);
    put32(u->r, R_TMAX, 0x7fffffffu);
    put_str(u->r, 10, "DN-STUB");
    snprintf(sn, sizeof sn, "STUB-%04d", addr);
    put_str(u->r, 20, sn);
    memcpy(u->def, u->r, sizeof u->r);
    memcpy(u->saved, u->r, sizeof u->r);
}

static int cmp_int(const void *a, const void *b) { return *(const int *)a - *(const int *)b; }

/* Called with the lock held: builds the register map and the units once. */
static void setup(void)
{
    int addr[MAX_UNITS], n = 0;
    const char *env = getenv("DALLENO_STUB_UNITS");
    if (g_ready) return;
    for (size_t i = 0; i < sizeof reg_map / sizeof reg_map[0]; i++) {
        int t = reg_map[i].type & 0x0f, w = t == T_I32 ? 2 : t == T_STR ? 10 : 1;
        for (int k = 0; k < reg_map[i].n * w; k++)
            g_kind[reg_map[i].addr + k] = (uint8_t)reg_map[i].type;
    }
    while (env && *env && n < MAX_UNITS) {
        char *end;
        long a = strtol(env, &end, 10);
        int dup = 0;
        if (end == env) { env++; continue; }   /* skip separators and junk */
        env = end;
        for (int i = 0; i < n; i++) dup |= addr[i] == a;
        if (a >= 1 && a <= 126 && !dup) addr[n++] = (int)a;
    }
    if (n == 0) addr[n++] = 1;
    qsort(addr, (size_t)n, sizeof addr[0], cmp_int);
    for (int i = 0; i < n; i++) unit_defaults(&g_units[i], addr[i]);
    g_nunits = n;
    g_t0 = mono_now();
    g_t = 0;
    g_ready = 1;
}

/* ---- Simulation ----------------------------------------------------------- */

static double root(double x)    /* sqrt without libm */
{
    double r = x > 1 ? x : 1;
    if (x <= 0) return 0;
    for (int i = 0; i < 64; i++) {
        double n = 0.5 * (r + x / r);
        if (n >= r) break;
        r = n;
    }
    return r;
}

static double ramp_rate(int reg_value) { return reg_value > 0 ? reg_value * ACC_SCALE : 1e12; }

/* Moves speed v toward goal: acc while speeding up, dec while slowing down. */
static double ramp(double v, double goal, double acc, double dec, double h)
{
    double step = ((goal > 0 && goal > v && v >= 0) || (goal < 0 && goal < v && v <= 0) ? acc : dec) * h;
    if (goal > v) return v + step > goal ? goal : v + step;
    return v - step < goal ? goal : v - step;
}

/* Trapezoidal move of pos toward goal; returns 1 once it stands at the goal. */
static int move_to(Unit *u, double goal, double vmax, double acc, double dec, double h)
{
    double d = goal - u->pos, want, dp;
    if (d == 0 && u->v == 0) return 1;
    want = root(d < 0 ? -d * dec / 8 : d * dec / 8);     /* can still stop in time */
    if (want > vmax) want = vmax;
    if (want < 1) want = 1;
    u->v = ramp(u->v, d > 0 ? want : -want, acc, dec, h);
    dp = COUNTS_PER_SU * u->v * h;
    if ((d > 0 && dp >= d) || (d < 0 && dp <= d) || (d == 0)) {
        u->pos = goal;
        u->v = 0;
        return 1;
    }
    u->pos += dp;
    return 0;
}

static int64_t target_value(const Unit *u)
{
    int sel = u->r[R_TARGET_SEL];
    int64_t in = (sel >= 1 && sel <= 4) ? u->r[R_ANALOG1 + sel - 1] : (int32_t)get32(u, R_TARGET);
    int64_t mul = s16(u->r[R_MUL]), div = s16(u->r[R_DIV]), lo, hi;
    int64_t t = (div ? in * mul / div : in * mul) + s16(u->r[R_OFFSET]);
    lo = (int32_t)get32(u, R_TMIN);
    hi = (int32_t)get32(u, R_TMAX);
    if (lo <= hi) t = t < lo ? lo : t > hi ? hi : t;
    return t;
}

static void wr(Unit *u, int reg, uint16_t val);

static int16_t clamp16(double x) { return (int16_t)(x > 32767 ? 32767 : x < -32768 ? -32768 : x < 0 ? x - 0.5 : x + 0.5); }

static void step(Unit *u, double h)
{
    uint16_t *r = u->r;
    int mode = r[R_MODE], arrived = 0, follow = 1;   /* follow: position follows speed */
    double v0 = u->v, acc = ramp_rate(s16(r[R_ACC_MAX])), dec = ramp_rate(s16(r[R_DEC_MAX]));
    double vmax = s16(r[R_SPEED_MAX]) > 0 ? s16(r[R_SPEED_MAX]) : 32767, torque;
    double tmax = s16(r[R_TORQUE_MAX]) > 0 ? s16(r[R_TORQUE_MAX]) : 32767;
    int64_t tgt = target_value(u);
    uint16_t st;

    switch (mode) {
    case 20: case 21:                                   /* position */
        arrived = move_to(u, (double)tgt, vmax, acc, dec, h);
        follow = 0;
        break;
    case 30: case 31: case 32: case 33: {               /* speed */
        double goal = (double)tgt;
        goal = goal > vmax ? vmax : goal < -vmax ? -vmax : goal;
        u->v = ramp(u->v, goal, acc, dec, h);
        arrived = u->v == goal;
        break;
    }
    case 70: {                                          /* homing: to 0, then HomeDoneMode */
        double hv = r[R_HOME_SPEED] ? r[R_HOME_SPEED] : vmax, ha = ramp_rate(r[R_HOME_ACC]);
        if (move_to(u, 0, hv > 32767 ? 32767 : hv, ha, ha, h)) {
            put32(r, R_TARGET, 0);          /* the done mode holds position 0 */
            wr(u, R_MODE, r[R_HOME_DONE]);
        }
        follow = 0;
        break;
    }
    case 100: case 300: case 301:                       /* calibration, PCBA tests */
        u->v = 0;
        if (g_t >= u->busy_until) { r[R_MODE] = 0; r[R_ERROR] = 0; }
        break;
    case 0: u->v = 0; break;
    default: u->v = ramp(u->v, 0, dec, dec, h); break;  /* torque and others: stop */
    }
    if (follow) u->pos += COUNTS_PER_SU * u->v * h;
    if (u->pos >= 2147483648.0) u->pos -= 4294967296.0;
    if (u->pos < -2147483648.0) u->pos += 4294967296.0;

    if (mode == 40) {
        torque = (double)tgt;
        arrived = 1;
    } else {
        double a = (u->v - v0) / h, amax = acc > dec ? acc : dec;
        torque = (a > amax ? amax : a < -amax ? -amax : a) / 100.0;   /* ~ inertia * acc. */
        if (u->v != 0) torque += u->v > 0 ? s16(r[305]) : -s16(r[305]);
    }
    torque = torque > tmax ? tmax : torque < -tmax ? -tmax : torque;

    st = r[R_STATUS] & ST_USER;
    if (u->v != 0) st |= ST_MOVING;
    if (u->v < 0) st |= ST_REVERSE;
    if (arrived) st |= ST_TARGET;
    if (r[R_ERROR]) st |= ST_INTERN;
    if (r[R_INPUT] & 1) st |= ST_INPUTA;
    if (r[R_INPUT] & 2) st |= ST_INPUTB;
    r[R_STATUS] = st;
    put32(r, R_POS, (uint32_t)(int64_t)(u->pos < 0 ? u->pos - 0.5 : u->pos + 0.5));
    r[R_SPEED] = r[R_RAMP_SPEED] = (uint16_t)clamp16(u->v);
    r[R_TORQUE] = (uint16_t)clamp16(torque);
}

/* ---- Recorder ------------------------------------------------------------- */

static void rec_sample(Unit *u)
{
    for (int c = 0; c < 4; c++) {
        int reg = u->r[R_REC_REG1 + c];
        u->rec[c][u->rec_w] = reg_ok(reg) ? u->r[reg] : 0;
    }
    u->rec_w = (u->rec_w + 1) % NSAMPLES;
    u->r[R_REC_OFFSET] = (uint16_t)u->rec_w;    /* oldest sample */
}

/* RecState was written: (re)start the recorder. */
static void rec_start(Unit *u)
{
    int state = u->r[R_REC_STATE];
    if (state < REC_CONTINUOUS || state > REC_TRIGGER) return;  /* Idle keeps the data */
    u->rec_w = 0;
    u->r[R_REC_OFFSET] = 0;
    u->rec_dt = (u->r[R_REC_PERIOD] + 1) * 0.25 / NSAMPLES;
    u->rec_next = g_t;
    u->rec_left = NSAMPLES;
    if (state != REC_SINGLE) {
        /* The buffer starts full of the present values, so the samples
         * before the trigger are there however soon it comes. */
        for (int i = 0; i < NSAMPLES; i++) rec_sample(u);
    }
}

static void rec_tick(Unit *u)
{
    while (g_t >= u->rec_next) {
        int state = u->r[R_REC_STATE], mask = u->r[R_REC_TRIGGER];
        if (state == REC_TRIGGER && (mask == 0 || (u->r[R_STATUS] & mask))) {
            int pre = u->r[R_REC_PRECEDING] < NSAMPLES ? u->r[R_REC_PRECEDING] : NSAMPLES - 1;
            u->rec_left = NSAMPLES - pre;
            u->r[R_REC_STATE] = state = REC_SINGLE;
        }
        if (state == REC_CONTINUOUS || state == REC_TRIGGER) {
            rec_sample(u);
        } else if (state == REC_SINGLE) {
            rec_sample(u);
            if (--u->rec_left <= 0) u->r[R_REC_STATE] = REC_IDLE;
        } else {
            return;                             /* idle or unknown: nothing to do */
        }
        u->rec_next += u->rec_dt;
    }
}

/* Brings every unit up to the clock; called with the lock held by each API call. */
static void advance(void)
{
    double now = mono_now() - g_t0, hmax = STEP;
    if (now <= g_t) return;
    if ((now - g_t) / 20000 > hmax) hmax = (now - g_t) / 20000;   /* long idle gaps */
    while (g_t < now) {
        double h = now - g_t < hmax ? now - g_t : hmax;
        g_t += h;
        for (int i = 0; i < g_nunits; i++) {
            step(&g_units[i], h);
            rec_tick(&g_units[i]);
        }
    }
}

static void lock(void) { pthread_mutex_lock(&g_mx); setup(); advance(); }
static void unlock(void) { pthread_mutex_unlock(&g_mx); }

/* ---- Register writes and their effects ------------------------------------ */

static void copy_params(uint16_t *dst, const uint16_t *src)
{
    for (int i = 0; i < NREG; i++)
        if (g_kind[i] & PARAM) dst[i] = src[i];
}

static void mode_written(Unit *u)
{
    uint16_t *r = u->r;
    switch (r[R_MODE]) {
    case 0: u->v = 0; break;
    case 1: r[R_ERROR] = 0; r[R_MODE] = 0; u->v = 0; break;             /* reset */
    case 7: copy_params(r, u->def); r[R_MODE] = 0; u->v = 0; break;     /* factory */
    case 8: copy_params(r, u->saved); r[R_MODE] = 0; u->v = 0; break;   /* reload */
    case 9: copy_params(u->saved, r); r[R_MODE] = 0; u->v = 0; break;   /* store */
    case 100: case 300: case 301: u->busy_until = g_t + BUSY_TIME; break;
    default: break;
    }
}

static void wr(Unit *u, int reg, uint16_t val)
{
    u->r[reg] = val;
    if (reg == R_POS || reg == R_POS + 1) u->pos = (int32_t)get32(u, R_POS);
    else if (reg == R_MODE) mode_written(u);
    else if (reg == R_REC_STATE) rec_start(u);
}

static void wr32(Unit *u, int reg, uint32_t val)
{
    wr(u, reg, (uint16_t)(val >> 16));
    wr(u, reg + 1, (uint16_t)val);
}

/* ---- Contexts ------------------------------------------------------------- */

static SmContext *new_context(int type)
{
    SmContext *c = calloc(1, sizeof *c);
    if (c) { c->type = type; c->timeout_ms = 100; }
    return c;
}

SmContext *SmContextModbusDevice(const char *device, int baudrate)
{
    char path[256];
    (void)baudrate;
    if (!device) return NULL;
    if (strncmp(device, "\\\\.\\", 4) == 0) device += 4;               /* Win32 \\.\ prefix */
    if (!*device) return NULL;
    if ((device[0] == 'C' || device[0] == 'c') && (device[1] == 'O' || device[1] == 'o') &&
        (device[2] == 'M' || device[2] == 'm') && atoi(device + 3) >= 1)
        snprintf(path, sizeof path, "/dev/ttyS%d", atoi(device + 3) - 1);
    else if (device[0] == '/')
        snprintf(path, sizeof path, "%s", device);
    else
        snprintf(path, sizeof path, "/dev/%s", device);
    return access(path, F_OK) == 0 ? new_context(CTX_MODBUS) : NULL;
}

SmContext *SmContextModbusCOM(int serialPort, int baudrate)
{
    char name[32];
    if (serialPort < 1) return NULL;
    snprintf(name, sizeof name, "COM%d", serialPort);
    return SmContextModbusDevice(name, baudrate);
}

SmContext *SmContextUsb(void) { return new_context(CTX_USB); }

SmContext *SmContextCan(int channel, int baudrate)
{
    (void)baudrate;
    return channel >= 0 ? new_context(CTX_CAN) : NULL;
}

SmResult SmSetTimeout(SmContext *context, int timeout_ms)
{
    if (!context) return RESULT_NOT_OPEN;
    if (timeout_ms < 0) return RESULT_PARAMETERS;
    context->timeout_ms = timeout_ms;   /* the simulated bus always answers at once */
    return RESULT_OK;
}

void SmDestroy(SmContext *context) { free(context); }

/* API DLL v1.0.0.0: DalleNoCommon.version reads the bytes LSB first. */
unsigned int SmVersion(void) { return 0x00000001u; }

/* ---- Units on the bus ----------------------------------------------------- */

static Unit *unit_at(int addr)
{
    for (int i = 0; i < g_nunits; i++)
        if (g_units[i].r[R_ADDRESS] == addr) return &g_units[i];
    return NULL;
}

SmHandle *SmOpen(SmContext *context, int deviceAddr)
{
    Unit *u = NULL;
    SmHandle *h;
    if (!context) return NULL;
    lock();
    if (context->type == CTX_USB) {
        if (deviceAddr >= 0 && deviceAddr <= g_nunits)     /* n-th unit, 0 = first */
            u = &g_units[deviceAddr > 0 ? deviceAddr - 1 : 0];
    } else if (deviceAddr >= 1) {
        u = unit_at(deviceAddr);                            /* else: bus timeout */
    }
    unlock();
    if (!u || !(h = calloc(1, sizeof *h))) return NULL;
    h->type = context->type;
    h->u = u;
    h->err = "no error";
    return h;
}

void SmClose(SmHandle *handle) { free(handle); }

/* The message of the handle's last call; always a static string. */
const char *SmErrorString(SmHandle *handle)
{
    const char *msg;
    if (!handle) return "not open";
    pthread_mutex_lock(&g_mx);
    msg = handle->err;
    pthread_mutex_unlock(&g_mx);
    return msg;
}

static SmResult scan(SmContext *context, int start, int *addr, int dir)
{
    int best = -1;
    if (!context) return RESULT_NOT_OPEN;
    if (!addr) return RESULT_PARAMETERS;
    lock();
    for (int i = 0; i < g_nunits; i++) {
        int a = g_units[i].r[R_ADDRESS];
        if (dir > 0 ? a > start && (best < 0 || a < best) : a < start && a >= 1 && a > best)
            best = a;
    }
    unlock();
    *addr = best;
    return best < 0 ? RESULT_NOT_FOUND : RESULT_OK;
}

SmResult SmScanNext(SmContext *context, int startAddr, int *nextAddr, int timeout)
{
    (void)timeout;
    return scan(context, startAddr, nextAddr, 1);
}

SmResult SmScanPrev(SmContext *context, int startAddr, int *prevAddr, int timeout)
{
    (void)timeout;
    return scan(context, startAddr, prevAddr, -1);
}

/* ---- Register access ------------------------------------------------------ */

/* Every call below checks the handle, then locks; each exit goes through done(),
 * which keeps the message for SmErrorString and unlocks. */
#define CHECK(h) do { if (!(h) || !(h)->u) return RESULT_NOT_OPEN; } while (0)
#define COMMAND(h) CHECK(h); lock(); Unit *u = (h)->u

static SmResult done(SmHandle *h, SmResult res, const char *msg)
{
    h->err = msg;
    unlock();
    return res;
}
#define OK(h) return done((h), RESULT_OK, "no error")
#define BAD_REGISTER(h) return done((h), RESULT_ERROR, "illegal register address")
#define BAD_PARAMETER(h, msg) return done((h), RESULT_PARAMETERS, (msg))

/* Locks and turns the register argument into a register number with n valid
 * registers from it; on CAN it is (subindex << 24) | (0x2000 + register). */
static int begin(SmHandle *h, int arg, int n, int *reg)
{
    lock();
    if (h->type == CTX_CAN) {
        int index = arg & 0xffff;
        arg = ((arg >> 16) & 0xffff) == 0 && index >= 0x2000 ? index - 0x2000 : -1;
    }
    *reg = arg;
    return regs_ok(arg, n);
}

SmResult SmGet8(SmHandle *handle, int modbus_register, uint8_t *data)
{
    int reg;
    CHECK(handle);
    if (!begin(handle, modbus_register, 1, &reg)) BAD_REGISTER(handle);
    if (!data) BAD_PARAMETER(handle, "null pointer");
    *data = (uint8_t)handle->u->r[reg];
    OK(handle);
}

SmResult SmSet8(SmHandle *handle, int modbus_register, uint8_t data)
{
    int reg;
    CHECK(handle);
    if (!begin(handle, modbus_register, 1, &reg)) BAD_REGISTER(handle);
    wr(handle->u, reg, data);
    OK(handle);
}

SmResult SmGet16(SmHandle *handle, int modbus_register, uint16_t *data)
{
    int reg;
    CHECK(handle);
    if (!begin(handle, modbus_register, 1, &reg)) BAD_REGISTER(handle);
    if (!data) BAD_PARAMETER(handle, "null pointer");
    *data = handle->u->r[reg];
    OK(handle);
}

SmResult SmSet16(SmHandle *handle, int modbus_register, uint16_t data)
{
    int reg;
    CHECK(handle);
    if (!begin(handle, modbus_register, 1, &reg)) BAD_REGISTER(handle);
    wr(handle->u, reg, data);
    OK(handle);
}

/* 32-bit access reads/writes two registers, high word first, like Modbus. */
SmResult SmGet32(SmHandle *handle, int modbus_register, uint32_t *data)
{
    int reg;
    CHECK(handle);
    if (!begin(handle, modbus_register, 2, &reg)) BAD_REGISTER(handle);
    if (!data) BAD_PARAMETER(handle, "null pointer");
    *data = get32(handle->u, reg);
    OK(handle);
}

SmResult SmSet32(SmHandle *handle, int modbus_register, uint32_t data)
{
    int reg;
    CHECK(handle);
    if (!begin(handle, modbus_register, 2, &reg)) BAD_REGISTER(handle);
    wr32(handle->u, reg, data);
    OK(handle);
}

/* str is the caller's StringBuilder(20): at most 19 chars and the NUL are written. */
SmResult SmGetString(SmHandle *handle, int modbus_register, char *str)
{
    int reg, i;
    CHECK(handle);
    if (!begin(handle, modbus_register, 10, &reg)) BAD_REGISTER(handle);
    if (!str) BAD_PARAMETER(handle, "null pointer");
    for (i = 0; i < 19; i++) {
        uint16_t w = handle->u->r[reg + i / 2];
        str[i] = (char)(i % 2 ? w >> 8 : w & 0xff);
        if (!str[i]) break;
    }
    str[i] = 0;
    OK(handle);
}

/* Up to 20 bytes, zero padded over the 10 registers. */
SmResult SmSetString(SmHandle *handle, int modbus_register, const char *str)
{
    int reg;
    uint16_t w[10];
    CHECK(handle);
    if (!begin(handle, modbus_register, 10, &reg)) BAD_REGISTER(handle);
    if (!str) BAD_PARAMETER(handle, "null pointer");
    put_str(w, 0, str);
    for (int i = 0; i < 10; i++) wr(handle->u, reg + i, w[i]);
    OK(handle);
}

/* Bridge: nr plain 16-bit registers (no CAN packing) of the unit at bus address id. */
static SmResult bridge(SmHandle *h, int reg, uint8_t id, uint16_t *data, int nr, int write)
{
    Unit *u;
    CHECK(h);
    lock();
    if (!data || nr < 1) BAD_PARAMETER(h, "bad parameters");
    if (!(u = unit_at(id))) return done(h, RESULT_ERROR, "no answer from bridged unit");
    if (!regs_ok(reg, nr)) BAD_REGISTER(h);
    for (int i = 0; i < nr; i++) {
        if (write) wr(u, reg + i, data[i]);
        else data[i] = u->r[reg + i];
    }
    OK(h);
}

SmResult SmBridgeGet16(SmHandle *handle, int modbus_register, uint8_t id, uint16_t *data, int nr)
{
    return bridge(handle, modbus_register, id, data, nr, 0);
}

SmResult SmBridgeSet16(SmHandle *handle, int modbus_register, uint8_t id, uint16_t *data, int nr)
{
    return bridge(handle, modbus_register, id, data, nr, 1);
}

/* ---- Commands: each writes the registers it stands for -------------------- */

SmResult SmOutputControl(SmHandle *handle, int nr, int settings)
{
    COMMAND(handle);
    if (nr < 1 || nr > 4) BAD_PARAMETER(handle, "output 1..4");
    wr(u, 150 + nr - 1, (uint16_t)settings);
    OK(handle);
}

SmResult SmOutput(SmHandle *handle, int nr, int data)
{
    COMMAND(handle);
    if (nr < 1 || nr > 4) BAD_PARAMETER(handle, "output 1..4");
    wr(u, 154 + nr - 1, (uint16_t)data);
    OK(handle);
}

/* EncoderControl: type bits 0-3, filter bits 4-7, direction bit 8. */
SmResult SmEncoderControl(SmHandle *handle, int type, int filter, int direction)
{
    COMMAND(handle);
    wr(u, 160, (uint16_t)((type & 0xf) | (filter & 0xf) << 4 | (direction & 1) << 8));
    OK(handle);
}

/* HomeSequenceN: condition bits 0-3, direction bit 4, polarity bit 5,
 * filter bits 8-11, speed step bits 12-15 (0..15). */
SmResult SmHomeSequence(SmHandle *handle, int nr, int condition, int direction, int polarity, int filter, int speed)
{
    COMMAND(handle);
    if (nr < 1 || nr > 4) BAD_PARAMETER(handle, "sequence 1..4");
    speed = speed < 0 ? 0 : speed > 15 ? 15 : speed;
    wr(u, R_HOME_SEQ + nr - 1, (uint16_t)((condition & 0xf) | (direction & 1) << 4 |
                                          (polarity & 1) << 5 | (filter & 0xf) << 8 | speed << 12));
    OK(handle);
}

SmResult SmHomeParameters(SmHandle *handle, int offset, int speed, int acc, int torque, int done_mode)
{
    COMMAND(handle);
    wr32(u, R_HOME_OFFSET, (uint32_t)offset);
    wr(u, R_HOME_SPEED, (uint16_t)speed);
    wr(u, R_HOME_ACC, (uint16_t)acc);
    wr(u, R_HOME_ACC + 1, (uint16_t)torque);
    wr(u, R_HOME_DONE, (uint16_t)done_mode);
    OK(handle);
}

SmResult SmHome(SmHandle *handle)
{
    COMMAND(handle);
    wr(u, R_MODE, 70);
    OK(handle);
}

SmResult SmRegulator(SmHandle *handle, int Kp, int Ki, int Kd, int limit, int delay)
{
    COMMAND(handle);
    wr(u, 300, (uint16_t)Kp);
    wr(u, 301, (uint16_t)Ki);
    wr(u, 302, (uint16_t)Kd);
    wr(u, 303, (uint16_t)limit);
    wr(u, 304, (uint16_t)delay);
    OK(handle);
}

SmResult SmFeedforward(SmHandle *handle, int friction, int inertia)
{
    COMMAND(handle);
    wr(u, 305, (uint16_t)friction);
    wr(u, 306, (uint16_t)inertia);
    OK(handle);
}

SmResult SmRamp(SmHandle *handle, int speed, int acc, int dec, int jerk)
{
    COMMAND(handle);
    wr(u, R_SPEED_MAX, (uint16_t)speed);
    wr(u, R_ACC_MAX, (uint16_t)acc);
    wr(u, R_DEC_MAX, (uint16_t)dec);
    wr(u, R_DEC_MAX + 1, (uint16_t)jerk);
    OK(handle);
}

SmResult SmMode(SmHandle *handle, int mode)
{
    COMMAND(handle);
    wr(u, R_MODE, (uint16_t)mode);
    OK(handle);
}

SmResult SmTargetSource(SmHandle *handle, int source)
{
    COMMAND(handle);
    wr(u, R_TARGET_SEL, (uint16_t)source);
    OK(handle);
}

SmResult SmTarget(SmHandle *handle, int value)
{
    COMMAND(handle);
    wr32(u, R_TARGET, (uint32_t)value);
    OK(handle);
}

SmResult SmTargetSettings(SmHandle *handle, int mul, int div, int offset, int min, int max, int hysteresis, int filter)
{
    COMMAND(handle);
    wr(u, R_MUL, (uint16_t)mul);
    wr(u, R_DIV, (uint16_t)div);
    wr(u, R_OFFSET, (uint16_t)offset);
    wr32(u, R_TMIN, (uint32_t)min);
    wr32(u, R_TMAX, (uint32_t)max);
    wr(u, 460, (uint16_t)hysteresis);
    wr(u, 461, (uint16_t)filter);
    OK(handle);
}

/* EventControlN as Events/Event.cs packs it: trigger operator bits 0-3, trigger
 * filter bits 4-7, trigger type bits 8-11, event operator bits 12-15. nr is 1..20. */
SmResult SmEventTrig(SmHandle *handle, int nr, int type, int filter, int operation, int modbus_register, int lit)
{
    COMMAND(handle);
    if (nr < 1 || nr > 20) BAD_PARAMETER(handle, "event 1..20");
    int i = nr - 1;
    wr(u, R_EVT_CONTROL + i, (uint16_t)((u->r[R_EVT_CONTROL + i] & 0xf000) | (operation & 0xf) |
                                        (filter & 0xf) << 4 | (type & 0xf) << 8));
    wr(u, R_EVT_TRG_REG + i, (uint16_t)modbus_register);
    wr(u, R_EVT_TRG_DATA + i, (uint16_t)lit);
    OK(handle);
}

SmResult SmEventAction(SmHandle *handle, int nr, int operation, int modbus_register, int lit, int destination)
{
    COMMAND(handle);
    if (nr < 1 || nr > 20) BAD_PARAMETER(handle, "event 1..20");
    int i = nr - 1;
    wr(u, R_EVT_CONTROL + i, (uint16_t)((u->r[R_EVT_CONTROL + i] & 0x0fff) | (operation & 0xf) << 12));
    wr(u, R_EVT_SRC_REG + i, (uint16_t)modbus_register);
    wr(u, R_EVT_SRC_DATA + i, (uint16_t)lit);
    wr(u, R_EVT_DST_REG + i, (uint16_t)destination);
    OK(handle);
}

/* ---- Recorder ------------------------------------------------------------- */

SmResult SmRecSettings(SmHandle *handle, int period, int preceding, int ch1, int ch2, int ch3, int ch4)
{
    COMMAND(handle);
    wr(u, R_REC_PERIOD, (uint16_t)period);
    wr(u, R_REC_PRECEDING, (uint16_t)preceding);
    wr(u, R_REC_REG1, (uint16_t)ch1);
    wr(u, R_REC_REG1 + 1, (uint16_t)ch2);
    wr(u, R_REC_REG1 + 2, (uint16_t)ch3);
    wr(u, R_REC_REG1 + 3, (uint16_t)ch4);
    OK(handle);
}

SmResult SmRecStart(SmHandle *handle, int mode, int trigger)
{
    COMMAND(handle);
    wr(u, R_REC_TRIGGER, (uint16_t)trigger);
    wr(u, R_REC_STATE, (uint16_t)mode);
    OK(handle);
}

SmResult SmRecStatus(SmHandle *handle, uint16_t *status)
{
    COMMAND(handle);
    if (!status) BAD_PARAMETER(handle, "null pointer");
    *status = u->r[R_REC_STATE];
    OK(handle);
}

/* channel 0..3 (SmRecorder numbers them from 0); fills exactly 500 samples in
 * buffer order; RecOffset (604) is the index of the oldest one. */
SmResult SmRecGet(SmHandle *handle, int channel, uint16_t *data)
{
    COMMAND(handle);
    if (!data || channel < 0 || channel > 3) BAD_PARAMETER(handle, "channel 0..3");
    memcpy(data, u->rec[channel], sizeof u->rec[channel]);
    OK(handle);
}
