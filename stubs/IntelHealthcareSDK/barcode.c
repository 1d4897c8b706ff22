/*
 * Stand-in for the native device library (see hcsdk.h): the barcode scanner. The barcodes in view
 * are read from the file that HC_BARCODES names when a scan starts, one a line: the symbology's
 * name and the value. The scan types and the length range are judged when barcodes are read.
 */
#include "hcsdk.h"
#include <string.h>

/* The same numbers as Intel.Healthcare.BarcodeType, with each one's AIM symbology identifier. */
static const char *const symbologies[] = { "", "Code39", "Code128", "EAN13", "UPCA", "Interleaved2of5", "Codabar", "PDF417", "QRCode", "DataMatrix" };
static const char *const aim_codes[] = { "", "]A0", "]C0", "]E0", "]E0", "]I0", "]F0", "]L0", "]Q1", "]d1" };
#define NSYMBOLOGIES (int)(sizeof symbologies / sizeof symbologies[0])

static device *scanner(intptr_t handle) { return hc_device(handle, DEV_BARCODE); }

int BC_Reserve(const uint16_t *name, intptr_t *handle, int timeoutMS)
{
    return hc_reserve(DEV_BARCODE, name, handle);
}

int BC_Release(intptr_t handle) { return hc_release(handle, DEV_BARCODE); }

int BC_GetLastError(intptr_t handle, uint16_t *buffer, int32_t *size)
{
    return hc_last_error(handle, DEV_BARCODE, buffer, size);
}

int BC_GetSupportedTypes(intptr_t handle, int *list, uint32_t *count)
{
    return hc_get_types(scanner(handle), NSYMBOLOGIES, list, count);
}

int BC_SetScanTypes(intptr_t handle, const int *list, uint32_t count)
{
    return hc_set_types(scanner(handle), NSYMBOLOGIES, list, count);
}

/* A maximum of 0: no upper bound. */
int BC_SetLengthRange(intptr_t handle, int minimumLength, int maximumLength)
{
    device *d = scanner(handle);
    if (!d)
        return HC_InvalidParameter;
    if (minimumLength < 0 || maximumLength < 0)
        return hc_fail(d, HC_InvalidParameter, "the lengths must not be negative");
    d->min_length = minimumLength;
    d->max_length = maximumLength;
    return HC_Success;
}

int BC_StartScan(intptr_t handle)
{
    device *d = scanner(handle);
    if (!d)
        return HC_InvalidParameter;
    hc_load(d, "HC_BARCODES", 1, symbologies, NSYMBOLOGIES);
    return HC_Success;
}

int BC_StopScan(intptr_t handle)
{
    return scanner(handle) ? HC_Success : HC_InvalidParameter;
}

int BC_WaitForBarcode(intptr_t handle, int timeoutMS)
{
    device *d = scanner(handle);
    intptr_t first;
    if (!d)
        return HC_InvalidParameter;
    return hc_wait(d, hc_next(d, 0, &first, "barcode") == HC_Success, timeoutMS, "barcode");
}

int BC_FirstBarcode(intptr_t handle, intptr_t *barcodeHandle)
{
    device *d = scanner(handle);
    return d ? hc_next(d, 0, barcodeHandle, "barcode") : HC_InvalidParameter;
}

int BC_NextBarcode(intptr_t handle, intptr_t *barcodeHandle)
{
    device *d = scanner(handle);
    if (!d || !barcodeHandle)
        return HC_InvalidParameter;
    return hc_next(d, *barcodeHandle, barcodeHandle, "barcode");
}

int BC_GetBarcodeType(intptr_t handle, intptr_t barcodeHandle, int *type)
{
    device *d = scanner(handle);
    item *b = d ? hc_item(d, barcodeHandle) : NULL;
    if (!b || !type)
        return d ? hc_fail(d, HC_InvalidParameter, "no such barcode") : HC_InvalidParameter;
    *type = b->type;
    return HC_Success;
}

static int put_text(device *d, intptr_t barcodeHandle, int aimsi, uint16_t *buffer, uint32_t *size)
{
    item *b = d ? hc_item(d, barcodeHandle) : NULL;
    int status;
    if (!b)
        return d ? hc_fail(d, HC_InvalidParameter, "no such barcode") : HC_InvalidParameter;
    status = hc_put_wstr(aimsi ? aim_codes[b->type] : b->data, buffer, size);
    return status == HC_TargetTooSmall ? hc_fail(d, status, "the text needs %u characters", *size) : status;
}

int BC_GetBarcodeValue(intptr_t handle, intptr_t barcodeHandle, uint16_t *value, uint32_t *size)
{
    return put_text(scanner(handle), barcodeHandle, 0, value, size);
}

int BC_GetBarcodeAIMSI(intptr_t handle, intptr_t barcodeHandle, uint16_t *aimsi, uint32_t *size)
{
    return put_text(scanner(handle), barcodeHandle, 1, aimsi, size);
}
