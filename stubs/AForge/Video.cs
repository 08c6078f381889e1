// Stand-in for AForge.NET's video parts (AForge.Video, AForge.Video.DirectShow, AForge.Controls), written from the
// program's calls only (FormTakePhotos): DirectShow lists one simulated webcam whose VideoCaptureDevice draws a
// moving test scene into bitmaps on a thread of its own; VideoSourcePlayer shows them. Not AForge code.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

namespace AForge.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame) { Frame = frame; }
        /// <summary>Owned by the source, disposed after the handlers return.</summary>
        public Bitmap Frame { get; }
    }

    /// <summary>
    /// Declares only NewFrame, Start, SignalToStop and WaitForStop; AForge's IVideoSource also has
    /// Stop, IsRunning, Source, the frame and byte counters and the VideoSourceError and
    /// PlayingFinished events.
    /// </summary>
    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;
        void Start();
        void SignalToStop();
        void WaitForStop();
    }
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("B8B5BB93-A0F7-480C-BD85-DA2BC6891193");
    }

    public class FilterInfo
    {
        internal FilterInfo(string name, string moniker) { Name = name; MonikerString = moniker; }
        public string Name { get; }
        public string MonikerString { get; }
    }

    /// <summary>The devices of a category: one simulated webcam for video input.</summary>
    public class FilterInfoCollection : List<FilterInfo>
    {
        internal const string WebcamMoniker = @"@device:sim:webcam0";

        /// <summary>
        /// Lists one simulated webcam for the video input category and nothing for any other
        /// category, where AForge enumerates the DirectShow devices actually present in the
        /// category.
        /// </summary>
        public FilterInfoCollection(Guid category)
        {
            if (category == FilterCategory.VideoInputDevice) Add(new FilterInfo("Simulated webcam", WebcamMoniker));
        }
    }

    public class VideoCapabilities
    {
        internal VideoCapabilities(int width, int height) { FrameSize = new Size(width, height); }
        public Size FrameSize { get; }
    }

    /// <summary>Draws a test scene (gradient, moving bar, frame counter) at VideoResolution, 15 frames a second.</summary>
    public class VideoCaptureDevice : IVideoSource
    {
        Thread thread;
        volatile bool stop;

        public VideoCaptureDevice(string deviceMoniker)
        {
            if (deviceMoniker != FilterInfoCollection.WebcamMoniker) throw new ArgumentException("No such video device: " + deviceMoniker);
            // A fixed list of three frame sizes, largest first, where AForge reports the sizes the
            // device itself supports.
            VideoCapabilities = new[] { new VideoCapabilities(1920, 1080), new VideoCapabilities(1280, 720), new VideoCapabilities(640, 480) };
        }

        public event NewFrameEventHandler NewFrame;

        public VideoCapabilities[] VideoCapabilities { get; }

        public VideoCapabilities VideoResolution { get; set; }

        public void Start()
        {
            if (thread != null && thread.IsAlive) return;
            stop = false;
            Size size = (VideoResolution ?? VideoCapabilities[0]).FrameSize;
            thread = new Thread(() => Run(size)) { IsBackground = true, Name = "simulated webcam" };
            thread.Start();
        }

        public void SignalToStop() => stop = true;

        public void WaitForStop()
        {
            if (thread != null && thread != Thread.CurrentThread) thread.Join();
            thread = null;
        }

        void Run(Size size)
        {
            for (int n = 0; !stop; n++)
            {
                using (var frame = new Bitmap(size.Width, size.Height))
                {
                    using (var g = Graphics.FromImage(frame))
                    using (var back = new LinearGradientBrush(new Rectangle(Point.Empty, size), Color.SteelBlue, Color.Wheat, 30f))
                    using (var font = new Font(FontFamily.GenericSansSerif, size.Height / 20f))
                    {
                        g.FillRectangle(back, 0, 0, size.Width, size.Height);
                        g.FillRectangle(Brushes.DarkOrange, n * 8 % size.Width, size.Height / 3, size.Width / 10, size.Height / 3);
                        g.DrawString("simulated webcam  #" + n, font, Brushes.Black, 10, 10);
                    }
                    NewFrame?.Invoke(this, new NewFrameEventArgs(frame));
                }
                Thread.Sleep(66);
            }
        }
    }
}

namespace AForge.Controls
{
    using AForge.Video;

    /// <summary>Shows the frames of its VideoSource and keeps the last one.</summary>
    public class VideoSourcePlayer : Control
    {
        public delegate void NewFrameHandler(object sender, ref Bitmap image);

        readonly object frameLock = new object();
        IVideoSource videoSource;
        Bitmap currentFrame;

        public event NewFrameHandler NewFrame;

        public IVideoSource VideoSource
        {
            get => videoSource;
            set
            {
                if (videoSource != null) videoSource.NewFrame -= OnSourceFrame;
                videoSource = value;
                if (videoSource != null) videoSource.NewFrame += OnSourceFrame;
            }
        }

        public void Start() => videoSource?.Start();

        public void SignalToStop() => videoSource?.SignalToStop();

        public void WaitForStop() => videoSource?.WaitForStop();

        /// <summary>A copy of the last frame, or null before the first.</summary>
        public Bitmap GetCurrentVideoFrame()
        {
            lock (frameLock) return currentFrame == null ? null : (Bitmap)currentFrame.Clone();
        }

        void OnSourceFrame(object sender, NewFrameEventArgs e)
        {
            Bitmap image = (Bitmap)e.Frame.Clone();
            NewFrame?.Invoke(this, ref image);
            lock (frameLock)
            {
                currentFrame?.Dispose();
                currentFrame = image;
            }
            if (IsHandleCreated) Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (frameLock)
            {
                if (currentFrame != null) e.Graphics.DrawImage(currentFrame, ClientRectangle);
            }
            base.OnPaint(e);
        }
    }
}
