/*
 * Asks whether an export should contain only the image or the image together with its spectral
 * curve. The answer is left in isOnlyImage for the caller to read after the dialog closes.
 */
using ImageSpec.Tools;
using System;
using System.Windows.Forms;

namespace ImageSpec
{
    /// <summary>
    /// 导出图片：只导出图像，或图像连同光谱曲线
    /// </summary>
    public partial class FormExportPic : Form
    {
        /// <summary>
        /// 只导出图像
        /// </summary>
        public bool isOnlyImage = true;

        public FormExportPic()
        {
            InitializeComponent();
            this.Text = ExFun.ToLanguage("key_export_image");
            rdoFirst.Text = ExFun.ToLanguage("key_export_image_only");
            rdoSecond.Text = ExFun.ToLanguage("key_export_image_and_curve");
            btnSure.Text = ExFun.ToLanguage("key_sure");
            btnCancel.Text = ExFun.ToLanguage("key_cancel");
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // The choice is copied only on OK. After Cancel, isOnlyImage keeps its initial true.
            isOnlyImage = rdoFirst.Checked;
            this.DialogResult = DialogResult.OK;
        }
    }
}
