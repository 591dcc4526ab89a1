/*
 * pfxi_instrument.c
 *
 * Stand-in for the PFXi instrument's USB HID interface, together with the
 * Windows HID (hid.dll), SetupAPI (setupapi.dll) and kernel32 entry points
 * that PFXiConfig calls through P/Invoke. It is used where no instrument is
 * attached: it presents one HID interface with the instrument's vendor and
 * usage IDs, accepts command packets written as output reports, and answers
 * them with response packets read back as input reports. The instrument's
 * state (lamp, back light, screen test, filter wheel, factory and user
 * EEPROM images, date/time, ADC gain table) is kept in memory only, so it
 * starts afresh every time the program starts.
 *
 * Mono maps [DllImport("hid.dll")] to libhid.so, "setupapi.dll" to
 * libsetupapi.so and "kernel32.dll" to libkernel32.so. This one source is
 * built into all three; PFXI_EXPORT_HID, PFXI_EXPORT_SETUPAPI and
 * PFXI_EXPORT_KERNEL32 pick which group of entry points a build exports
 * (all three groups when none is given). Everything else is internal, so
 * the three libraries never see each other's state. Handles are tagged
 * values, so a handle made by one library is recognised by another.
 * libhid.so and libsetupapi.so carry libkernel32.so as a dependency, which
 * is how the kernel32 entry points are reached under Mono's stock
 * configuration (it maps kernel32.dll to the process's own symbols); the
 * Makefile explains this.
 *
 * Win32 conventions followed here:
 *   - BOOL results are 4-byte ints (the C# side marshals bool as BOOL).
 *   - The last error is left in errno: with SetLastError = true, Mono on
 *     Linux saves errno after the call and Marshal.GetLastWin32Error()
 *     returns it, so errno carries Win32 error codes (ERROR_NO_MORE_ITEMS,
 *     ERROR_IO_PENDING, ...).
 *   - Everything is little-endian, as on x86.
 *
 * Transport (see SendCommandAsync / CheckResponseAsync in src/Form1.InstrumentCommands.cs):
 *   - A command is one 1024-byte PFX_USB_SETTINGS_PACKET (u16 wCommand,
 *     u16 wDataSize, data from offset 4), written as 16 output reports of
 *     65 bytes: byte 0 is the report ID, bytes 1..64 the next 64 bytes of
 *     the packet.
 *   - After the 16th report the command is carried out and the answer is
 *     queued: one 1024-byte PFX_RESPONSE_PACKET (u16 wCommand, u16
 *     wDataSize, u16 wNoPkts = 1, u16 wPktNo = 0, data from offset 8),
 *     split into 16 input reports of 65 bytes in the same way.
 *   - ReadFile hands out one queued report per call. With nothing queued
 *     it fails with ERROR_IO_PENDING, and WaitForSingleObject on the
 *     read's event then reports WAIT_TIMEOUT at once.
 *   - The program polls status from a timer thread while the UI thread
 *     sends other commands, and each thread follows its own write with its
 *     own 16 reads. So the packet being assembled and the queued answer
 *     belong to the calling thread; only the instrument state is shared
 *     (under a mutex).
 *
 * Setting PFXI_STANDIN_TRACE in the environment prints each command carried
 * out to stderr.
 */

#define _GNU_SOURCE
#include <errno.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#include "pfxi_defines.h"

#if !defined(PFXI_EXPORT_HID) && !defined(PFXI_EXPORT_SETUPAPI) && !defined(PFXI_EXPORT_KERNEL32)
#define PFXI_EXPORT_HID 1
#define PFXI_EXPORT_SETUPAPI 1
#define PFXI_EXPORT_KERNEL32 1
#endif

#define PFXI_API __attribute__((visibility("default")))
#define PFXI_UNUSED __attribute__((unused))

/* ------------------------------------------------------------------------
 * Win32 values
 * ------------------------------------------------------------------------ */

typedef int BOOL;
#define TRUE 1
#define FALSE 0

#define ERROR_SUCCESS              0
#define ERROR_FILE_NOT_FOUND       2
#define ERROR_INVALID_HANDLE       6
#define ERROR_INVALID_PARAMETER    87
#define ERROR_INSUFFICIENT_BUFFER  122
#define ERROR_NO_MORE_ITEMS        259
#define ERROR_IO_PENDING           997
#define ERROR_INVALID_USER_BUFFER  1784

#define WAIT_TIMEOUT               0x00000102u
#define WAIT_FAILED                0xFFFFFFFFu

#define INVALID_HANDLE_VALUE       ((void *)(intptr_t)-1)

#define HIDP_STATUS_SUCCESS                  ((int32_t)0x00110000)
#define HIDP_STATUS_INVALID_PREPARSED_DATA   ((int32_t)0xC0110001u)

#define SPINT_ACTIVE               0x00000001u

typedef struct {
    uint32_t Data1;
    uint16_t Data2;
    uint16_t Data3;
    uint8_t  Data4[8];
} pfxi_guid;

/* GUID_DEVINTERFACE_HID, {4D1E55B2-F16F-11CF-88CB-001111000030} */
static const pfxi_guid hid_interface_guid PFXI_UNUSED = {
    0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 }
};

/* SP_DEVICE_INTERFACE_DATA (28 bytes on 32-bit, 32 on 64-bit). */
typedef struct {
    uint32_t  cbSize;
    pfxi_guid InterfaceClassGuid;
    uint32_t  Flags;
    uintptr_t Reserved;
} sp_device_interface_data;

/* HIDD_ATTRIBUTES */
typedef struct {
    uint32_t Size;
    uint16_t VendorID;
    uint16_t ProductID;
    uint16_t VersionNumber;
} hidd_attributes;

/* HIDP_CAPS, 64 bytes */
typedef struct {
    uint16_t Usage;
    uint16_t UsagePage;
    uint16_t InputReportByteLength;
    uint16_t OutputReportByteLength;
    uint16_t FeatureReportByteLength;
    uint16_t Reserved[17];
    uint16_t NumberLinkCollectionNodes;
    uint16_t NumberInputButtonCaps;
    uint16_t NumberInputValueCaps;
    uint16_t NumberInputDataIndices;
    uint16_t NumberOutputButtonCaps;
    uint16_t NumberOutputValueCaps;
    uint16_t NumberOutputDataIndices;
    uint16_t NumberFeatureButtonCaps;
    uint16_t NumberFeatureValueCaps;
    uint16_t NumberFeatureDataIndices;
} hidp_caps;
_Static_assert(sizeof(hidp_caps) == 64, "HIDP_CAPS is 64 bytes");

/* ------------------------------------------------------------------------
 * The instrument's identity on the bus
 * ------------------------------------------------------------------------ */

#define PFXI_VENDOR_ID        7337      /* 0x1CA9 */
#define PFXI_PRODUCT_ID       0
#define PFXI_VERSION_NUMBER   0x0100
#define PFXI_USAGE_PAGE       0xFF00    /* vendor defined */
#define PFXI_USAGE            1

#define PFXI_DEVICE_PATH \
    "\\\\?\\hid#vid_1ca9&pid_0000#pfxi#{4d1e55b2-f16f-11cf-88cb-001111000030}"

#define PFXI_MANUFACTURER_STRING  "PFXi stand-in"
#define PFXI_PRODUCT_STRING       "PFXi colorimeter (stand-in)"
#define PFXI_SERIAL_STRING        "1"

/* One report: report ID byte plus 64 payload bytes. */
#define REPORT_LEN            65
#define REPORT_PAYLOAD        64
#define REPORTS_PER_PACKET    16
#define PACKET_LEN            (REPORT_PAYLOAD * REPORTS_PER_PACKET)   /* 1024 */
#define REQUEST_HEADER_LEN    4
#define RESPONSE_HEADER_LEN   8
#define RESPONSE_DATA_MAX     (PACKET_LEN - RESPONSE_HEADER_LEN)      /* 1016 */
#define PFXI_REPORT_ID        0x12

/* ------------------------------------------------------------------------
 * Handles
 *
 * Handles are tagged values, never pointers to memory: the upper bits say
 * what the handle is, the low 16 bits count. Any of the three libraries
 * can tell a device handle from an event handle this way.
 * ------------------------------------------------------------------------ */

#define HANDLE_TAG_MASK     (~(uintptr_t)0xFFFF)
#define HANDLE_TAG_DEVICE   ((uintptr_t)0x50F10000)
#define HANDLE_TAG_EVENT    ((uintptr_t)0x50E70000)
#define HANDLE_TAG_DEVINFO  ((uintptr_t)0x50D10000)
#define HANDLE_TAG_PPD      ((uintptr_t)0x50A10000)

static unsigned handle_counter;

static PFXI_UNUSED void *make_handle(uintptr_t tag)
{
    unsigned n = __atomic_add_fetch(&handle_counter, 1, __ATOMIC_RELAXED);
    return (void *)(tag | (uintptr_t)((n & 0xFFFFu) | 1u));
}

static PFXI_UNUSED int handle_is(const void *h, uintptr_t tag)
{
    return h != NULL && ((uintptr_t)h & HANDLE_TAG_MASK) == tag;
}

static PFXI_UNUSED void put_u16(uint8_t *p, uint16_t v)
{
    p[0] = (uint8_t)v;
    p[1] = (uint8_t)(v >> 8);
}

static PFXI_UNUSED void put_u32(uint8_t *p, uint32_t v)
{
    p[0] = (uint8_t)v;
    p[1] = (uint8_t)(v >> 8);
    p[2] = (uint8_t)(v >> 16);
    p[3] = (uint8_t)(v >> 24);
}

static PFXI_UNUSED uint16_t get_u16(const uint8_t *p)
{
    return (uint16_t)(p[0] | (p[1] << 8));
}

static PFXI_UNUSED int32_t get_i32(const uint8_t *p)
{
    return (int32_t)((uint32_t)p[0] | ((uint32_t)p[1] << 8) |
                     ((uint32_t)p[2] << 16) | ((uint32_t)p[3] << 24));
}

/* ========================================================================
 * hid.dll
 * ======================================================================== */
#ifdef PFXI_EXPORT_HID

/*
 * Writes one of the HID strings into the caller's buffer. BufferLength is
 * in bytes. Mono's Marshal.PtrToStringAuto on Linux reads a single-byte
 * (ANSI / UTF-8) string, so that is the form written; building with
 * PFXI_WIDE_HID_STRINGS writes UTF-16 as Windows does instead.
 */
static BOOL write_hid_string(const void *device, void *buffer, uint32_t length, const char *text)
{
    size_t chars = strlen(text) + 1;

    if (!handle_is(device, HANDLE_TAG_DEVICE)) {
        errno = ERROR_INVALID_HANDLE;
        return FALSE;
    }
    if (buffer == NULL) {
        errno = ERROR_INVALID_USER_BUFFER;
        return FALSE;
    }
#ifdef PFXI_WIDE_HID_STRINGS
    if (length < chars * 2) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return FALSE;
    }
    for (size_t i = 0; i < chars; i++)
        put_u16((uint8_t *)buffer + 2 * i, (uint8_t)text[i]);
#else
    if (length < chars) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return FALSE;
    }
    memcpy(buffer, text, chars);
#endif
    errno = ERROR_SUCCESS;
    return TRUE;
}

PFXI_API void HidD_GetHidGuid(pfxi_guid *guid)
{
    if (guid != NULL)
        *guid = hid_interface_guid;
    errno = ERROR_SUCCESS;
}

PFXI_API BOOL HidD_GetPreparsedData(void *device, void **preparsed)
{
    if (!handle_is(device, HANDLE_TAG_DEVICE)) {
        errno = ERROR_INVALID_HANDLE;
        return FALSE;
    }
    if (preparsed == NULL) {
        errno = ERROR_INVALID_PARAMETER;
        return FALSE;
    }
    *preparsed = make_handle(HANDLE_TAG_PPD);
    errno = ERROR_SUCCESS;
    return TRUE;
}

/*
 * The C# declaration passes the preparsed-data variable by reference, so
 * this receives the address of the token. A null address or a zero token
 * (nothing obtained yet) is accepted. Nothing is allocated, so nothing is
 * freed.
 */
PFXI_API BOOL HidD_FreePreparsedData(void **preparsed)
{
    (void)preparsed;
    errno = ERROR_SUCCESS;
    return TRUE;
}

PFXI_API BOOL HidD_GetAttributes(void *device, hidd_attributes *attributes)
{
    if (!handle_is(device, HANDLE_TAG_DEVICE)) {
        errno = ERROR_INVALID_HANDLE;
        return FALSE;
    }
    if (attributes == NULL) {
        errno = ERROR_INVALID_PARAMETER;
        return FALSE;
    }
    attributes->Size = sizeof(*attributes);
    attributes->VendorID = PFXI_VENDOR_ID;
    attributes->ProductID = PFXI_PRODUCT_ID;
    attributes->VersionNumber = PFXI_VERSION_NUMBER;
    errno = ERROR_SUCCESS;
    return TRUE;
}

PFXI_API int32_t HidP_GetCaps(void *preparsed, hidp_caps *caps)
{
    if (!handle_is(preparsed, HANDLE_TAG_PPD) || caps == NULL)
        return HIDP_STATUS_INVALID_PREPARSED_DATA;
    memset(caps, 0, sizeof(*caps));
    caps->Usage = PFXI_USAGE;
    caps->UsagePage = PFXI_USAGE_PAGE;
    caps->InputReportByteLength = REPORT_LEN;
    caps->OutputReportByteLength = REPORT_LEN;
    caps->FeatureReportByteLength = 0;
    caps->NumberLinkCollectionNodes = 1;
    caps->NumberInputValueCaps = 1;
    caps->NumberInputDataIndices = 1;
    caps->NumberOutputValueCaps = 1;
    caps->NumberOutputDataIndices = 1;
    return HIDP_STATUS_SUCCESS;
}

PFXI_API BOOL HidD_GetManufacturerString(void *device, void *buffer, uint32_t length)
{
    return write_hid_string(device, buffer, length, PFXI_MANUFACTURER_STRING);
}

PFXI_API BOOL HidD_GetProductString(void *device, void *buffer, uint32_t length)
{
    return write_hid_string(device, buffer, length, PFXI_PRODUCT_STRING);
}

PFXI_API BOOL HidD_GetSerialNumberString(void *device, void *buffer, uint32_t length)
{
    return write_hid_string(device, buffer, length, PFXI_SERIAL_STRING);
}

#endif /* PFXI_EXPORT_HID */

/* ========================================================================
 * setupapi.dll
 * ======================================================================== */
#ifdef PFXI_EXPORT_SETUPAPI

/* Marks the one interface handed out by SetupDiEnumDeviceInterfaces. */
#define INTERFACE_COOKIE  ((uintptr_t)0x50F1)

static void *get_class_devs(const pfxi_guid *class_guid, const void *enumerator,
                            void *hwnd_parent, uint32_t flags)
{
    (void)class_guid;
    (void)enumerator;
    (void)hwnd_parent;
    (void)flags;
    errno = ERROR_SUCCESS;
    return make_handle(HANDLE_TAG_DEVINFO);
}

PFXI_API void *SetupDiGetClassDevs(const pfxi_guid *class_guid, const char *enumerator,
                                   void *hwnd_parent, uint32_t flags)
{
    return get_class_devs(class_guid, enumerator, hwnd_parent, flags);
}

PFXI_API BOOL SetupDiEnumDeviceInterfaces(void *device_info_set, void *device_info_data,
                                          const pfxi_guid *interface_class_guid,
                                          uint32_t member_index,
                                          sp_device_interface_data *interface_data)
{
    (void)device_info_data;

    if (!handle_is(device_info_set, HANDLE_TAG_DEVINFO)) {
        errno = ERROR_INVALID_HANDLE;
        return FALSE;
    }
    if (interface_data == NULL || interface_data->cbSize != sizeof(*interface_data)) {
        errno = ERROR_INVALID_USER_BUFFER;
        return FALSE;
    }
    if (member_index != 0) {
        errno = ERROR_NO_MORE_ITEMS;
        return FALSE;
    }
    interface_data->InterfaceClassGuid =
        interface_class_guid != NULL ? *interface_class_guid : hid_interface_guid;
    interface_data->Flags = SPINT_ACTIVE;
    interface_data->Reserved = INTERFACE_COOKIE;
    errno = ERROR_SUCCESS;
    return TRUE;
}

/*
 * The detail buffer is laid out as the C# SP_DEVICE_INTERFACE_DETAIL_DATA
 * marshals it: a 4-byte cbSize, then the ANSI DevicePath from offset 4.
 * cbSize must hold one of the native header sizes (5 for a 32-bit ANSI
 * caller, 6 for 32-bit wide, 8 for 64-bit), as SetupAPI demands.
 */
#define DETAIL_PATH_OFFSET 4

static BOOL get_interface_detail(void *device_info_set,
                                 const sp_device_interface_data *interface_data,
                                 void *detail, uint32_t detail_size,
                                 uint32_t *required_size)
{
    uint32_t path_len = (uint32_t)strlen(PFXI_DEVICE_PATH) + 1;
    uint32_t needed = DETAIL_PATH_OFFSET + path_len;
    uint32_t cb_size;

    if (!handle_is(device_info_set, HANDLE_TAG_DEVINFO)) {
        errno = ERROR_INVALID_HANDLE;
        return FALSE;
    }
    if (interface_data == NULL || interface_data->Reserved != INTERFACE_COOKIE) {
        errno = ERROR_INVALID_PARAMETER;
        return FALSE;
    }
    if (required_size != NULL)
        *required_size = needed;
    if (detail == NULL) {
        errno = detail_size == 0 ? ERROR_INSUFFICIENT_BUFFER : ERROR_INVALID_USER_BUFFER;
        return FALSE;
    }
    memcpy(&cb_size, detail, sizeof(cb_size));
    if (cb_size != 5 && cb_size != 6 && cb_size != 8) {
        errno = ERROR_INVALID_USER_BUFFER;
        return FALSE;
    }
    if (detail_size < needed) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return FALSE;
    }
    memcpy((uint8_t *)detail + DETAIL_PATH_OFFSET, PFXI_DEVICE_PATH, path_len);
    errno = ERROR_SUCCESS;
    return TRUE;
}

PFXI_API BOOL SetupDiGetDeviceInterfaceDetail(void *device_info_set,
                                              const sp_device_interface_data *interface_data,
                                              void *detail, uint32_t detail_size,
                                              uint32_t *required_size, void *device_info_data)
{
    (void)device_info_data;
    return get_interface_detail(device_info_set, interface_data, detail, detail_size,
                                required_size);
}

/* Accepts any value, including 0 (the program frees before it first asks). */
PFXI_API BOOL SetupDiDestroyDeviceInfoList(void *device_info_set)
{
    (void)device_info_set;
    errno = ERROR_SUCCESS;
    return TRUE;
}

#endif /* PFXI_EXPORT_SETUPAPI */

/* ========================================================================
 * kernel32.dll, and the instrument behind it
 * ======================================================================== */
#ifdef PFXI_EXPORT_KERNEL32

/* ------------------------------------------------------------------------
 * Instrument data layouts (packed, as the C# structs marshal them)
 * ------------------------------------------------------------------------ */

/* FACTORY_EEPROM, 130 bytes. */
typedef struct __attribute__((packed)) {
    int32_t  uiSerialNo;
    uint16_t waCentreWavelengths[16];     /* tenths of a nm */
    uint8_t  ucaSelectedScalesIndex[64];
    uint8_t  ucaMACAddress[6];
    uint8_t  ucInstrumentType;
    uint8_t  ucModelType;
    uint8_t  ucDemoModel;
    uint8_t  ucHeaterFitted;
    uint32_t sScalesUnlock[4];
    uint32_t uiCheckSum;
} factory_eeprom;
_Static_assert(sizeof(factory_eeprom) == 130, "FACTORY_EEPROM is 130 bytes");
_Static_assert(offsetof(factory_eeprom, ucInstrumentType) == 106, "ucInstrumentType at 106");
_Static_assert(offsetof(factory_eeprom, uiCheckSum) == 126, "uiCheckSum at 126");

/* CUSER_EEPROM, 199 bytes. */
typedef struct __attribute__((packed)) {
    uint8_t  ucKeypadBeep;
    uint8_t  ucaEnabledScalesIndex[64];
    uint8_t  ucLanguage;
    uint8_t  ucObserver;
    uint8_t  ucIlluminant;
    uint8_t  ucPathLengthIndex;
    uint8_t  ucUserPathLength[4];         /* a float's four bytes */
    uint8_t  ucCellPathUnits;
    uint8_t  ucCellPathCorrection;
    uint8_t  ucDHCP;
    uint8_t  ucaIPAddress[32];
    uint8_t  ucaSubnetMask[32];
    uint8_t  ucaDefGateway[32];
    uint8_t  ucUserIDSelection;
    uint8_t  ucSampleIDSelection;
    uint8_t  ucMeasAveraging;
    uint16_t wNoOfMeasToAverage;
    uint8_t  ucMeasAverageMethod;
    uint8_t  ucMeasIntervalMin;
    uint8_t  ucMeasIntervalSec;
    uint8_t  ucMeasLogging;
    uint8_t  ucMeasLogPort;
    uint8_t  ucDateFormat;
    uint8_t  ucDecSeparator;
    uint8_t  ucEventLogging;
    uint8_t  ucDisplaySleepTime;
    uint8_t  ucDiagsLevel;
    uint8_t  ucDiagsPort;
    uint8_t  ucRemoteDiags;
    uint8_t  ucHeaterEnable;
    uint8_t  ucHeaterTargetTemp;
    uint8_t  ucDilutionIndex;
    uint16_t wDefaultDilutionFactor;
    uint8_t  ucBrixIndex;
    uint8_t  ucaDefaultBrixValue[4];      /* a float's four bytes */
} user_eeprom;
_Static_assert(sizeof(user_eeprom) == 199, "CUSER_EEPROM is 199 bytes");
_Static_assert(offsetof(user_eeprom, ucUserPathLength) == 69, "ucUserPathLength at 69");
_Static_assert(offsetof(user_eeprom, wNoOfMeasToAverage) == 175, "wNoOfMeasToAverage at 175");
_Static_assert(offsetof(user_eeprom, ucHeaterTargetTemp) == 190, "ucHeaterTargetTemp at 190");
_Static_assert(offsetof(user_eeprom, wDefaultDilutionFactor) == 192, "wDefaultDilutionFactor at 192");
_Static_assert(offsetof(user_eeprom, ucaDefaultBrixValue) == 195, "ucaDefaultBrixValue at 195");

/* PFX_DATE_TIME, 5 bytes. */
typedef struct {
    uint8_t ucHour;
    uint8_t ucMin;
    uint8_t ucDay;
    uint8_t ucMonth;
    uint8_t ucYear;
} pfx_date_time;
_Static_assert(sizeof(pfx_date_time) == 5, "PFX_DATE_TIME is 5 bytes");

/*
 * ADD_MEAS_INFO_PARAMS as the C# struct marshals it: sequential layout,
 * natural alignment, char arrays as 1-byte ANSI chars. 140 bytes; the
 * offsets below were checked against Marshal.OffsetOf under Mono.
 */
typedef struct {
    char          caInstTypeStr[20];   /*   0 */
    uint32_t      uiSerNo;             /*  20 */
    pfx_date_time sDateTime;           /*  24 */
    float         fPathLength;         /*  32 */
    uint8_t       ucPLUnits;           /*  36 */
    uint8_t       ucIlluminant;        /*  37 */
    uint8_t       ucObserver;          /*  38 */
    char          caSampleID[32];      /*  39 */
    char          caUserID[32];        /*  71 */
    uint16_t      usDilutionFact;      /* 104 */
    float         fBrix;               /* 108 */
    int32_t       iAveraging;          /* 112 */
    float         fHeaterTemp;         /* 116 */
    char          caFirmWareVer[20];   /* 120 */
} meas_info_params;
_Static_assert(offsetof(meas_info_params, uiSerNo) == 20, "uiSerNo at 20");
_Static_assert(offsetof(meas_info_params, sDateTime) == 24, "sDateTime at 24");
_Static_assert(offsetof(meas_info_params, fPathLength) == 32, "fPathLength at 32");
_Static_assert(offsetof(meas_info_params, ucPLUnits) == 36, "ucPLUnits at 36");
_Static_assert(offsetof(meas_info_params, ucIlluminant) == 37, "ucIlluminant at 37");
_Static_assert(offsetof(meas_info_params, ucObserver) == 38, "ucObserver at 38");
_Static_assert(offsetof(meas_info_params, caSampleID) == 39, "caSampleID at 39");
_Static_assert(offsetof(meas_info_params, caUserID) == 71, "caUserID at 71");
_Static_assert(offsetof(meas_info_params, usDilutionFact) == 104, "usDilutionFact at 104");
_Static_assert(offsetof(meas_info_params, fBrix) == 108, "fBrix at 108");
_Static_assert(offsetof(meas_info_params, iAveraging) == 112, "iAveraging at 112");
_Static_assert(offsetof(meas_info_params, fHeaterTemp) == 116, "fHeaterTemp at 116");
_Static_assert(offsetof(meas_info_params, caFirmWareVer) == 120, "caFirmWareVer at 120");
_Static_assert(sizeof(meas_info_params) == 140, "ADD_MEAS_INFO_PARAMS is 140 bytes");

#define PFXI_FIRMWARE_VERSION  "1.000"

/* ------------------------------------------------------------------------
 * Optics model
 *
 * The filter wheel carries 16 filters, 100 motor steps apart, so one turn
 * is 1600 steps. The light reaching the detector depends on the filter in
 * the beam (lamp output and detector response differ across the
 * spectrum), on how well the filter is centred, and on that filter's ADC
 * gain. Gain byte g scales the signal by 1 + (255 - g) / 255: 255 is unity,
 * 0 doubles it (the program shows this as 1.01 .. 2.01).
 * ------------------------------------------------------------------------ */

#define NUM_FILTERS        16
#define STEPS_PER_FILTER   100
#define STEPS_PER_TURN     (NUM_FILTERS * STEPS_PER_FILTER)
#define GAIN_TARGET_COUNTS 30000.0   /* what "Auto Set Gain" aims each filter at */
#define CELL_TRANSMISSION  0.985     /* empty cell in the beam */

/* ADC counts at unity gain, filter centred, lamp on, dark level excluded. */
static const uint32_t lamp_counts[NUM_FILTERS] = {
     9800, 11200, 12900, 14600, 16500, 18300, 20100, 21800,
    23400, 24900, 26200, 27300, 28200, 28900, 29300, 29500,
};

/* SD card size reported by GET_SD_CARD_PARAM (bytes). */
#define SD_CAPACITY_BYTES  3965190144u
#define SD_FREE_BYTES      3921674240u

/* ------------------------------------------------------------------------
 * Instrument state (shared by all threads)
 * ------------------------------------------------------------------------ */

static pthread_mutex_t inst_lock = PTHREAD_MUTEX_INITIALIZER;

static struct {
    int            lamp_on;
    int            back_light_on;
    int            lcd_test_on;
    int            fw_position;           /* steps from home, 0 .. STEPS_PER_TURN-1 */
    factory_eeprom factory;
    user_eeprom    user;
    pfx_date_time  date_time;
    uint8_t        adc_gain[NUM_FILTERS];
    uint32_t       noise_seed;
} inst = {
    .back_light_on = 1,
    .adc_gain = { [0 ... NUM_FILTERS - 1] = 255 },
    .noise_seed = 12345u,
};

/* ------------------------------------------------------------------------
 * Per-thread transport state
 * ------------------------------------------------------------------------ */

static __thread struct {
    uint8_t request[PACKET_LEN];          /* packet being assembled */
    int     reports_in;                   /* output reports gathered so far */
    uint8_t queue[REPORTS_PER_PACKET][REPORT_LEN];
    int     queue_head;
    int     queue_count;
} io;

/* ------------------------------------------------------------------------
 * Optics helpers (call with inst_lock held)
 * ------------------------------------------------------------------------ */

static int wrap(int value, int modulus)
{
    int r = value % modulus;
    return r < 0 ? r + modulus : r;
}

/* The filter nearest the beam, and how far (in steps) it is off centre. */
static int filter_in_beam(int *offset_steps)
{
    int filter = wrap((inst.fw_position + STEPS_PER_FILTER / 2) / STEPS_PER_FILTER, NUM_FILTERS);
    int offset = inst.fw_position - filter * STEPS_PER_FILTER;

    if (offset > STEPS_PER_TURN / 2)
        offset -= STEPS_PER_TURN;
    if (offset_steps != NULL)
        *offset_steps = offset;
    return filter;
}

static uint32_t dark_counts(int filter)
{
    return 400u + (uint32_t)((filter * 7) % 13);
}

static double gain_factor(int filter)
{
    return 1.0 + (255.0 - inst.adc_gain[filter]) / 255.0;
}

/* Counts with the lamp on and filter centred, dark level included. */
static uint32_t light_counts(int filter)
{
    return dark_counts(filter) + (uint32_t)(lamp_counts[filter] * gain_factor(filter) + 0.5);
}

/* A few counts of detector noise. */
static int noise(void)
{
    inst.noise_seed = inst.noise_seed * 1103515245u + 12345u;
    return (int)((inst.noise_seed >> 16) % 9u) - 4;
}

static int32_t adc_reading(void)
{
    int offset;
    int filter = filter_in_beam(&offset);
    double reading = dark_counts(filter);

    if (inst.lamp_on) {
        /* Off centre, the filter's edge cuts the beam down. */
        double off = offset < 0 ? -offset : offset;
        double window = 1.0 - 0.9 * off / (STEPS_PER_FILTER / 2.0);
        reading += lamp_counts[filter] * gain_factor(filter) * window;
    }
    return (int32_t)(reading + 0.5) + noise();
}

/*
 * "Auto Set Gain": with the lamp on, each filter's gain is chosen to bring
 * its signal up to GAIN_TARGET_COUNTS (limited to the 1x .. 2x range).
 * With the lamp off there is no light to measure, and the table goes back
 * to unity gain for every filter.
 */
static void auto_set_gain(void)
{
    for (int f = 0; f < NUM_FILTERS; f++) {
        if (inst.lamp_on) {
            double factor = GAIN_TARGET_COUNTS / lamp_counts[f];
            if (factor < 1.0)
                factor = 1.0;
            if (factor > 2.0)
                factor = 2.0;
            inst.adc_gain[f] = (uint8_t)(255.0 - (factor - 1.0) * 255.0 + 0.5);
        } else {
            inst.adc_gain[f] = 255;
        }
    }
}

/* ------------------------------------------------------------------------
 * Command handling
 * ------------------------------------------------------------------------ */

static const char *command_name(unsigned command)
{
    switch (command) {
    case PFX_CMD_SET_FACTORY_EEPROM:           return "SET_FACTORY_EEPROM";
    case PFX_CMD_GET_FACTORY_EEPROM:           return "GET_FACTORY_EEPROM";
    case PFX_CMD_GET_STATUS:                   return "GET_STATUS";
    case PFX_CMD_SET_USER_EEPROM:              return "SET_USER_EEPROM";
    case PFX_CMD_GET_MEAS_PARAM:               return "GET_MEAS_PARAM";
    case PFX_CMD_SET_DATE_TIME:                return "SET_DATE_TIME";
    case PFX_CMD_GET_ADC:                      return "GET_ADC";
    case PFX_CMD_GET_ADC_TABLE:                return "GET_ADC_TABLE";
    case PFX_CMD_GET_SD_CARD_PARAM:            return "GET_SD_CARD_PARAM";
    case PFX_CMD_SET_BACK_LIGHT_ON:            return "SET_BACK_LIGHT_ON";
    case PFX_CMD_SET_BACK_LIGHT_OFF:           return "SET_BACK_LIGHT_OFF";
    case PFX_CMD_SET_BACK_LIGHT:               return "SET_BACK_LIGHT";
    case PFX_CMD_GET_BACK_LIGHT:               return "GET_BACK_LIGHT";
    case PFX_CMD_SET_LCD_TEST_ON:              return "SET_LCD_TEST_ON";
    case PFX_CMD_SET_LCD_TEST_OFF:             return "SET_LCD_TEST_OFF";
    case PFX_CMD_SET_LCD_REDRAW:               return "SET_LCD_REDRAW";
    case PFX_CMD_GET_LCD_TEST:                 return "GET_LCD_TEST";
    case PFX_CMD_SET_FW_HOME:                  return "SET_FW_HOME";
    case PFX_CMD_SET_FW_STEPS:                 return "SET_FW_STEPS";
    case PFX_CMD_SET_FW_STEPS_ROTATE:          return "SET_FW_STEPS_ROTATE";
    case PFX_CMD_SET_FW_POSITIONING:           return "SET_FW_POSITIONING";
    case PFX_CMD_SET_FW_COMPLETE:              return "SET_FW_COMPLETE";
    case PFX_CMD_GET_BASE_TRANSMISSIONS:       return "GET_BASE_TRANSMISSIONS";
    case PFX_CMD_GET_TEST_COMPLETE_STATUS:     return "GET_TEST_COMPLETE_STATUS";
    case PFX_CMD_GET_TEST_ADC1:                return "GET_TEST_ADC1";
    case PFX_CMD_GET_TEST_KEYPAD:              return "GET_TEST_KEYPAD";
    case PFX_CMD_GET_TEST_SERIAL_NUMBER:       return "GET_TEST_SERIAL_NUMBER";
    case PFX_CMD_GET_TEST_LCD:                 return "GET_TEST_LCD";
    case PFX_CMD_GET_TEST_MEDIUM:              return "GET_TEST_MEDIUM";
    case PFX_CMD_GET_TEST_USB:                 return "GET_TEST_USB";
    case PFX_CMD_SET_ZERO_OFFSET_ZERO_LIGHT:   return "SET_ZERO_OFFSET_ZERO_LIGHT";
    case PFX_CMD_SET_ZERO_OFFSET_DARK_CURRENT: return "SET_ZERO_OFFSET_DARK_CURRENT";
    case PFX_CMD_GET_RAW_SAMPLE:               return "GET_RAW_SAMPLE";
    case PFX_CMD_SET_LAMPON:                   return "SET_LAMPON";
    case PFX_CMD_SET_FW_TEST:                  return "SET_FW_TEST";
    default:                                   return NULL;
    }
}

static void build_meas_params(uint8_t *out)
{
    meas_info_params p;
    float f;

    memset(&p, 0, sizeof(p));
    snprintf(p.caInstTypeStr, sizeof(p.caInstTypeStr), "PFXi type %u",
             (unsigned)inst.factory.ucInstrumentType);
    p.uiSerNo = (uint32_t)inst.factory.uiSerialNo;
    p.sDateTime = inst.date_time;
    memcpy(&p.fPathLength, inst.user.ucUserPathLength, sizeof(float));
    p.ucPLUnits = inst.user.ucCellPathUnits;
    p.ucIlluminant = inst.user.ucIlluminant;
    p.ucObserver = inst.user.ucObserver;
    /* Sample and user IDs are left empty. */
    p.usDilutionFact = inst.user.wDefaultDilutionFactor;
    memcpy(&f, inst.user.ucaDefaultBrixValue, sizeof(float));
    p.fBrix = f;
    p.iAveraging = inst.user.wNoOfMeasToAverage;
    p.fHeaterTemp = (float)inst.user.ucHeaterTargetTemp;
    snprintf(p.caFirmWareVer, sizeof(p.caFirmWareVer), "%s", PFXI_FIRMWARE_VERSION);
    memcpy(out, &p, sizeof(p));
}

/*
 * Carries out one command packet and writes the response packet.
 * Returns 0 for a command word the instrument does not know (no answer).
 * data points at the request's data part (1020 bytes); its wDataSize is
 * not relied on, because the program counts the data twice there.
 */
static int run_command(const uint8_t *request, uint8_t *response)
{
    unsigned command = get_u16(request);
    const uint8_t *data = request + REQUEST_HEADER_LEN;
    uint8_t *out = response + RESPONSE_HEADER_LEN;
    unsigned out_size = 0;
    const char *name = command_name(command);

    if (getenv("PFXI_STANDIN_TRACE") != NULL)
        fprintf(stderr, "pfxi stand-in: command %u (%s), wDataSize %u\n", command,
                name != NULL ? name : "unknown", get_u16(request + 2));
    if (name == NULL)
        return 0;

    memset(response, 0, PACKET_LEN);

    pthread_mutex_lock(&inst_lock);
    switch (command) {
    case PFX_CMD_GET_STATUS:
        put_u32(out + 0, PFX_IMODE_IDLE);        /* iInstrumentMode */
        put_u32(out + 4, 0);                     /* iErrorCodes */
        put_u32(out + 8, inst.lamp_on ? 1 : 0);  /* bLampOn (4-byte BOOL) */
        out_size = 12;
        break;

    case PFX_CMD_SET_FACTORY_EEPROM:
        memcpy(&inst.factory, data, sizeof(inst.factory));
        break;

    case PFX_CMD_GET_FACTORY_EEPROM:
        memcpy(out, &inst.factory, sizeof(inst.factory));
        out_size = sizeof(inst.factory);
        break;

    case PFX_CMD_SET_USER_EEPROM:
        memcpy(&inst.user, data, sizeof(inst.user));
        break;

    case PFX_CMD_SET_DATE_TIME:
        memcpy(&inst.date_time, data, sizeof(inst.date_time));
        break;

    case PFX_CMD_GET_MEAS_PARAM:
        build_meas_params(out);
        out_size = sizeof(meas_info_params);
        break;

    case PFX_CMD_GET_ADC:
        put_u32(out, (uint32_t)adc_reading());
        out_size = 4;
        break;

    case PFX_CMD_GET_ADC_TABLE:
        memcpy(out, inst.adc_gain, NUM_FILTERS);
        out_size = NUM_FILTERS;
        break;

    case PFX_CMD_SET_ZERO_OFFSET_ZERO_LIGHT:
        auto_set_gain();
        break;

    case PFX_CMD_GET_BASE_TRANSMISSIONS:
        /* Dark at 0, light at 64, through-the-cell at 128 (u32 each),
         * centre wavelengths at 192 (u16, tenths of a nm). */
        for (int f = 0; f < NUM_FILTERS; f++) {
            uint32_t dark = dark_counts(f);
            uint32_t light = light_counts(f);
            uint32_t cell = inst.lamp_on
                ? dark + (uint32_t)((light - dark) * CELL_TRANSMISSION + 0.5)
                : dark;
            put_u32(out + 0 + 4 * f, dark);
            put_u32(out + 64 + 4 * f, light);
            put_u32(out + 128 + 4 * f, cell);
            put_u16(out + 192 + 2 * f, inst.factory.waCentreWavelengths[f]);
        }
        out_size = 192 + 2 * NUM_FILTERS;
        break;

    case PFX_CMD_GET_SD_CARD_PARAM:
        put_u32(out + 0, SD_CAPACITY_BYTES);
        put_u32(out + 4, SD_FREE_BYTES);
        out_size = 8;
        break;

    /* The program labels these two "Lamp on" / "Lamp Off". */
    case PFX_CMD_SET_BACK_LIGHT_ON:
        inst.lamp_on = 1;
        break;

    case PFX_CMD_SET_BACK_LIGHT_OFF:
        inst.lamp_on = 0;
        break;

    case PFX_CMD_SET_BACK_LIGHT:
        inst.back_light_on = data[0] != 0;
        break;

    case PFX_CMD_SET_LCD_TEST_ON:
        inst.lcd_test_on = 1;
        break;

    case PFX_CMD_SET_LCD_TEST_OFF:
        inst.lcd_test_on = 0;
        break;

    case PFX_CMD_SET_FW_HOME:
        inst.fw_position = 0;
        break;

    case PFX_CMD_SET_FW_STEPS:
        inst.fw_position = wrap((int)((inst.fw_position + (int64_t)get_i32(data)) % STEPS_PER_TURN),
                                STEPS_PER_TURN);
        break;

    case PFX_CMD_SET_FW_POSITIONING:
        inst.fw_position = wrap(get_i32(data), NUM_FILTERS) * STEPS_PER_FILTER;
        break;

    case PFX_CMD_SET_FW_STEPS_ROTATE:
        /* Finds home the requested number of times; ends at home. */
        inst.fw_position = 0;
        break;

    default:
        /* Known command with nothing to change or report: empty answer. */
        break;
    }
    pthread_mutex_unlock(&inst_lock);

    put_u16(response + 0, (uint16_t)command);
    put_u16(response + 2, (uint16_t)out_size);
    put_u16(response + 4, 1);                    /* wNoPkts */
    put_u16(response + 6, 0);                    /* wPktNo */
    return 1;
}

/* Called when the calling thread has written the 16th output report. */
static void complete_request(void)
{
    uint8_t response[PACKET_LEN];

    /* A new command supersedes any answer this thread left unread. */
    io.queue_head = 0;
    io.queue_count = 0;

    if (!run_command(io.request, response))
        return;

    for (int i = 0; i < REPORTS_PER_PACKET; i++) {
        io.queue[i][0] = PFXI_REPORT_ID;
        memcpy(&io.queue[i][1], response + i * REPORT_PAYLOAD, REPORT_PAYLOAD);
    }
    io.queue_count = REPORTS_PER_PACKET;
}

/* ------------------------------------------------------------------------
 * kernel32 entry points
 * ------------------------------------------------------------------------ */

static void *create_file(const char *file_name)
{
    if (file_name == NULL) {
        errno = ERROR_INVALID_PARAMETER;
        return INVALID_HANDLE_VALUE;
    }
    if (strcasecmp(file_name, PFXI_DEVICE_PATH) != 0) {
        errno = ERROR_FILE_NOT_FOUND;
        return INVALID_HANDLE_VALUE;
    }
    errno = ERROR_SUCCESS;
    return make_handle(HANDLE_TAG_DEVICE);
}

PFXI_API void *CreateFile(const char *file_name, uint32_t desired_access, uint32_t share_mode,
                          void *security_attributes, uint32_t creation_disposition,
                          uint32_t flags_and_attributes, void *template_file)
{
    (void)desired_access;
    (void)share_mode;
    (void)security_attributes;
    (void)creation_disposition;
    (void)flags_and_attributes;
    (void)template_file;
    return create_file(file_name);
}

/* Accepts 0 and any handle: nothing behind a handle needs releasing. */
PFXI_API BOOL CloseHandle(void *handle)
{
    (void)handle;
    errno = ERROR_SUCCESS;
    return TRUE;
}

PFXI_API BOOL WriteFile(void *file, const void *buffer, uint32_t bytes_to_write,
                        uint32_t *bytes_written, void *overlapped)
{
    (void)overlapped;

    if (bytes_written != NULL)
        *bytes_written = 0;
    if (!handle_is(file, HANDLE_TAG_DEVICE)) {
        errno = ERROR_INVALID_HANDLE;
        return FALSE;
    }
    if (buffer == NULL || bytes_to_write < REPORT_LEN) {
        errno = ERROR_INVALID_USER_BUFFER;
        return FALSE;
    }

    /* Byte 0 is the report ID; the payload is the next slice of the packet. */
    memcpy(io.request + io.reports_in * REPORT_PAYLOAD, (const uint8_t *)buffer + 1,
           REPORT_PAYLOAD);
    if (++io.reports_in == REPORTS_PER_PACKET) {
        io.reports_in = 0;
        complete_request();
    }

    if (bytes_written != NULL)
        *bytes_written = REPORT_LEN;
    errno = ERROR_SUCCESS;
    return TRUE;
}

PFXI_API BOOL ReadFile(void *file, void *buffer, uint32_t bytes_to_read,
                       uint32_t *bytes_read, void *overlapped)
{
    (void)overlapped;

    if (bytes_read != NULL)
        *bytes_read = 0;
    if (!handle_is(file, HANDLE_TAG_DEVICE)) {
        errno = ERROR_INVALID_HANDLE;
        return FALSE;
    }
    if (buffer == NULL || bytes_to_read < REPORT_LEN) {
        errno = ERROR_INVALID_USER_BUFFER;
        return FALSE;
    }
    if (io.queue_count == 0) {
        /* Nothing to read: the read stays pending, and never completes. */
        errno = ERROR_IO_PENDING;
        return FALSE;
    }

    memcpy(buffer, io.queue[io.queue_head], REPORT_LEN);
    io.queue_head++;
    io.queue_count--;
    if (bytes_read != NULL)
        *bytes_read = REPORT_LEN;
    errno = ERROR_SUCCESS;
    return TRUE;
}

static void *create_event(void)
{
    errno = ERROR_SUCCESS;
    return make_handle(HANDLE_TAG_EVENT);
}

PFXI_API void *CreateEvent(void *security_attributes, int manual_reset, int initial_state,
                           const char *name)
{
    (void)security_attributes;
    (void)manual_reset;
    (void)initial_state;
    (void)name;
    return create_event();
}

/*
 * Only a pending read is ever waited on, and a pending read never
 * completes here (answers are queued before the program reads), so the
 * wait times out at once rather than after dwMilliseconds.
 */
PFXI_API uint32_t WaitForSingleObject(void *handle, int32_t milliseconds)
{
    (void)milliseconds;

    if (handle == NULL || handle == INVALID_HANDLE_VALUE) {
        errno = ERROR_INVALID_HANDLE;
        return WAIT_FAILED;
    }
    errno = ERROR_SUCCESS;
    return WAIT_TIMEOUT;
}

PFXI_API BOOL GetOverlappedResult(void *file, void *overlapped, uint32_t *bytes_transferred,
                                  int wait)
{
    (void)file;
    (void)overlapped;
    (void)wait;

    if (bytes_transferred != NULL)
        *bytes_transferred = 0;
    errno = ERROR_SUCCESS;
    return TRUE;
}

PFXI_API BOOL CancelIoEx(void *file, void *overlapped)
{
    (void)file;
    (void)overlapped;
    errno = ERROR_SUCCESS;
    return TRUE;
}

#endif /* PFXI_EXPORT_KERNEL32 */
