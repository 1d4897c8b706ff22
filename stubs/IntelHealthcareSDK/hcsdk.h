/*
 * A stand-in for the native device library IntelHealthcareSDK.dll, which is a device layer that
 * cannot be had here. It simulates the devices from data files that the user gives it; see
 * README.md. Strings cross the boundary as UTF-16 (LPWStr), handles as pointer-sized integers.
 */
#ifndef HCSDK_H
#define HCSDK_H

#include <stdint.h>

/* The same numbers as Intel.Healthcare.Device.HCStatus. */
enum {
    HC_Success, HC_DeviceNotFound, HC_DeviceUnresponsive, HC_InterprocessCommunicationFailed,
    HC_InvalidDeviceState, HC_InvalidParameter, HC_OperationInterrupted, HC_OperationTimedOut,
    HC_OperationUnsupported, HC_RemoteCommunication, HC_ReservationTimedOut, HC_TargetTooSmall,
    HC_VersionIncompatibility, HC_NoMoreItems
};

enum { DEV_RFID = 1, DEV_BARCODE, DEV_CAMERA };

#define MAX_ITEMS 64
#define MAX_TEXT 512
#define MAX_FRAMES 32

typedef struct {
    char id[64];
    int type;                   /* RFID protocol or barcode symbology */
    char data[MAX_TEXT];        /* tag data or barcode value */
} item;

typedef struct {
    int width, height, brightness, contrast;
    intptr_t serial;
} frame;

typedef struct {
    int kind;                   /* 0: the slot is free */
    char error[256];
    int types[MAX_ITEMS];       /* scan protocols or symbologies; none: all */
    unsigned ntypes;
    item items[MAX_ITEMS];      /* what the last scan read from the data file */
    int nitems;
    /* RFID reader */
    int preread, range_start, range_length;
    unsigned char marker[MAX_TEXT];
    unsigned marker_length;
    /* barcode scanner */
    int min_length, max_length;
    /* camera */
    int width, height, fps, previewing, options[3];
    intptr_t window, serial;
    frame frames[MAX_FRAMES];
    int nframes;
} device;

device *hc_device(intptr_t handle, int kind);
int hc_fail(device *d, int status, const char *fmt, ...);
int hc_reserve(int kind, const uint16_t *name, intptr_t *handle);
int hc_release(intptr_t handle, int kind);
int hc_last_error(intptr_t handle, int kind, uint16_t *buffer, int32_t *size);
int hc_put_wstr(const char *s, uint16_t *buffer, uint32_t *size);
void hc_narrow(const uint16_t *s, char *out, int max);
int hc_load(device *d, const char *variable, int fields, const char *const *types, int ntypes);
int hc_type_wanted(device *d, int type);
int hc_get_types(device *d, int ntypes, int *list, uint32_t *count);
int hc_set_types(device *d, int ntypes, const int *list, uint32_t count);
item *hc_item(device *d, intptr_t handle);
int hc_next(device *d, intptr_t after, intptr_t *handle, const char *what);
int hc_wait(device *d, int found, int timeoutMS, const char *what);

/* What a button press does on a newly reserved device. */
int RF_Reserve(const uint16_t *name, intptr_t *handle, int timeoutMS);
int RF_StartScan(intptr_t handle);
int BC_Reserve(const uint16_t *name, intptr_t *handle, int timeoutMS);
int BC_StartScan(intptr_t handle);
int CA_Reserve(const uint16_t *name, intptr_t *handle, int timeoutMS);
int CA_CaptureFrame(intptr_t handle);

#endif
