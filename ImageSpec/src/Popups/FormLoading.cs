/*
 * Shows a one-line message with a moving marquee bar, and closes itself when the timer first
 * ticks.
 */
using System;
using System.Windows.Forms;

namespace LorvaTix.Popups
{
    /// <summary>
    /// 加载提示窗：显示一行提示，到时自动关闭
    /// </summary>
    public partial class FormLoading : Form
    {
        public FormLoading(string msg, int ms)
        {
            InitializeComponent();
            lblMessage.Text = msg;
            // The timer needs a positive interval, so 0 or a negative ms gives 1 ms, and the form
            // closes almost at once.
            timerClose.Interval = Math.Max(1, ms);
            timerClose.Start();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps a later tick from closing the form again.
            timerClose.Stop();
            Close();
        }
    }
}
