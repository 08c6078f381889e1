/* Stand-in for the native EtherCamera.dll (Tools/EtherCamera.cs imports it), written from the program's calls only:
 * one simulated 320 (spatial) x 256 (spectral) InGaAs camera, 14 valid bits in 16-bit pixels (or 8-bit), delivering frames to
 * the hook from a thread of its own at the set frame rate. Frame formula as in stubs/Shared/SimCamera.cs.
 * Built by stubs/build.sh into stubs/native/libEtherCamera.so; Mono resolves DllImport("EtherCamera.dll") to it
 * beside the assembly (the build copies it there). Not vendor code. */
#include <math.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef int BOOL; /* 4-byte Win32 BOOL */

typedef struct {
    int index;
    unsigned short majorVersion, minorVersion;
    unsigned int deviceMode;
    unsigned short mac[3];
    unsigned int ipconfOptions, ipconfCurrent, ip, subnetMask, defaultGateway;
    char modelName[32], deviceVersion[32], manufactureSpecInfo[48], serialNumber[16], userDefineName[16];
} DeviceInfo; /* 184 bytes */

typedef struct {
    char desc[132], ip[16], mask[16], gateway[16];
} InterfaceInfo; /* 180 bytes */

typedef void (*FrameChanged)(void *buffer, int w, int h, int type, void *user);

enum { DeviceId = 1, SensorWidth = 320, SensorHeight = 256, MaxFrameRate = 200 };
static const unsigned int MaxExposure = 500000;

static DeviceInfo device;
static InterfaceInfo interface;
static volatile int connected, capturing, generation;
static volatile unsigned int exposure = 1000, frameRate = 100;
static volatile BOOL exposureAuto, gainAuto;
static volatile char gainValue, imageFormat = 1, triggerMode; /* gain 0 = high, 1 = low; format 1 = 14 bits in 16, 0 = 8 bits */
static volatile unsigned short roiWidth = SensorWidth, roiHeight = SensorHeight, roiX, roiY;
static FrameChanged hook;
static void *hookUser;

#define CHECK(id) if (!connected || (id) != DeviceId) return 0

BOOL EnumerateDevices(int *count, DeviceInfo **deviceInfo, InterfaceInfo **interfaceInfo)
{
    strcpy(device.modelName, "SIM-SWIR-320");
    strcpy(device.serialNumber, "ETH320S0001");
    strcpy(device.manufactureSpecInfo, "simulated");
    strcpy(interface.desc, "simulated GigE interface");
    strcpy(interface.ip, "127.0.0.1");
    *count = 1;
    *deviceInfo = &device;
    *interfaceInfo = &interface;
    return 1;
}

BOOL connectCamera(DeviceInfo *info, int *id)
{
    if (strcmp(info->serialNumber, device.serialNumber) != 0) return 0;
    connected = 1;
    *id = DeviceId;
    return 1;
}

BOOL stopCameraCapture(int id)
{
    CHECK(id);
    capturing = 0;
    generation++; /* the capture thread sees this and ends; it is never joined, so this may run inside the hook */
    return 1;
}

BOOL disconnectCamera(int id)
{
    CHECK(id);
    stopCameraCapture(id);
    connected = 0;
    return 1;
}

static double FramePeriod(void)
{
    double byExposure = 1e6 / exposure, rate = triggerMode == 0 && frameRate < byExposure ? frameRate : byExposure;
    return 1.0 / (rate < MaxFrameRate ? rate : MaxFrameRate);
}

static void *Capture(void *arg)
{
    int me = (int)(long)arg;
    struct timespec due;
    clock_gettime(CLOCK_MONOTONIC, &due);
    unsigned short *frame = malloc(SensorWidth * SensorHeight * 2);
    while (capturing && generation == me) {
        int w = roiWidth, h = roiHeight, max = imageFormat == 1 ? 16383 : 255;
        double dark = max / 64.0, level = exposure * (gainValue == 0 ? 2.0 : 1.0), column[SensorWidth];
        for (int c = 0; c < w; c++) column[c] = 0.9 + 0.1 * cos(M_PI * ((c + 0.5) / w - 0.5));
        for (int r = 0; r < h; r++) {
            double x = (roiY + r + 0.5) / SensorHeight;
            double rowGain = (max - dark) * level / 20000 * (0.15 + 0.85 * exp(-(x - 0.55) * (x - 0.55) / 0.08));
            for (int c = 0; c < w; c++) {
                double v = dark + rowGain * column[c];
                frame[r * w + c] = v >= max ? max : (unsigned short)v; /* little-endian host */
            }
        }
        if (imageFormat == 0) /* the 8-bit format packs one byte a pixel */
            for (int i = 0; i < w * h; i++) ((unsigned char *)frame)[i] = (unsigned char)frame[i];
        if (hook) hook(frame, w, h, imageFormat, hookUser);
        double period = FramePeriod();
        due.tv_nsec += (long)(period * 1e9);
        due.tv_sec += due.tv_nsec / 1000000000;
        due.tv_nsec %= 1000000000;
        clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &due, NULL);
    }
    free(frame);
    return NULL;
}

BOOL startCameraCapture(int id)
{
    CHECK(id);
    if (capturing) return 0;
    pthread_t thread;
    capturing = 1;
    if (pthread_create(&thread, NULL, Capture, (void *)(long)++generation) != 0) return capturing = 0;
    pthread_detach(thread);
    return 1;
}

BOOL setCameraFrameChangedHook(int id, FrameChanged fn, void *user) { CHECK(id); hook = fn; hookUser = user; return 1; }

BOOL setExposureMode(int id, BOOL autoMode) { CHECK(id); exposureAuto = autoMode; return 1; }
BOOL getExposureMode(int id, BOOL *autoMode) { CHECK(id); *autoMode = exposureAuto; return 1; }

/* 1..500000 us; larger values are clamped to the maximum */
BOOL setExposureTime(int id, unsigned int time)
{
    CHECK(id);
    if (time == 0 || exposureAuto) return 0;
    exposure = time > MaxExposure ? MaxExposure : time;
    return 1;
}
BOOL getExposureTime(int id, unsigned int *time) { CHECK(id); *time = exposure; return 1; }

BOOL setGainMode(int id, BOOL autoMode) { CHECK(id); gainAuto = autoMode; return 1; }
BOOL getGainMode(int id, BOOL *autoMode) { CHECK(id); *autoMode = gainAuto; return 1; }
BOOL setGainValue(int id, char value) { CHECK(id); if (value != 0 && value != 1) return 0; gainValue = value; return 1; }
BOOL getGainValue(int id, char *value) { CHECK(id); *value = gainValue; return 1; }

/* 1..200 frames per second; larger values are clamped to the maximum */
BOOL setFrameFrequency(int id, unsigned int rate)
{
    CHECK(id);
    if (rate == 0) return 0;
    frameRate = rate > MaxFrameRate ? MaxFrameRate : rate;
    return 1;
}
BOOL getFrameFrequency(int id, unsigned int *rate) { CHECK(id); *rate = frameRate; return 1; }

BOOL getMaxResolution(int id, unsigned int *w, unsigned int *h) { CHECK(id); *w = SensorWidth; *h = SensorHeight; return 1; }

/* even sizes of at least 32 rows on the sensor (the offset moves back to keep the window on it); not while capturing */
BOOL setROIZoonSize(int id, unsigned short w, unsigned short h)
{
    CHECK(id);
    if (capturing || w < 2 || h < 32 || (w | h) & 1 || w > SensorWidth || h > SensorHeight) return 0;
    roiWidth = w;
    roiHeight = h;
    if (roiX + w > SensorWidth) roiX = SensorWidth - w;
    if (roiY + h > SensorHeight) roiY = SensorHeight - h;
    return 1;
}
BOOL getROIZoonSize(int id, unsigned short *w, unsigned short *h) { CHECK(id); *w = roiWidth; *h = roiHeight; return 1; }

BOOL setROIZoonOffset(int id, unsigned short x, unsigned short y)
{
    CHECK(id);
    if (capturing || (x | y) & 1 || x + roiWidth > SensorWidth || y + roiHeight > SensorHeight) return 0;
    roiX = x;
    roiY = y;
    return 1;
}
BOOL getROIZoonOffset(int id, unsigned short *x, unsigned short *y) { CHECK(id); *x = roiX; *y = roiY; return 1; }

BOOL setImageFormat(int id, char format) { CHECK(id); if (capturing || (format != 0 && format != 1)) return 0; imageFormat = format; return 1; }
BOOL getImageFormat(int id, char *format) { CHECK(id); *format = imageFormat; return 1; }

/* 0: free run at the frame frequency; 1: the frame rate follows the exposure */
BOOL setTriggerMode(int id, char mode) { CHECK(id); if (mode != 0 && mode != 1) return 0; triggerMode = mode; return 1; }
BOOL getTriggerMode(int id, char *mode) { CHECK(id); *mode = triggerMode; return 1; }
