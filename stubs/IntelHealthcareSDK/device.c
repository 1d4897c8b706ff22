/*
 * Stand-in for the native device library (see hcsdk.h): what the simulated devices share, the
 * table of reserved devices, last errors, strings and the data files.
 */
#include "hcsdk.h"
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

#define MAX_DEVICES 16

static device devices[MAX_DEVICES];
static pthread_mutex_t table = PTHREAD_MUTEX_INITIALIZER;
static const char *const names[] = { "", "Rfid Reader", "Barcode Reader", "Camera" };

device *hc_device(intptr_t handle, int kind)
{
    if (handle < 1 || handle > MAX_DEVICES || devices[handle - 1].kind != kind)
        return NULL;
    return &devices[handle - 1];
}

int hc_fail(device *d, int status, const char *fmt, ...)
{
    va_list args;
    va_start(args, fmt);
    vsnprintf(d->error, sizeof d->error, fmt, args);
    va_end(args);
    return status;
}

void hc_narrow(const uint16_t *s, char *out, int max)
{
    int i = 0;
    for (; s && s[i] && i < max - 1; i++)
        out[i] = s[i] < 128 ? (char)s[i] : '?';
    out[i] = 0;
}

/* The default device (an empty name) and the device's own name are found; no other. */
int hc_reserve(int kind, const uint16_t *name, intptr_t *handle)
{
    char wanted[128];
    int i, status = HC_ReservationTimedOut;
    hc_narrow(name, wanted, sizeof wanted);
    if (!handle)
        return HC_InvalidParameter;
    if (wanted[0] && strcasecmp(wanted, names[kind]) != 0)
        return HC_DeviceNotFound;
    pthread_mutex_lock(&table);
    for (i = 0; i < MAX_DEVICES; i++) {
        if (!devices[i].kind) {
            memset(&devices[i], 0, sizeof devices[i]);
            devices[i].kind = kind;
            devices[i].preread = 1;
            *handle = i + 1;
            status = HC_Success;
            break;
        }
    }
    pthread_mutex_unlock(&table);
    return status;
}

int hc_release(intptr_t handle, int kind)
{
    device *d = hc_device(handle, kind);
    if (!d)
        return HC_InvalidParameter;
    pthread_mutex_lock(&table);
    d->kind = 0;
    pthread_mutex_unlock(&table);
    return HC_Success;
}

/* Sizes count characters without the terminator, which the caller's buffer has room for. */
int hc_put_wstr(const char *s, uint16_t *buffer, uint32_t *size)
{
    uint32_t i, length = (uint32_t)strlen(s);
    if (!size)
        return HC_InvalidParameter;
    if (!buffer || *size < length) {
        *size = length;
        return HC_TargetTooSmall;
    }
    for (i = 0; i < length; i++)
        buffer[i] = (unsigned char)s[i];
    buffer[length] = 0;
    *size = length;
    return HC_Success;
}

int hc_last_error(intptr_t handle, int kind, uint16_t *buffer, int32_t *size)
{
    device *d = hc_device(handle, kind);
    uint32_t n;
    int status;
    if (!d || !size)
        return HC_InvalidParameter;
    n = *size < 0 ? 0 : (uint32_t)*size;
    status = hc_put_wstr(d->error, buffer, &n);
    *size = (int32_t)n;
    return status;
}

/*
 * Reads the data file that the environment variable names into d->items: one item a line, with
 * its id (when fields is 2), its type's name, and the rest of the line as its text.
 */
int hc_load(device *d, const char *variable, int fields, const char *const *types, int ntypes)
{
    char line[1024], *id = "", *type, *text;
    const char *path = getenv(variable);
    FILE *f = path ? fopen(path, "r") : NULL;
    size_t length;
    int t;
    d->nitems = 0;
    if (!f) {
        fprintf(stderr, "IntelHealthcareSDK stand-in: %s does not name a readable file\n", variable);
        return 0;
    }
    while (d->nitems < MAX_ITEMS && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        length = strlen(line);
        if (fields == 2 && !(id = strtok(line, " \t")))
            continue;
        if (!(type = strtok(fields == 2 ? NULL : line, " \t")))
            continue;
        text = type + strlen(type);
        if (text < line + length)
            text += 1 + strspn(text + 1, " \t");
        for (t = 1; t < ntypes && strcasecmp(type, types[t]) != 0; t++)
            ;
        if (t == ntypes) {
            fprintf(stderr, "IntelHealthcareSDK stand-in: %s: unknown type %s\n", path, type);
            continue;
        }
        snprintf(d->items[d->nitems].id, sizeof d->items[0].id, "%s", id);
        d->items[d->nitems].type = t;
        snprintf(d->items[d->nitems].data, MAX_TEXT, "%s", text);
        d->nitems++;
    }
    fclose(f);
    return d->nitems;
}

int hc_type_wanted(device *d, int type)
{
    unsigned i;
    for (i = 0; i < d->ntypes; i++)
        if (d->types[i] == type)
            return 1;
    return d->ntypes == 0;
}

/* What a scan found stays as it is: a wait without it waits out its time. */
int hc_wait(device *d, int found, int timeoutMS, const char *what)
{
    if (timeoutMS < 0)
        return hc_fail(d, HC_InvalidParameter, "negative timeout");
    if (found)
        return HC_Success;
    usleep((useconds_t)timeoutMS * 1000);
    return hc_fail(d, HC_OperationTimedOut, "no %s in range after %d ms", what, timeoutMS);
}

/* Lists the types numbered 1 to ntypes - 1; a null or short list learns the count needed. */
int hc_get_types(device *d, int ntypes, int *list, uint32_t *count)
{
    int i;
    if (!d || !count)
        return HC_InvalidParameter;
    if (!list || *count < (uint32_t)ntypes - 1) {
        *count = ntypes - 1;
        return hc_fail(d, HC_TargetTooSmall, "room for %d types is needed", ntypes - 1);
    }
    for (i = 1; i < ntypes; i++)
        list[i - 1] = i;
    *count = ntypes - 1;
    return HC_Success;
}

int hc_set_types(device *d, int ntypes, const int *list, uint32_t count)
{
    uint32_t i;
    if (!d || count > MAX_ITEMS || (count && !list))
        return HC_InvalidParameter;
    for (i = 0; i < count; i++)
        if (list[i] < 1 || list[i] >= ntypes)
            return hc_fail(d, HC_InvalidParameter, "type %d is not supported", list[i]);
    memcpy(d->types, list, count * sizeof *list);
    d->ntypes = count;
    return HC_Success;
}

item *hc_item(device *d, intptr_t handle)
{
    return handle >= 1 && handle <= d->nitems ? &d->items[handle - 1] : NULL;
}

/*
 * Walks what the last scan found: the items of a scan type whose text's length is within the
 * length range (the barcode scanner's; a maximum of 0: no upper bound).
 */
int hc_next(device *d, intptr_t after, intptr_t *handle, const char *what)
{
    intptr_t i;
    int length;
    if (!handle)
        return HC_InvalidParameter;
    for (i = after < 0 ? 0 : after; i < d->nitems; i++) {
        length = (int)strlen(d->items[i].data);
        if (hc_type_wanted(d, d->items[i].type) && length >= d->min_length && (!d->max_length || length <= d->max_length)) {
            *handle = i + 1;
            return HC_Success;
        }
    }
    return hc_fail(d, HC_NoMoreItems, "no more %ss", what);
}
