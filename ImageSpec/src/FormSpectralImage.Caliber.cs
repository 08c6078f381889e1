/*
 * Handlers on the spectral image form that move calibration data between the shared defaultSetting
 * object, CSV or wave files, and the device reached through baseCamera.lEDControl. Read and
 * download both use an AREA_STRUCT: reading fills defaultSetting from the device and refreshes the
 * UI, while downloading and clearing build the struct from defaultSetting and send it back. Other
 * handlers copy values from UI controls into defaultSetting. Device calls report failure as a
 * non-empty error string, not as an exception.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ImageSpec.Tools;

namespace ImageSpec
{
    public partial class FormSpectralImage : Form
    {
        #region 方法
        #region 方法：导出
        private void button2_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = ExFun.ToLanguage("导出");
            saveFileDialog.Filter = "csv文件(*.csv)|*.csv";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            FileStream fileStream = null;
            StreamWriter streamWriter_top = null;
            try
            {
                fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create);
                streamWriter_top = new StreamWriter(fileStream);
                //系数
                float[][] weightCoefficient = defaultSetting.WeightCoefficient;

                // For this jagged array GetLength(0) equals Length, the number of rows; an empty
                // array makes the next line throw, and the catch shows that message.
                int Led = weightCoefficient.GetLength(0);
                int Mode = weightCoefficient[0].Length;
                // The matrix is written transposed: each CSV line is one j across every i, so 2
                // rows of 3 values give 3 lines of 2 values, each line ending with a comma.
                for (int j= 0; j < Mode; j++)
                {
                    string str = "";
                    for (int i = 0; i < Led; i++)
                    {
                        str += weightCoefficient[i][j].ToString() + ",";
                    }
                    streamWriter_top.WriteLine(str);
                }
                MessageBox.Show(ExFun.ToLanguage("key_save_success"));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closing the writer first flushes its buffered text into the stream; closing the
                // stream again afterwards has no further effect.
                if (streamWriter_top != null) streamWriter_top.Close();
                if (fileStream != null) fileStream.Close();
            }

        }
        #endregion

        #region 方法：读取口径
        private void btnReadCaliber_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否读取？", "提示",
                MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            AREA_STRUCT arearesult = new AREA_STRUCT();
            byte[] DevAdr = new byte[3] { 0x12, 0x03, 0x01};
            // An empty or null return means the read succeeded and arearesult is filled.
            string ErrSend=baseCamera.lEDControl.ReadInfo<AREA_STRUCT>(DevAdr,4,7,50,out arearesult);
            if(!String.IsNullOrEmpty(ErrSend))
            {
                MessageBox.Show(ErrSend);
                return;
            }
            // Any Flag other than 0x55 is treated as no stored data; btnClear_Click writes Flag 0
            // so that later reads stop here.
            if(arearesult.Flag!=0x55)
            {
                MessageBox.Show("仪器口径信息不存在");
                return;
            }
            // The converted values go into defaultSetting before the UI and the motor debug form
            // read them, so this order must be kept.
            StructConvert.FromArea(defaultSetting, arearesult);
            UpdateData2UI();
            formDebugMotor.SetProperty();

        }
        #endregion

        #region 方法：下载口径系数
        private void btnDownCaliber_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否下载？", "提示",
               MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // button3_Click runs before ToArea reads defaultSetting, so anything it changes there
            // is included in the download.
            button3_Click(null,null);
            AREA_STRUCT area = StructConvert.ToArea(defaultSetting);
            // The third byte differs from the one used for reading in btnReadCaliber_Click.
            byte[] DevAdr = new byte[3] { 0x12,0x03,0 };
            string ErrMsg=  baseCamera.lEDControl.DownData2Device<AREA_STRUCT>(area, DevAdr,4,7,50);
            if(string.IsNullOrEmpty(ErrMsg))
            {
                MessageBox.Show("下载系数成功");
            }
            else
            {
                MessageBox.Show(ErrMsg);
            }
            
        }
        #endregion

        #region 方法：改变曝光时间
        private void nudTimeSpan_ValueChanged(object sender, EventArgs e)
        {
            // One value is applied to every motor in the list.
            defaultSetting.motorList.ForEach(m => m.timeSpan = (float)nudTimeSpan.Value);
        }
        #endregion
        #region 方法：改变撑开时间
        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            // This handler reads nudBokuan, not a control named after the handler.
            defaultSetting.Bokuan = (float)nudBokuan.Value;
        }
        #endregion

        #region 方法：清除口径
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否清除？", "提示",
               MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // The current settings are sent with Flag set to 0, which the read handler rejects.
            AREA_STRUCT area = StructConvert.ToArea(defaultSetting);
            area.Flag = 0;
            byte[] DevAdr = new byte[3] { 0x12, 0x03, 0 };            
            if(!String.IsNullOrEmpty(baseCamera.lEDControl.DownData2Device<AREA_STRUCT>(area, DevAdr, 4, 7, 50)))
            {
                MessageBox.Show("清除失败");
            }
            else
            {
                MessageBox.Show("清除成功");
            }
        }
        #endregion

        private void cbxDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes other than 0 to 2, such as -1 when nothing is selected, leave deviceType
            // unchanged.
            switch (cbxDeviceType.SelectedIndex)
            {
                case 0:
                    defaultSetting.deviceType = EnumDeviceType.CS828;
                    break;
                case 1:
                    defaultSetting.deviceType = EnumDeviceType.FS1X;
                    break;
                case 2:
                    defaultSetting.deviceType = EnumDeviceType.Frame;
                    break;
                default:
                    break;
            }
        }

        #region 方法：导出光谱
        private void btnExportWave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "*.chnwave|*.chnwave|*.txt|*.txt";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = saveFileDialog.FileName;
                // ExportWaveInfo writes the file and returns an empty string on success, or the
                // error text.
                string ErrMsg = defaultSetting.ExportWaveInfo(path);
                if (String.IsNullOrEmpty(ErrMsg))
                {
                    MessageBox.Show("导出成功");
                }
                else
                {
                    MessageBox.Show(ErrMsg);
                }
            }

        }
        #endregion
        #endregion

        private void picturePreview_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
