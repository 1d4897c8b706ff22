/*
 * Stand-in for the native device library (see hcsdk.h): the camera. It has a brightness and a
 * contrast option; a captured frame is a test pattern of the video size, 24 bits a pixel, drawn
 * with the options' values at the time of capture and handed out as a BMP file. The preview only
 * keeps its window: the stand-in draws no video.
 */
#include "hcsdk.h"
#include <string.h>

enum { OPTION_BRIGHTNESS = 1, OPTION_CONTRAST, NOPTIONS };
static const struct { const char *description; int min, max, def; } options[NOPTIONS] = {
    { "", 0, 0, 0 }, { "Brightness", 0, 100, 50 }, { "Contrast", 0, 100, 50 }
};

static device *camera(intptr_t handle) { return hc_device(handle, DEV_CAMERA); }

int CA_Reserve(const uint16_t *name, intptr_t *handle, int timeoutMS)
{
    int status = hc_reserve(DEV_CAMERA, name, handle), i;
    device *d = status == HC_Success ? camera(*handle) : NULL;
    if (d) {
        d->width = 640;
        d->height = 480;
        d->fps = 30;
        for (i = 1; i < NOPTIONS; i++)
            d->options[i] = options[i].def;
    }
    return status;
}

int CA_Release(intptr_t handle) { return hc_release(handle, DEV_CAMERA); }

int CA_GetLastError(intptr_t handle, uint16_t *buffer, int32_t *size)
{
    return hc_last_error(handle, DEV_CAMERA, buffer, size);
}

int CA_SetVideoSize(intptr_t handle, int width, int height)
{
    device *d = camera(handle);
    if (!d)
        return HC_InvalidParameter;
    if (width < 1 || height < 1 || width > 4096 || height > 4096)
        return hc_fail(d, HC_InvalidParameter, "video size %dx%d is not supported", width, height);
    d->width = width;
    d->height = height;
    return HC_Success;
}

int CA_SetVideoFrameRate(intptr_t handle, int framesPerSecond)
{
    device *d = camera(handle);
    if (!d)
        return HC_InvalidParameter;
    if (framesPerSecond < 1 || framesPerSecond > 60)
        return hc_fail(d, HC_InvalidParameter, "%d frames a second is not supported", framesPerSecond);
    d->fps = framesPerSecond;
    return HC_Success;
}

int CA_StartPreview(intptr_t handle, intptr_t windowHandle)
{
    device *d = camera(handle);
    if (!d)
        return HC_InvalidParameter;
    d->window = windowHandle;
    d->previewing = 1;
    return HC_Success;
}

int CA_StopPreview(intptr_t handle)
{
    device *d = camera(handle);
    if (!d)
        return HC_InvalidParameter;
    d->previewing = 0;
    return HC_Success;
}

int CA_GetSupportedOptions(intptr_t handle, int *list, uint32_t *count)
{
    return hc_get_types(camera(handle), NOPTIONS, list, count);
}

static int known(device *d, int option)
{
    return d && option >= 1 && option < NOPTIONS;
}

int CA_GetOptionRange(intptr_t handle, int option, int *minValue, int *maxValue, int *defaultValue)
{
    device *d = camera(handle);
    if (!known(d, option) || !minValue || !maxValue || !defaultValue)
        return d ? hc_fail(d, HC_InvalidParameter, "no such option") : HC_InvalidParameter;
    *minValue = options[option].min;
    *maxValue = options[option].max;
    *defaultValue = options[option].def;
    return HC_Success;
}

int CA_GetOptionDescription(intptr_t handle, int option, uint16_t *description, uint32_t *size)
{
    device *d = camera(handle);
    if (!known(d, option))
        return d ? hc_fail(d, HC_InvalidParameter, "no such option") : HC_InvalidParameter;
    return hc_put_wstr(options[option].description, description, size);
}

int CA_SetOptionValue(intptr_t handle, int option, int value)
{
    device *d = camera(handle);
    if (!known(d, option))
        return d ? hc_fail(d, HC_InvalidParameter, "no such option") : HC_InvalidParameter;
    if (value < options[option].min || value > options[option].max)
        return hc_fail(d, HC_InvalidParameter, "%s %d is outside %d to %d", options[option].description,
                       value, options[option].min, options[option].max);
    d->options[option] = value;
    return HC_Success;
}

/* The device keeps its latest MAX_FRAMES frames; a frame's handle is its serial number. */
int CA_CaptureFrame(intptr_t handle)
{
    device *d = camera(handle);
    frame *f;
    if (!d)
        return HC_InvalidParameter;
    d->previewing = 0;
    if (d->nframes == MAX_FRAMES)
        memmove(d->frames, d->frames + 1, --d->nframes * sizeof *d->frames);
    f = &d->frames[d->nframes++];
    f->width = d->width;
    f->height = d->height;
    f->brightness = d->options[OPTION_BRIGHTNESS];
    f->contrast = d->options[OPTION_CONTRAST];
    f->serial = ++d->serial;
    return HC_Success;
}

static int find(device *d, intptr_t serial)
{
    int i;
    for (i = 0; i < d->nframes; i++)
        if (d->frames[i].serial == serial)
            return i;
    return -1;
}

static int frame_at(device *d, int i, intptr_t *imageHandle)
{
    if (!imageHandle)
        return HC_InvalidParameter;
    if (i < 0 || i >= d->nframes)
        return hc_fail(d, HC_NoMoreItems, "no more frames");
    *imageHandle = d->frames[i].serial;
    return HC_Success;
}

int CA_FirstFrame(intptr_t handle, intptr_t *imageHandle)
{
    device *d = camera(handle);
    return d ? frame_at(d, 0, imageHandle) : HC_InvalidParameter;
}

int CA_NextFrame(intptr_t handle, intptr_t *imageHandle)
{
    device *d = camera(handle);
    int i;
    if (!d || !imageHandle)
        return HC_InvalidParameter;
    i = find(d, *imageHandle);
    return frame_at(d, i < 0 ? -1 : i + 1, imageHandle);
}

int CA_GetFrameInfo(intptr_t handle, intptr_t imageHandle, int *width, int *height, int *pixelDepth)
{
    device *d = camera(handle);
    int i = d ? find(d, imageHandle) : -1;
    if (i < 0 || !width || !height || !pixelDepth)
        return d ? hc_fail(d, HC_InvalidParameter, "no such frame") : HC_InvalidParameter;
    *width = d->frames[i].width;
    *height = d->frames[i].height;
    *pixelDepth = 24;
    return HC_Success;
}

static void put32(uint8_t *p, uint32_t v)
{
    p[0] = (uint8_t)v; p[1] = (uint8_t)(v >> 8); p[2] = (uint8_t)(v >> 16); p[3] = (uint8_t)(v >> 24);
}

static uint8_t adjust(int v, const frame *f)
{
    v = (v - 128) * f->contrast / 50 + 128 + (f->brightness - 50) * 255 / 50;
    return (uint8_t)(v < 0 ? 0 : v > 255 ? 255 : v);
}

/* The frame as a 24-bit BMP file: red grows to the right, green downwards, blue the other way. */
int CA_GetImage(intptr_t handle, intptr_t imageHandle, uint8_t *image, uint32_t *size)
{
    device *d = camera(handle);
    int i = d ? find(d, imageHandle) : -1, x, y;
    const frame *f;
    uint32_t row, total;
    uint8_t *p;
    if (i < 0 || !size)
        return d ? hc_fail(d, HC_InvalidParameter, "no such frame") : HC_InvalidParameter;
    f = &d->frames[i];
    row = ((uint32_t)f->width * 3 + 3) & ~3u;
    total = 54 + row * (uint32_t)f->height;
    if (!image || *size < total) {
        *size = total;
        return hc_fail(d, HC_TargetTooSmall, "the image needs %u bytes", total);
    }
    memset(image, 0, total);
    image[0] = 'B'; image[1] = 'M';
    put32(image + 2, total);
    put32(image + 10, 54);
    put32(image + 14, 40);
    put32(image + 18, (uint32_t)f->width);
    put32(image + 22, (uint32_t)f->height);
    image[26] = 1;
    image[28] = 24;
    put32(image + 34, row * (uint32_t)f->height);
    for (y = 0; y < f->height; y++) {
        p = image + 54 + row * (uint32_t)(f->height - 1 - y);    /* rows are stored bottom-up */
        for (x = 0; x < f->width; x++, p += 3) {
            int red = x * 255 / (f->width > 1 ? f->width - 1 : 1), green = y * 255 / (f->height > 1 ? f->height - 1 : 1);
            p[0] = adjust(255 - red, f);
            p[1] = adjust(green, f);
            p[2] = adjust(red, f);
        }
    }
    *size = total;
    return HC_Success;
}
