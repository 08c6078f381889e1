using ImageSpec.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ImageSpec
{
    /// <summary>
    /// 平均测量：同一测量做多次(每次点击测量一次)，结果按元素求平均；
    /// 定标测量的平均值交给光谱图像窗口，白校准的平均值由调用者取走
    /// </summary>
    public partial class FormAvgTest : Form
    {
        private FormSpectralImage owner;
        private MeasureType measureType;
        private List<float[][]> datas = new List<float[][]>();

        public FormAvgTest(FormSpectralImage owner, MeasureType measureType)
        {
            InitializeComponent();
            this.owner = owner;
            this.measureType = measureType;
            this.Text = ExFun.ToLanguage("key_average");
            btnMeasure.Text = ExFun.ToLanguage("key_measure");
            btnSure.Text = ExFun.ToLanguage("key_sure");
            btnCancel.Text = ExFun.ToLanguage("key_cancel");
            ShowCount();
        }

        private void ShowCount()
        {
            lblCount.Text = string.Format(ExFun.ToLanguage("key_measure_times"), datas.Count);
            btnSure.Enabled = datas.Count > 0;
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            owner.StartMeasure(measureType, OnGrabData);
        }

        /// <summary>
        /// 一次测量完成(采集线程)
        /// </summary>
        private void OnGrabData(float[][] data)
        {
            // Runs on the capture thread, so the list and the label are changed only on the UI
            // thread through BeginInvoke.
            this.BeginInvoke(new Action(() =>
            {
                datas.Add(data);
                ShowCount();
            }));
        }

        /// <summary>
        /// 各次测量结果按元素求平均
        /// </summary>
        public float[][] CalcAvge()
        {
            // Needs at least one measurement, which is why btnSure is enabled only when datas is
            // not empty. The shape follows the first measurement, so later ones must be at least
            // as large. For example, 1, 2 and 6 at one position average to 3.
            float[][] avg = new float[datas[0].Length][];
            for (int i = 0; i < avg.Length; i++)
            {
                avg[i] = new float[datas[0][i].Length];
                for (int j = 0; j < avg[i].Length; j++)
                {
                    foreach (var data in datas)
                    {
                        avg[i][j] += data[i][j];
                    }
                    avg[i][j] /= datas.Count;
                }
            }
            return avg;
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // Only calibration-fit averages are handed to the owner here. For other types the
            // caller reads CalcAvge after OK.
            if (measureType == MeasureType.FitCalibrate)
            {
                owner.OnGrabMeasureData(CalcAvge());
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
