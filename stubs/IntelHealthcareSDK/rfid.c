/*
 * Stand-in for the native device library (see hcsdk.h): the RFID reader. The tags in range are
 * read from the file that HC_RFID_TAGS names when a scan starts, one a line: the tag's id, its
 * protocol's name and its data as text. A write changes the tag and saves the file.
 */
#include "hcsdk.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* The same numbers as Intel.Healthcare.RfidProtocol. */
static const char *const protocols[] = { "None", "ISO15693", "ISO14443A", "ISO14443B", "TagIt", "ICode", "EPCGen2" };
#define NPROTOCOLS (int)(sizeof protocols / sizeof protocols[0])

static device *reader(intptr_t handle) { return hc_device(handle, DEV_RFID); }

int RF_Reserve(const uint16_t *name, intptr_t *handle, int timeoutMS)
{
    return hc_reserve(DEV_RFID, name, handle);
}

int RF_Release(intptr_t handle) { return hc_release(handle, DEV_RFID); }

int RF_GetLastError(intptr_t handle, uint16_t *buffer, int32_t *size)
{
    return hc_last_error(handle, DEV_RFID, buffer, size);
}

int RF_GetSupportedProtocols(intptr_t handle, int *list, uint32_t *count)
{
    return hc_get_types(reader(handle), NPROTOCOLS, list, count);
}

int RF_SetScanProtocols(intptr_t handle, const int *list, uint32_t count)
{
    return hc_set_types(reader(handle), NPROTOCOLS, list, count);
}

int RF_SetPreReadMode(intptr_t handle, uint8_t preReadMode)
{
    device *d = reader(handle);
    if (!d)
        return HC_InvalidParameter;
    d->preread = preReadMode;
    return HC_Success;
}

int RF_SetEndOfDataMarker(intptr_t handle, const uint8_t *pattern, uint32_t size)
{
    device *d = reader(handle);
    if (!d || (size && !pattern))
        return HC_InvalidParameter;
    if (size > sizeof d->marker)
        return hc_fail(d, HC_InvalidParameter, "the marker is longer than %d bytes", (int)sizeof d->marker);
    memcpy(d->marker, pattern, size);
    d->marker_length = size;
    return HC_Success;
}

int RF_SetDataReadRange(intptr_t handle, int firstByte, int length)
{
    device *d = reader(handle);
    if (!d)
        return HC_InvalidParameter;
    if (firstByte < 0 || length < 0)
        return hc_fail(d, HC_InvalidParameter, "the read range must not be negative");
    d->range_start = firstByte;
    d->range_length = length;
    return HC_Success;
}

int RF_StartScan(intptr_t handle)
{
    device *d = reader(handle);
    if (!d)
        return HC_InvalidParameter;
    hc_load(d, "HC_RFID_TAGS", 2, protocols, NPROTOCOLS);
    return HC_Success;
}

int RF_StopScan(intptr_t handle)
{
    return reader(handle) ? HC_Success : HC_InvalidParameter;
}

int RF_WaitForTag(intptr_t handle, int timeoutMS)
{
    device *d = reader(handle);
    intptr_t first;
    if (!d)
        return HC_InvalidParameter;
    return hc_wait(d, hc_next(d, 0, &first, "tag") == HC_Success, timeoutMS, "tag");
}

int RF_FirstTag(intptr_t handle, intptr_t *tagHandle)
{
    device *d = reader(handle);
    return d ? hc_next(d, 0, tagHandle, "tag") : HC_InvalidParameter;
}

int RF_NextTag(intptr_t handle, intptr_t *tagHandle)
{
    device *d = reader(handle);
    if (!d || !tagHandle)
        return HC_InvalidParameter;
    return hc_next(d, *tagHandle, tagHandle, "tag");
}

int RF_GetTagId(intptr_t handle, intptr_t tagHandle, uint16_t *tagID, uint32_t *size)
{
    device *d = reader(handle);
    item *t = d ? hc_item(d, tagHandle) : NULL;
    int status;
    if (!t)
        return d ? hc_fail(d, HC_InvalidParameter, "no such tag") : HC_InvalidParameter;
    status = hc_put_wstr(t->id, tagID, size);
    return status == HC_TargetTooSmall ? hc_fail(d, status, "the id needs %u characters", *size) : status;
}

int RF_GetTagProtocol(intptr_t handle, intptr_t tagHandle, int *protocol)
{
    device *d = reader(handle);
    item *t = d ? hc_item(d, tagHandle) : NULL;
    if (!t || !protocol)
        return d ? hc_fail(d, HC_InvalidParameter, "no such tag") : HC_InvalidParameter;
    *protocol = t->type;
    return HC_Success;
}

/* The data within the read range (a length of 0: to the end), up to the end-of-data marker. */
int RF_GetTagData(intptr_t handle, intptr_t tagHandle, uint8_t *data, uint32_t *size)
{
    device *d = reader(handle);
    item *t = d ? hc_item(d, tagHandle) : NULL;
    uint32_t length, start, n, i;
    if (!t || !size)
        return d ? hc_fail(d, HC_InvalidParameter, "no such tag") : HC_InvalidParameter;
    length = (uint32_t)strlen(t->data);
    start = (uint32_t)d->range_start < length ? (uint32_t)d->range_start : length;
    n = length - start;
    if (d->range_length && (uint32_t)d->range_length < n)
        n = (uint32_t)d->range_length;
    for (i = 0; d->marker_length && i + d->marker_length <= n; i++) {
        if (memcmp(t->data + start + i, d->marker, d->marker_length) == 0) {
            n = i;
            break;
        }
    }
    if (!data || *size < n) {
        *size = n;
        return hc_fail(d, HC_TargetTooSmall, "the data needs %u bytes", n);
    }
    memcpy(data, t->data + start, n);
    *size = n;
    return HC_Success;
}

static int save_tags(device *d)
{
    const char *path = getenv("HC_RFID_TAGS");
    FILE *f = path ? fopen(path, "w") : NULL;
    int i;
    if (!f)
        return hc_fail(d, HC_OperationInterrupted, "cannot write the tags file that HC_RFID_TAGS names");
    for (i = 0; i < d->nitems; i++)
        fprintf(f, "%s %s %s\n", d->items[i].id, protocols[d->items[i].type], d->items[i].data);
    fclose(f);
    return HC_Success;
}

int RF_WriteTagData(intptr_t handle, intptr_t tagHandle, const uint8_t *data, int sizeBytes, int firstByte)
{
    device *d = reader(handle);
    item *t = d ? hc_item(d, tagHandle) : NULL;
    int i, length;
    if (!t)
        return d ? hc_fail(d, HC_NoMoreItems, "no such tag in range") : HC_InvalidParameter;
    if (sizeBytes < 0 || firstByte < 0 || (sizeBytes && !data) || firstByte + sizeBytes >= MAX_TEXT)
        return hc_fail(d, HC_InvalidParameter, "the write does not fit the tag's %d bytes", MAX_TEXT - 1);
    for (i = 0; i < sizeBytes; i++)
        if (data[i] == 0 || data[i] == '\n' || data[i] == '\r')
            return hc_fail(d, HC_InvalidParameter, "the stand-in keeps tag data as one line of text");
    for (length = (int)strlen(t->data); length < firstByte; length++)
        t->data[length] = ' ';
    memcpy(t->data + firstByte, data, (size_t)sizeBytes);
    if (firstByte + sizeBytes >= length)
        t->data[firstByte + sizeBytes] = 0;
    return save_tags(d);
}
