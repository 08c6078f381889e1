/*
 * Dialog that runs black and white calibration on GlobalData.baseCamera. The constructor
 * subscribes to the camera's events: ActionStarted and ActionCompleted disable and re-enable both
 * buttons, and CalibrateCompleted switches the matching frame to its "done" page. Each button
 * awaits StartCalibrate and shows any non-empty message it returns. On close the form unsubscribes
 * the same delegates, and for each reminder option that is checked it converts the minute value to
 * milliseconds and passes it to ChangeCalibrateTimer.
 */
using LorvaTix.Popups;
using System;
using System.Windows.Forms;

namespace ImageSpec
{
    public partial class FormCalibrate : Form
    {
        /// <summary>
        /// Kept per type so that marking one calibration done does not reset the other frame's
        /// page.
        /// </summary>
        private bool blackCalibrate = false;
        private bool whiteCalibrate = false;
        /// <summary>
        /// Held in fields because removing a handler needs the same delegate instance that was
        /// added.
        /// </summary>
        private readonly Action<MeasureType, string> onActionStarted;
        private readonly Action<MeasureType> onActionCompleted;

        public FormCalibrate()
        {
            InitializeComponent();
            onActionStarted = (o, e) => { EnableButtons(false); };
            onActionCompleted = (e) => { EnableButtons(true); };
            GlobalData.baseCamera.ActionStarted += onActionStarted;
            GlobalData.baseCamera.ActionCompleted += onActionCompleted;
            GlobalData.baseCamera.CalibrateCompleted += OnCalibrateCompleted;
        }

        private void FormCalibrate_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The calibration data is ignored; only the type is used to mark that calibration done.
        /// </summary>
        public void OnCalibrateCompleted(MeasureType type, float[][] data)
        {
            SetCalicbrateStatus(type, true);
        }

        public void EnableButtons(bool canGrab)
        {
            // Camera events may arrive off the UI thread; BeginInvoke queues the call on the UI
            // thread without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(EnableButtons), canGrab);
                return;
            }
            btnBlack.Enabled = canGrab;
            btnWhite.Enabled = canGrab;
        }

        public void SetCalicbrateStatus(MeasureType type, bool data)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<MeasureType, bool>(SetCalicbrateStatus), type, data);
                return;
            }
            if (type == MeasureType.BlackCalibrate)
            {
                blackCalibrate = data;
            }
            else if (type == MeasureType.WhiteCalibrate)
            {
                whiteCalibrate = data;
            }
            // Page 1 holds the "done" label and page 0 the reminder options; both frames are set
            // again on every call, and a type other than the two calibrations leaves both flags as
            // they were.
            nfWhiteCalibrate.SelectedPageIndex = whiteCalibrate ? 1 : 0;
            nfBlackCalibrate.SelectedPageIndex = blackCalibrate ? 1 : 0;
        }

        private async void btnBlack_Click(object sender, EventArgs e)
        {
            var r = await GlobalData.baseCamera.StartCalibrate(MeasureType.BlackCalibrate);
            // A null or empty result shows nothing.
            if (!string.IsNullOrEmpty(r))
            {
                MessageBox.Show(r);
            }
        }

        private async void btnWhite_Click(object sender, EventArgs e)
        {
            var r = await GlobalData.baseCamera.StartCalibrate(MeasureType.WhiteCalibrate);
            if (!string.IsNullOrEmpty(r))
            {
                MessageBox.Show(r);
            }
        }

        private void FormCalibrate_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removed first so the camera stops calling into a form that is closing.
            GlobalData.baseCamera.ActionStarted -= onActionStarted;
            GlobalData.baseCamera.ActionCompleted -= onActionCompleted;
            GlobalData.baseCamera.CalibrateCompleted -= OnCalibrateCompleted;
            if (rdoAfterBlack.Checked)
            {
                // The value is cast to int before multiplying: 30 minutes gives 1,800,000 ms, and
                // the maximum of 10000 gives 600,000,000, which still fits in an int; if the
                // ignore option is checked, no call is made.
                int time = (int)nudBlackTime.Value * 60 * 1000;
                GlobalData.baseCamera.ChangeCalibrateTimer(MeasureType.BlackCalibrate, time);
            }
            if (rdoAfterWhite.Checked)
            {
                int time = (int)nudWhiteTime.Value * 60 * 1000;
                GlobalData.baseCamera.ChangeCalibrateTimer(MeasureType.WhiteCalibrate, time);
            }
        }
    }
}
