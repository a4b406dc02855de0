/*
 * Stand-in for the board's native driver HID_API.dll and for the board itself, built as
 * libHID_API.so so that USB2ANY runs where neither can be had. It is not the real driver.
 *
 * HID_API_SERIAL   the serial numbers of the boards attached (at most 6), separated by commas;
 *                  unset, no board is attached.
 * HID_API_REPLIES  a text file of what the board sends, hex bytes, one report a line; each
 *                  HID_ReadFile returns the next line, and 0 bytes when there is none yet.
 * HID_API_SENT     a file that each packet written is appended to as one line of hex bytes;
 *                  unset, the packets go to standard output.
 * They are read when HID_GetSerNums and HID_Open are called.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define SN_NCHARS 40
#define MAX_BOARDS 6

/* The leading fields of USB2ANY.strHidDevice as it is marshalled; the rest is not touched. */
typedef struct {
    void *hndHidDevice;
    int bDeviceOpen;
} HidDevice;

typedef struct {
    unsigned int deviceNum;
    char SerNum[SN_NCHARS];
} TrackSerialNumbers;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static FILE *replies;
static void *current;         /* the handle of the board's one open device; reads on another get nothing */
static unsigned long opens;
static char sent[4096];

int HID_Init(HidDevice *device)
{
    device->bDeviceOpen = 0;
    return 0;
}

unsigned int HID_GetSerNums(unsigned short vid, unsigned short pid, TrackSerialNumbers *sern)
{
    const char *serial = getenv("HID_API_SERIAL");
    unsigned int count = 0;
    size_t length;
    for (; serial != NULL && *serial != '\0' && count < MAX_BOARDS; serial += length + (serial[length] == ',')) {
        length = strcspn(serial, ",");
        memset(&sern[count], 0, sizeof *sern);
        sern[count].deviceNum = count;
        memcpy(sern[count].SerNum, serial, length < SN_NCHARS ? length : SN_NCHARS);
        count++;
    }
    return count;
}

unsigned char HID_Open(HidDevice *device, unsigned short vid, unsigned short pid, unsigned int deviceIndex,
                       const char *txtSerialNum, unsigned int totalDevNum, unsigned int totalSerNum)
{
    TrackSerialNumbers boards[MAX_BOARDS];
    unsigned int i = HID_GetSerNums(vid, pid, boards);
    const char *path;
    while (i > 0 && strncmp(txtSerialNum, boards[i - 1].SerNum, SN_NCHARS) != 0)
        i--;
    if (i == 0)
        return 1; /* OperationStatus.Device_Not_Found */

    pthread_mutex_lock(&lock);
    if (replies != NULL)
        fclose(replies);
    path = getenv("HID_API_REPLIES");
    replies = path != NULL ? fopen(path, "r") : NULL;
    path = getenv("HID_API_SENT");
    snprintf(sent, sizeof sent, "%s", path != NULL ? path : "");
    device->hndHidDevice = current = (void *)++opens;
    pthread_mutex_unlock(&lock);

    device->bDeviceOpen = 1;
    return 0;
}

unsigned char HID_WriteFile(HidDevice *device, const unsigned char *data, unsigned int bufferSize)
{
    FILE *out = *sent != '\0' ? fopen(sent, "a") : stdout;
    unsigned int i;
    if (out == NULL)
        return 5; /* OperationStatus.Transfer_Failed */
    for (i = 0; i < bufferSize; i++)
        fprintf(out, i == 0 ? "%02X" : " %02X", data[i]);
    fputc('\n', out);
    if (out == stdout)
        fflush(out);
    else
        fclose(out);
    return 0;
}

unsigned char HID_ReadFile(HidDevice *device, unsigned char *data, unsigned int bufferSize, unsigned int *bytesReturned)
{
    char line[4096];
    char *p = line, *end;
    *bytesReturned = 0;
    pthread_mutex_lock(&lock);
    if (replies != NULL && device->hndHidDevice == current) {
        clearerr(replies); /* lines added to the file later are read too */
        if (fgets(line, sizeof line, replies) == NULL)
            *line = '\0';
        for (; *bytesReturned < bufferSize; p = end) {
            unsigned long value = strtoul(p, &end, 16);
            if (end == p)
                break;
            data[(*bytesReturned)++] = (unsigned char)value;
        }
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

unsigned char HID_Close(HidDevice *device)
{
    pthread_mutex_lock(&lock);
    if (device->hndHidDevice == current) {
        if (replies != NULL)
            fclose(replies);
        replies = NULL;
        current = NULL;
    }
    pthread_mutex_unlock(&lock);
    device->hndHidDevice = NULL;
    device->bDeviceOpen = 0;
    return 0;
}
