/*
 * Stand-in for the native device library (see hcsdk.h): the hardware buttons. When HC_BUTTONS
 * names a path, the first registration makes a named pipe there, and each line written to it,
 * camera, barcode or rfid, is a press of that button. A press types the key press action's text
 * into its window through the XTest extension on $DISPLAY, hands a newly reserved device that has
 * captured or scanned to the "scanned" callback, and calls the "click" callback.
 */
#include "hcsdk.h"
#include <errno.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>
#include <X11/XKBlib.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>

/* The same numbers as Intel.Healthcare.Buttons.HCButtonType. */
enum { BUTTON_CAMERA, BUTTON_BARCODE, BUTTON_RFID, NBUTTONS };
static const char *const button_names[NBUTTONS] = { "camera", "barcode", "rfid" };

typedef void (*hc_callback)(intptr_t device);
static hc_callback callbacks[NBUTTONS][2];     /* [button][with data] */
static struct { intptr_t window; char text[MAX_TEXT]; } keys[NBUTTONS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_once_t listening = PTHREAD_ONCE_INIT;

static void type_text(intptr_t window, const char *text)
{
    Display *display = XOpenDisplay(NULL);
    KeyCode shift, key;
    KeySym symbol;
    int shifted;
    if (!display) {
        fprintf(stderr, "IntelHealthcareSDK stand-in: cannot open the display to type\n");
        return;
    }
    shift = XKeysymToKeycode(display, XK_Shift_L);
    XSetInputFocus(display, (Window)window, RevertToParent, CurrentTime);
    for (; *text; text++) {
        symbol = *text == '\n' ? XK_Return : (KeySym)(unsigned char)*text;
        if (!(key = XKeysymToKeycode(display, symbol)))
            continue;
        shifted = XkbKeycodeToKeysym(display, key, 0, 0) != symbol;
        if (shifted)
            XTestFakeKeyEvent(display, shift, True, 0);
        XTestFakeKeyEvent(display, key, True, 0);
        XTestFakeKeyEvent(display, key, False, 0);
        if (shifted)
            XTestFakeKeyEvent(display, shift, False, 0);
        XSync(display, False);
    }
    XCloseDisplay(display);
}

static void press(int button)
{
    hc_callback scanned, clicked;
    intptr_t window, device = 0;
    char text[MAX_TEXT];
    int status;
    pthread_mutex_lock(&lock);
    scanned = callbacks[button][1];
    clicked = callbacks[button][0];
    window = keys[button].window;
    memcpy(text, keys[button].text, sizeof text);
    pthread_mutex_unlock(&lock);
    if (window)
        type_text(window, text);
    if (scanned) {
        if (button == BUTTON_CAMERA)
            status = CA_Reserve(NULL, &device, 0) || CA_CaptureFrame(device);
        else if (button == BUTTON_BARCODE)
            status = BC_Reserve(NULL, &device, 0) || BC_StartScan(device);
        else
            status = RF_Reserve(NULL, &device, 0) || RF_StartScan(device);
        if (status == HC_Success)
            scanned(device);
        else
            fprintf(stderr, "IntelHealthcareSDK stand-in: no %s device for the press\n", button_names[button]);
    }
    if (clicked)
        clicked(0);
}

static void *listen_to_pipe(void *path)
{
    FILE *pipe = fopen(path, "r+");    /* open for writing too, so that it never reaches its end */
    char line[64];
    int button;
    while (pipe && fgets(line, sizeof line, pipe)) {
        line[strcspn(line, " \t\r\n")] = 0;
        for (button = 0; button < NBUTTONS && strcmp(line, button_names[button]) != 0; button++)
            ;
        if (button < NBUTTONS)
            press(button);
        else if (line[0])
            fprintf(stderr, "IntelHealthcareSDK stand-in: no button is called %s\n", line);
    }
    return NULL;
}

static void start_listening(void)
{
    static char path[4096];
    const char *variable = getenv("HC_BUTTONS");
    struct stat status;
    pthread_t thread;
    if (!variable || !*variable)
        return;
    snprintf(path, sizeof path, "%s", variable);
    if (stat(path, &status) == 0 && !S_ISFIFO(status.st_mode))
        unlink(path);
    if (mkfifo(path, 0666) != 0 && errno != EEXIST) {
        fprintf(stderr, "IntelHealthcareSDK stand-in: cannot make the pipe %s\n", path);
        return;
    }
    if (pthread_create(&thread, NULL, listen_to_pipe, path) == 0)
        pthread_detach(thread);
}

int BT_RegisterCallback(int button, int withData, hc_callback callback)
{
    if (button < 0 || button >= NBUTTONS || !callback)
        return HC_InvalidParameter;
    pthread_once(&listening, start_listening);
    pthread_mutex_lock(&lock);
    callbacks[button][withData != 0] = callback;
    pthread_mutex_unlock(&lock);
    return HC_Success;
}

int BT_UnregisterCallback(int button, int withData)
{
    int status = HC_InvalidDeviceState;
    if (button < 0 || button >= NBUTTONS)
        return HC_InvalidParameter;
    pthread_mutex_lock(&lock);
    if (callbacks[button][withData != 0]) {
        callbacks[button][withData != 0] = NULL;
        status = HC_Success;
    }
    pthread_mutex_unlock(&lock);
    return status;
}

int BT_RegisterKeyPressAction(intptr_t window, int button, const uint16_t *text)
{
    if (!window || button < 0 || button >= NBUTTONS)
        return HC_InvalidParameter;
    pthread_once(&listening, start_listening);
    pthread_mutex_lock(&lock);
    keys[button].window = window;
    hc_narrow(text, keys[button].text, MAX_TEXT);
    pthread_mutex_unlock(&lock);
    return HC_Success;
}

int BT_UnregisterKeyPressAction(int button)
{
    if (button < 0 || button >= NBUTTONS)
        return HC_InvalidParameter;
    pthread_mutex_lock(&lock);
    keys[button].window = 0;
    pthread_mutex_unlock(&lock);
    return HC_Success;
}
