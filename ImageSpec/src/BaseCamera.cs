/*
 * Runs a camera-and-stage scanner through preview, recording, calibration and measurement runs,
 * turning each grabbed frame into preview pixels, a temp spectral file and 31-band data. Each raw
 * frame enters through GrabedOneFrameData, which drops, averages or mirrors it and queues it for
 * the div thread. The div thread corrects the frame, hands it to the save thread through a second
 * queue, and draws or queues div data for two token-passing calibration threads; all of them write
 * one shared transposed buffer that DisplayImage copies into previewBmp every 50 ms.
 * InitMeasureData must run before a grab: it resets counters, sizes strips and buffers through
 * SetMeasureRange and CalcArea, and starts the workers. When the grab stops, OnGrabStoped drains
 * the pipeline and calls GrabCompleted, which turns the collected data into black, white,
 * inner-white, white-balance, dark or measurement results. Timers only queue periodic
 * calibrations, which InnerCalib later runs or passes to CalibrateAction.
 */
using Basler.Pylon;
using LorvaTix.Models;
using LorvaTix.Models.Enums;
using LorvaTix.Models.Jsons;
using LorvaTix.Popups;
using LorvaTix.Tools;
using ImageSpec.Properties;
using ImageSpec.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace ImageSpec
{
    public abstract partial class BaseCamera
    {
        /// <summary>
        /// Serial number stamped into the white-balance line, white-balance face and dark-current
        /// records that GrabCompleted builds, so each record carries the camera it was measured
        /// with.
        /// </summary>
        public string CameraSerialNumber = string.Empty;

        /// <summary>
        /// Shared user calibration state taken from GlobalData.userData by the settings
        /// constructor: black, white, inner-white, white-balance and dark data, timer intervals,
        /// test mode, speed and motor type. GrabCompleted writes new calibration results and
        /// completion times straight into it.
        /// </summary>
        public UserData userData;

        /// <summary>
        /// Pending calibration requests. The three timer handlers append a type only when it is not
        /// already present, and InnerCalib takes them from the front, so each type is queued at
        /// most once at a time.
        /// </summary>
        protected List<MeasureType> measureTypes = new List<MeasureType>();

        /// <summary>
        /// Fires every userData.BlackTime milliseconds and queues a BlackCalibrate request.
        /// ChangeCalibrateTimer sets its interval again after a completed black calibration.
        /// </summary>
        protected System.Timers.Timer blackTimer = new System.Timers.Timer();

        /// <summary>
        /// Fires every userData.WhiteTime milliseconds and queues a WhiteCalibrate request. A
        /// completed white calibration sets its interval again through ChangeCalibrateTimer.
        /// </summary>
        protected System.Timers.Timer whiteTimer = new System.Timers.Timer();

        /// <summary>
        /// Queues an InnerWhiteCalibrate1 request every userData.InnerWhiteTime milliseconds. Its
        /// handler leaves the interval as it is.
        /// </summary>
        protected System.Timers.Timer innerWhiteTimer = new System.Timers.Timer();

        /// <summary>
        /// One multiplier per sensor row, filled by defaultSetting.GetWhiteCalibData in
        /// InitMeasureData when WhiteCalibMode is WhiteCalibData. The white-balance methods step
        /// through it once per row of baslerWidth samples, so it must hold at least baslerHeight
        /// values.
        /// </summary>
        public float[] WhiteCalibData = null;

        /// <summary>
        /// Handler for queued calibrations other than the periodic inner-white one. InnerCalib
        /// calls it with the type it took from measureTypes.
        /// </summary>
        public Action<MeasureType> CalibrateAction;

        /// <summary>
        /// Raised after each commanded stage move with MotorPositionX and MotorPositionY, also when
        /// the move returned an error.
        /// </summary>
        public Action<float, float> LocationChanged;

        /// <summary>
        /// Receives averaged div data at the end of AvgWhiteCalibrate, and percent reflectance at
        /// the end of FitCalibrate.
        /// </summary>
        public Action<float[][]> GrabDivData;

        /// <summary>
        /// Receives the calibration type and its averaged div data from GrabCompleted for black,
        /// white, white-balance line, white-balance face and dark-current runs.
        /// </summary>
        public Action<MeasureType, float[][]> CalibrateCompleted;

        /// <summary>
        /// Raised once a baseline inner-white calibration has stored both inner-white data sets for
        /// the current test mode.
        /// </summary>
        public Action InnerWhite0Completed;

        /// <summary>
        /// Raised after a Measure or VerifyMeasure run once RemoveSomeData has trimmed every strip
        /// to a common width without error.
        /// </summary>
        public Action MeaureCompleted;

        /// <summary>
        /// Called for every frame CalcDiv handles, with the corrected raw frame, its div data and
        /// its float data. Either or both of the last two are null in modes that do not compute
        /// them, and after an error.
        /// </summary>
        public Action<byte[], float[][], float[]> GrabShortData;

        /// <summary>
        /// Error channel for the pipeline threads and the stage code. The exception argument is
        /// null when only a message is known, as for motor, timeout and missing-calibration errors.
        /// </summary>
        public Action<Exception, string> GrabException;

        /// <summary>
        /// Forwarded from OnCameraOpened with the same sender and arguments.
        /// </summary>
        public EventHandler<EventArgs> CameraOpened;

        /// <summary>
        /// Forwarded from OnCameraClosed after the LED motor link has been dropped.
        /// </summary>
        public EventHandler<EventArgs> CameraClosed;

        /// <summary>
        /// Forwarded from OnConnectionLost after CloseCamera has stopped the motors, the light and
        /// the workers.
        /// </summary>
        public EventHandler<EventArgs> ConnectionLost;

        /// <summary>
        /// Forwarded from OnGrabStarted before the progress form is shown.
        /// </summary>
        public EventHandler<EventArgs> GrabStarted;

        /// <summary>
        /// Raised by the OnGrabStoped task with null sender and arguments, after the temp file has
        /// been closed, the results processed and the preview remapped.
        /// </summary>
        public EventHandler<EventArgs> GrabStopped;

        /// <summary>
        /// Receives the measure type and a localized status text. StartMeasure also raises it with
        /// MeasureType.None while the stage is being positioned.
        /// </summary>
        public Action<MeasureType, string> ActionStarted;

        /// <summary>
        /// Paired with ActionStarted: raised after positioning, and again from OnGrabStoped when a
        /// grab has been fully processed.
        /// </summary>
        public Action<MeasureType> ActionCompleted;

        /// <summary>
        /// Cleared at the start of every run by InitMeasureData.
        /// </summary>
        public List<byte[]> previewSData = new List<byte[]>();

        /// <summary>
        /// Frames collected in Record mode. SaveRecordData swaps in a fresh list whenever it hands
        /// a batch to its writer task, so the task owns the old list.
        /// </summary>
        public List<byte[]> recordData = new List<byte[]>();

        /// <summary>
        /// Float copies of the latest frames in WhiteBalanceCalibrate and DarkCurrent runs, capped
        /// at singleWidth by dropping the oldest. GrabCompleted averages them into the new line or
        /// dark reference.
        /// </summary>
        public List<float[]> previewFloatData = new List<float[]>();

        /// <summary>
        /// Latest ushort frames of a WhiteBalanceFaceCalibrate run, capped at singleWidth;
        /// GrabCompleted stores them as the face reference without averaging.
        /// </summary>
        public List<ushort[]> previewUshortData = new List<ushort[]>();

        /// <summary>
        /// Header of the temp preview file. InitMeasureData replaces it with GetHdr, SaveTemp
        /// reports each write position to it, and OnGrabStoped maps the finished file through it
        /// with the final line count.
        /// </summary>
        public HDR previewHdr = new HDR();

        /// <summary>
        /// Whole-bitmap rectangle of previewBmp, used when PreviewImage locks the bitmap bits.
        /// </summary>
        protected Rectangle previewRect;

        /// <summary>
        /// Whole-bitmap rectangle of previewOriginBmp, used by ShowOriginImage.
        /// </summary>
        protected Rectangle previewOriginRect;

        /// <summary>
        /// Set for Measure and VerifyMeasure runs to the size of the measurement bitmap, width
        /// singleWidth and height singleHeight times areaCount.
        /// </summary>
        protected Rectangle originRect;

        /// <summary>
        /// Div frames gathered during calibration runs; GrabCompleted averages them with CalcAvge.
        /// InitMeasureData and InnerWhiteCalibrate clear it before a new run.
        /// </summary>
        protected List<float[][]> DivDataList = new List<float[][]>();

        /// <summary>
        /// Allocated in InitMeasureData at three bytes per sensor sample.
        /// </summary>
        protected byte[] dataInWave;

        /// <summary>
        /// Allocated for measurement runs at three bytes per measured row.
        /// </summary>
        protected byte[] dataInWave2;

        /// <summary>
        /// Absolute sensor row drawn as red in the preview. InitMeasureData copies it from
        /// defaultSetting and checks that it lies inside the ROI window.
        /// </summary>
        public int rIndex;

        /// <summary>
        /// Absolute sensor row drawn as green, checked like rIndex.
        /// </summary>
        public int gIndex;

        /// <summary>
        /// Absolute sensor row drawn as blue, checked like rIndex.
        /// </summary>
        public int bIndex;

        /// <summary>
        /// Sensor row of the first band in a frame when the ROI is on, otherwise 0. Subtracting it
        /// turns the absolute RGB rows into row numbers inside the frame.
        /// </summary>
        public int offsetY; // ROI偏移

        /// <summary>
        /// Preview column written most recently by any CopyToBuffer or CalibrateDivData call;
        /// written and read under the bmpBuffer lock.
        /// </summary>
        protected int displayedIndex;

        /// <summary>
        /// True once the writer's ring counter has wrapped, so PreviewImage draws the oldest
        /// columns first.
        /// </summary>
        protected bool bufferStatus;

        /// <summary>
        /// Preview image with one column per line and one row per sensor sample. PreviewImage
        /// writes it under its own lock, and RemoveData copies from it under the same lock.
        /// </summary>
        public Bitmap previewBmp;

        /// <summary>
        /// Greyscale view of the latest raw frame, one pixel per sample and band; ShowOriginImage
        /// redraws it for each frame.
        /// </summary>
        public Bitmap previewOriginBmp;

        /// <summary>
        /// Measurement bitmap created for Measure and VerifyMeasure runs; RemoveSomeData locks it
        /// and builds the final image from it.
        /// </summary>
        protected Bitmap originBitmap;

        /// <summary>
        /// Final image of a measurement. InitMeasureData points it at the same object as
        /// originBitmap, RemoveSomeData replaces it through GetImage, and GrabCompleted disposes it
        /// after MeaureCompleted.
        /// </summary>
        public Bitmap bitmap;

        /// <summary>
        /// Scan rectangle in stage units, set by SetMeasureRange. The X span gives the line count
        /// and the sweep length, and startY plus multiples of singleTestHeight gives the Y of each
        /// strip.
        /// </summary>
        public float startX;

        public float startY;

        public float endX;

        public float endY;

        /// <summary>
        /// Reset at the start of each run and each new strip.
        /// </summary>
        protected bool isReading;

        /// <summary>
        /// Result container for the current measurement; RemoveSomeData trims its TestDataDiv and
        /// sets its final size.
        /// </summary>
        protected MeasureData measureData;

        /// <summary>
        /// Instrument configuration passed to the settings constructor; almost every step of a run
        /// reads it.
        /// </summary>
        protected DefaultSetting defaultSetting;

        /// <summary>
        /// Per-pixel running sum for AverageData, sized pixelCount and zeroed again after each
        /// averaged frame.
        /// </summary>
        protected int[] accumulationSum;

        /// <summary>
        /// Frames that passed averaging and were queued for processing. The fixed-count stop
        /// checks, the step-mode stage moves and the inner-calibration stop all read it.
        /// </summary>
        protected uint grabedCount;

        /// <summary>
        /// Every frame seen in the current strip. Divided by acquisitionFrameRate it gives the
        /// elapsed time used to work out the stage line index.
        /// </summary>
        protected uint grabedAllFrame;

        /// <summary>
        /// Frames accepted before averaging in the current strip; in HighQuality mode it is
        /// compared with the stage line index to thin the frames.
        /// </summary>
        protected uint grabedFrame;

        /// <summary>
        /// Lines per strip. It is also the ring length of the preview buffer, the temp file and the
        /// calibration column counter, and the preview bitmap width.
        /// </summary>
        protected int singleWidth;

        /// <summary>
        /// Measured rows per line, MeasureUp − MeasureDown + 1.
        /// </summary>
        protected int singleHeight;

        /// <summary>
        /// Frames averaged into each output frame; 1 turns averaging off.
        /// </summary>
        public int accumulationTime;

        /// <summary>
        /// Strip height in stage units, singleHeight times defaultSetting.factor.
        /// </summary>
        protected float singleTestHeight;

        /// <summary>
        /// Pixels per frame, baslerWidth × baslerHeight; AverageData loops over this many 16-bit
        /// samples.
        /// </summary>
        protected int pixelCount;

        /// <summary>
        /// Current run type. Most branches of the pipeline switch on it; InitMeasureData,
        /// StartRecord and InnerWhiteCalibrate set it.
        /// </summary>
        protected MeasureType MeasureType;

        /// <summary>
        /// Frames summed so far in the current averaging group.
        /// </summary>
        protected int currentTime;

        /// <summary>
        /// Stage X position passed to LocationChanged after moves.
        /// </summary>
        public float MotorPositionX = 0;

        /// <summary>
        /// Stage Y position passed to LocationChanged after moves.
        /// </summary>
        public float MotorPositionY = 0;

        /// <summary>
        /// Zero-based index of the strip being scanned.
        /// </summary>
        public int currentArea = 0;

        /// <summary>
        /// One line count per strip, read by RemoveSomeData to cut every strip to the same width.
        /// </summary>
        public int[] grabedCountArray;

        /// <summary>
        /// Lines for the whole run, singleWidth times areaCount, or 10 for an inner calibration;
        /// the progress form uses it as its total.
        /// </summary>
        public int totalCount = 0;

        /// <summary>
        /// Frame width in samples; the preview bitmap uses it as its height.
        /// </summary>
        public int baslerWidth;

        /// <summary>
        /// Frame height in bands.
        /// </summary>
        public int baslerHeight;

        /// <summary>
        /// Bit depth. Above 8 the headers declare 16-bit data, and CalcAutoExposureMaxSignalRate
        /// uses 2 to this power as full scale.
        /// </summary>
        public int bit;

        /// <summary>
        /// Raw frames from GrabedOneFrameData to the div thread. InitMeasureData and
        /// InnerWhiteCalibrate replace it with an empty queue.
        /// </summary>
        private protected ConcurrentQueue<byte[]> sDataList = new ConcurrentQueue<byte[]>();

        /// <summary>
        /// Corrected frames from the div thread to the save thread.
        /// </summary>
        private protected ConcurrentQueue<byte[]> sSaveDataList = new ConcurrentQueue<byte[]>();

        /// <summary>
        /// Div frames from the div thread to the two calibration threads; both sides lock it while
        /// enqueuing or dequeuing.
        /// </summary>
        protected Queue<float[][]> divList = new Queue<float[][]>();

        /// <summary>
        /// Grey-board test values per measured row and band for SCI, indexed [row][band][board],
        /// each list sorted ascending by GetCalibrateBoard.
        /// </summary>
        private float[][][] sciTestData;

        /// <summary>
        /// Standard grey-board values per band for SCI, indexed [band][board] and sorted ascending.
        /// </summary>
        private float[][] sciStdData;

        /// <summary>
        /// SCE counterpart of sciTestData, filled from SCE_TestData.
        /// </summary>
        private float[][][] sceTestData;

        /// <summary>
        /// SCE counterpart of sciStdData, filled from SCEStdData.
        /// </summary>
        private float[][] sceStdData;

        /// <summary>
        /// Number of grey boards in defaultSetting.TestData; the interpolation uses this many
        /// points per band.
        /// </summary>
        private int grayNum;

        /// <summary>
        /// Stop flag for all worker loops. It starts true, OpenThread clears it and CloseThread
        /// sets it again.
        /// </summary>
        protected bool Exit = true;

        /// <summary>
        /// Set by the div loop whenever its queue is empty; WaitThread polls it.
        /// </summary>
        protected bool isDivThreadSleep = false;

        /// <summary>
        /// Idle flag shared by both calibration threads, set when the div queue they read is empty.
        /// </summary>
        protected bool iscalibThreadSleep = false;

        /// <summary>
        /// Set by the save loop whenever its queue is empty.
        /// </summary>
        protected bool isSaveThreadSleep = false;

        /// <summary>
        /// Runs DisplayImage; created by OpenThread and joined or aborted by CloseThread.
        /// </summary>
        protected Thread displayThread;

        protected Thread divThread;

        protected Thread saveThread;

        /// <summary>
        /// Runs InnerCalib. Unlike the other workers, OpenThread keeps it when it is still alive.
        /// </summary>
        protected Thread innerWhiteThread;

        /// <summary>
        /// Temp spectrum file, created by SaveTemp on its first write and closed by OnGrabStoped.
        /// </summary>
        public FileStream saveFileStream;

        /// <summary>
        /// Frames per second used to turn grabedAllFrame into elapsed time; InitMeasureData loads
        /// it from the settings.
        /// </summary>
        protected float acquisitionFrameRate = 120;

        /// <summary>
        /// Run state shared by all threads. Stopped makes GrabedOneFrameData drop frames and turns
        /// aborted calibrations into no-ops in GrabCompleted; None marks a closed device.
        /// </summary>
        public DeviceStatus deviceStatus = DeviceStatus.Stopped;

        /// <summary>
        /// Controller for the light, the paddle motor, the inner-white motor and the laser sensor.
        /// </summary>
        public LEDControl lEDControl = new LEDControl();

        /// <summary>
        /// Inner-white motor position; InnerWhiteCalibrate sets it to the minimum and MoveToNextPos
        /// raises it by one per inner-calibration frame.
        /// </summary>
        public byte InnerWhitePos = 20;

        /// <summary>
        /// Number of Y strips in the run, worked out in CalcArea.
        /// </summary>
        public int areaCount = 1;

        /// <summary>
        /// Scan style. HighQuality sweeps X continuously and thins frames by stage position; other
        /// values step X once per frame.
        /// </summary>
        public EnumTestSpeed testSpeed = EnumTestSpeed.HighQuality;

        #region 视频参数

        /// <summary>
        /// Record flush threshold: 100 × 1024 × 1024 = 104857600 bytes.
        /// </summary>
        private const int bufferLength = 100 * 1024 * 1024;

        /// <summary>
        /// Ring slot for the next frame on the div thread.
        /// </summary>
        private int sDataLength;

        /// <summary>
        /// Set when sDataLength wraps; both CopyToBuffer overloads copy it into bufferStatus.
        /// </summary>
        private bool sDataStatus;

        /// <summary>
        /// Set when the save ring wraps; from then on the header line count stays at singleWidth.
        /// </summary>
        private bool sSaveDataStatus;

        /// <summary>
        /// Ring slot for the next frame in the temp file.
        /// </summary>
        private int saveDataLength;

        /// <summary>
        /// Ring slot for the next colour column from the calibration threads.
        /// </summary>
        private int calibLength;

        /// <summary>
        /// Set when calibLength wraps; CalibrateDivData copies it into bufferStatus.
        /// </summary>
        private bool calibStatus;

        /// <summary>
        /// Header of the recording in progress; its lines field counts frames already flushed to
        /// the file.
        /// </summary>
        private HDR recordHdr;

        /// <summary>
        /// Frames since the last frame-rate update.
        /// </summary>
        public int grabedNum;

        /// <summary>
        /// Transposed BGR preview buffer, one row per sensor sample. It is also the lock object
        /// shared by every writer and by PreviewImage.
        /// </summary>
        private byte[] bmpBuffer;

        /// <summary>
        /// Snapshot of bmpBuffer that PreviewImage copies from outside the lock.
        /// </summary>
        private byte[] bmpBuffer2;

        /// <summary>
        /// Byte width of a buffer row, singleWidth × 3 rounded up to a multiple of 4 so it matches
        /// the stride of the 24-bit preview bitmap.
        /// </summary>
        private int bmpStride;

        /// <summary>
        /// Grabbed frames per second, refreshed about once a second.
        /// </summary>
        public float frameRate;

        #endregion

        /// <summary>
        /// The two CalibrateDivData workers, indexed like calibAutoResetEvent.
        /// </summary>
        protected List<Thread> calibThread = new List<Thread>();

        /// <summary>
        /// One event per calibration worker; setting an event lets that worker take its next turn.
        /// </summary>
        protected List<AutoResetEvent> calibAutoResetEvent = new List<AutoResetEvent>();

        /// <summary>
        /// Times the frame-rate window; restarted when a grab starts and after each rate update.
        /// </summary>
        private Stopwatch stopwatch = new Stopwatch();

        /// <summary>
        /// Supplied by the camera subclass; StartCalibrate, InnerCalib and InitMeasureData check
        /// it.
        /// </summary>
        public abstract bool IsCameraConnect { get; }

        /// <summary>
        /// Leaves defaultSetting and userData unset and starts no timers.
        /// </summary>
        public BaseCamera() { }

        public BaseCamera(DefaultSetting _defaultSetting)
        {
            defaultSetting = _defaultSetting;
            // userData is read from GlobalData once; the timer intervals below come from it.
            userData = GlobalData.userData;
            // Each timer only adds its calibration type to measureTypes. InnerCalib or
            // CalibrateAction does the actual work later.
            blackTimer.Elapsed += OnTimer_Black;
            whiteTimer.Elapsed += OnTimer_White;
            innerWhiteTimer.Elapsed += OnTimer_InnerWhite;
            // Timers start at once, so requests can pile up in measureTypes before any device is
            // connected. InnerCalib leaves them alone until the camera and LED are connected.
            blackTimer.Interval = userData.BlackTime;
            blackTimer.Start();
            whiteTimer.Interval = userData.WhiteTime;
            whiteTimer.Start();
            innerWhiteTimer.Interval = userData.InnerWhiteTime;
            innerWhiteTimer.Start();
        }

        /// <summary>
        /// 连接相机
        /// </summary>
        /// <returns></returns>
        public virtual string OpenCamera()
        {
            // Any running preview or grab is stopped first, and the status is set to Stopped even
            // when StopCamera reported an error.
            StopCamera();
            deviceStatus = DeviceStatus.Stopped;
            if (defaultSetting.EnableLaser)
            {
                // With the laser check enabled, the stage code gets IsLaserPositionRight as its
                // check; otherwise the check is cleared.
                XYMotor.laserFunc = IsLaserPositionRight;
            }
            else
            {
                XYMotor.laserFunc = null;
            }
            // The base version opens nothing and returns an empty error string.
            return string.Empty;
        }

        /// <summary>
        /// 关闭相机
        /// </summary>
        public virtual void CloseCamera()
        {
            // None, not Stopped, marks a closed device. The motors are halted and the LED switched
            // off before the worker threads are stopped.
            deviceStatus = DeviceStatus.None;
            XYMotor.StopMotors();
            lEDControl?.CloseLed(1);
            lEDControl?.DisconnectMotor();
            CloseThread();
        }

        /// <summary>
        /// 关闭线程
        /// </summary>
        private void CloseThread()
        {
            // Worker threads get up to 3 s each to see Exit and finish before Abort is called. The
            // join runs on a separate thread, and the caller blocks until it has finished.
            if (!Exit)
            {
                // Exit is raised before any join, so each loop sees it at its next check.
                Exit = true;
                Thread closeThread = new Thread(() =>
                {
                    if (divThread != null)
                    {
                        divThread.Join(3000);
                        divThread.Abort();
                    }
                    if (saveThread != null)
                    {
                        saveThread.Join(3000);
                        saveThread.Abort();
                    }
                    if (calibThread.Count > 0)
                    {
                        for (int i = 0; i < calibThread.Count; i++)
                        {
                            calibThread[i].Join(3000);
                            calibThread[i].Abort();
                        }
                    }
                    if (innerWhiteThread != null && innerWhiteThread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        innerWhiteThread.Join(3000);
                        innerWhiteThread.Abort();
                    }
                    if (displayThread != null)
                    {
                        displayThread.Join(3000);
                        displayThread.Abort();
                    }
                });
                closeThread.Start();
                closeThread.Join();
            }
        }

        /// <summary>
        /// 开启线程
        /// </summary>
        private void OpenThread()
        {
            // Stops any earlier set of workers first, so their fields can be replaced.
            CloseThread();

            // Cleared before the workers start, otherwise their loops would end at once.
            Exit = false;

            displayThread = new Thread(DisplayImage);
            displayThread.Start();

            divThread = new Thread(CalcDiv);
            divThread.Start();

            saveThread = new Thread(SaveTemp);
            saveThread.Start();

            // The old calibration threads were already joined or aborted by CloseThread, so both
            // lists start fresh.
            calibThread.Clear();
            calibAutoResetEvent.Clear();
            // Two calibration workers are created, each given its index as the thread start
            // argument, with an unset event each.
            for (int i = 0; i < 2; i++)
            {
                calibAutoResetEvent.Add(new AutoResetEvent(false));

                calibThread.Add(new Thread(CalibrateDivData));

                calibThread[i].Start(i);// 开启线程

            }
            // Gives the token to calibration thread 0 first. Thread 1 waits until thread 0 passes
            // it on.
            calibAutoResetEvent[0].Set();

            // The inner-white thread is started once; a thread still running from an earlier call
            // carries on, so only one of them serves the calibration queue.
            if (innerWhiteThread == null || !innerWhiteThread.IsAlive)
            {
                innerWhiteThread = new Thread(InnerCalib);
                innerWhiteThread.Start();
            }
        }

        public XYMotor xMotor
        {
            get
            {
                // The first motor in the list stands for the X axis; null when no motor is known,
                // which CalcArea's continuous branch and GrabedOneFrameData's HighQuality branch
                // rely on being non-null.
                if (ModbusHelper.MotorList.Count != 0)
                {
                    return ModbusHelper.MotorList.First();
                }
                return null;
            }
        }

        public abstract string StartGrab();

        public abstract void StopGrab();

        public abstract string SetCamera();

        public abstract string SetFloatValue(string name, float value);

        public abstract float GetFloatValue(string name);

        public abstract string GetCameraProperty(CameraProperty cameraProperty);

        public bool IsLEDConnect
        {
            get
            {
                // False when there is no LED controller object.
                if (lEDControl == null)
                {
                    return false;
                }
                return lEDControl.IsConnected;
            }
        }

        #region 测量操作

        /// <summary>
        /// 开始预览
        /// </summary>
        public string StartPreview()
        {
            // A dark-current preview needs the light off, so the LED is switched off and the code
            // waits 1 s; other runs switch it on under automatic LED control and also wait 1 s
            // before grabbing.
            if (MeasureType == MeasureType.DarkCurrent && defaultSetting.ledControl)
            {
                lEDControl.CloseLed(1);
                Thread.Sleep(1000);
            }
            else
            {
                if (defaultSetting.ledControl && !defaultSetting.ledManual)
                {
                    // A failed switch-on returns a localized error and no grab is started.
                    if (lEDControl == null || !lEDControl.OpenLed(1))
                    {
                        return ExFun.ToLanguage("key_turn_on_the_light_fail");
                    }
                    Thread.Sleep(1000);
                }
            }

            // The result of StartGrab is returned as the preview error, empty on success.
            return StartGrab();
        }

        /// <summary>
        /// 结束预览
        /// </summary>
        public void StopCamera()
        {
            try
            {
                // Order matters: preview updates freeze, status goes to Stopped so incoming frames
                // are dropped, the motors halt, and only then does the grab stop.
                previewHdr?.StopUpdate();
                deviceStatus = DeviceStatus.Stopped;
                XYMotor.StopMotors();
                StopGrab();
                // A recording still holding frames is flushed; null asks SaveRecordData for a
                // final write.
                if (MeasureType == MeasureType.Record && recordData.Count > 0)
                {
                    SaveRecordData(null);
                }
                // The light is switched off only when the software controls it.
                if (defaultSetting.ledControl && !defaultSetting.ledManual)
                {
                    lEDControl?.CloseLed(1);
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through GrabException and not thrown to the caller.
                GrabException?.Invoke(ex, ex.Message);
            }
        }

        /// <summary>
        /// 开始测量
        /// </summary>
        public string StartMeasure()
        {
            string error = string.Empty;
            try
            {
                // Marked Running before positioning; any error at ret calls StopCamera, which sets
                // Stopped again.
                deviceStatus = DeviceStatus.Running;
                if (defaultSetting.ledControl)
                {
                    // The inner-white motor is moved to maxInnerWhitePos before the stage moves.
                    error = lEDControl.InnerWhite(defaultSetting.maxInnerWhitePos);
                    if (!string.IsNullOrEmpty(error))
                    {
                        goto ret;
                    }
                }
                ActionStarted?.Invoke(MeasureType.None, ExFun.ToLanguage("key_initializing"));
                // false skips the trip to the sample position and the placement question.
                error = Move2MeasurePosition(false, MeasureType);
                ActionCompleted?.Invoke(MeasureType.None);
                // An emergency stop ends the start quietly: error stays empty, so StopCamera is
                // not called.
                if (!string.IsNullOrEmpty(error) || XYMotor.IsEmergencyStop)
                {
                    goto ret;
                }
                // A run of type None only positions the stage and returns with no error.
                if (MeasureType == MeasureType.None)
                {
                    goto ret;
                }
                ActionStarted?.Invoke(MeasureType, ExFun.ToLanguage("key_measuring"));
                // Measurement runs load the sorted grey-board tables that CalibrateData
                // interpolates in.
                if (MeasureType == MeasureType.Measure || MeasureType == MeasureType.VerifyMeasure)
                {
                    GetCalibrateBoard(userData.testMode);
                }
                if (defaultSetting.ledControl && !defaultSetting.ledManual)
                {
                    if (!lEDControl.OpenLed(1))
                    {
                        error = ExFun.ToLanguage("key_turn_on_the_light_fail");
                        goto ret;
                    }

                    // SCI closes the paddle and SCE opens it; InnerWhiteCalibrate makes the same
                    // choice.
                    if (userData.testMode == EnumTestMode.SCI)
                    {
                        if (!lEDControl.CloseMotor(1))
                        {
                            error = ExFun.ToLanguage("key_paddle movement failed");
                            goto ret;
                        }
                    }
                    else
                    {
                        if (!lEDControl.OpenMotor(1))
                        {
                            error = ExFun.ToLanguage("key_paddle movement failed");
                            goto ret;
                        }
                    }
                }
                // Each motor gets its measuring speed here; positioning before this used its reset
                // speed.
                foreach (var item in ModbusHelper.MotorList)
                {
                    error = XYMotor.SetTargetSpeed(item.MotorAdress, item.targetSpeed);
                    if (!string.IsNullOrEmpty(error))
                    {
                        goto ret;
                    }
                }
                // HighQuality mode starts the continuous X sweep, and the grab begins from the
                // motor-moving event. Black calibration and the step modes start grabbing at once.
                if (testSpeed == EnumTestSpeed.HighQuality && MeasureType != MeasureType.BlackCalibrate)
                {
                    error = XYMotor.MotorMoveRef2(1, true, endX - startX);
                }
                else
                {
                    StartGrab();
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            // Every path ends here; a non-empty error stops the camera and is returned.
            ret:
            if (!string.IsNullOrEmpty(error))
            {
                StopCamera();
            }
            return error;
        }

        /// <summary>
        /// 开始测量
        /// </summary>
        /// <param name="type"></param>
        public async Task<string> StartCalibrate(MeasureType type)
        {
            // Connects first when the camera, the LED controller or the motor link is missing; a
            // connection error is returned unchanged.
            if (!IsCameraConnect || !IsLEDConnect || ModbusHelper.IsConnected == false)
            {
                var error = await ConnectDevice();
                if (!string.IsNullOrEmpty(error))
                {
                    return error;
                }
            }
            // Flag 86 means the LED controller holds device identity. The user is asked to confirm
            // when its serial or original number differs from the configuration. Answering No
            // cancels without an error.
            if (lEDControl.deviceInfo.Flag == 86)
            {
                // Trim(new char[1]) trims NUL characters, so a serial padded with zero bytes
                // compares equal to the configured string.
                if (Encoding.Default.GetString(lEDControl.deviceInfo.InstrumentSerial).Trim(new char[1]) != GlobalData.defaultSetting.InstrumentSerial)
                {
                    if (MessageBox.Show(ExFun.ToLanguage("key_this_calibration_number_whith_configuration_different"), ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return string.Empty;
                    }
                }
                else if (Encoding.Default.GetString(lEDControl.deviceInfo.OriginalNum).Trim(new char[1]) != GlobalData.defaultSetting.OriginalNum)
                {
                    if (MessageBox.Show(ExFun.ToLanguage("key_this_calibration_number_whith_configuration_different"), ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return string.Empty;
                    }
                }
            }
            // Preparation and start run on the thread pool; the measurement data and bitmap
            // outputs of InitMeasureData are discarded here.
            return await Task.Run(() =>
            {
                var error = InitMeasureData(type, out var _, out Bitmap _);
                if (!string.IsNullOrEmpty(error))
                {
                    return error;
                }
                return StartMeasure();
            });
        }

        protected void OnConnectionLost(object sender, EventArgs e)
        {
            // The device is closed before listeners hear about the lost connection.
            CloseCamera();
            ConnectionLost?.Invoke(sender, e);
        }

        protected void OnCameraOpened(object sender, EventArgs e)
        {
            CameraOpened?.Invoke(sender, e);
        }

        protected void OnCameraClosed(object sender, EventArgs e)
        {
            // The LED motor link is dropped before the notification and the preview header cleared
            // after it.
            lEDControl?.DisconnectMotor();
            CameraClosed?.Invoke(sender, e);
            previewHdr?.Clear();
        }

        protected void OnGrabStoped(object sender, GrabStopEventArgs e)
        {
            // Runs on the thread pool so the grab-stopped callback returns at once; WaitThread
            // inside can block for a long time.
            Task.Run(() =>
            {
                // Waits for the pipeline to drain before stopping the threads and closing the
                // file, so queued frames are written and counted.
                WaitThread();
                CloseThread();
                saveFileStream?.Close();
                saveFileStream = null;
                Console.WriteLine($"保存队列剩余数据：{sSaveDataList.Count},已保存数据：{saveDataLength}");
                Console.WriteLine($"采集队列剩余数据：{sDataList.Count},已计算采集数据：{sDataLength}");
                // deviceStatus is still what the run left it when GrabCompleted runs, which lets
                // it tell a finished run from one stopped through StopCamera; it is set to Stopped
                // only afterwards.
                GrabCompleted(MeasureType);
                // The preview maps the temp file again, using the line count from the header the
                // save thread wrote last.
                var lastHdr = EnviHelper.ReadHeader(GlobalData.TempPath + "\\Temp.hdr");
                previewHdr.lines = lastHdr.lines;
                previewHdr.InitMemoryMappedFile($"{GlobalData.TempPath}\\Temp.spe");
                deviceStatus = DeviceStatus.Stopped;
                GrabStopped?.Invoke(null, null);
                ActionCompleted?.Invoke(MeasureType);
                // A preview run closes the loading form; other runs close the progress form.
                if (MeasureType == MeasureType.None)
                {
                    FormShowHelper.CloseLoadingForm();
                }
                else
                {
                    GlobalData.HideProgressForm();
                }
                GC.Collect();
            });
        }

        protected void OnTimer_Black(object sender, ElapsedEventArgs e)
        {
            // The interval is read again on every tick, so a changed BlackTime takes effect from
            // the next period.
            blackTimer.Interval = userData.BlackTime;
            if (!measureTypes.Contains(MeasureType.BlackCalibrate))
            {
                measureTypes.Add(MeasureType.BlackCalibrate);
            }
        }

        protected void OnTimer_White(object sender, ElapsedEventArgs e)
        {
            // Same as the black handler: the interval follows the current WhiteTime.
            whiteTimer.Interval = userData.WhiteTime;

            if (!measureTypes.Contains(MeasureType.WhiteCalibrate))
            {
                measureTypes.Add(MeasureType.WhiteCalibrate);
            }
        }

        protected void OnTimer_InnerWhite(object sender, ElapsedEventArgs e)
        {
            // Unlike the other two handlers, this one keeps the current interval.
            if (!measureTypes.Contains(MeasureType.InnerWhiteCalibrate1))
            {
                measureTypes.Add(MeasureType.InnerWhiteCalibrate1);
            }
        }

        protected void OnGrabStarted(object sender, EventArgs e)
        {
            // The frame-rate window starts with the grab, so the first rate covers only this run.
            stopwatch.Restart();
            GrabStarted?.Invoke(sender, e);
            var text = string.Empty;
            if (MeasureType == MeasureType.Measure)
            {
                text = ExFun.ToLanguage("key_measuring");
            }
            else if (MeasureType == MeasureType.FitCalibrate)
            {
                text = ExFun.ToLanguage("key_calibration_measure");
            }
            else if (MeasureType == MeasureType.VerifyMeasure)
            {
                text = ExFun.ToLanguage("key_verifying_measure");
            }
            else if (MeasureType == MeasureType.WhiteCalibrate || MeasureType == MeasureType.AvgWhiteCalibrate)
            {
                text = ExFun.ToLanguage("key_white_calibrate");
            }
            else if (MeasureType == MeasureType.BlackCalibrate)
            {
                text = ExFun.ToLanguage("key_black_calibrate");
            }
            else if (MeasureType == MeasureType.InnerWhiteCalibrate0 || MeasureType == MeasureType.InnerWhiteCalibrate1)
            {
                text = ExFun.ToLanguage("key_internal_calibration");
            }
            else if (MeasureType == MeasureType.WhiteBalanceCalibrate)
            {
                text = ExFun.ToLanguage("key_white_balance_calibrating");
            }
            else if (MeasureType == MeasureType.DarkCurrent)
            {
                text = ExFun.ToLanguage("key_dark_measuring");
            }
            if (!string.IsNullOrEmpty(text))
            {
                // The progress form gets totalCount as its total; types without a status text show
                // no form.
                GlobalData.ShowProgressForm(text, totalCount);
            }
            ActionStarted?.Invoke(MeasureType, text);
        }
        #endregion

        #region 位置控制

        public void OnMotorMoveChanged(bool status)
        {
            // true means the X motor has started a sweep, false that it has stopped.
            if (status)
            {
                // The first strip starts the camera; later strips reuse the grab that is already
                // running.
                if (currentArea == 0)
                {
                    StartGrab();
                }
                else
                {
                    // Counters are reset for each new strip while grabbing continues. Frames are
                    // not re-triggered; only the first area starts the grab.
                    isReading = false;
                    grabedCount = 0;
                    grabedFrame = 0;
                    grabedAllFrame = 0;
                }
            }
            else
            {
                // This handles the HighQuality motor-stopped event. The grab ends after the last
                // area. Otherwise the stage steps to the next Y strip and starts another X sweep
                // over the same length.
                if (currentArea + 1 >= areaCount)
                {
                    StopGrab();
                    return;
                }
                else
                {
                    // Nudges the X start by 0.1 on each new strip. This also shortens each later
                    // sweep, because the sweep length is endX minus startX.
                    startX += 0.1f;
                    // A stop while preparing the next strip ends the sequence without moving.
                    if (deviceStatus == DeviceStatus.Stopped)
                    {
                        return;
                    }
                    // Motor address 1 is the X axis and address 2 the Y axis; a missing motor
                    // keeps its target.
                    var motor = ModbusHelper.MotorList.FirstOrDefault(m => m.MotorAdress == 1);
                    if (motor != null)
                    {
                        motor.dstPosition = startX;
                    }
                    motor = ModbusHelper.MotorList.FirstOrDefault(m => m.MotorAdress == 2);
                    if (motor != null)
                    {
                        // Y target of the next strip is startY + singleTestHeight × (currentArea +
                        // 1). With startY 5, strip height 10 and currentArea 0 the target is 15.
                        motor.dstPosition = startY + singleTestHeight * (currentArea + 1);
                    }
                    var error = XYMotor.MotorsMoveTo();
                    if (!string.IsNullOrEmpty(error))
                    {
                        StopGrab();
                        GrabException?.Invoke(null, error);
                    }
                    LocationChanged?.Invoke(MotorPositionX, MotorPositionY);
                }
                // Waits until the pipeline is idle before the strip index advances and the next
                // sweep begins.
                WaitThread();
                currentArea++;
                if (deviceStatus == DeviceStatus.Stopped)
                {
                    return;
                }
                // The sweep length is endX − startX, using the nudged startX.
                var error2 = XYMotor.MotorMoveRef2(1, true, endX - startX);
                LocationChanged?.Invoke(MotorPositionX, MotorPositionY);
                if (!string.IsNullOrEmpty(error2))
                {
                    StopGrab();
                    GrabException?.Invoke(null, error2);
                }
            }
        }
        #endregion

        #region 计算

        /// <summary>
        /// 显示图片
        /// </summary>
        protected void DisplayImage()
        {
            // Redraws the preview every 50 ms while the device is Running; in any other state the
            // loop only sleeps.
            while (!Exit)
            {
                if (deviceStatus == DeviceStatus.Running)
                {
                    PreviewImage();
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Reads the frame as 16-bit samples and divides each by the white reference at the same
        /// position, then scales by the global factor or the row multiplier. A count of 3000 over a
        /// reference of 1500 with factor 50 gives 100. Returns null without reference data; in any
        /// other mode the result stays all zero.
        /// </summary>
        public unsafe float[] WhiteBalanceCal(byte[] sData)
        {
            if (userData.WhiteBlanceLineData == null || userData.WhiteBlanceLineData.Data == null)
            {
                return null;
            }
            var total = baslerWidth * baslerHeight;
            float[] dataBy = new float[total]; // 转换后的数据
            fixed (byte* buffer = sData)
            fixed (float* whiteBalanceData = userData.WhiteBlanceLineData.Data)
            fixed (float* pDataby = dataBy)
            {
                ushort* pbuffer = (ushort*)buffer;
                float* pDataBuffer = pDataby;
                float* pWhiteBalanceData = whiteBalanceData;
                // In WhiteBalanceFactor mode each pixel is divided by its white reference and scaled
                // by a global factor. In WhiteCalibData mode the multiplier changes per sensor row,
                // and WhiteCalibData holds one value per row.
                if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
                {
                    var factor = defaultSetting.whiteBalanceFactor;
                    for (int i = 0; i < total; i++)
                    {
                        *pDataBuffer = *pbuffer / *pWhiteBalanceData * factor;
                        pWhiteBalanceData++;
                        pDataBuffer++;
                        pbuffer++;
                    }
                }
                else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData)
                {
                    fixed (float* whiteCalibData = WhiteCalibData)
                    {
                        float* pCalibData = whiteCalibData;
                        for (int i = 0; i < baslerHeight; i++)
                        {
                            for (int j = 0; j < baslerWidth; j++)
                            {
                                *pDataBuffer = *pbuffer / *pWhiteBalanceData * *pCalibData;
                                pWhiteBalanceData++;
                                pDataBuffer++;
                                pbuffer++;
                            }
                            pCalibData++;
                        }
                    }
                }
            }
            return dataBy;
        }
        public unsafe float[] WhiteBalanceAreaCal(byte[] sData)
        {
            // Needs exactly one reflex coefficient per band; otherwise returns null and the caller
            // draws nothing.
            if (userData.ReflexAdjustData == null || userData.ReflexAdjustData.Length != baslerHeight)
            {
                return null;
            }
            var total = baslerWidth * baslerHeight;
            float[] whiteBalanceDatas = new float[baslerHeight * baslerWidth];
            for (int i = 0; i < baslerHeight; i++)
            {
                for (int j = 0; j < baslerWidth; j++)
                {
                    // The per-row reflex coefficient is expanded into a full-frame array, so the
                    // same division loop can be reused.
                    whiteBalanceDatas[i * baslerWidth + j] = userData.ReflexAdjustData[i];
                }
            }
            float[] dataBy = new float[total]; // 转换后的数据
            fixed (byte* buffer = sData)
            fixed (float* whiteBalanceData = whiteBalanceDatas)
            fixed (float* pdataby = dataBy)
            {
                ushort* pbuffer = (ushort*)buffer;
                float* pdataBuffer = pdataby;
                float* pWhiteBalanceData = whiteBalanceData;
                if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
                {
                    var factor = defaultSetting.whiteBalanceFactor;
                    for (int i = 0; i < total; i++)
                    {
                        *pdataBuffer = *pbuffer / *pWhiteBalanceData * factor;
                        pWhiteBalanceData++;
                        pdataBuffer++;
                        pbuffer++;
                    }
                }
                else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData)
                {
                    fixed (float* whiteCalibData = WhiteCalibData)
                    {
                        float* pCalibData = whiteCalibData;
                        for (int i = 0; i < baslerHeight; i++)
                        {
                            for (int j = 0; j < baslerWidth; j++)
                            {
                                *pdataBuffer = *pbuffer / *pWhiteBalanceData * *pCalibData;
                                pWhiteBalanceData++;
                                pdataBuffer++;
                                pbuffer++;
                            }
                            pCalibData++;
                        }
                    }
                }
            }
            return dataBy;
        }
        public float[] WhiteBalanceCal(float[] sData)
        {
            // Float overload of the line correction, with the same arithmetic through array
            // indices instead of pointers.
            var total = baslerWidth * baslerHeight;
            float[] dataBy = new float[total]; // 转换后的数据
            if (userData.WhiteBlanceLineData == null || userData.WhiteBlanceLineData.Data == null)
            {
                return null;
            }
            if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
            {
                for (int i = 0; i < total; i++)
                {
                    dataBy[i] = sData[i] / userData.WhiteBlanceLineData.Data[i] * defaultSetting.whiteBalanceFactor;
                }
            }
            else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData)
            {
                for (int i = 0; i < baslerHeight; i++)
                {
                    for (int j = 0; j < baslerWidth; j++)
                    {
                        dataBy[i * baslerWidth + j] = sData[i * baslerWidth + j] / userData.WhiteBlanceLineData.Data[i * baslerWidth + j] * WhiteCalibData[i];
                    }
                }
            }
            return dataBy;
        }
        /// <summary>
        /// displayedIndex selects which stored face is the reference, so line n of a scan is
        /// divided by face n.
        /// </summary>
        public float[] WhiteBalanceFaceCal(float[] sData, int displayedIndex)
        {
            var total = baslerWidth * baslerHeight;
            float[] dataBy = new float[total]; // 转换后的数据
            if (userData.WhiteBalanceFaceData == null || userData.WhiteBalanceFaceData.Data == null)
            {
                return null;
            }
            // Returns null when the frame index is beyond the number of stored white-balance
            // faces.
            if (displayedIndex > userData.WhiteBalanceFaceData.Data.Count - 1)
            {
                return null;
            }
            if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
            {
                for (int i = 0; i < total; i++)
                {
                    dataBy[i] = sData[i] / userData.WhiteBalanceFaceData.Data[displayedIndex][i] * defaultSetting.whiteBalanceFactor;
                }
            }
            else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData)
            {
                for (int i = 0; i < baslerHeight; i++)
                {
                    for (int j = 0; j < baslerWidth; j++)
                    {
                        dataBy[i * baslerWidth + j] = sData[i * baslerWidth + j] / userData.WhiteBalanceFaceData.Data[displayedIndex][i * baslerWidth + j] * WhiteCalibData[i];
                    }
                }
            }
            return dataBy;
        }

        public float[] WhiteBalanceAreaCal(float[] sData)
        {
            var total = baslerWidth * baslerHeight;
            float[] dataBy = new float[total]; // 转换后的数据
            // Same one-coefficient-per-band rule as the byte overload.
            if (userData.ReflexAdjustData == null || userData.ReflexAdjustData.Length != baslerHeight)
            {
                return null;
            }
            float[] whiteBalanceData = new float[baslerHeight * baslerWidth];
            for (int i = 0; i < baslerHeight; i++)
            {
                for (int j = 0; j < baslerWidth; j++)
                {
                    whiteBalanceData[i * baslerWidth + j] = userData.ReflexAdjustData[i];
                }
            }
            if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteBalanceFactor)
            {
                for (int i = 0; i < total; i++)
                {
                    dataBy[i] = sData[i] / whiteBalanceData[i] * defaultSetting.whiteBalanceFactor;
                }
            }
            else if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData)
            {
                for (int i = 0; i < baslerHeight; i++)
                {
                    for (int j = 0; j < baslerWidth; j++)
                    {
                        dataBy[i * baslerWidth + j] = sData[i * baslerWidth + j] / whiteBalanceData[i * baslerWidth + j] * WhiteCalibData[i];
                    }
                }
            }
            return dataBy;
        }

        public unsafe byte[] LensAdjust(byte[] sData, int displayedIndex, bool enableLensAdjust, LensCalibrationCoefficient lensCalibrationCoefficient, EnumLensAdjustMode mode)
        {
            // Disabled correction returns the input untouched; otherwise the same array is scaled
            // in place and returned.
            if (!enableLensAdjust)
            {
                return sData;
            }

            fixed (byte* buffer = sData)
            {
                // A missing coefficient set throws; the div loop's catch reports it and stops the
                // grab.
                if (lensCalibrationCoefficient == null)
                {
                    throw new Exception("镜头校正数据为空，请重新导入");
                }
                ushort* pBuffer = (ushort*)buffer;
                // Coefficient tables can have a different resolution from the frame. Each row uses
                // the nearest stored band, and each column is scaled by samples / width. For
                // example, 512 samples over 1024 columns gives a ratio of 0.5.
                var ratio_band = (float)lensCalibrationCoefficient.Bands / baslerHeight;
                float ratio_sample = (float)lensCalibrationCoefficient.Samples / baslerWidth;
                int band;
                if (mode == EnumLensAdjustMode.Curve)
                {
                    if (lensCalibrationCoefficient.Value.Count == 0)
                    {
                        throw new Exception("镜头校正线数据为空，请重新导入");
                    }

                    for (int i = 0; i < baslerHeight; i++)
                    {
                        // Picks the stored band key nearest to row × ratio. With 512 bands stored
                        // for 256 rows the ratio is 2, so row 10 takes key 20 or the key closest
                        // to it.
                        band = lensCalibrationCoefficient.Value.Keys.OrderBy(j => Math.Abs(j - i * ratio_band)).First();
                        var sampleValue = lensCalibrationCoefficient.Value[band];
                        int length = sampleValue.Length;
                        for (int j = 0; j < baslerWidth; j++)
                        {
                            // Convert.ToInt32 rounds to the nearest integer, halves to even: with
                            // ratio 0.5, column 3 gives 1.5 and then 2, column 5 gives 2.5 and
                            // then 2. The result is capped at the last coefficient.
                            int sampleIndex = Math.Min(Convert.ToInt32(j * ratio_sample), length - 1);
                            (pBuffer + i * baslerWidth)[j] = (ushort)((pBuffer + i * baslerWidth)[j] * sampleValue[sampleIndex]);
                        }
                    }
                }
                else if (mode == EnumLensAdjustMode.Surface)
                {
                    if (lensCalibrationCoefficient.SurfaceValue.Count == 0)
                    {
                        throw new Exception("镜头校正面数据为空，请重新导入");
                    }

                    for (int i = 0; i < baslerHeight; i++)
                    {
                        band = lensCalibrationCoefficient.SurfaceValue.Keys.OrderBy(j => Math.Abs(j - i * ratio_band)).First();
                        var sampleValues = lensCalibrationCoefficient.SurfaceValue[band];
                        // The face index is clamped to the last stored face, so lines beyond the
                        // table reuse it.
                        var displayedIndex2 = Math.Min(sampleValues.GetLength(0) - 1, displayedIndex);
                        var maxSample = sampleValues[displayedIndex2].Length - 1;
                        for (int j = 0; j < baslerWidth; j++)
                        {
                            var sampleIndex = Convert.ToInt32(j * ratio_sample);
                            // The surface mode clamps the sample index to the last coefficient.
                            sampleIndex = sampleIndex > maxSample ? maxSample : sampleIndex;
                            (pBuffer + i * baslerWidth)[j] = (ushort)((pBuffer + i * baslerWidth)[j] * sampleValues[displayedIndex2][sampleIndex]);
                        }
                    }
                }
            }
            return sData;
        }

        /// <summary>
        /// 暗噪校正
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="darkCurrentData"></param>
        public unsafe void DarkCurrentCal(byte[] sData, float[] darkCurrentData)
        {
            if (darkCurrentData == null)
            {
                return;
            }
            var total = baslerWidth * baslerHeight;
            // A dark frame of another size is ignored and the frame is left uncorrected.
            if (darkCurrentData.Length != total)
            {
                return;
            }
            fixed (byte* buffer = sData)
            {
                ushort* pBuffer = (ushort*)buffer;
                for (int i = 0; i < total; i++)
                {
                    // Subtraction is done in int and clamped at 0, so a pixel darker than the dark
                    // frame does not wrap around to a large ushort value.
                    var data = (int)(pBuffer[i] - darkCurrentData[i]);
                    pBuffer[i] = (ushort)(data > 0 ? data : 0);
                }
            }
        }

        private unsafe float[] Tofloat(byte[] sData, int width, int height)
        {
            // Widens each 16-bit sample of the frame to float, in the machine's byte order.
            int num = width * height;
            float[] dataWavelengths = new float[num];
            fixed (byte* buffer = sData)
            fixed (float* buffer2 = dataWavelengths)
            {
                ushort* pBuffer = (ushort*)buffer;
                float* pBuffer2 = buffer2;
                for (int i = 0; i < num; i++)
                {
                    *pBuffer2 = *pBuffer;
                    pBuffer++;
                    pBuffer2++;
                }
            }
            return dataWavelengths;
        }

        private unsafe ushort[] ToUshort(byte[] sData, int width, int height)
        {
            // Copies the frame's 16-bit samples into a new ushort array of width × height.
            int num = width * height;
            ushort[] dataWavelengths = new ushort[num];
            fixed (byte* buffer = sData)
            fixed (ushort* dataBuffer = dataWavelengths)
            {
                ushort* pBuffer2 = dataBuffer;
                ushort* pBuffer = (ushort*)buffer;
                for (int i = 0; i < num; i++)
                {
                    *pBuffer2 = *pBuffer;
                    pBuffer++;
                    pBuffer2++;
                }
            }
            return dataWavelengths;
        }

        /// <summary>
        /// 计算Div
        /// </summary>
        /// <param name="sData"></param>
        private void CalcDiv(byte[] sData, int displayedIndex)
        {
            // Per-frame work on the div thread. displayedIndex is the ring slot, used as the
            // preview column and, in face mode, as the white-balance face index.
            float[][] divData = null;
            float[] dataBy = null;
            ushort[] dataByUshort = null;
            try
            {
                if (MeasureType == MeasureType.WhiteBalanceCalibrate || MeasureType == MeasureType.DarkCurrent)
                {
                    dataBy = Tofloat(sData, baslerWidth, baslerHeight);
                    dataByUshort = ToUshort(sData, baslerWidth, baslerHeight);
                    // The list keeps the last singleWidth frames; the oldest are dropped first.
                    while (previewFloatData.Count >= singleWidth)
                    {
                        previewFloatData.RemoveAt(0);
                    }
                    previewFloatData.Add(dataBy);
                    // Reference runs draw the raw frame and skip every other step.
                    CopyToBuffer(sData, displayedIndex);
                    goto ret;
                }
                else if (MeasureType == MeasureType.WhiteBalanceFaceCalibrate)
                {
                    dataByUshort = ToUshort(sData, baslerWidth, baslerHeight);
                    while (previewUshortData.Count >= singleWidth)
                    {
                        previewUshortData.RemoveAt(0);
                    }
                    previewUshortData.Add(dataByUshort);
                    CopyToBuffer(sData, displayedIndex);
                    goto ret;
                }
                else if (MeasureType == MeasureType.None || MeasureType == MeasureType.CameraMeasure
                    || MeasureType == MeasureType.CameraMeasureWhithAutoExposure)
                {
                    // Preview and camera runs with white balance on need the matching reference
                    // data, and without it the run is stopped with a request to calibrate first.
                    // With white balance off these runs fall through to the raw preview below.
                    if (defaultSetting.EnableWhiteBalance)
                    {
                        if (defaultSetting.EnableDarkCurrent)
                        {
                            if (userData.darkCurrentData == null || userData.darkCurrentData.Data == null)
                            {
                                StopCamera();
                                GrabException?.Invoke(null, ExFun.ToLanguage("key_calibrate_the_dark_first"));
                                return;
                            }
                        }
                        if (defaultSetting.AdjustType == EnumAdjustType.Line)
                        {
                            if (userData.WhiteBlanceLineData == null)
                            {
                                StopCamera();
                                GrabException?.Invoke(null, ExFun.ToLanguage("key_calibrate_the_white_balance_first"));
                                return;
                            }
                        }
                        else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                        {
                            if (userData.WhiteBalanceFaceData == null)
                            {
                                StopCamera();
                                GrabException?.Invoke(null, ExFun.ToLanguage("key_calibrate_the_white_balance_first"));
                                return;
                            }
                        }
                        else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                        {
                            if (userData.ReflexAdjustData == null)
                            {
                                StopCamera();
                                GrabException?.Invoke(null, ExFun.ToLanguage("key_calibrate_the_white_balance_first"));
                                return;
                            }
                        }
                        if (defaultSetting.AdjustType == EnumAdjustType.Line)
                        {
                            dataBy = WhiteBalanceCal(sData);
                        }
                        else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                        {
                            dataBy = WhiteBalanceFaceCal(Tofloat(sData, baslerWidth, baslerHeight), displayedIndex);
                        }
                        else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                        {
                            dataBy = WhiteBalanceAreaCal(sData);
                        }
                        // With CIE RGB on, the balanced frame becomes 31-band spectra that the
                        // calibration threads colour; otherwise the balanced values are drawn
                        // directly.
                        if (defaultSetting.EnableCIERgb)
                        {
                            divData = defaultSetting.ToFloat31(dataBy, baslerWidth, baslerHeight);
                            lock (divList)
                            {
                                divList.Enqueue(divData);
                            }
                        }
                        else
                        {
                            CopyToBuffer(dataBy, displayedIndex);
                        }
                        goto ret;
                    }

                }
                // Calibration runs keep every div frame for averaging and still draw the raw
                // frame.
                if (MeasureType == MeasureType.FitCalibrate || MeasureType == MeasureType.BlackCalibrate
                    || MeasureType == MeasureType.WhiteCalibrate || MeasureType == MeasureType.InnerWhiteCalibrate0
                    || MeasureType == MeasureType.InnerWhiteCalibrate1 || MeasureType == MeasureType.AvgWhiteCalibrate)
                {
                    if (defaultSetting.calcDivType == EnumCalcDivMode.WaveCenter)
                    {
                        divData = defaultSetting.DivCenterWave(sData, baslerWidth, baslerHeight);
                    }
                    else if (defaultSetting.calcDivType == EnumCalcDivMode.Weight)
                    {
                        divData = defaultSetting.DivWeightCoe(sData, baslerWidth, baslerHeight);
                    }
                    else
                    {
                        divData = defaultSetting.DivHalfWaveWeight(sData, baslerWidth, baslerHeight, defaultSetting.halfWaveOffset, defaultSetting.halfWaveTotalOffset);
                    }
                    DivDataList.Add(divData);
                }
                else if (MeasureType == MeasureType.Measure || MeasureType == MeasureType.VerifyMeasure)
                {
                    // Measurement frames go to the calibration threads, which calibrate and colour
                    // them.
                    if (defaultSetting.calcDivType == EnumCalcDivMode.WaveCenter)
                    {
                        divData = defaultSetting.DivCenterWave(sData, baslerWidth, baslerHeight);
                    }
                    else if (defaultSetting.calcDivType == EnumCalcDivMode.Weight)
                    {
                        divData = defaultSetting.DivWeightCoe(sData, baslerWidth, baslerHeight);
                    }
                    else
                    {
                        divData = defaultSetting.DivHalfWaveWeight(sData, baslerWidth, baslerHeight, defaultSetting.halfWaveOffset, defaultSetting.halfWaveTotalOffset);
                    }
                    lock (divList)
                    {
                        divList.Enqueue(divData);
                    }
                }
                CopyToBuffer(sData, displayedIndex);
            ret:
                ;
            }
            catch (Exception e)
            {
                // An error ends the grab; the origin image and GrabShortData still run for this
                // frame.
                StopGrab();
                GrabException?.Invoke(e, e.Message);
            }
            // The origin view is redrawn for every frame, under the bitmap's own lock.
            if (previewOriginBmp != null)
            {
                lock (previewOriginBmp)
                {
                    ShowOriginImage(sData);
                }
            }
            GrabShortData?.Invoke(sData, divData, dataBy);
        }

        /// <summary>
        /// 拷贝到缓存区
        /// </summary>
        /// <param name="fData"></param>
        unsafe private void CopyToBuffer(float[] fData, int displayedIndex)
        {
            // Draws float frames of white-balance previews; a null frame, as returned when
            // reference data is missing, draws nothing.
            if (fData == null)
            {
                return;
            }
            lock (bmpBuffer)
            {
                fixed (float* pData = fData)
                fixed (byte* pbmp = bmpBuffer)
                {
                    // Pointers to the red, green and blue band rows of a float frame. Band indices
                    // are absolute sensor rows, so the ROI offset is subtracted. Values are
                    // treated as percentages: above 100 the channel saturates at 255 times the
                    // channel rate, otherwise the value is scaled by 2.55. For example 40 becomes
                    // 102 before the rate is applied.
                    float* pByte = pData + (rIndex - offsetY) * baslerWidth;//红色波段                     
                    float* pByte2 = pData + (gIndex - offsetY) * baslerWidth;//绿色波段
                    float* pByte3 = pData + (bIndex - offsetY) * baslerWidth;//蓝色波段
                    // Channel rates are percentages, so RRate 80 gives 0.8.
                    float r = GlobalData.defaultSetting.RRate / 100f;                
                    float g = GlobalData.defaultSetting.GRate / 100f;
                    float b = GlobalData.defaultSetting.BRate / 100f;
                    // The bitmap buffer is stored transposed. Each captured frame fills one column
                    // (displayedIndex) and each sensor sample fills one row, so the pointer moves
                    // down by bmpStride per sample.
                    byte* cBuffer = pbmp + displayedIndex * 3;
                    for (int i = 0; i < baslerWidth; i++)
                    {
                        cBuffer[0] = *pByte3 > 100 ? (byte)Math.Min((255 * b), 255) : (byte)Math.Min(255, (*pByte3 * 2.55f) * b);
                        cBuffer[1] = *pByte2 > 100 ? (byte)Math.Min((255 * g), 255) : (byte)Math.Min(255, (*pByte2 * 2.55f) * g);
                        cBuffer[2] = *pByte > 100 ? (byte)Math.Min((255 * r), 255) : (byte)Math.Min(255, (*pByte * 2.55f) * r);
                        cBuffer += bmpStride;
                        pByte++;
                        pByte2++;
                        pByte3++;
                    }
                }
                // The column index and the wrapped flag are published under the same lock, so
                // PreviewImage always sees a consistent buffer, index and wrap state.
                this.displayedIndex = displayedIndex;
                bufferStatus = sDataStatus;
            }
        }

        /// <summary>
        /// 拷贝到缓存区
        /// </summary>
        unsafe private void CopyToBuffer(byte[] sData, int displayedIndex)
        {
            lock (bmpBuffer)
            {
                // Raw frames are drawn against per-channel display thresholds.
                var thresholdR = defaultSetting.SignalThresholdR;
                var thresholdG = defaultSetting.SignalThresholdG;
                var thresholdB = defaultSetting.SignalThresholdB;
                fixed (byte* pData = sData)
                fixed (byte* pbmp = bmpBuffer)
                {
                    ushort* pByte = (ushort*)(pData) + (rIndex - offsetY) * baslerWidth;//红色波段 
                    ushort* pByte2 = (ushort*)(pData) + (gIndex - offsetY) * baslerWidth;//绿色波段 
                    ushort* pByte3 = (ushort*)(pData) + (bIndex - offsetY) * baslerWidth;//蓝色波段 
                    byte* cBuffer = pbmp + displayedIndex * 3;
                    for (int i = 0; i < baslerWidth; i++)
                    {
                        // Raw counts are scaled against each channel's signal threshold. With a
                        // threshold of 4000, a count of 2000 maps to 127, and anything above the
                        // threshold is drawn as 255.
                        var bbbb = *pByte3 * 255.0f / thresholdB;
                        var gggg = *pByte2 * 255.0f / thresholdG;
                        var rrrr = *pByte * 255.0f / thresholdR;
                        // 高于阈值的显示纯白色，其它波段等比例缩放显示
                        cBuffer[0] = *pByte3 > thresholdB ? (byte)255 : (byte)(bbbb == 0 ? 0.01f : bbbb);
                        cBuffer[1] = *pByte2 > thresholdG ? (byte)255 : (byte)(gggg == 0 ? 0.01f : gggg);
                        cBuffer[2] = *pByte > thresholdR ? (byte)255 : (byte)(rrrr == 0 ? 0.01f : rrrr);
                        cBuffer += bmpStride;
                        pByte++;
                        pByte2++;
                        pByte3++;
                    }
                }
                this.displayedIndex = displayedIndex;
                bufferStatus = sDataStatus;
            }
        }

        /// <summary>
        /// 开始录制
        /// </summary>
        /// <param name="fileName"></param>
        public string StartRecord(string fileName)
        {
            // Recording reuses the preview path with MeasureType Record; GrabedOneFrameData then
            // passes each frame to SaveRecordData.
            MeasureType = MeasureType.Record;

            recordHdr = new HDR();
            recordHdr.fileName = fileName;
            // Header size comes from the global camera's frame: samples per line and bands per
            // frame.
            recordHdr.samples = GlobalData.baseCamera.baslerWidth;
            recordHdr.lines = 0;
            recordHdr.bands = GlobalData.baseCamera.baslerHeight;
            recordHdr.headerOffset = 0;
            recordHdr.fileType = "ENVI Standard";
            // ENVI data type 12 is unsigned 16-bit and 1 is byte, chosen by bit depth. The
            // interleave is band-interleaved-by-line.
            recordHdr.dataType = bit > 8 ? 12 : 1;
            recordHdr.interleave = "bil";
            recordHdr.sensorType = "Unknown";
            recordHdr.byteOrder = 0;//小端存储
            recordHdr.xStart = 0;
            recordHdr.yStart = 0;
            // Default bands are written one-based, index plus one.
            recordHdr.defaultBands = string.Format("{0},{1},{2}", defaultSetting.rIndex + 1, defaultSetting.gIndex + 1, defaultSetting.bIndex + 1);
            recordHdr.wavelengthUnits = "Nanometers";
            recordHdr.waveLength = GlobalData.defaultSetting.WaveLengths_Camera;
            recordHdr.waveLength = new double[recordHdr.bands];
            var index = 0;
            // With the ROI on, wavelengths start at the ROI offset so each band keeps its own
            // wavelength.
            if (defaultSetting.ROIZoneMode == ROIZoneMode.On)
            {
                index = defaultSetting.ROIZoneOffset;
            }
            Array.Copy(GlobalData.defaultSetting.WaveLengths_Camera, index, recordHdr.waveLength, 0, recordHdr.bands);
            // Starts the preview on the global camera object.
            return GlobalData.baseCamera.StartPreview();
        }

        /// <summary>
        /// 采集到单帧数据
        /// </summary>
        /// <param name="data"></param>
        protected void GrabedOneFrameData(byte[] data)
        {
            // Entry point for each raw frame. Frames arriving after a stop are dropped before any
            // counter moves.
            if (deviceStatus == DeviceStatus.Stopped)
            {
                return;
            }
            grabedAllFrame++;
            grabedNum++;
            if (stopwatch.ElapsedMilliseconds > 1000)
            {
                // Rate is frames × 1000 / elapsed ms; 130 frames in 1040 ms gives 125.
                frameRate = grabedNum * 1000f / (int)stopwatch.ElapsedMilliseconds;
                stopwatch.Restart();
                grabedNum = 0;
            }
            if (MeasureType == MeasureType.BlackCalibrate || MeasureType == MeasureType.WhiteBalanceCalibrate
                || MeasureType == MeasureType.WhiteBalanceFaceCalibrate || MeasureType == MeasureType.CameraMeasure
                || MeasureType == MeasureType.CameraMeasureWhithAutoExposure || MeasureType == MeasureType.DarkCurrent)
            {
                // In fixed-count modes, grabbing stops once singleWidth frames have passed
                // averaging. Extra frames that arrive before the stop takes effect are dropped
                // here.
                if (grabedCount >= singleWidth)//单帧完成
                {
                    StopGrab();
                    return;
                }
            }
            else if (MeasureType == MeasureType.Record)
            {
                // Record frames are buffered and also go through the rest of the pipeline.
                SaveRecordData(data);
            }
            else if (MeasureType != MeasureType.None && testSpeed == EnumTestSpeed.HighQuality)
            {
                // A full strip ignores further frames until the stage starts the next sweep.
                if (grabedFrame >= singleWidth)
                {
                    return;
                }
                // In HighQuality mode the stage moves continuously. A frame is kept only when the
                // motor position, worked out from elapsed frame time, has reached a new line
                // index. This holds line spacing constant whatever the camera frame rate.
                var motorFrame = xMotor.GetCurrentLocation(grabedAllFrame / acquisitionFrameRate);
                if (grabedFrame != 0 && motorFrame <= grabedFrame)
                {
                    return;
                }
            }
            // Counts the frame as accepted before averaging, so frames absorbed into a sum count
            // too.
            grabedFrame++;
            // With averaging on, only the last frame of each group continues.
            if (accumulationTime != 1 && !AverageData(data))
            {
                return;
            }
            grabedCount++;
            // Mirrored frames are new arrays; otherwise the array passed in is queued as is.
            if (defaultSetting.isTranspose)
            {
                sDataList.Enqueue(mirror(data));
            }
            else { sDataList.Enqueue(data); }
            // Every queued frame may step the X stage or the inner-white motor.
            MoveToNextPos();
        }

        /// <summary>
        /// 镜像: reverses the samples of every band row of a frame, whatever the bytes per pixel.
        /// </summary>
        private byte[] mirror(byte[] frame)
        {
            // Bytes per sample come from the frame length: a 16-bit frame of w × h samples is 2 w
            // h bytes, so pixel is 2.
            byte[] result = new byte[frame.Length];
            int pixel = frame.Length / (baslerWidth * baslerHeight);
            for (int row = 0; row < baslerHeight; row++)
            {
                for (int col = 0; col < baslerWidth; col++)
                {
                    Buffer.BlockCopy(frame, (row * baslerWidth + col) * pixel, result, (row * baslerWidth + baslerWidth - 1 - col) * pixel, pixel);
                }
            }
            return result;
        }

        private void SaveRecordData(byte[] data)
        {
            // null signals the final flush and adds nothing.
            if (data != null) recordData.Add(data);
            // The record buffer is flushed once it holds at least 100 MiB, and when the recording
            // stops (data null): its frames are appended to the file and the header counts them.
            // The list is replaced instead of cleared, so the background task does not see it
            // change underneath it.
            if (data == null || recordData.Count * data.Length >= bufferLength)
            {
                // Without a file name the buffered frames are dropped.
                if (recordHdr != null && !string.IsNullOrEmpty(recordHdr.fileName))
                {
                    // Example: with 2 MiB frames a flush happens at 50 frames.
                    var frames = recordData;
                    recordData = new List<byte[]>();
                    Task.Run(() =>
                    {
                        string error;
                        try
                        {
                            // The first flush replaces a file of that name; later ones append.
                            if (recordHdr.lines == 0) File.Delete(recordHdr.fileName);
                            recordHdr.lines += frames.Count;
                            error = EnviHelper.SaveHeader(recordHdr.fileName.Replace(".spe", ".hdr"), recordHdr);
                            if (string.IsNullOrEmpty(error)) HDR.SaveBILBands(recordHdr.fileName, frames);
                        }
                        catch (Exception ex)
                        {
                            error = ex.Message;
                        }
                        if (!string.IsNullOrEmpty(error))
                        {
                            // A failed header or data write stops the camera.
                            StopCamera();
                            return;
                        }
                    });
                    return;
                }
                recordData.Clear();
            }
        }

        protected void CalcDiv()
        {
            // The lens coefficients are read once per thread start, so a new set takes effect with
            // the next OpenThread.
            var coefficient = defaultSetting.LensAdjustData;
            while (!Exit)
            {
                try
                {
                    // An empty queue marks the thread idle for WaitThread and polls again after 1
                    // ms.
                    if (sDataList.Count <= 0)
                    {
                        isDivThreadSleep = true;
                        Thread.Sleep(1);
                        continue;
                    }
                    isDivThreadSleep = false;
                    sDataList.TryDequeue(out byte[] sData);
                    if (sData == null)
                    {
                        continue;
                    }
                    // sDataLength wraps at singleWidth, so the preview buffer and the temp file
                    // are reused as a ring. sDataStatus records that at least one full pass has
                    // happened.
                    if (sDataLength >= singleWidth)
                    {
                        sDataLength = 0;
                        sDataStatus = true;
                    }
                    if (sData != null && sData.Length != 0)
                    {

                        // Lens correction is applied to the frame in place before dark
                        // subtraction. The same array is then queued for saving, so the temp file
                        // holds the corrected data.
                        sData = LensAdjust(sData, displayedIndex, defaultSetting.EnableLensAdjust, coefficient, previewHdr.LensAdjustMode);

                        // Dark current is subtracted only for camera, preview and white-balance
                        // frames. Calibration frames and measurement frames keep the raw offset.
                        if (defaultSetting.EnableDarkCurrent)// 非黑定标需要暗噪校正
                        {
                            if (MeasureType == MeasureType.CameraMeasure || MeasureType == MeasureType.None || MeasureType == MeasureType.WhiteBalanceCalibrate)
                            {
                                if (userData.darkCurrentData != null && userData.darkCurrentData.Data != null)
                                {
                                    DarkCurrentCal(sData, userData.darkCurrentData.Data);
                                }
                            }
                        }
                        // The frame is queued for the save thread before CalcDiv runs. Both
                        // threads share the same array, so CalcDiv must not modify it afterwards.
                        sSaveDataList.Enqueue(sData);
                        // sDataLength is both the preview column and the face index for this
                        // frame.
                        CalcDiv(sData, sDataLength);
                    }
                    // The slot advances even for empty frames.
                    sDataLength++;
                }
                catch (Exception e)
                {
                    // Errors are reported and the grab stopped; the loop keeps running until Exit
                    // is set.
                    GrabException(e, e.Message);
                    StopGrab();
                    continue;
                }
            }
        }

        /// <summary>
        /// 保存数据到临时文件
        /// </summary>
        protected void SaveTemp()
        {
            while (!Exit)
            {
                try
                {
                    // Idle handling follows the div loop.
                    if (sSaveDataList.Count <= 0)
                    {
                        isSaveThreadSleep = true;
                        Thread.Sleep(1);
                        continue;
                    }
                    isSaveThreadSleep = false;
                    sSaveDataList.TryDequeue(out byte[] sData);
                    if (sData == null)
                    {
                        continue;
                    }
                    if (saveDataLength >= singleWidth)
                    {
                        saveDataLength = 0;
                        sSaveDataStatus = true;
                    }
                    if (sData != null && sData.Length != 0)
                    {
                        if (saveFileStream == null)
                        {
                            // File.Create replaces any earlier temp file of that name.
                            saveFileStream = File.Create($"{GlobalData.TempPath}\\Temp.spe");
                        }
                        // Each frame is written at its ring slot: slot index times frame size.
                        // After a wrap, the oldest line is overwritten. The long cast keeps the
                        // offset from overflowing int on large files.
                        saveFileStream.Seek(saveDataLength * (long)sData.Length, SeekOrigin.Begin);
                        // Each byte goes through the stream's internal buffer.
                        for (int i = 0; i < sData.Length; i++)
                        {
                            saveFileStream.WriteByte(sData[i]);
                        }
                        // The header is rewritten after every frame, so readers of Temp.hdr see
                        // the current line count.
                        var tempHdr = GetHdr();
                        // The header line count is the number of lines written until the first wrap,
                        // and from then on stays fixed at singleWidth.
                        tempHdr.lines = sSaveDataStatus ? singleWidth : saveDataLength + 1;
                        var error = EnviHelper.SaveHeader($"{GlobalData.TempPath}\\Temp.hdr", tempHdr);
                        if (!string.IsNullOrEmpty(error))
                        {
                            throw new Exception(error);
                        }
                    }
                    // The preview header learns the slot just written and whether the ring has
                    // wrapped.
                    previewHdr?.UpdateWritePosition(saveDataLength, sSaveDataStatus);
                    saveDataLength++;
                }
                catch (Exception e)
                {
                    GrabException(e, e.Message);
                    StopGrab();
                    continue;
                }
            }
        }

        protected void CalibrateDivData(object task_index)
        {
            // Worker index 0 or 1, from the thread start argument.
            var index = (int)task_index;
            while (!Exit)
            {
                if (!Exit)
                {
                    // The two calibration threads hand a single token back and forth through their
                    // AutoResetEvents. Because only one thread runs at a time, calibLength is
                    // accessed by one thread at a time; divList is locked against the div thread.
                    calibAutoResetEvent[index].WaitOne();
                }
                // With nothing queued the worker marks itself idle, sleeps 1 ms and passes the
                // token on.
                if (divList.Count == 0)
                {
                    iscalibThreadSleep = true;
                    Thread.Sleep(1);
                }
                else
                {
                    iscalibThreadSleep = false;
                    float[][] dl;
                    lock (divList)
                    {
                        dl = divList.Dequeue();
                    }
                    if (dl != null)
                    {
                        if (calibLength >= singleWidth)
                        {
                            calibLength = 0;
                            calibStatus = true;
                        }
                        if (dl != null && dl.Length != 0)
                        {
                            CalibrateDivData(dl, calibLength);
                        }
                        calibLength++;
                        // The backlog check runs only while a run is active.
                        if (deviceStatus != DeviceStatus.Stopped)
                        {
                            // A backlog of more than 200 queued div frames means calibration
                            // cannot keep up with the frame rate. Every mode except Measure is
                            // aborted at that point.
                            if (divList.Count > 200 && MeasureType != MeasureType.Measure)
                            {
                                StopGrab();
                                GrabException(null, ExFun.ToLanguage("key_frame_rate_too_fast_402"));
                            }
                        }
                    }

                }
                if (!Exit)
                {
                    // Passes the token to the next thread, wrapping from the last thread back to
                    // index 0.
                    calibAutoResetEvent[index + 1 >= calibAutoResetEvent.Count ? 0 : index + 1].Set();
                }
            }
        }

        /// <summary>
        /// 三刺激数据: one 31-band spectrum per sample becomes one colour in preview column
        /// displayedIndex. Measurement frames are first calibrated against the black and white data.
        /// </summary>
        unsafe private void CalibrateDivData(float[][] divData, int displayedIndex)
        {
            // Measurement spectra become calibrated reflectance in place before they are coloured.
            if (MeasureType == MeasureType.Measure || MeasureType == MeasureType.VerifyMeasure)
            {
                CalibrateData(divData);
            }
            lock (bmpBuffer)
            {
                fixed (byte* pbmp = bmpBuffer)
                {
                    byte* cBuffer = pbmp + displayedIndex * 3;
                    // One colour per div row, written down the column one buffer row at a time.
                    for (int i = 0; i < divData.Length; i++)
                    {
                        var color = new ColorScience.MyColor(divData[i], 4, 10).ColorValue;
                        // Written in B, G, R order to match the 24-bit bitmap layout.
                        cBuffer[0] = color.B;
                        cBuffer[1] = color.G;
                        cBuffer[2] = color.R;
                        cBuffer += bmpStride;
                    }
                }
                this.displayedIndex = displayedIndex;
                // The wrap flag comes from the calibration counter, not the frame counter.
                bufferStatus = calibStatus;
            }
        }

        protected void InnerCalib()
        {
            while (!Exit)
            {
                // The queue is processed only while the camera and LED are connected. A periodic
                // inner calibration is queued again when it cannot run now because the device is
                // busy or inner white is disabled.
                if (measureTypes.Count == 0 || !IsCameraConnect || !IsLEDConnect)
                {
                    Thread.Sleep(1000);
                    continue;
                }
                WaitThread();
                // Requests are served first in, first out.
                var type = measureTypes[0];
                measureTypes.RemoveAt(0);
                if (type == MeasureType.InnerWhiteCalibrate1)
                {
                    bool ok = false;
                    // The periodic inner calibration runs only when it is enabled and no run is
                    // active.
                    if (userData.EnableInnerWhite && deviceStatus == DeviceStatus.Stopped)
                    {
                        var error = InnerWhiteCalibrate(type);
                        if (!string.IsNullOrEmpty(error))
                        {
                            // A failed inner calibration sets status None and reports the error;
                            // the request is queued again.
                            deviceStatus = DeviceStatus.None;
                            GrabException?.Invoke(null, error);
                        }
                        else
                        {
                            ok = true;
                        }
                    }
                    if (!ok)
                    {
                        if (!measureTypes.Contains(type))
                        {
                            measureTypes.Add(type);
                        }
                    }
                    continue;
                }
                // Other queued types are handed to the external handler, and the loop carries on
                // once it returns.
                CalibrateAction?.Invoke(type);
            }
        }

        /// <summary>
        /// 多次平均
        /// </summary>
        /// <param name="bData"></param>
        /// <returns></returns>
        unsafe private bool AverageData(byte[] bData)
        {
            // Example with accumulationTime 3 and one pixel reading 10, 20, 30: the first two
            // calls leave a sum of 30 and return false; the third writes (30 + 30) / 3 = 20 and
            // returns true.
            fixed (int* accumulationSumPtr = accumulationSum)
            fixed (byte* dataBufferPtr = bData)
            {
                // Raw frames are summed into accumulationSum until accumulationTime frames have
                // arrived. The last frame is overwritten in place with the integer mean, and the
                // sum is reset. Only that final frame returns true and moves on down the pipeline.
                currentTime++;
                if (currentTime < accumulationTime)
                {
                    var psum = accumulationSumPtr;
                    var pBoffer = (ushort*)dataBufferPtr;
                    for (int i = 0; i < pixelCount; i++)
                    {
                        *psum += *pBoffer;
                        psum++;
                        pBoffer++;
                    }
                    return false;
                }
                var psum2 = accumulationSumPtr;
                var pBoffer2 = (ushort*)dataBufferPtr;
                for (int i = 0; i < pixelCount; i++)
                {
                    *pBoffer2 = (ushort)((*psum2 + *pBoffer2) / currentTime);
                    *psum2 = 0;
                    psum2++;
                    pBoffer2++;
                }
                currentTime = 0;
                return true;
            }
        }

        /// <summary>
        /// Returns true once the stages it checks are idle, or false after the timeout.
        /// </summary>
        public bool WaitThread()
        {
            // 线程等待
            Func<bool> checkThread;
            // Each pipeline thread waits only on the stage after it, so it never waits on its own
            // idle flag. Any other caller waits for all three stages to be idle.
            if (divThread != null && Thread.CurrentThread.ManagedThreadId == divThread.ManagedThreadId)
            {
                checkThread = () =>
                {
                    return iscalibThreadSleep;
                };
            }
            else if (calibThread.Exists(i => i.ManagedThreadId == Thread.CurrentThread.ManagedThreadId))
            {
                checkThread = () =>
                {
                    return isDivThreadSleep;
                };
            }
            else if (saveThread != null && Thread.CurrentThread.ManagedThreadId == saveThread.ManagedThreadId)
            {
                checkThread = () =>
                {
                    return isSaveThreadSleep;
                };
            }
            else
            {
                checkThread = () =>
                {
                    return (divThread == null || isDivThreadSleep)
                    && (calibThread.Count == 0 || iscalibThreadSleep)
                    && (saveThread == null || isSaveThreadSleep);
                };
            }
            // The wait polls every 500 ms up to 60000 times, about 8.3 hours, before reporting a
            // timeout and stopping the grab.
            int count = 0; int limit = 60000;
            while (count < limit)
            {
                // The first check comes only after 500 ms, so every call waits at least that long.
                Thread.Sleep(500);
                count++;
                if (checkThread.Invoke()) { break; }
            }
            if (count >= limit)
            {
                StopGrab();
                GrabException?.Invoke(null, ExFun.ToLanguage("key_time_out"));
                return false;
            }
            return true;
        }

        private void MoveToNextPos()
        {
            // Inner calibration stops after totalCount frames, 10 as set by InnerWhiteCalibrate.
            if (MeasureType == MeasureType.InnerWhiteCalibrate0 || MeasureType == MeasureType.InnerWhiteCalibrate1)
            {
                if (grabedCount >= totalCount)
                {
                    StopGrab();
                    return;
                }
                // Each inner-calibration frame advances the inner-white motor by one step. The 50
                // ms sleep comes before the move command.
                InnerWhitePos++;
                Thread.Sleep(50);
                var error = lEDControl.InnerWhite(InnerWhitePos);
                if (!string.IsNullOrEmpty(error))
                {
                    StopGrab();
                    GrabException?.Invoke(null, error);
                    return;
                }
            }
            else if (testSpeed != EnumTestSpeed.HighQuality && MeasureType >= MeasureType.BlackCalibrate)
            {
                // Step mode: the X motor advances by one line (factor) after every frame inside a
                // strip. Only at a strip boundary does the code move on to the next Y area or
                // return home.
                if (grabedCount % singleWidth != 0)
                {
                    // Example with singleWidth 600: frames 1 to 599 each step X, and frame 600 is
                    // a strip boundary.
                    var error = string.Empty;
                    error = XYMotor.MotorMoveRef(1, true, defaultSetting.factor);
                    if (!string.IsNullOrEmpty(error))
                    {
                        StopGrab();
                        GrabException?.Invoke(null, error);
                        return;
                    }
                    LocationChanged?.Invoke(MotorPositionX, MotorPositionY);
                    return;
                }
                // After the last strip, both axes are sent back to the start corner. Y is moved
                // only when a second motor exists.
                if (grabedCount >= totalCount)
                {
                    StopGrab();
                    // X returns to startX first; Y follows only if the X move succeeded.
                    var error = XYMotor.MotorMoveAbs(1, startX);
                    if (!string.IsNullOrEmpty(error))
                    {
                        GrabException?.Invoke(null, error);
                    }
                    else
                    {
                        if (ModbusHelper.MotorList.Count > 1)
                        {
                            error = XYMotor.MotorMoveAbs(2, startY);
                            if (!string.IsNullOrEmpty(error))
                            {
                                GrabException?.Invoke(null, error);
                            }
                        }
                    }
                }
                else
                {
                    // Next strip: X back to startX and Y to startY + singleTestHeight ×
                    // (currentArea + 1).
                    var motor = ModbusHelper.MotorList.FirstOrDefault(m => m.MotorAdress == 1);
                    if (motor != null)
                    {
                        motor.dstPosition = startX;
                    }
                    motor = ModbusHelper.MotorList.FirstOrDefault(m => m.MotorAdress == 2);
                    if (motor != null)
                    {
                        motor.dstPosition = startY + singleTestHeight * (currentArea + 1);
                    }
                    var error = XYMotor.MotorsMoveTo();
                    if (!string.IsNullOrEmpty(error))
                    {
                        StopGrab();
                        GrabException?.Invoke(null, error);
                    }
                    LocationChanged?.Invoke(MotorPositionX, MotorPositionY);
                }
                // The pipeline drains before the strip index moves on.
                WaitThread();
                // The index stays below areaCount.
                if (currentArea + 1 < areaCount)
                {
                    currentArea++;
                }
            }
        }

        private float[] CalcAvge(List<float[]> list)
        {
            // Element-wise mean of equal-length frames. The list must not be empty.
            var length = list[0].Length;
            // Example: frames [2, 4] and [4, 8] average to [3, 6].
            float[] listSum = new float[length];
            float[] finalDivData = new float[length];
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = 0; j < length; j++)
                {
                    listSum[j] += list[i][j];
                }
            }
            for (int j = 0; j < length; j++)
            {
                finalDivData[j] = listSum[j] / list.Count;
            }
            return finalDivData;
        }

        private float[][] CalcAvge(List<float[][]> list)
        {
            // Averages [line][31 band] div frames over the measure height, MeasureUp − MeasureDown
            // + 1 rows.
            var length = defaultSetting.MeasureUp - defaultSetting.MeasureDown + 1;
            // Each row holds 31 bands; an empty list leaves every value 0 / 0, which is NaN.
            float[][] listSum = new float[length][];
            for (int i = 0; i < length; i++)
            {
                listSum[i] = new float[31];
            }
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = 0; j < length; j++)
                {
                    for (int k = 0; k < 31; k++)
                    {
                        listSum[j][k] += list[i][j][k];
                    }
                }
            }
            for (int j = 0; j < length; j++)
            {
                for (int k = 0; k < 31; k++)
                {
                    listSum[j][k] = listSum[j][k] / list.Count;
                }
            }
            return listSum;
        }

        /// <summary>
        /// 采集完成
        /// </summary>
        /// <param name="type"></param>
        protected void GrabCompleted(MeasureType type)
        {
            // Automatic LED control switches the light off as soon as a run ends.
            if (defaultSetting.ledControl && !defaultSetting.ledManual)
            {
                lEDControl?.CloseLed(1);
            }

            // A stopped device means an aborted calibration. That is discarded, but measurement,
            // white balance and dark results are still processed.
            if (deviceStatus == DeviceStatus.Stopped && type != MeasureType.Measure
                && type != MeasureType.VerifyMeasure && type != MeasureType.WhiteBalanceCalibrate
                && type != MeasureType.WhiteBalanceFaceCalibrate && type != MeasureType.DarkCurrent)
            {
                return;
            }
            if (type == MeasureType.WhiteCalibrate)
            {
                // White data is the mean of all div frames of the run; the completion time is
                // stored for the current test mode.
                var calibratedData = CalcAvge(DivDataList);
                if (userData.testMode == EnumTestMode.SCI)
                {
                    userData.LastWhiteTime = DateTime.Now;
                }
                else
                {
                    userData.LastWhiteTime_SCE = DateTime.Now;
                }
                // Setting the interval of a running System.Timers.Timer restarts its count, so the
                // next white request is due one full period after this calibration.
                ChangeCalibrateTimer(MeasureType.WhiteCalibrate, userData.WhiteTime);
                CalibrateCompleted?.Invoke(MeasureType.WhiteCalibrate, calibratedData);
                // With inner white enabled, a baseline inner calibration follows on a separate
                // task and sends the stage home when it completes; otherwise the stage goes home
                // after 500 ms.
                if (userData.EnableInnerWhite)
                {
                    Task.Run(() =>
                    {
                        var error = InnerWhiteCalibrate(MeasureType.InnerWhiteCalibrate0);
                        if (!string.IsNullOrEmpty(error))
                        {
                            deviceStatus = DeviceStatus.None;
                            GrabException?.Invoke(null, error);
                        }
                    });
                }
                else
                {
                    Thread.Sleep(500);
                    MoveToSamplePosition(0);
                }
                return;
            }
            else if (type == MeasureType.AvgWhiteCalibrate)
            {
                var calibratedData = CalcAvge(DivDataList);
                GrabDivData?.Invoke(calibratedData);
                Thread.Sleep(500);
                MoveToSamplePosition(0);
                return;
            }
            else if (type == MeasureType.BlackCalibrate)
            {
                // Black data is averaged, and the stage goes home before listeners are told.
                var calibratedData = CalcAvge(DivDataList);
                Thread.Sleep(500);
                MoveToSamplePosition(0);
                if (userData.testMode == EnumTestMode.SCI)
                {
                    userData.LastBlackTime = DateTime.Now;
                }
                else
                {
                    userData.LastBlackTime_SCE = DateTime.Now;
                }
                CalibrateCompleted?.Invoke(MeasureType.BlackCalibrate, calibratedData);
                ChangeCalibrateTimer(MeasureType.BlackCalibrate, userData.BlackTime);
                return;
            }
            else if (type == MeasureType.WhiteBalanceCalibrate)
            {
                // The line reference is the mean of the kept float frames, stored with the
                // exposure, gain, serial and binning it was taken with.
                userData.WhiteBlanceLineData = new WhiteBalanceLineData(CalcAvge(previewFloatData), defaultSetting.ExposureTime, defaultSetting.Gain, CameraSerialNumber, defaultSetting.BinningVertical, defaultSetting.BinningHorizontal);
                var calibratedData = CalcAvge(DivDataList);
                CalibrateCompleted?.Invoke(MeasureType.WhiteBalanceCalibrate, calibratedData);
                return;
            }
            else if (type == MeasureType.WhiteBalanceFaceCalibrate)
            {
                // The face reference keeps every stored frame instead of a mean.
                userData.WhiteBalanceFaceData = new WhiteBalanceFaceData(previewUshortData, defaultSetting.ExposureTime, defaultSetting.Gain, CameraSerialNumber, defaultSetting.BinningVertical, defaultSetting.BinningHorizontal);
                var calibratedData = CalcAvge(DivDataList);
                CalibrateCompleted?.Invoke(MeasureType.WhiteBalanceFaceCalibrate, calibratedData);
                return;
            }
            else if (type == MeasureType.DarkCurrent)
            {
                // The dark reference is the mean frame, stored with exposure, gain and serial.
                userData.darkCurrentData = new DarkCurrentData(CalcAvge(previewFloatData), defaultSetting.ExposureTime, defaultSetting.Gain, CameraSerialNumber);
                var calibratedData = CalcAvge(DivDataList);
                CalibrateCompleted?.Invoke(MeasureType.DarkCurrent, calibratedData);
                return;
            }
            else if (type == MeasureType.InnerWhiteCalibrate0)
            {
                if (userData.testMode == EnumTestMode.SCI)
                {
                    userData.LastInnerTime = DateTime.Now;
                }
                else
                {
                    userData.LastInnerTime_SCE = DateTime.Now;
                }
                // The inner-white motor goes back to its maximum position after the scan.
                lEDControl?.InnerWhite(defaultSetting.maxInnerWhitePos);
                var calibratedData = CalcAvge(DivDataList);
                if (userData.testMode == EnumTestMode.SCI)
                {
                    // A fresh baseline inner calibration sets both the reference and the current
                    // value, so the drift ratio starts at 1.
                    userData.InnerWhiteData0 = userData.InnerWhiteData1 = calibratedData;
                }
                else
                {
                    userData.SCE_InnerWhiteData0 = userData.SCE_InnerWhiteData1 = calibratedData;
                }
                InnerWhite0Completed?.Invoke();
                Thread.Sleep(500);
                MoveToSamplePosition(0);
                return;
            }
            else if (type == MeasureType.InnerWhiteCalibrate1)
            {
                if (userData.testMode == EnumTestMode.SCI)
                {
                    userData.LastInnerTime = DateTime.Now;
                }
                else
                {
                    userData.LastInnerTime_SCE = DateTime.Now;
                }
                lEDControl?.InnerWhite(defaultSetting.maxInnerWhitePos);
                // A periodic run replaces only the current value, so InnerWhiteData0 /
                // InnerWhiteData1 tracks drift since the baseline. The stage stays where it is.
                var calibratedData = CalcAvge(DivDataList);
                if (userData.testMode == EnumTestMode.SCI)
                {
                    userData.InnerWhiteData1 = calibratedData;
                }
                else
                {
                    userData.SCE_InnerWhiteData1 = calibratedData;
                }
                return;
            }
            else if (type == MeasureType.FitCalibrate)
            {
                // Fit calibration turns averaged spectra into percent reflectance.
                var calibratedData = CalcAvge(DivDataList);
                var length = calibratedData.GetLength(0);
                if (userData.testMode == EnumTestMode.SCI)
                {
                    for (int j = 0; j < length; j++)
                    {
                        for (int k = 0; k < 31; k++)
                        {
                            // Reflectance in percent: (sample − black) / (white − black) × 100.
                            // With black 10, white 210 and sample 110 the result is 50. When inner
                            // white is enabled, the value is then scaled by the drift ratio
                            // InnerWhiteData0 / InnerWhiteData1.
                            calibratedData[j][k] = (calibratedData[j][k] - userData.blackData[j][k]) / (userData.whiteData[j][k] - userData.blackData[j][k]) * 100;
                        }
                    }

                    if (userData.EnableInnerWhite)
                    {
                        for (int j = 0; j < length; j++)
                        {
                            for (int k = 0; k < 31; k++)
                            {
                                calibratedData[j][k] = calibratedData[j][k] * (userData.InnerWhiteData0[j][k] / userData.InnerWhiteData1[j][k]);
                            }
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < length; j++)
                    {
                        for (int k = 0; k < 31; k++)
                        {
                            calibratedData[j][k] = (calibratedData[j][k] - userData.SCE_blackData[j][k]) / (userData.SCE_whiteData[j][k] - userData.SCE_blackData[j][k]) * 100;
                        }
                    }

                    if (userData.EnableInnerWhite)
                    {
                        for (int j = 0; j < length; j++)
                        {
                            for (int k = 0; k < 31; k++)
                            {
                                calibratedData[j][k] = calibratedData[j][k] * (userData.SCE_InnerWhiteData0[j][k] / userData.SCE_InnerWhiteData1[j][k]);
                            }
                        }
                    }
                }

                GrabDivData?.Invoke(calibratedData);
                Thread.Sleep(500);
                MoveToSamplePosition(0);
                return;
            }
            else if (type == MeasureType.Measure || type == MeasureType.VerifyMeasure)
            {
                // Strips are trimmed before listeners see the measurement.
                var error = RemoveSomeData();
                if (!string.IsNullOrEmpty(error))
                {
                    GrabException?.Invoke(null, error);
                    return;
                }
                MeaureCompleted?.Invoke();
                bitmap?.Dispose();
                bitmap = null;
                // The stage is sent home only when the run was not stopped.
                if (deviceStatus != DeviceStatus.Stopped)
                {
                    Thread.Sleep(500);
                    MoveToSamplePosition(0);
                }
            }
        }

        /// <summary>
        /// 取相同宽的数据
        /// </summary>
        /// <returns></returns>
        private string RemoveSomeData()
        {
            try
            {
                // Example: counts [600, 590, 0] with currentArea 1 give min 590; strip 0 loses its
                // last 10 lines starting at index 590, strip 1 loses none and strip 2 is skipped.
                var min = grabedCountArray[0];
                // The narrowest non-empty strip defines the common width. Extra lines at the end
                // of each wider strip are removed from TestDataDiv, working from the last strip
                // backwards so that earlier start indices stay valid.
                for (int i = 1; i <= currentArea; i++)
                {
                    if (grabedCountArray[i] > 0 && min > grabedCountArray[i])
                    {
                        min = grabedCountArray[i];
                    }
                }
                // An empty first strip means nothing is trimmed.
                if (min == 0)
                {
                    return string.Empty;
                }
                measureData.originWidth = measureData.width = measureData.rotateWidth = min;
                // Height covers the strips scanned so far.
                measureData.originHeight = measureData.height = measureData.rotateHeight = measureData.singleHeight * (currentArea + 1);
                for (int i = grabedCountArray.Length - 1; i >= 0; i--)
                {
                    if (grabedCountArray[i] > 0)
                    {
                        var startIndex = 0;
                        for (int j = 0; j < i; j++)
                        {
                            startIndex += grabedCountArray[j];
                        }
                        var removeCount = grabedCountArray[i] - min;
                        measureData.TestDataDiv.RemoveRange(startIndex + min, removeCount);
                    }
                }
                lock (originBitmap)
                {
                    // The image is built only when the bitmap is at least min wide; dst is the
                    // surplus width.
                    var dst = originBitmap.Width - min;
                    if (dst >= 0)
                    {
                        return measureData.GetImage(originBitmap, dst, out bitmap);
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public async Task<string> ConnectDevice()
        {
            // The loading form stays up for the whole connection attempt.
            FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_connecting"), 2000, true);
            var result = await Task.Run(() =>
            {
                try
                {
                    // The LED controller is connected first; its failure ends the attempt.
                    var error = lEDControl.ConnectMotor();
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                    // Two device types in ImageSpec use take the two-port sequence; everything
                    // else uses NormalConnect.
                    if (defaultSetting.deviceType == EnumDeviceType.FS2X || defaultSetting.deviceType == EnumDeviceType.FS5XImaging)
                    {
                        if (defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                        {
                            return DeviceImageSpecUseTypeConnect();
                        }
                    }
                    return NormalConnect();
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(ex.Message, ex);
                    return ex.Message;
                }
            });
            FormShowHelper.CloseLoadingForm();
            return result;
        }

        private string NormalConnect()
        {
            string error = "";
            // The motor link is opened only when motors are enabled and not yet connected; the
            // port is found by its device description.
            if (defaultSetting.EnableMotor && !ModbusHelper.IsConnected)
            {
                var port = GetHardName.GetSerialPort("USB Serial Port");
                if (string.IsNullOrEmpty(port))
                {
                    if (defaultSetting.deviceType == EnumDeviceType.FS2X)
                    {
                        return ExFun.ToLanguage("key_motor_connect_fail_tip");
                    }
                    return ExFun.ToLanguage("key_motor_connect_fail");
                }
                error = XYMotor.ConnectMotor(port, defaultSetting);
                if (!string.IsNullOrEmpty(error))
                {
                    ModbusHelper.DisconnectMotor();
                    return error;
                }
            }

            // Errors from OpenCamera and SetCamera are joined; SetCamera runs only when the camera
            // is connected.
            error = OpenCamera();
            if (IsCameraConnect)
            {
                return error + SetCamera();
            }
            return error;
        }

        private string DeviceImageSpecUseTypeConnect()
        {
            string error = "";
            if (defaultSetting.EnableMotor)
            {
                // The port reported for motor 2 is looked up among the ports with the description,
                // and motor 2 is connected there with the stored image area.
                var isRuning = Tools.ImageSpecMotor.GetSerialPort(2);
                var ports = GetHardName.GetSerialPorts("USB Serial Port");
                foreach (var item in ports)
                {
                    if (item == isRuning)
                    {
                        error = XYMotor.ConnectMotor2(item, lEDControl.ImageSpecArea, 2);
                        if (string.IsNullOrEmpty(error))
                        {
                            break;
                        }
                        else
                        {
                            ModbusHelper.DisconnectMotor();
                            return error;
                        }
                    }
                }


                // Without stored start positions the use-type setting is reported as wrong.
                if (lEDControl.ImageSpecArea.StartX == null || lEDControl.ImageSpecArea.StartX.Length == 0 || lEDControl.ImageSpecArea.StartY == null || lEDControl.ImageSpecArea.StartY.Length == 0)
                {

                    return ExFun.ToLanguage("key_connect_fail_please_check_camera_use_type");
                }
                var startx = lEDControl.ImageSpecArea.StartX[0];
                var EndX = lEDControl.ImageSpecArea.EndX[0];
                // The second axis is parked at the midpoint of the first stored X range before the
                // connection switches to the port for the first motor.
                var midx = ((EndX - startx) / 2) + startx;
                error = XYMotor.ResetMotors();
                if (!string.IsNullOrEmpty(error))
                {
                    return error;
                }
                error = XYMotor.SetTargetSpeed(2, 500);
                if (!string.IsNullOrEmpty(error))
                {
                    return error;
                }
                error = XYMotor.MotorMoveAbs(2, midx);
                if (!string.IsNullOrEmpty(error))
                {
                    return error;
                }
                // Motor 2 is stopped and its link closed, then the port for motor 1 is opened for
                // the rest of the session.
                XYMotor.StopMotors();
                ModbusHelper.DisconnectMotor();
                var port = Tools.ImageSpecMotor.GetSerialPort(1);
                if (string.IsNullOrEmpty(port))
                {
                    if (defaultSetting.deviceType == EnumDeviceType.FS2X)
                    {
                        return ExFun.ToLanguage("key_motor_connect_fail_tip");
                    }
                    return ExFun.ToLanguage("key_motor_connect_fail");
                }
                error = XYMotor.ConnectMotor(port, defaultSetting);
                if (!string.IsNullOrEmpty(error))
                {
                    ModbusHelper.DisconnectMotor();
                    return error;
                }
                error = OpenCamera();
                if (IsCameraConnect)
                {
                    return error + SetCamera();
                }
                return error;
            }
            // With motors disabled this path connects nothing and returns no error.
            return string.Empty;
        }
        #endregion

        public string IsLaserPositionRight()
        {
            // A failed reading stops the camera and returns the error.
            var error = GetLaserPosition(out var laserPosition);
            if (!string.IsNullOrEmpty(error))
            {
                StopCamera();
                return error;
            }
            // Laser readings of -10 or below are ignored. Otherwise a reading 1 or more below the
            // configured position counts as an abnormal position.
            if (laserPosition > -10 && laserPosition - defaultSetting.laserPosition <= -1)
            {
                // Example with configured 5: a reading of 3.5 gives −1.5 and is abnormal, 4.2
                // gives −0.8 and passes, and −12 is ignored.
                StopCamera();
                return ExFun.ToLanguage("key_laser_sensor_position_abnormal");
            }
            return string.Empty;
        }

        /// <summary>
        /// 移动到测量前位置
        /// </summary>
        /// <param name="type"></param>
        public string Move2MeasurePosition(bool need2SamplePos, MeasureType type)
        {
            // Requires a connected, idle stage.
            if (!ModbusHelper.IsConnected)
            {
                return ExFun.ToLanguage("key_please_connect_motor");
            }
            if (XYMotor.IsRunning)
            {
                return ExFun.ToLanguage("key_running_please_try_later");
            }
            string error = string.Empty;
            try
            {
                // An unreferenced stage is reset first; an emergency stop during the reset ends
                // quietly.
                if (XYMotor.NotReset)
                {
                    FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_motor_resting"), 2000, true);
                    error = XYMotor.ResetMotors();
                    FormShowHelper.CloseLoadingForm();
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                    if (XYMotor.IsEmergencyStop)
                    {
                        return string.Empty;
                    }
                }
                // Positioning moves use each motor's reset speed.
                foreach (var item in ModbusHelper.MotorList)
                {
                    error = XYMotor.SetTargetSpeed(item.MotorAdress, item.resetSpeed);
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                }
                if (need2SamplePos)
                {
                    FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_moving_to_preview_position"), 2000, true);
                    error = MoveToSamplePosition(1);
                    FormShowHelper.CloseLoadingForm();
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                    if (XYMotor.IsEmergencyStop)
                    {
                        return string.Empty;
                    }
                    // The question is asked on the UI thread through Invoke; No ends the call with
                    // no error.
                    var res = false;
                    GlobalData.formUI?.Invoke(new Action(() =>
                    {
                        if (MessageBox.Show(ExFun.ToLanguage("key_whether_sample_is_placed_well"), ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            res = true;
                        }
                    }));
                    if (!res)
                    {
                        return string.Empty;
                    }
                }

                // The scan range is set for the run type before the move, so startX is current.
                SetMeasureRange(type);

                FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_moving_to_measure_position"), 2000, true);

                // Only the first motor gets a new target; the others keep their last dstPosition.
                var motor = ModbusHelper.MotorList.First();
                if (motor != null)
                {
                    motor.dstPosition = startX;
                }
                if (!need2SamplePos || !XYMotor.IsEmergencyStop)
                {
                    error = XYMotor.MotorsMoveTo();
                }
                return error;
            }
            catch (Exception e)
            {
                return e.Message;
            }
            finally
            {
                // The loading form is closed on every exit path.
                FormShowHelper.CloseLoadingForm();
            }
        }

        /// <summary>
        /// 校正板测量前，移动XY轴到校正板中心
        /// </summary>
        /// <returns></returns>
        public string MoveToMeasureCenterPosition()
        {
            if (!ModbusHelper.IsConnected)
            {
                return ExFun.ToLanguage("key_please_connect_motor");
            }
            if (XYMotor.IsRunning)
            {
                return ExFun.ToLanguage("key_running_please_try_later");
            }
            string error = string.Empty;
            try
            {
                if (XYMotor.NotReset)
                {
                    FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_motor_resting"), 2000, true);
                    error = XYMotor.ResetMotors();
                    FormShowHelper.CloseLoadingForm();
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                    if (XYMotor.IsEmergencyStop)
                    {
                        return string.Empty;
                    }
                }
                foreach (var item in ModbusHelper.MotorList)
                {
                    error = XYMotor.SetTargetSpeed(item.MotorAdress, item.resetSpeed);
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                }
                FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_motor_is_moving"), 2000, true);


                // Every axis is sent to the same midpoint, worked out from the X range.
                for (int i = 0; i < ModbusHelper.MotorList.Count; i++)
                {
                    // Example: StartX 10 and EndX 50 give 30. The verify area is used when the LED
                    // controller has no stored X range.
                    float middlePos = 0;
                    if (lEDControl.Area.StartX == null || lEDControl.Area.EndX == null)
                    {
                        var startp = defaultSetting.verifyCaliberInfo.StartX;
                        middlePos = ((defaultSetting.verifyCaliberInfo.EndX - startp) / 2) + startp;
                    }
                    else
                    {
                        var startp = lEDControl.Area.StartX[0];
                        middlePos = ((lEDControl.Area.EndX[0] - startp) / 2) + startp;
                    }

                    // Each motor address is moved in turn; the first failure halts all motors.
                    error = XYMotor.MotorMoveAbs((int)ModbusHelper.MotorList[i].MotorAdress, middlePos);
                    if (!string.IsNullOrEmpty(error))
                    {
                        XYMotor.StopMotors();
                        return error;
                    }
                }
                XYMotor.StopMotors();
                return error;
            }
            catch (Exception e)
            {
                return e.Message;
            }
            finally
            {
                FormShowHelper.CloseLoadingForm();
            }
        }


        /// <summary>
        /// 校正板测量前，移动XY轴到校正板end
        /// </summary>
        /// <returns></returns>
        public string MoveToMeasureEndPosition()
        {
            if (!ModbusHelper.IsConnected)
            {
                return ExFun.ToLanguage("key_please_connect_motor");
            }
            if (XYMotor.IsRunning)
            {
                return ExFun.ToLanguage("key_running_please_try_later");
            }
            string error = string.Empty;
            try
            {
                if (XYMotor.NotReset)
                {
                    error = XYMotor.ResetMotors();
                    FormShowHelper.CloseLoadingForm();
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                    if (XYMotor.IsEmergencyStop)
                    {
                        return string.Empty;
                    }
                }
                foreach (var item in ModbusHelper.MotorList)
                {
                    error = XYMotor.SetTargetSpeed(item.MotorAdress, item.resetSpeed);
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                }
                // The end position uses the CameraMeasure range, which is the verify area.
                SetMeasureRange(MeasureType.CameraMeasure);

                var motor = ModbusHelper.MotorList.First();
                if (motor != null)
                {
                    motor.dstPosition = endX;
                }
                error = XYMotor.MotorsMoveTo();
                return error;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// 开始内校准
        /// </summary>
        public string InnerWhiteCalibrate(MeasureType type)
        {
            // A periodic inner calibration falls back to the baseline calibration when no baseline
            // exists yet for the current mode.
            if (type == MeasureType.InnerWhiteCalibrate1)
            {
                if (userData.testMode == EnumTestMode.SCI)
                {
                    if (userData.InnerWhiteData0 == null)
                    {
                        type = MeasureType.InnerWhiteCalibrate0;
                    }
                }
                else
                {
                    if (userData.SCE_InnerWhiteData0 == null)
                    {
                        type = MeasureType.InnerWhiteCalibrate0;
                    }
                }
            }

            // The run is marked Running and forced to HighQuality before any hardware is touched.
            deviceStatus = DeviceStatus.Running;
            MeasureType = type;
            testSpeed = EnumTestSpeed.HighQuality; //多个位置

            try
            {
                // 电机初始化
                // 电机的最终位置
                InnerWhitePos = defaultSetting.minInnerWhitePos;

                // The inner-white motor starts at minInnerWhitePos; MoveToNextPos steps it from
                // there.
                var error = lEDControl.InnerWhite(InnerWhitePos);

                if (!string.IsNullOrEmpty(error))
                {
                    return error;
                }

                bool ok = false;
                // 打开LED
                ok = lEDControl.OpenLed(1);
                if (!ok)
                {
                    return ExFun.ToLanguage("key_turn_on_the_light_fail");
                }
                // 开电机
                if (userData.testMode == EnumTestMode.SCI)
                {
                    ok = lEDControl.CloseMotor(1);
                }
                else
                {
                    ok = lEDControl.OpenMotor(1);
                }
                if (!ok)
                {
                    return ExFun.ToLanguage("key_paddle movement failed");
                }

                // 初始化数据
                currentArea = 0;
                grabedCount = 0;
                grabedAllFrame = 0;
                // The inner calibration takes 10 lines, stepping the inner-white position once per
                // frame from minInnerWhitePos.
                totalCount = 10;
                singleWidth = totalCount;
                grabedFrame = 0;
                // Fresh averaging sum for this run; pixelCount is the one set by the last
                // InitMeasureData.
                accumulationSum = new int[pixelCount];
                DivDataList.Clear();
                isReading = false;

                // A new raw queue drops frames left over from an earlier run.
                sDataList = new ConcurrentQueue<byte[]>();
                divList.Clear();

                // Workers are started before the grab begins.
                OpenThread();

                StartGrab();

                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        #region 标定数据处理

        public static void SortData(int n, float[] data)
        {
            // Exchange sort of the first n values, ascending: [3, 1, 2] becomes [1, 2, 3].
            for (int i = 0; i < n - 1; i++)
            {
                for (int j = i + 1; j < n; j++)
                {
                    if (data[i] > data[j])
                    {
                        var tmp = data[i];
                        data[i] = data[j];
                        data[j] = tmp;
                    }
                }
            }
        }

        public void GetCalibrateBoard(EnumTestMode testMode)
        {
            // length is the number of measured rows.
            var length = defaultSetting.MeasureUp - defaultSetting.MeasureDown + 1;
            if (defaultSetting.TestData == null)
            {
                return;
            }
            // TestData[k][i][j] holds board k, row i, band j, and is stored here as [i][j][k] with
            // one value per board.
            grayNum = defaultSetting.TestData.Count;
            if (testMode == EnumTestMode.SCI)
            {
                sciTestData = new float[length][][];
                sciStdData = new float[31][];
                for (int i = 0; i < 31; i++)
                {
                    sciStdData[i] = new float[grayNum];
                    for (int j = 0; j < grayNum; j++)
                    {
                        sciStdData[i][j] = defaultSetting.SCIStdData[j][i];
                    }
                    // Standard and test values for each band are sorted ascending, as inputs for
                    // the interpolation in CalibrateData.
                    SortData(grayNum, sciStdData[i]);
                }
                for (int i = 0; i < length; i++)
                {
                    sciTestData[i] = new float[31][];
                    for (int j = 0; j < 31; j++)
                    {
                        sciTestData[i][j] = new float[grayNum];
                        for (int k = 0; k < grayNum; k++)
                        {
                            sciTestData[i][j][k] = defaultSetting.TestData[k][i][j];
                        }
                        SortData(grayNum, sciTestData[i][j]);
                    }
                }
            }
            else
            {
                sceTestData = new float[length][][];
                sceStdData = new float[31][];
                for (int i = 0; i < 31; i++)
                {
                    sceStdData[i] = new float[grayNum];
                    for (int j = 0; j < grayNum; j++)
                    {
                        sceStdData[i][j] = defaultSetting.SCEStdData[j][i];
                    }
                    SortData(grayNum, sceStdData[i]);
                }
                for (int i = 0; i < length; i++)
                {
                    sceTestData[i] = new float[31][];
                    for (int j = 0; j < 31; j++)
                    {
                        sceTestData[i][j] = new float[grayNum];
                        for (int k = 0; k < grayNum; k++)
                        {
                            sceTestData[i][j][k] = defaultSetting.SCE_TestData[k][i][j];
                        }
                        SortData(grayNum, sceTestData[i][j]);
                    }
                }
            }
        }

        private void CalibrateData(float[][] divData)
        {
            if (defaultSetting == null || divData == null)
            {
                return;
            }
            // Per measured row: percent reflectance against black and white, inner-white drift
            // scaling when enabled, then mapping to standard values.
            var length = divData.GetLength(0);
            if (userData.testMode == EnumTestMode.SCI)
            {
                for (var i = 0; i < length; i++)
                {
                    var listValue = divData[i];
                    for (int j = 0; j < 31; j++)
                    {
                        listValue[j] = (listValue[j] - userData.blackData[i][j]) / (userData.whiteData[i][j] - userData.blackData[i][j]) * 100;
                    }

                    if (userData.EnableInnerWhite)
                    {
                        for (int j = 0; j < 31; j++)
                        {
                            listValue[j] = listValue[j] * (userData.InnerWhiteData0[i][j] / userData.InnerWhiteData1[i][j]);
                        }
                    }
                    for (int j = 0; j < 31; j++)
                    {
                        // Maps measured reflectance onto the standard scale band by band, using
                        // the sorted grey-board pairs.
                        listValue[j] = DataFitHelper.InterpolationCalcHaze(listValue[j], grayNum, sciTestData[i][j], sciStdData[j], false);
                    }
                }
            }
            else
            {
                for (var i = 0; i < length; i++)
                {
                    var listValue = divData[i];
                    for (int j = 0; j < 31; j++)
                    {
                        listValue[j] = (listValue[j] - userData.SCE_blackData[i][j]) / (userData.SCE_whiteData[i][j] - userData.SCE_blackData[i][j]) * 100;
                    }

                    if (userData.EnableInnerWhite)
                    {
                        for (int j = 0; j < 31; j++)
                        {
                            listValue[j] = listValue[j] * (userData.SCE_InnerWhiteData0[i][j] / userData.SCE_InnerWhiteData1[i][j]);
                        }
                    }
                    for (int j = 0; j < 31; j++)
                    {
                        listValue[j] = DataFitHelper.InterpolationCalcHaze(listValue[j], grayNum, sceTestData[i][j], sceStdData[j], false);
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// 预览显示
        /// </summary>
        unsafe public void PreviewImage()
        {
            // Copies the shared buffer into previewBmp; nothing happens until InitMeasureData has
            // created both.
            if (bmpBuffer == null || previewBmp == null)
            {
                return;
            }
            var localIndex = 0;
            var bfStatus = false;
            lock (bmpBuffer)
            {
                bfStatus = bufferStatus;
                // localIndex is one past the last column written. Once the buffer has wrapped,
                // columns from localIndex to the end are the oldest frames and are drawn first, so
                // the preview scrolls like a ring buffer.
                localIndex = displayedIndex + 1;
                // The buffer is copied out under the lock so the slow bitmap write does not block
                // CopyToBuffer on the div thread.
                Array.Copy(bmpBuffer, 0, bmpBuffer2, 0, bmpBuffer.Length);
            }
            lock (previewBmp)
            {

                fixed (byte* pbmp = bmpBuffer2)
                {
                    // width is singleWidth and matches the buffer's column count, so both strides
                    // are equal.
                    var width = previewBmp.Width;
                    var height = previewBmp.Height;
                    BitmapData bitmapData1 = previewBmp.LockBits(previewRect, ImageLockMode.ReadWrite, previewBmp.PixelFormat);
                    var stride = bitmapData1.Stride;
                    int offset = stride - bitmapData1.Width * 3;
                    byte* ptr = (byte*)(void*)bitmapData1.Scan0;
                    byte* pscan = ptr;
                    byte* pcache = pbmp;
                    // The rotated drawing is used only after a full pass of singleWidth frames.
                    // Before that, only the columns filled so far are copied and the rest of the
                    // bitmap keeps its earlier content.
                    if (bfStatus && localIndex < width)
                    {
                        pcache = pbmp + localIndex * 3;
                        for (int r = 0; r < height; ++r)
                        {
                            for (int c = localIndex; c < width; ++c)
                            {
                                pscan[0] = pcache[0];
                                pscan[1] = pcache[1];
                                pscan[2] = pcache[2];
                                pscan += 3;
                                pcache += 3;
                            }
                            // Steps back by one unpadded row width to the row start, then copies
                            // the newer columns 0 to localIndex.
                            pcache -= stride - offset;
                            for (int c = 0; c < localIndex; c++)
                            {
                                pscan[0] = pcache[0];
                                pscan[1] = pcache[1];
                                pscan[2] = pcache[2];
                                pscan += 3;
                                pcache += 3;
                            }
                            pcache += stride;
                            pscan += offset;
                        }
                    }
                    else
                    {
                        // Before a wrap, or when the newest column is the last, columns 0 to
                        // localIndex are copied in place and offset2 skips the rest of each row in
                        // both buffers. With displayedIndex 4, five columns are copied.
                        var offset2 = stride - localIndex * 3;
                        for (int r = 0; r < height; ++r)
                        {
                            for (int c = 0; c < localIndex; c++)
                            {
                                pscan[0] = pcache[0];
                                pscan[1] = pcache[1];
                                pscan[2] = pcache[2];
                                pscan += 3;
                                pcache += 3;
                            }
                            pscan += offset2;
                            pcache += offset2;
                        }
                    }
                    previewBmp.UnlockBits(bitmapData1);
                }
            }
        }

        /// <summary>
        /// Draws the raw frame as grey: counts above SignalThreshold become 255 and others scale
        /// linearly, so 1000 with threshold 4000 gives 63.
        /// </summary>
        unsafe public void ShowOriginImage(byte[] sData)
        {
            fixed (byte* pData = sData)
            {
                ushort* pDataBuf = (ushort*)pData;
                var width = previewOriginBmp.Width;
                var height = previewOriginBmp.Height;
                var threshold = defaultSetting.SignalThreshold;
                BitmapData bitmapData1 = previewOriginBmp.LockBits(previewOriginRect, ImageLockMode.ReadWrite, previewOriginBmp.PixelFormat);
                var stride = bitmapData1.Stride;
                int offset = stride - 3 * width;
                byte* ptr = (byte*)(void*)bitmapData1.Scan0;
                for (int r = 0; r < height; ++r)
                {
                    for (int c = 0; c < width; c++)
                    {

                        var v = *pDataBuf > threshold ? (byte)255 : (byte)(*pDataBuf * 255 / threshold);
                        var p1 = ptr;
                        var p2 = ptr + 1;
                        var p3 = ptr + 2;
                        *p3 = *p2 = *p1 = v;
                        ptr += 3;
                        pDataBuf++;
                    }
                    ptr += offset;
                }
                previewOriginBmp.UnlockBits(bitmapData1);
            }
        }

        public string MoveToSamplePosition(int type, bool showTip = false)
        {

            if (!ModbusHelper.IsConnected)
            {
                return ExFun.ToLanguage("key_please_connect_motor");
            }
            if (XYMotor.IsRunning)
            {
                return ExFun.ToLanguage("key_running_please_try_later");
            }

            string error = string.Empty;
            if (XYMotor.NotReset)
            {
                if (showTip)
                {
                    FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_motor_resting"), 2000, true);
                }

                error = XYMotor.ResetMotors();
                if (showTip)
                {
                    FormShowHelper.CloseLoadingForm();
                }
                if (!string.IsNullOrEmpty(error))
                {
                    return error;
                }
                if (XYMotor.IsEmergencyStop)
                {
                    return string.Empty;
                }
            }
            foreach (var item in ModbusHelper.MotorList)
            {
                error = XYMotor.SetTargetSpeed(item.MotorAdress, item.resetSpeed);
                if (!string.IsNullOrEmpty(error))
                {
                    return error;
                }
            }
            // Type 0 sends every motor to its reset position, any other value to the
            // sample-loading position.
            if (type == 0)
            {
                ModbusHelper.MotorList.ForEach(m => m.dstPosition = m.resetPosition);
            }
            else
            {
                ModbusHelper.MotorList.ForEach(m => m.dstPosition = m.putSamplePos);
            }
            if (showTip)
            {
                FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_moving_to_preview_position"), 2000, true);
            }

            error = XYMotor.MotorsMoveTo();
            if (showTip)
            {
                FormShowHelper.CloseLoadingForm();
            }
            return error;
        }

        public string GetLaserPosition(out float position)
        {
            // position stays 0 on every failure.
            position = 0;
            // The controller is connected on demand.
            if (!lEDControl.IsConnected)
            {
                var error = lEDControl.ConnectMotor();
                if (!string.IsNullOrEmpty(error))
                {
                    return error;
                }
            }
            try
            {
                if (!lEDControl.LaserPosition(out position))
                {
                    return ExFun.ToLanguage("key_failed_to_get_laser_position");
                }
                return string.Empty;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public void SetMeasureRange(MeasureType type)
        {
            // All four bounds are zeroed first, so an unhandled type, or Measure without a
            // matching board, leaves an empty range.
            startX = startY = endX = endY = 0;
            if (type == MeasureType.BlackCalibrate || type == MeasureType.DarkCurrent)
            {
                var info = defaultSetting.blackCaliberInfo;
                startX = info.StartX;
                startY = info.StartY;
                endX = info.EndX;
                endY = info.EndY;
                return;
            }
            if (type == MeasureType.WhiteCalibrate || type == MeasureType.WhiteBalanceCalibrate || type == MeasureType.AvgWhiteCalibrate)
            {
                var info = defaultSetting.whiteCaliberInfo;
                startX = info.StartX;
                startY = info.StartY;
                endX = info.EndX;
                endY = info.EndY;
                return;
            }
            if (type == MeasureType.FitCalibrate)
            {
                var info = defaultSetting.fitCaliberInfo;
                startX = info.StartX;
                startY = info.StartY;
                endX = info.EndX;
                endY = info.EndY;
                return;
            }
            if (type == MeasureType.VerifyMeasure)
            {
                startX = defaultSetting.verifyCaliberInfo.StartX;
                startY = defaultSetting.verifyCaliberInfo.StartY;
                endX = defaultSetting.verifyCaliberInfo.EndX;
                endY = defaultSetting.verifyCaliberInfo.EndY;
                return;
            }
            if (type == MeasureType.CameraMeasure || type == MeasureType.WhiteBalanceFaceCalibrate || type == MeasureType.CameraMeasureWhithAutoExposure)
            {
                startX = defaultSetting.verifyCaliberInfo.StartX;
                startY = defaultSetting.verifyCaliberInfo.StartY;
                endX = defaultSetting.verifyCaliberInfo.EndX;
                endY = defaultSetting.verifyCaliberInfo.EndY;
                return;
            }
            if (type == MeasureType.Measure)
            {
                // The board is found by the uid stored in userData.
                var info = defaultSetting.caliberInfos.Find(m => m.uid == userData.caliberUid);
                if (info != null && userData.caliberInfo != null)
                {
                    // The measure area is relative to the stored calibration-board origin and is
                    // clipped to the board's end.
                    startX = userData.caliberInfo.StartX + info.StartX;
                    startY = userData.caliberInfo.StartY + info.StartY;
                    endX = userData.caliberInfo.EndX + info.StartX;
                    endY = userData.caliberInfo.EndY + info.StartY;
                    if (endX > info.EndX)
                    {
                        endX = info.EndX;
                    }
                    if (endY > info.EndY)
                    {
                        endY = info.EndY;
                    }
                }

            }

        }

        private void CalcArea(MeasureType type)
        {
            // Example: MeasureUp 300 and MeasureDown 100 give 201 rows; with factor 0.05 the strip
            // is 10.05 units high.
            singleHeight = defaultSetting.MeasureUp - defaultSetting.MeasureDown + 1;
            singleTestHeight = singleHeight * defaultSetting.factor;
            if (type == MeasureType.WhiteBalanceCalibrate || type == MeasureType.DarkCurrent)
            {
                areaCount = 1;
                // Reference runs take 100 frames, inner calibrations 10, preview and record
                // GrabCount.
                singleWidth = 100;
            }
            else if (type == MeasureType.InnerWhiteCalibrate0 || type == MeasureType.InnerWhiteCalibrate1)
            {
                areaCount = 1;
                singleWidth = 10;
            }
            else if (type == MeasureType.Record || type == MeasureType.None)
            {
                areaCount = 1;
                singleWidth = defaultSetting.GrabCount;
            }
            else if (type == MeasureType.CameraMeasure || type == MeasureType.WhiteBalanceFaceCalibrate
                || type == MeasureType.CameraMeasureWhithAutoExposure)
            {
                areaCount = 1;
                if (defaultSetting.isTranslationStage && defaultSetting.EnableMotor)
                {
                    // t is the sweep time for endX − startX at the X motor's target speed.
                    var t = xMotor.CalcSleepTime(endX - startX, xMotor.targetSpeed);
                    // Continuous camera measurement: the line count is the sweep time multiplied
                    // by the frame rate, capped at 20000 lines.
                    singleWidth = (int)(t * Convert.ToDouble(defaultSetting.AcquisitionFrameRate));
                    if (singleWidth > 20000)
                    {
                        singleWidth = 20000;
                    }
                }
                else
                {
                    singleWidth = defaultSetting.GrabCount;
                }
            }
            else
            {
                var length = endX - startX;
                var height = endY - startY;

                // The number of areas is the height divided by the strip height, rounded up,
                // ignoring remainders below 0.0001. For example, height 25 with strip height 10
                // gives 3.
                areaCount = (int)(height / singleTestHeight) + (height % singleTestHeight > 0.0001 ? 1 : 0);
                // Line count equals scan length divided by the step per line. For example, 30
                // divided by 0.05 gives 600 lines.
                singleWidth = (int)(length / defaultSetting.factor);
                // The X motor is given the sweep length.
                xMotor?.CalcTime(length);
            }
            grabedCountArray = new int[areaCount];
            // Example: 600 lines over 3 strips give 1800.
            totalCount = singleWidth * areaCount;
        }

        public HDR GetHdr()
        {
            // Builds the ENVI header for a 16-bit or 8-bit band-interleaved-by-line file; the
            // caller sets the line count.
            var Hdr = new HDR();
            Hdr.samples = baslerWidth;
            Hdr.lines = 0;
            Hdr.bands = baslerHeight;
            Hdr.headerOffset = 0;
            Hdr.fileType = "ENVI Standard";
            Hdr.dataType = bit > 8 ? 12 : 1;
            Hdr.interleave = "bil";
            Hdr.sensorType = "Unknown";
            Hdr.byteOrder = 0;//小端存储
            Hdr.xStart = 0;
            Hdr.yStart = 0;
            // Default bands are zero-based here.
            Hdr.defaultBands = string.Format("{0},{1},{2}", defaultSetting.rIndex, defaultSetting.gIndex, defaultSetting.bIndex);
            Hdr.wavelengthUnits = "Nanometers";
            Hdr.waveLength = defaultSetting.WaveLengths_Camera;
            Hdr.waveLength = new double[Hdr.bands];
            var index = 0;
            if (defaultSetting.ROIZoneMode == ROIZoneMode.On)
            {
                index = defaultSetting.ROIZoneOffset;
            }
            // Wavelengths are copied only when the ROI window fits inside the camera wavelength
            // table. Otherwise they stay zero.
            if (index + Hdr.bands <= defaultSetting.WaveLengths_Camera.Length)
            {
                Array.Copy(defaultSetting.WaveLengths_Camera, index, Hdr.waveLength, 0, Hdr.bands);
            }
            // Two device types, and ImageSpec use, take curve correction; others take surface
            // correction.
            if (defaultSetting.deviceType == EnumDeviceType.FS2X || defaultSetting.deviceType == EnumDeviceType.FS5X)
            {
                Hdr.LensAdjustMode = EnumLensAdjustMode.Curve;
            }
            else
            {
                if (defaultSetting.deviceUseType == EnumDeviceUseType.ImageSpec)
                {
                    Hdr.LensAdjustMode = EnumLensAdjustMode.Curve;
                }
                else
                {
                    Hdr.LensAdjustMode = EnumLensAdjustMode.Surface;
                }
            }
            // LensAdjust is true only when correction is enabled and data exists for the chosen
            // mode.
            if (defaultSetting.EnableLensAdjust)
            {
                if (Hdr.LensAdjustMode == EnumLensAdjustMode.Curve && defaultSetting.LensAdjustData != null && defaultSetting.LensAdjustData.Value.Count > 0)
                {
                    Hdr.LensAdjust = true;
                }
                else if (Hdr.LensAdjustMode == EnumLensAdjustMode.Surface && defaultSetting.LensAdjustData != null && defaultSetting.LensAdjustData.SurfaceValue.Count > 0)
                {
                    Hdr.LensAdjust = true;
                }
                else
                {
                    Hdr.LensAdjust = false;
                }
            }
            else
            {
                Hdr.LensAdjust = false;
            }
            return Hdr;
        }

        /// <summary>
        /// 采集前初始化数据
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string InitMeasureData(MeasureType type, out MeasureData measureData, out Bitmap bitmap)
        {
            // Outputs stay null unless a measurement run creates them.
            measureData = null;
            bitmap = null;
            if (!IsCameraConnect)
            {
                return ExFun.ToLanguage("key_camera_not_connected");
            }
            try
            {
                var error = string.Empty;
                // A running device refuses a new run with a message naming what is running.
                if (deviceStatus == DeviceStatus.Running)
                {
                    if (type == MeasureType.Measure || type == MeasureType.VerifyMeasure)
                    {
                        return ExFun.ToLanguage("key_measureing_tip");
                    }
                    else if (type == MeasureType.InnerWhiteCalibrate0 || type == MeasureType.InnerWhiteCalibrate1)
                    {
                        return ExFun.ToLanguage("key_calibrating_tip");
                    }
                    else if (type == MeasureType.BlackCalibrate || type == MeasureType.WhiteCalibrate
                        || type == MeasureType.WhiteBalanceCalibrate || type == MeasureType.WhiteBalanceFaceCalibrate
                        || type == MeasureType.AvgWhiteCalibrate || type == MeasureType.DarkCurrent)
                    {
                        return ExFun.ToLanguage("key_calibrating_tip");
                    }
                    else if (type == MeasureType.FitCalibrate)
                    {
                        return "正在定标测量中，请稍后再试";
                    }
                    return ExFun.ToLanguage("key_running_please_try_later");
                }
                else
                {
                    if (type == MeasureType.None || type == MeasureType.CameraMeasure
                        || type == MeasureType.CameraMeasureWhithAutoExposure)
                    {
                        if (defaultSetting.EnableWhiteBalance)
                        {
                            if (defaultSetting.AdjustType == EnumAdjustType.Line)
                            {
                                if (userData.WhiteBlanceLineData == null || userData.WhiteBlanceLineData.Data == null || userData.WhiteBlanceLineData.Data.Length != baslerWidth * baslerHeight)
                                {
                                    return ExFun.ToLanguage("key_calibrate_the_white_balance_first");
                                }
                            }
                            else if (defaultSetting.AdjustType == EnumAdjustType.Face)
                            {
                                if (userData.WhiteBalanceFaceData == null || userData.WhiteBalanceFaceData.Data == null || userData.WhiteBalanceFaceData.Data[0].Length != baslerWidth * baslerHeight)
                                {
                                    return ExFun.ToLanguage("key_calibrate_the_white_balance_first");
                                }
                            }
                            else if (defaultSetting.AdjustType == EnumAdjustType.Area)
                            {
                                if (userData.ReflexAdjustData == null || userData.ReflexAdjustData.Length != baslerHeight)
                                {
                                    return ExFun.ToLanguage("key_calibrate_the_white_balance_first");
                                }
                            }
                        }
                        if (defaultSetting.EnableDarkCurrent)
                        {
                            if (userData.darkCurrentData == null || userData.darkCurrentData.Data == null)
                            {
                                return ExFun.ToLanguage("key_calibrate_the_dark_first");
                            }
                        }
                    }
                    if (type == MeasureType.CameraMeasure || type == MeasureType.CameraMeasureWhithAutoExposure)
                    {
                        // Free system memory plus memory available to the process.
                        var availableMemory = GlobalData.MemoryAvailable() + GlobalData.CurrentApplicationMemoryAvailable();
                        // Memory estimate for a square preview of 16-bit samples: width × width ×
                        // height × 2 bytes. It is doubled when focal-plane white-balance data is
                        // loaded as well.
                        var needMemory = baslerWidth * baslerWidth * baslerHeight * 2;
                        if (userData.WhiteBalanceFaceData != null && userData.WhiteBalanceFaceData.Data != null
                            && userData.WhiteBalanceFaceData.Data[0].Length == baslerWidth * baslerHeight)
                        {
                            if (availableMemory < needMemory * 2)
                            {
                                if (MessageBox.Show(ExFun.ToLanguage("key_out_of_memory_tip"), "", MessageBoxButtons.YesNo) == DialogResult.No)
                                {

                                    return string.Empty;
                                }
                            }
                        }
                        else
                        {
                            if (availableMemory < needMemory)
                            {
                                if (MessageBox.Show(ExFun.ToLanguage("key_out_of_memory_tip"), "", MessageBoxButtons.YesNo) == DialogResult.No)
                                {

                                    return string.Empty;
                                }
                            }
                        }
                    }

                // Counters, ring positions and queues are reset for the new run.
                acquisitionFrameRate = (float)defaultSetting.AcquisitionFrameRate;
                pixelCount = baslerWidth * baslerHeight;
                MeasureType = type;
                currentArea = 0;
                sDataLength = 0;
                saveDataLength = 0;
                sDataStatus = false;
                sSaveDataStatus = false;
                calibLength = 0;
                calibStatus = false;
                grabedCount = 0;
                grabedFrame = 0;
                grabedAllFrame = 0;
                accumulationSum = new int[pixelCount];
                testSpeed = userData.testSpeed;
                // HighQuality measurements take one frame per line, because averaging would mix
                // frames taken at different stage positions.
                if (testSpeed == EnumTestSpeed.HighQuality && type != MeasureType.None)
                {
                    accumulationTime = 1;
                }
                else
                {
                    accumulationTime = userData.AccumulationTime;
                }
                displayedIndex = 0;
                bufferStatus = false;

                grabedNum = 0;                

                DivDataList.Clear();
                isReading = false;

                sDataList = new ConcurrentQueue<byte[]>();
                divList.Clear();
                recordData.Clear();
                previewSData.Clear();
                previewFloatData.Clear();
                // spec数据清空
                previewHdr.Clear();

                // The X motor reports sweep start and end to OnMotorMoveChanged.
                if (xMotor != null)
                {
                    xMotor.MoveChanged = OnMotorMoveChanged;
                }
                // The range comes first because CalcArea depends on it.
                SetMeasureRange(type);
                CalcArea(type);
                // Every run except preview needs at least one line.
                if (type != MeasureType.None && singleWidth <= 0)
                {
                    return ExFun.ToLanguage("key_measure_length_0");
                }
                // The reset position depends on motorType. Type 1 ends at endX, type 2 at startX
                // plus an offset, and any other type at startX.
                if (userData.motorType == 1)
                {
                    ModbusHelper.MotorList.ForEach(m => m.resetPosition = endX);
                }
                else if (userData.motorType == 2)
                {
                    ModbusHelper.MotorList.ForEach(m => m.resetPosition = startX + userData.motorOffset);
                }
                else
                {
                    ModbusHelper.MotorList.ForEach(m => m.resetPosition = startX);
                }
                rIndex = defaultSetting.rIndex;
                gIndex = defaultSetting.gIndex;
                bIndex = defaultSetting.bIndex;
                //ROI模式
                offsetY = defaultSetting.ROIZoneMode == ROIZoneMode.On ? defaultSetting.ROIZoneOffset : 0;
                // The RGB band indices are absolute sensor rows. With ROI on, they must fall
                // between offsetY and offsetY plus the frame height minus 1, otherwise
                // CopyToBuffer would read outside the frame.
                var max = offsetY + baslerHeight - 1;
                if (rIndex > max || gIndex > max || bIndex > max || rIndex < offsetY || gIndex < offsetY || bIndex < offsetY)
                {
                    return $"rgbIndex must in {offsetY}-{offsetY + baslerHeight - 1}";
                }

                if (type == MeasureType.FitCalibrate || type == MeasureType.Measure || type == MeasureType.VerifyMeasure)
                {
                    var blackData = userData.testMode == EnumTestMode.SCI ? userData.blackData : userData.SCE_blackData;
                    var whiteData = userData.testMode == EnumTestMode.SCI ? userData.whiteData : userData.SCE_whiteData;
                    if (blackData == null)
                    {
                        return ExFun.ToLanguage("key_black_calibrate_tip");
                    }
                    if (whiteData == null)
                    {
                        return ExFun.ToLanguage("key_white_calibrate_tip");
                    }
                }


                // The measured row range must be increasing and inside 0 to baslerWidth − 1; the
                // reference range follows the same rule when enabled.
                if (defaultSetting.MeasureDown >= defaultSetting.MeasureUp)
                {
                    return ExFun.ToLanguage("key_measure_area_error");
                }
                if (defaultSetting.MeasureDown >= baslerWidth || defaultSetting.MeasureUp >= baslerWidth)
                {
                    return $"{ExFun.ToLanguage("key_please_set_measuring_area")}{0}-{baslerWidth - 1}";
                }
                if (defaultSetting.EnableReferArea)
                {
                    if (defaultSetting.RefDown >= defaultSetting.RefUp)
                    {
                        return ExFun.ToLanguage("key_reference_region_error");
                    }
                    if (defaultSetting.RefDown >= baslerWidth || defaultSetting.RefUp >= baslerWidth)
                    {
                        return $"{ExFun.ToLanguage("key_please_set_reference_area")}{0}-{baslerWidth - 1}";
                    }
                }

                // 开启定定线处理
                error = string.Empty;
                // Row multipliers are fetched in WhiteCalibData mode; a failure aborts the start.
                if (defaultSetting.WhiteCalibMode == EnumWhiteCalibMode.WhiteCalibData)
                {
                    WhiteCalibData = new float[baslerHeight];
                    error = defaultSetting.GetWhiteCalibData(WhiteCalibData, userData);
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                }
                dataInWave = new byte[baslerWidth * 3];

                // Band weighting tables are set up for the chosen div method.
                if (defaultSetting.calcDivType == EnumCalcDivMode.WaveCenter)
                {
                    defaultSetting.SetCenterWaveIndex(baslerHeight, 2, defaultSetting.halfWaveTotalOffset);
                }
                else if (defaultSetting.calcDivType == EnumCalcDivMode.HalfWave)
                {
                    defaultSetting.SetCenterWaveIndex(baslerHeight, 3, defaultSetting.halfWaveTotalOffset);
                }
                else
                {
                    defaultSetting.SetWeightIndex(baslerHeight);
                }

                previewHdr = GetHdr();
                // The preview bitmap is transposed: width is the number of lines (frames), height
                // is the sensor width.
                previewBmp = new Bitmap(singleWidth, baslerWidth, PixelFormat.Format24bppRgb);
                // Rows of a 24-bit bitmap are padded to a multiple of 4 bytes. For example, 101
                // columns give 303 bytes, which round up to 304.
                bmpStride = singleWidth * 3 % 4 == 0 ? singleWidth * 3 : (singleWidth * 3 / 4 + 1) * 4;
                // Both buffers have baslerWidth rows of bmpStride bytes.
                bmpBuffer = new byte[baslerWidth * bmpStride];
                bmpBuffer2 = new byte[baslerWidth * bmpStride];
                previewRect = new Rectangle(0, 0, previewBmp.Width, previewBmp.Height);
                // The preview starts white.
                var g = Graphics.FromImage(previewBmp);
                g.FillRectangle(Brushes.White, previewRect);
                g.Dispose();
                previewOriginBmp = new Bitmap(baslerWidth, baslerHeight, PixelFormat.Format24bppRgb);
                previewOriginRect = new Rectangle(0, 0, previewOriginBmp.Width, previewOriginBmp.Height);
                // Measurement runs get a MeasureData sized for every strip and a white bitmap of
                // the same size.
                if (type == MeasureType.Measure || type == MeasureType.VerifyMeasure)
                {
                    this.measureData = measureData = new MeasureData();
                    measureData.testMode = userData.testMode;
                    measureData.width = measureData.originWidth = singleWidth;
                    measureData.height = measureData.originHeight = singleHeight * areaCount;
                    measureData.singleHeight = singleHeight;
                    // Three floats per pixel over all strips.
                    measureData.labDataArray = new float[singleWidth * singleHeight * areaCount * 3];
                    dataInWave2 = new byte[singleHeight * 3];
                    originRect = new Rectangle(0, 0, measureData.width, measureData.height);
                    originBitmap = bitmap = new Bitmap(measureData.width, measureData.height, PixelFormat.Format24bppRgb);
                    g = Graphics.FromImage(bitmap);
                    g.FillRectangle(Brushes.White, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                    g.Dispose();
                }

                // Worker threads start last, once every buffer and bitmap exists.
                OpenThread();
                }
                return string.Empty;
            }
            catch(Exception e)
            {
                LogHelper.WriteLog(e.Message, e);
                return e.Message;
            }
        }

        public Bitmap RemoveData()
        {
            // Copies the first previewHdr.lines columns of the preview into a new bitmap; null
            // when there are no lines or no preview.
            Bitmap bitmap = null;
            if (previewHdr.lines > 0 && previewBmp != null)
            {
                lock (previewBmp)
                {
                    bitmap = new Bitmap(previewHdr.lines, baslerWidth, PixelFormat.Format24bppRgb);
                    var g = Graphics.FromImage(bitmap);
                    var r = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                    g.DrawImage(previewBmp, r, r, GraphicsUnit.Pixel);
                    g.Dispose();
                }
            }
            return bitmap;
        }

        public void ChangeCalibrateTimer(MeasureType type, int time)
        {
            // Other types leave the timers unchanged.
            if (type == MeasureType.BlackCalibrate)
            {
                blackTimer.Interval = time;
            }
            else if (type == MeasureType.WhiteCalibrate)
            {
                whiteTimer.Interval = time;
            }
            else if (type == MeasureType.InnerWhiteCalibrate1)
            {
                innerWhiteTimer.Interval = time;
            }
        }

        public void CalcAutoExposureMaxSignalRate(float[][] data)
        {
            // Example with bit 12: full scale is 4096, so a value of 2048 has rate 0.5.
            var steps = 10;
            if (defaultSetting.AutoExposureMasSignalRateArr == null || defaultSetting.AutoExposureMasSignalRateArr.Length != steps)
            {
                defaultSetting.AutoExposureMasSignalRateArr = new float[steps];
            }
            Array.Clear(defaultSetting.AutoExposureMasSignalRateArr, 0, defaultSetting.AutoExposureMasSignalRateArr.Length);
            var maxSignal = Math.Pow(2, bit);
            // Records up to 10 signal-to-full-scale ratios, where full scale is 2 to the power of
            // bit. Each value replaces the first slot it exceeds. The Parallel.For iterations
            // share the same array.
            Parallel.For(0, data.Length, (i) =>
            {
                for (int j = 0; j < data[i].Length; j++)
                {
                    for (int k = 0; k < defaultSetting.AutoExposureMasSignalRateArr.Length; k++)
                    {
                        var signalRate = data[i][j] / maxSignal;
                        if (signalRate > defaultSetting.AutoExposureMasSignalRateArr[k])
                        {
                            defaultSetting.AutoExposureMasSignalRateArr[k] = (float)signalRate;
                            break;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// None after close, Running during a run, Stopped after a stop or when idle.
        /// </summary>
        public enum DeviceStatus
        {
            None = 0,
            Running = 1,
            Stopped = 2,
        }
    }
}
