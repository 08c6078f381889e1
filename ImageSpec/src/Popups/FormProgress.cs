/*
 * Progress window with a message line and a bar that callers update through ProgressValue,
 * SetMaxProgress and SetMessage.
 */
using System;
using System.Windows.Forms;

namespace LorvaTix.Popups
{
    /// <summary>
    /// 进度显示：提示文字和进度条；窗体重复使用，只显示和隐藏
    /// </summary>
    public partial class FormProgress : Form
    {
        public FormProgress(string message)
        {
            InitializeComponent();
            SetMessage(message);
        }

        /// <summary>
        /// 当前进度，保持在0到最大值之间
        /// </summary>
        public int ProgressValue
        {
            get { return progressBar1.Value; }
            // ProgressBar throws on values outside Minimum..Maximum, so the value is clamped; with
            // Maximum 100, a value of 150 shows as 100.
            set { progressBar1.Value = Math.Max(progressBar1.Minimum, Math.Min(value, progressBar1.Maximum)); }
        }

        public void SetMaxProgress(int max)
        {
            progressBar1.Maximum = max;
        }

        public void SetMessage(string message)
        {
            lblMessage.Text = message;
        }
    }
}
