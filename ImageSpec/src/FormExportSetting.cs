/*
 * Asks whether exported data should be the raw signal or the calibrated reflectance. The answer is
 * left in isOriginalSignal for the caller to read after the dialog closes.
 */
using ImageSpec.Tools;
using System;
using System.Windows.Forms;

namespace ImageSpec
{
    /// <summary>
    /// 导出信号：原始信号，或校准后的反射率
    /// </summary>
    public partial class FormExportSetting : Form
    {
        /// <summary>
        /// 导出原始信号
        /// </summary>
        public bool isOriginalSignal = true;

        public FormExportSetting()
        {
            InitializeComponent();
            this.Text = ExFun.ToLanguage("key_export_signal");
            rdoFirst.Text = ExFun.ToLanguage("key_original_signal");
            rdoSecond.Text = ExFun.ToLanguage("key_reflectance");
            btnSure.Text = ExFun.ToLanguage("key_sure");
            btnCancel.Text = ExFun.ToLanguage("key_cancel");
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // The choice is copied only on OK. After Cancel, isOriginalSignal keeps its initial
            // true.
            isOriginalSignal = rdoFirst.Checked;
            this.DialogResult = DialogResult.OK;
        }
    }
}
