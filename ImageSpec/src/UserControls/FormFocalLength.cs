/*
 * Drives a lens, aperture and laser device through the shared LEDControl, and fits a polynomial
 * that maps laser distance to focus position. Most device buttons make one LEDControl call and
 * then either fill a read-only text box or show a message. Fit data moves from the grid through
 * GetWaveData into the focalInfo arrays, then through DataFitHelper.MultiLine into factor, and
 * ShowResult writes the error column, the chart and the formula. The same focalInfo can be
 * downloaded to the device, or replaced by a device read, after which LoadData and ShowResult
 * rebuild the view. Grid rows and the focalInfo arrays are linked by m_checked: the arrays hold
 * only checked rows, in grid order.
 */
using DevExpress.Utils;
using DevExpress.XtraCharts;
using ImageSpec.Tools;
using LorvaTix.Tools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ImageSpec.UserControls
{
    /// <summary>
    /// Calibration dialog. Table rows hold laser distance and focus position pairs; the fit
    /// coefficients live in the shared global settings, so they outlive the dialog.
    /// </summary>
    public class FormFocalLength : Form
    {
        /// <summary>
        /// 行数（最后一行是自动生成的不算在内）
        /// </summary>
        private int RowCount
        {
            get
            {
                // NewRowIndex is -1 when the grid has no placeholder row for adding. Otherwise it
                // equals the number of real rows, because the placeholder row is always last.
                if (dataGridView3.NewRowIndex < 0)
                    return dataGridView3.Rows.Count;
                else
                    return dataGridView3.NewRowIndex;
            }
        }

        /// <summary>
        /// 绑定行号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
        {
            // An exception raised while drawing a row number is shown in a message box instead of
            // leaving the paint event.
            try
            {
                // Row numbers are drawn 1-based, so row index 0 shows as "1".
                // Mono leaves the inherited row style without a font, so the grid's own font stands in.
                e.Graphics.DrawString(e.RowIndex + 1 + "", e.InheritedRowStyle.Font ?? dataGridView3.Font, new SolidBrush(Color.CadetBlue), e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + 5);
            }
            catch (Exception ex)
            {
                MessageBox.Show("添加行号时发生错误，错误信息：" + ex.Message, "操作失败");
            }
        }

        /// <summary>
        /// 拟合系数结果
        /// </summary>
        FocalInfo focalInfo
        {
            // Every access goes through GlobalData.defaultSetting, so a replacement made here is
            // what any other reader of the settings sees, and the reverse is also true.
            get { return GlobalData.defaultSetting.focalInfo; }
            set { GlobalData.defaultSetting.focalInfo = value; }
        }

        public FormFocalLength()
        {
            // The designer runs first, so every caption set below replaces the Chinese designer
            // text with the localized string.
            InitializeComponent();

            // focalInfo is shared through GlobalData, so creating it here makes it exist for every
            // later reader of the settings.
            if (focalInfo == null)
            {
                focalInfo = new FocalInfo();
            }

            btnLaserOpen.Text = "key_open".ToLanguage();
            btnPrecision.Text = "key_settings".ToLanguage();
            btnRange.Text = "key_settings".ToLanguage();

            this.Text= "key_focal_length".ToLanguage();
            btnAutoFocal.Text = "key_auto_focus".ToLanguage();
            btnFocusMin.Text = "key_smallest".ToLanguage();
            btnFocusMax.Text = "key_maximum".ToLanguage();
            btnApertureAdd.Text = "key_increase".ToLanguage();
            btnFocusAdd.Text = "key_increase".ToLanguage();
            btnApertureReduce.Text = "key_decrease".ToLanguage();
            btnFocusReduce.Text = "key_decrease".ToLanguage();
            btnResetFocus.Text = "key_rest_lens".ToLanguage();
            groupBox1.Text = "key_aperture".ToLanguage();
            btnApertureMax.Text = "key_fully_open".ToLanguage();
            groupBox3.Text = "key_laser".ToLanguage();
            btnLaserMeasure.Text = "key_measure".ToLanguage();
            btnLaserOpen.Text= "key_on".ToLanguage();
        }

        private void FormFocalLength_Load(object sender, EventArgs e)
        {
            // Index 3 selects "4", making a fourth-order fit the default.
            cbxPow.SelectedIndex = 3;
            // Runs after the handle exists, so the grid can take rows and refill from the last
            // saved fit.
            LoadData();
        }

        LEDControl LEDControl
        {
            get
            {
                // GlobalData.baseCamera is read on each access, so every handler acts on whatever
                // camera object is current when it is clicked.
                return GlobalData.baseCamera.lEDControl;
            }
        }

        private void btnFocusAdd_Click(object sender, EventArgs e)
        {
            // Increase sends the step as positive with flag true; decrease sends the same step
            // negated with flag false.
            if (!LEDControl.FocusControl((short)nudFocusAdd.Value, true))
                MessageBox.Show("设置失败");
        }

        private void btnFocusReduce_Click(object sender, EventArgs e)
        {
            // With the default step of 500 this sends -500. nudFocusAdd allows at most 10000, so
            // both signs fit in a short.
            if (!LEDControl.FocusControl((short)-nudFocusAdd.Value, false))
                MessageBox.Show("设置失败");
        }

        private void btnOpenPort_Click(object sender, EventArgs e)
        {
            // Port state is tracked only by the button caption, so the caption strings here must
            // match the designer text.
            if (btnOpenPort.Text == "打开串口")
            {
                // A non-empty return is shown as a message, but the caption still switches, so the
                // next click runs DisconnectMotor.
                var msg=LEDControl.ConnectMotor();
                if(!string.IsNullOrEmpty(msg))
                    MessageBox.Show(msg); 
                btnOpenPort.Text = "关闭串口";
            }
            else
            {
                LEDControl.DisconnectMotor();
                btnOpenPort.Text = "打开串口";
            }
        }

        private void btnFocusMax_Click(object sender, EventArgs e)
        {
            if (!LEDControl.FocusMaxMin(true))
                MessageBox.Show("设置失败");
        }

        private void btnFocusMin_Click(object sender, EventArgs e)
        {
            if (!LEDControl.FocusMaxMin(false))
                MessageBox.Show("设置失败");
        }

        private void btnApertureReduce_Click(object sender, EventArgs e)
        {
            // With the default nudAperture value of 10, reduce sends 10 and increase sends -10.
            if (!LEDControl.ApertureControl((int)nudAperture.Value))
                MessageBox.Show("失败");
        }

        private void btnApertureAdd_Click(object sender, EventArgs e)
        {
            // Increase sends the negated step, and reduce sends it positive.
            if (!LEDControl.ApertureControl(-(int)nudAperture.Value))
                MessageBox.Show("失败");
        }

        private void btnReadPosition_Click(object sender, EventArgs e)
        {
            // Each read-back handler clears its text box first, so a failed read leaves it empty
            // rather than showing a stale value.
            txtPos.Text = string.Empty;
            int position;
            if (LEDControl.FocusPosition(out position))
                txtPos.Text = position.ToString();
            else
                MessageBox.Show("读取失败");
        }

        private void btnResetPos_Click(object sender, EventArgs e)
        {
            if (LEDControl.ClearPosition())
                MessageBox.Show("清零成功");
            else
                MessageBox.Show("清零失败");
        }

        private void btnApertureMax_Click(object sender, EventArgs e)
        {
            if (!LEDControl.ApertureOpen())
                MessageBox.Show("打开光圈失败");
        }

        private void btnFocalLength_Click(object sender, EventArgs e)
        {
            txtFocalLength.Text = string.Empty;
            byte[] info;
            // string.Join prints decimal bytes, so {10, 255} shows as "10 255". The lens info
            // handler shows hexadecimal instead.
            if (LEDControl.FocalLength(out info))
                txtFocalLength.Text = string.Join(" ", info);
            else
                MessageBox.Show("失败");
        }

        public static string ToHexStrFromByte(byte[] byteDatas)
        {
            // Null yields an empty string. Otherwise bytes {0x0A, 0xFF} give "0A FF" (the trailing
            // space is trimmed).
            if (byteDatas == null) return string.Empty;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < byteDatas.Length; i++)
            {
                builder.Append(string.Format("{0:X2} ", byteDatas[i]));
            }
            return builder.ToString().Trim();
        }

        private void btnLensInfo_Click(object sender, EventArgs e)
        {
            txtLensInfo.Text = string.Empty;
            byte[] info;
            if (LEDControl.LensInfo(out info))
                txtLensInfo.Text = ToHexStrFromByte(info);
            else
                MessageBox.Show("获取失败");
        }

        private void btnAperture_Click(object sender, EventArgs e)
        {
            txtAperture.Text = string.Empty;
            byte[] info;
            if (LEDControl.ApertureInfo(out info))
                txtAperture.Text = string.Join(" ", info);
            else
                MessageBox.Show("获取失败");
        }

        private void btnLaserOpen_Click(object sender, EventArgs e)
        {
            // Laser state is read from the localized caption. The constructor's final caption
            // assignment decides which branch runs first.
            if (btnLaserOpen.Text == "key_on".ToLanguage())
            {
                // Code 3 with 0 opens the laser and 3 with 1 closes it, matching the button
                // captions around it.
                if (!LEDControl.LaserControl(3, 0))
                {
                    MessageBox.Show("打开激光失败");
                    return;
                }
                btnLaserOpen.Text = "key_off".ToLanguage();
            }
            else
            {
                // Closing ignores the result and always switches the caption back.
                LEDControl.LaserControl(3, 1);
                btnLaserOpen.Text = "key_on".ToLanguage();
            }
        }

        private void btnPrecision_Click(object sender, EventArgs e)
        {
            // Sends the list index, not the text: "0.1" sends 0 and "1" sends 1. The item order in
            // the designer therefore forms part of the protocol.
            if (!LEDControl.LaserControl(3, (byte)cbxPrecision.SelectedIndex))
                MessageBox.Show("激光精度设置失败");
        }

        private void btnRange_Click(object sender, EventArgs e)
        {
            // Sends the chosen range value itself, for example "30" sends 30. A value typed
            // outside 0 to 255, or a non-number, throws in Convert.ToByte.
            if (!LEDControl.LaserControl(2, Convert.ToByte(cbxRange.Text)))
                MessageBox.Show("量程设置失败");
        }

        private async void btnLaserMeasure_Click(object sender, EventArgs e)
        {
            txtLaserLength.Text = string.Empty;
            byte error = 0;
            float length = 0;
            // The measurement runs off the UI thread so the dialog stays responsive. The out
            // values captured by the lambda are read only after the await.
            if (await Task.Run(() => LEDControl.LaserMeasure(out error, out length)))
            {
                // The "f5" format gives five decimals, so 1.5 shows as "1.50000".
                txtLaserLength.Text = length.ToString("f5");
            }
            else
            {
                // The error byte written by LaserMeasure is turned into text by
                // LEDControl.GetErroMsg.
                MessageBox.Show("测量失败：" + LEDControl.GetErroMsg(error));
            }
        }

        private async void btnAutoFocal_Click(object sender, EventArgs e)
        {
            float laserPos = 0;
            short lensPos = 0;
            txtAutoFocus.Text = string.Empty;
            // An empty or null message means success; any other text is the device's failure
            // reason.
            string msg = await Task.Run(() => LEDControl.AutoFocus(out laserPos, out lensPos));
            if (string.IsNullOrEmpty(msg))
            {
                // The laser distance is shown rounded to 2 decimals, so 3.14159 shows as 3.14.
                txtAutoFocus.Text =string.Format("激光:{0} 镜头:{1}",Math.Round(laserPos,2),lensPos);
            }
            else
            {
                MessageBox.Show("自动对焦失败：" + msg);
            }
        }

        private void btnResetFocus_Click(object sender, EventArgs e)
        {
            if (!LEDControl.ResetLens())
            {
                MessageBox.Show("复位透镜失败");
            }
        }

        private void btnDownData_Click(object sender, EventArgs e)
        {
            // Downloading needs a fit, or a read from the device, first.
            if (focalInfo.factor == null)
            {
                MessageBox.Show("请先拟合");
                return;
            }

            // Only an explicit Yes continues, and closing the box cancels the download.
            if (MessageBox.Show("是否下载系数？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            LENS_LENGHT_STRUCT info = new LENS_LENGHT_STRUCT();
            // The device record holds at most 30 pairs, so Num, Raw and STD are all capped at 30.
            info.Num = (byte)Math.Min(30, focalInfo.focusPosition.Length);
            info.Flag = 0x55;
            // SN, STD and Raw are always 30 long whatever Num is. Entries past the copied count
            // keep their default of 0.
            info.SN = new byte[30];
            info.STD = new float[30];
            info.Raw = new float[30];

            // The serial number is encoded with the system default code page and truncated to 30
            // bytes. Unused bytes stay zero.
            byte[] sn = System.Text.Encoding.Default.GetBytes(txtSN.Text.Trim());
            Array.Copy(sn, info.SN, Math.Min(30, sn.Length));

            // The coefficients are padded to 5 so that lower-order fits still fill A to E. A
            // second-order fit has factor length 3, so factor[3] and factor[4] stay 0 and A = B =
            // 0.
            double[] factor = new double[5];
            // cbxPow goes up to 4, so a fitted factor has at most 5 entries and always fits this
            // padded array.
            Array.Copy(focalInfo.factor, factor, focalInfo.factor.Length);
            // A is the x^4 coefficient and E is the constant, because factor[i] multiplies x^i.
            // Reading data back reverses this mapping exactly.
            info.A = (float)factor[4];
            info.B = (float)factor[3];
            info.C = (float)factor[2];
            info.D = (float)factor[1];
            info.E = (float)factor[0];

            // Raw takes the laser distances and STD the focus positions. With 12 checked rows,
            // indexes 0 to 11 are filled and 12 to 29 stay 0.
            for (int i = 0, count = Math.Min(30, focalInfo.laserLength.Length); i < count; i++)
            {
                info.Raw[i] = (float)focalInfo.laserLength[i];
            }
            for (int i = 0, count = Math.Min(30, focalInfo.focusPosition.Length); i < count; i++)
            {
                info.STD[i] = (float)focalInfo.focusPosition[i];
            }
            // An empty or null message means the device accepted the record; any other text is
            // shown as the error.
            string msg=LEDControl.DownData2Device(info);
            if (string.IsNullOrEmpty(msg))
                MessageBox.Show("下载系数成功");
            else
                MessageBox.Show(msg);
        }

        private void btnReadData_Click(object sender, EventArgs e)
        {
            LENS_LENGHT_STRUCT info;
            string msg = LEDControl.ReadInfo(out info);
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
                return;
            }
            // All 30 SN bytes are decoded, including any zero padding written during download.
            txtSN.Text =System.Text.Encoding.Default.GetString( info.SN);
            // Pairs read from the device are all treated as selected, so m_checked is all true and
            // the arrays line up one-to-one with the rows.
            focalInfo.laserLength = new double[info.Num];
            focalInfo.focusPosition = new double[info.Num];
            focalInfo.m_checked = new bool[info.Num];
            for (int i = 0; i < info.Num; i++)
            {
                focalInfo.m_checked[i] = true;
            }

            for (int i = 0; i < info.Num; i++)
            {
                focalInfo.laserLength[i] = info.Raw[i];
            }
            for (int i = 0; i < info.Num; i++)
            {
                focalInfo.focusPosition[i] = info.STD[i];
            }
            // After a read, factor always has 5 entries, so the formula lists powers up to x^4
            // even when the stored fit was of lower order.
            focalInfo.factor =new double[5];
            focalInfo.factor[4] = info.A;
            focalInfo.factor[3] = info.B;
            focalInfo.factor[2] = info.C;
            focalInfo.factor[1] = info.D;
            focalInfo.factor[0] = info.E;

            // The rows are cleared first, because LoadData adds rows and writes them by index
            // starting at 0.
            dataGridView3.Rows.Clear();
            // Setting Checked in code raises no Click event, so checkBox1_Click does not run here.
            // The box simply matches the all-checked rows.
            checkBox1.Checked = true;

            // LoadData must run before ShowResult, because ShowResult writes the error column by
            // row index and needs the rows to exist.
            LoadData();
            ShowResult();
        }
        private void btnDeleteWave_Click(object sender, EventArgs e)
        {
            // The count is taken once before any removal, so the loop visits every originally
            // selected row.
            int count = dataGridView3.SelectedRows.Count;
            if (count == 0)
            {
                MessageBox.Show("未选中行");
                return;
            }
            if (MessageBox.Show("是否删除选中行？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The placeholder new row cannot be removed, so it is skipped if selected.
                DataGridViewRow addRow = dataGridView3.Rows[dataGridView3.NewRowIndex];
                // The loop goes backwards because each removal shrinks SelectedRows.
                for (int i = count - 1; i >= 0; i--)
                {
                    if (dataGridView3.SelectedRows[i] != addRow)
                        dataGridView3.Rows.Remove(dataGridView3.SelectedRows[i]);
                }
            }
        }

        /// <summary>
        /// When Click fires, Checked already holds the new state, so every row takes the value the
        /// user just chose.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            // The handler is detached while setting every checkbox. Otherwise each change would
            // re-evaluate and overwrite the select-all box mid-loop.
            dataGridView3.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView3_CellValueChanged);
            for (int i = 0; i < RowCount; i++)
            {
                // RowCount excludes the placeholder row, so it never gets a checkbox value.
                dataGridView3.Rows[i].Cells[0].Value = checkBox1.Checked;
            }
            dataGridView3.CellValueChanged += new DataGridViewCellEventHandler(dataGridView3_CellValueChanged);
        }

        /// <summary>
        /// 检查是否全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView3_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the checkbox column counts; header events have RowIndex -1.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                // A single unchecked row clears select-all without scanning the rest.
                if (!Convert.ToBoolean(dataGridView3.Rows[e.RowIndex].Cells[0].Value))
                {
                    checkBox1.Checked = false;
                    return;
                }

                // Only real rows are scanned. With three rows where row 2 is unchecked, the loop
                // stops at i0 = 1 and clears select-all.
                for (int i = RowCount, i0 = 0; i0 < i; i0++)
                {
                    if (!Convert.ToBoolean(dataGridView3.Rows[i0].Cells[0].Value))
                    {
                        checkBox1.Checked = false;
                        return;
                    }
                }
                checkBox1.Checked = true;
            }
        }

        private void OnKeyDown(KeyEventArgs e, DataGridView dataGridView1)
        {
            Keys keys = e.KeyCode;
            // Delete works without a modifier; the other shortcuts need Ctrl.
            if (keys == Keys.Delete)
            {
                // Delete goes to the same helper as the context menu's clear item.
                DataGridViewHelper.dgvDel(dataGridView1);
                return;
            }
            if (!e.Control)
                return;
            switch (keys)
            {
                case Keys.C:
                    DataGridViewHelper.dgvCopy(dataGridView1);
                    break;
                case Keys.V:
                    DataGridViewHelper.dgvPaste(dataGridView1);
                    break;
                case Keys.X:
                    DataGridViewHelper.dgvCut(dataGridView1);
                    break;
            }
        }

        private void dataGridView3_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                contextMenuStrip1.Show(dataGridView3, (int)e.X, (int)e.Y);
        }

        private void dataGridView3_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e, dataGridView3);
        }

        private void itemCopy_Click(object sender, EventArgs e)
        {
            DataGridViewHelper.dgvCopy(dataGridView3);
        }

        private void itemCut_Click(object sender, EventArgs e)
        {
            DataGridViewHelper.dgvCut(dataGridView3);
        }

        private void itemPaste_Click(object sender, EventArgs e)
        {
            DataGridViewHelper.dgvPaste(dataGridView3);
        }

        private void itemDelete_Click(object sender, EventArgs e)
        {
            DataGridViewHelper.dgvDel(dataGridView3);
        }

        /// <summary>
        /// 绘制曲线
        /// </summary>
        private void ShowCurve()
        {
            if (focalInfo.laserLength == null || focalInfo.fitedPositions == null) return;

            // The curve is sampled at `bands` evenly spaced x values from the first to the last
            // laser distance. With first 1, last 11 and bands 100, step is 0.1. fitedPositions
            // must hold at least `bands` values.
            double step = (focalInfo.laserLength[focalInfo.laserLength.Length - 1] - focalInfo.laserLength[0]) / focalInfo.bands;
            // Series 0 is the line view and series 1 is the point view, as set in
            // InitializeComponent.
            Series series = chartControl1.Series[0];
            series.Points.Clear();
            for (int i = 0; i < focalInfo.bands; i++)
            {
                series.Points.Add(new SeriesPoint(focalInfo.laserLength[0] + i * step, focalInfo.fitedPositions[i]));
            }

            series = chartControl1.Series[1];
            series.Points.Clear();
            // Measured pairs are drawn as points over the fitted line.
            for (int i = 0; i < focalInfo.laserLength.Length; i++)
            {
                // laserLength and focusPosition hold only checked rows, so the points are exactly
                // the pairs used in the last fit.
                series.Points.Add(new SeriesPoint(focalInfo.laserLength[i], focalInfo.focusPosition[i]));
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        private string GetWaveData()
        {
            int count = RowCount;
            // An empty table, excluding the placeholder row, is reported as an error.
            if (count <= 0)
            {
                return "未输入任何数据";
            }
            List<double> lasers = new List<double>();
            List<double> phases = new List<double>();
            List<bool> checkeds = new List<bool>();
            for (int i = 0; i < count; i++)
            {
                double result;
                int num = 0;
                // Every row records its checked state, but only checked rows add values. The
                // arrays are therefore compact, and m_checked maps them back to grid rows.
                DataGridViewCell cell = (DataGridViewCheckBoxCell)dataGridView3.Rows[i].Cells[num++];
                // An untouched checkbox cell has a null value, which Convert.ToBoolean reads as
                // false. New rows therefore count as unchecked until they are ticked.
                checkeds.Add(Convert.ToBoolean(cell.Value));
                if (Convert.ToBoolean(cell.Value))
                {
                    cell = dataGridView3.Rows[i].Cells[num++];
                    if (string.IsNullOrEmpty(cell.Value?.ToString()))
                    {
                        // num has already been advanced, so it equals the 1-based column number in
                        // the message; the row number is 1-based too.
                        return $"第{i + 1}行第{num}列的值为空";
                    }
                    // double.TryParse uses the current culture, so the accepted decimal separator
                    // depends on the system locale.
                    if (!double.TryParse(cell.Value?.ToString(), out result))
                    {
                        return $"第{i + 1}行第{num}列的值为非数字";
                    }
                    lasers.Add(result);
                    // The second value comes from column index 2. An empty focus cell in row 3
                    // reports row 3, column 3.
                    cell = dataGridView3.Rows[i].Cells[num++];
                    if (string.IsNullOrEmpty(cell.Value?.ToString()))
                    {
                        return $"第{i + 1}行第{num}列的值为空";
                    }
                    if (!double.TryParse(cell.Value?.ToString(), out result))
                    {
                        return $"第{i + 1}行第{num}列的值为非数字";
                    }
                    phases.Add(result);
                }
            }
            // The stored data is replaced only after every checked row parses, so an error leaves
            // the previous data untouched.
            focalInfo.laserLength = lasers.ToArray();
            focalInfo.focusPosition = phases.ToArray();
            // m_checked has one entry per real row, checked or not, while the two value arrays
            // have one entry per checked row.
            focalInfo.m_checked = checkeds.ToArray();
            return string.Empty;
        }

        private void ShowResult()
        {
            // fitData, fitedPositions and CalcR2 are read only after PolyFit has run on the
            // current data.
            focalInfo.PolyFit();
            int index2 = 0;
            // index2 walks the compact fitted arrays while i walks all grid rows. Unchecked rows
            // get a blank error cell.
            for (int i = 0; i < focalInfo.m_checked.Length; i++)
            {
                if (focalInfo.m_checked[i])
                {
                    // The error shown is fitted minus measured, rounded to 3 decimals.
                    dataGridView3.Rows[i].Cells[3].Value = Math.Round(focalInfo.fitData[index2] - focalInfo.focusPosition[index2], 3);
                    index2++;
                }
                else
                {
                    dataGridView3.Rows[i].Cells[3].Value = null;
                }
            }
            ShowCurve();

            // The formula lists the highest power first. Factor {1, 2, 3} prints "3x^2 + 2x^1 +
            // 1".
            txtFormula.Text = "R²=" + focalInfo.CalcR2().ToString("f6") + "  y = ";
            for (int i = focalInfo.factor.Length - 1; i >= 0; i--)
            {
                if (i == 0)
                {
                    txtFormula.Text += focalInfo.factor[i];
                }
                else
                {
                    txtFormula.Text += $"{focalInfo.factor[i]}x^{i} + ";
                }
            }
        }

        /// <summary>
        /// 拟合数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWaveFit_Click(object sender, EventArgs e)
        {
            string err = GetWaveData();
            if (!string.IsNullOrEmpty(err))
            {
                MessageBox.Show(err);
                return;
            }
            // If every row is unchecked, GetWaveData succeeds with empty arrays, so that case is
            // caught here.
            if (focalInfo.laserLength.Length == 0)
            {
                MessageBox.Show("请先勾选数据");
                return;
            }
            int pow;
            // cbxPow is a drop-down list holding only "1" to "4", so pow lies between 1 and 4 and
            // factor has 2 to 5 entries.
            if (!int.TryParse(cbxPow.SelectedItem.ToString(), out pow))
            {
                MessageBox.Show("拟合次数要为整数");
                return;
            }
            // factor has pow + 1 entries, lowest power first, which is the order btnDownData_Click
            // and ShowResult rely on.
            focalInfo.factor = DataFitHelper.MultiLine(focalInfo.laserLength, focalInfo.focusPosition, focalInfo.laserLength.Length, pow);
            // fitTime records local time on the shared FocalInfo, so it is kept with the
            // coefficients.
            focalInfo.fitTime = DateTime.Now;
            ShowResult();
        }

        public void LoadData()
        {
            // Does nothing until all three arrays exist, for example on first use before any fit
            // or read.
            if (focalInfo.m_checked == null || focalInfo.laserLength == null || focalInfo.focusPosition == null) return;
            int num = 0;
            // Filling the grid must not trigger the select-all check for each cell.
            dataGridView3.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView3_CellValueChanged);
            for (int i = 0; i < focalInfo.m_checked.Length; i++)
            {
                int index = 0;
                dataGridView3.Rows.Add();
                // Rows are written by index i, so the grid must be empty beforehand. Values come
                // from a separate cursor, num, because the arrays hold only checked rows.
                dataGridView3.Rows[i].Cells[index++].Value = focalInfo.m_checked[i];
                if (focalInfo.m_checked[i])
                {
                    // Example: with m_checked {true, false, true} and laserLength {1, 3}, row 0
                    // shows 1, row 1 stays blank and row 2 shows 3.
                    dataGridView3.Rows[i].Cells[index++].Value = focalInfo.laserLength[num];
                    dataGridView3.Rows[i].Cells[index++].Value = focalInfo.focusPosition[num];
                    num++;
                }
            }
            dataGridView3.CellValueChanged += new DataGridViewCellEventHandler(dataGridView3_CellValueChanged);
        }

        /// <summary>
        /// Holds the designer components that need disposal, including contextMenuStrip1.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The container and its components are disposed only on an explicit dispose, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a scrolling left panel of device groups, a split area with the grid
        /// above the chart, and fit, download, read and delete buttons across the top. The grid
        /// columns are 0 checkbox, 1 laser distance, 2 focus position and 3 fit error, and the code
        /// indexes cells by these positions. Chart series 0 is a line and series 1 is a point
        /// series. All event handlers are attached here. Later code detaches and reattaches only
        /// CellValueChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            XYDiagram xyDiagram1 = new XYDiagram();
            Series series1 = new Series();
            LineSeriesView lineSeriesView1 = new LineSeriesView();
            Series series2 = new Series();
            PointSeriesView pointSeriesView1 = new PointSeriesView();
            this.btnApertureAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnApertureReduce = new DevExpress.XtraEditors.SimpleButton();
            this.btnReadPosition = new DevExpress.XtraEditors.SimpleButton();
            this.btnFocusMax = new DevExpress.XtraEditors.SimpleButton();
            this.btnFocusMin = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new GroupBox();
            this.btnApertureMax = new DevExpress.XtraEditors.SimpleButton();
            this.nudAperture = new NumericUpDown();
            this.groupBox2 = new GroupBox();
            this.btnResetPos = new DevExpress.XtraEditors.SimpleButton();
            this.txtPos = new TextBox();
            this.btnFocusAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnFocusReduce = new DevExpress.XtraEditors.SimpleButton();
            this.nudFocusAdd = new NumericUpDown();
            this.groupBox3 = new GroupBox();
            this.btnPrecision = new DevExpress.XtraEditors.SimpleButton();
            this.btnRange = new DevExpress.XtraEditors.SimpleButton();
            this.cbxRange = new ComboBox();
            this.txtLaserLength = new TextBox();
            this.btnLaserMeasure = new DevExpress.XtraEditors.SimpleButton();
            this.cbxPrecision = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnLaserOpen = new DevExpress.XtraEditors.SimpleButton();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.panel1 = new Panel();
            this.txtAutoFocus = new TextBox();
            this.btnAutoFocal = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenPort = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox4 = new GroupBox();
            this.txtAperture = new TextBox();
            this.txtLensInfo = new TextBox();
            this.txtFocalLength = new TextBox();
            this.btnAperture = new DevExpress.XtraEditors.SimpleButton();
            this.btnLensInfo = new DevExpress.XtraEditors.SimpleButton();
            this.btnFocalLength = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainer1 = new SplitContainer();
            this.checkBox1 = new CheckBox();
            this.dataGridView3 = new DataGridView();
            this.dataGridViewCheckBoxColumn2 = new DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.chartControl1 = new ChartControl();
            this.txtFormula = new TextBox();
            this.label3 = new Label();
            this.cbxPow = new ComboBox();
            this.btnWaveFit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownData = new DevExpress.XtraEditors.SimpleButton();
            this.btnReadData = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteWave = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.itemCopy = new ToolStripMenuItem();
            this.itemCut = new ToolStripMenuItem();
            this.itemPaste = new ToolStripMenuItem();
            this.itemDelete = new ToolStripMenuItem();
            this.label4 = new Label();
            this.txtSN = new TextBox();
            this.btnResetFocus = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.nudAperture)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)(this.nudFocusAdd)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView3)).BeginInit();
            ((ISupportInitialize)(this.chartControl1)).BeginInit();
            ((ISupportInitialize)(xyDiagram1)).BeginInit();
            ((ISupportInitialize)(series1)).BeginInit();
            ((ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((ISupportInitialize)(series2)).BeginInit();
            ((ISupportInitialize)(pointSeriesView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApertureAdd
            // 
            this.btnApertureAdd.Location = new Point(6, 25);
            this.btnApertureAdd.Margin = new Padding(3, 4, 3, 4);
            this.btnApertureAdd.Name = "btnApertureAdd";
            this.btnApertureAdd.Size = new Size(52, 25);
            this.btnApertureAdd.TabIndex = 34;
            this.btnApertureAdd.Text = "增大";
            this.btnApertureAdd.Click += new EventHandler(this.btnApertureAdd_Click);
            // 
            // btnApertureReduce
            // 
            this.btnApertureReduce.Location = new Point(6, 58);
            this.btnApertureReduce.Margin = new Padding(3, 4, 3, 4);
            this.btnApertureReduce.Name = "btnApertureReduce";
            this.btnApertureReduce.Size = new Size(52, 25);
            this.btnApertureReduce.TabIndex = 35;
            this.btnApertureReduce.Text = "缩小";
            this.btnApertureReduce.Click += new EventHandler(this.btnApertureReduce_Click);
            // 
            // btnReadPosition
            // 
            this.btnReadPosition.Location = new Point(76, 85);
            this.btnReadPosition.Margin = new Padding(3, 4, 3, 4);
            this.btnReadPosition.Name = "btnReadPosition";
            this.btnReadPosition.Size = new Size(66, 25);
            this.btnReadPosition.TabIndex = 36;
            this.btnReadPosition.Text = "读取位置";
            this.btnReadPosition.Click += new EventHandler(this.btnReadPosition_Click);
            // 
            // btnFocusMax
            // 
            this.btnFocusMax.Location = new Point(133, 18);
            this.btnFocusMax.Name = "btnFocusMax";
            this.btnFocusMax.Size = new Size(119, 25);
            this.btnFocusMax.TabIndex = 39;
            this.btnFocusMax.Text = "最大(成像无穷远)";
            this.btnFocusMax.Click += new EventHandler(this.btnFocusMax_Click);
            // 
            // btnFocusMin
            // 
            this.btnFocusMin.Location = new Point(6, 18);
            this.btnFocusMin.Name = "btnFocusMin";
            this.btnFocusMin.Size = new Size(119, 25);
            this.btnFocusMin.TabIndex = 37;
            this.btnFocusMin.Text = "最小(成像最近)";
            this.btnFocusMin.Click += new EventHandler(this.btnFocusMin_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnApertureMax);
            this.groupBox1.Controls.Add(this.nudAperture);
            this.groupBox1.Controls.Add(this.btnApertureAdd);
            this.groupBox1.Controls.Add(this.btnApertureReduce);
            this.groupBox1.Location = new Point(3, 300);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(270, 92);
            this.groupBox1.TabIndex = 41;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "光圈";
            // 
            // btnApertureMax
            // 
            this.btnApertureMax.Location = new Point(143, 24);
            this.btnApertureMax.Margin = new Padding(3, 4, 3, 4);
            this.btnApertureMax.Name = "btnApertureMax";
            this.btnApertureMax.Size = new Size(52, 25);
            this.btnApertureMax.TabIndex = 120;
            this.btnApertureMax.Text = "全开";
            this.btnApertureMax.Click += new EventHandler(this.btnApertureMax_Click);
            // 
            // nudAperture
            // 
            this.nudAperture.Location = new Point(64, 27);
            this.nudAperture.Name = "nudAperture";
            this.nudAperture.Size = new Size(61, 21);
            this.nudAperture.TabIndex = 36;
            this.nudAperture.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnResetFocus);
            this.groupBox2.Controls.Add(this.btnResetPos);
            this.groupBox2.Controls.Add(this.txtPos);
            this.groupBox2.Controls.Add(this.btnFocusAdd);
            this.groupBox2.Controls.Add(this.btnFocusReduce);
            this.groupBox2.Controls.Add(this.btnReadPosition);
            this.groupBox2.Controls.Add(this.nudFocusAdd);
            this.groupBox2.Controls.Add(this.btnFocusMax);
            this.groupBox2.Controls.Add(this.btnFocusMin);
            this.groupBox2.Location = new Point(3, 169);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(270, 125);
            this.groupBox2.TabIndex = 42;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "透镜调节";
            // 
            // btnResetPos
            // 
            this.btnResetPos.Location = new Point(6, 85);
            this.btnResetPos.Margin = new Padding(3, 4, 3, 4);
            this.btnResetPos.Name = "btnResetPos";
            this.btnResetPos.Size = new Size(66, 25);
            this.btnResetPos.TabIndex = 122;
            this.btnResetPos.Text = "位置清零";
            this.btnResetPos.Click += new EventHandler(this.btnResetPos_Click);
            // 
            // txtPos
            // 
            this.txtPos.Location = new Point(148, 87);
            this.txtPos.Name = "txtPos";
            this.txtPos.Size = new Size(59, 21);
            this.txtPos.TabIndex = 121;
            // 
            // btnFocusAdd
            // 
            this.btnFocusAdd.Location = new Point(5, 52);
            this.btnFocusAdd.Margin = new Padding(3, 4, 3, 4);
            this.btnFocusAdd.Name = "btnFocusAdd";
            this.btnFocusAdd.Size = new Size(52, 25);
            this.btnFocusAdd.TabIndex = 42;
            this.btnFocusAdd.Text = "增大";
            this.btnFocusAdd.Click += new EventHandler(this.btnFocusAdd_Click);
            // 
            // btnFocusReduce
            // 
            this.btnFocusReduce.Location = new Point(64, 52);
            this.btnFocusReduce.Margin = new Padding(3, 4, 3, 4);
            this.btnFocusReduce.Name = "btnFocusReduce";
            this.btnFocusReduce.Size = new Size(52, 25);
            this.btnFocusReduce.TabIndex = 43;
            this.btnFocusReduce.Text = "缩小";
            this.btnFocusReduce.Click += new EventHandler(this.btnFocusReduce_Click);
            // 
            // nudFocusAdd
            // 
            this.nudFocusAdd.Location = new Point(122, 54);
            this.nudFocusAdd.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudFocusAdd.Name = "nudFocusAdd";
            this.nudFocusAdd.Size = new Size(61, 21);
            this.nudFocusAdd.TabIndex = 40;
            this.nudFocusAdd.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnPrecision);
            this.groupBox3.Controls.Add(this.btnRange);
            this.groupBox3.Controls.Add(this.cbxRange);
            this.groupBox3.Controls.Add(this.txtLaserLength);
            this.groupBox3.Controls.Add(this.btnLaserMeasure);
            this.groupBox3.Controls.Add(this.cbxPrecision);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.btnLaserOpen);
            this.groupBox3.Location = new Point(3, 398);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(270, 127);
            this.groupBox3.TabIndex = 43;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "激光";
            // 
            // btnPrecision
            // 
            this.btnPrecision.Location = new Point(109, 60);
            this.btnPrecision.Margin = new Padding(3, 4, 3, 4);
            this.btnPrecision.Name = "btnPrecision";
            this.btnPrecision.Size = new Size(52, 25);
            this.btnPrecision.TabIndex = 128;
            this.btnPrecision.Text = "设置";
            this.btnPrecision.Click += new EventHandler(this.btnPrecision_Click);
            // 
            // btnRange
            // 
            this.btnRange.Location = new Point(109, 94);
            this.btnRange.Margin = new Padding(3, 4, 3, 4);
            this.btnRange.Name = "btnRange";
            this.btnRange.Size = new Size(52, 25);
            this.btnRange.TabIndex = 129;
            this.btnRange.Text = "设置";
            this.btnRange.Click += new EventHandler(this.btnRange_Click);
            // 
            // cbxRange
            // 
            this.cbxRange.FormattingEnabled = true;
            this.cbxRange.Items.AddRange(new object[] { "5", "10", "30", "50", "80" });
            this.cbxRange.Location = new Point(44, 98);
            this.cbxRange.Name = "cbxRange";
            this.cbxRange.Size = new Size(59, 20);
            this.cbxRange.TabIndex = 127;
            this.cbxRange.Text = "80";
            // 
            // txtLaserLength
            // 
            this.txtLaserLength.Location = new Point(122, 28);
            this.txtLaserLength.Name = "txtLaserLength";
            this.txtLaserLength.Size = new Size(59, 21);
            this.txtLaserLength.TabIndex = 125;
            // 
            // btnLaserMeasure
            // 
            this.btnLaserMeasure.Location = new Point(64, 26);
            this.btnLaserMeasure.Margin = new Padding(3, 4, 3, 4);
            this.btnLaserMeasure.Name = "btnLaserMeasure";
            this.btnLaserMeasure.Size = new Size(52, 25);
            this.btnLaserMeasure.TabIndex = 120;
            this.btnLaserMeasure.Text = "测量";
            this.btnLaserMeasure.Click += new EventHandler(this.btnLaserMeasure_Click);
            // 
            // cbxPrecision
            // 
            this.cbxPrecision.FormattingEnabled = true;
            this.cbxPrecision.Items.AddRange(new object[] { "0.1", "1" });
            this.cbxPrecision.Location = new Point(44, 62);
            this.cbxPrecision.Name = "cbxPrecision";
            this.cbxPrecision.Size = new Size(59, 20);
            this.cbxPrecision.TabIndex = 126;
            this.cbxPrecision.Text = "0.1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(7, 100);
            this.label2.Name = "label2";
            this.label2.Size = new Size(29, 12);
            this.label2.TabIndex = 124;
            this.label2.Text = "量程";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 66);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 12);
            this.label1.TabIndex = 123;
            this.label1.Text = "精度";
            // 
            // btnLaserOpen
            // 
            this.btnLaserOpen.Location = new Point(6, 26);
            this.btnLaserOpen.Margin = new Padding(3, 4, 3, 4);
            this.btnLaserOpen.Name = "btnLaserOpen";
            this.btnLaserOpen.Size = new Size(52, 25);
            this.btnLaserOpen.TabIndex = 121;
            this.btnLaserOpen.Text = "打开";
            this.btnLaserOpen.Click += new EventHandler(this.btnLaserOpen_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox4);
            this.flowLayoutPanel1.Controls.Add(this.groupBox2);
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox3);
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(4, 12);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(296, 392);
            this.flowLayoutPanel1.TabIndex = 44;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtAutoFocus);
            this.panel1.Controls.Add(this.btnAutoFocal);
            this.panel1.Controls.Add(this.btnOpenPort);
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(270, 36);
            this.panel1.TabIndex = 124;
            // 
            // txtAutoFocus
            // 
            this.txtAutoFocus.Location = new Point(136, 8);
            this.txtAutoFocus.Name = "txtAutoFocus";
            this.txtAutoFocus.ReadOnly = true;
            this.txtAutoFocus.Size = new Size(134, 21);
            this.txtAutoFocus.TabIndex = 162;
            // 
            // btnAutoFocal
            // 
            this.btnAutoFocal.Location = new Point(69, 4);
            this.btnAutoFocal.Margin = new Padding(3, 4, 3, 4);
            this.btnAutoFocal.Name = "btnAutoFocal";
            this.btnAutoFocal.Size = new Size(62, 28);
            this.btnAutoFocal.TabIndex = 46;
            this.btnAutoFocal.Text = "自动对焦";
            this.btnAutoFocal.Click += new EventHandler(this.btnAutoFocal_Click);
            // 
            // btnOpenPort
            // 
            this.btnOpenPort.Location = new Point(3, 4);
            this.btnOpenPort.Margin = new Padding(3, 4, 3, 4);
            this.btnOpenPort.Name = "btnOpenPort";
            this.btnOpenPort.Size = new Size(62, 28);
            this.btnOpenPort.TabIndex = 45;
            this.btnOpenPort.Text = "打开串口";
            this.btnOpenPort.Click += new EventHandler(this.btnOpenPort_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtAperture);
            this.groupBox4.Controls.Add(this.txtLensInfo);
            this.groupBox4.Controls.Add(this.txtFocalLength);
            this.groupBox4.Controls.Add(this.btnAperture);
            this.groupBox4.Controls.Add(this.btnLensInfo);
            this.groupBox4.Controls.Add(this.btnFocalLength);
            this.groupBox4.Location = new Point(3, 45);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(270, 118);
            this.groupBox4.TabIndex = 123;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "镜头参数";
            // 
            // txtAperture
            // 
            this.txtAperture.Location = new Point(109, 84);
            this.txtAperture.Name = "txtAperture";
            this.txtAperture.ReadOnly = true;
            this.txtAperture.Size = new Size(154, 21);
            this.txtAperture.TabIndex = 128;
            // 
            // txtLensInfo
            // 
            this.txtLensInfo.Location = new Point(109, 20);
            this.txtLensInfo.Name = "txtLensInfo";
            this.txtLensInfo.ReadOnly = true;
            this.txtLensInfo.Size = new Size(154, 21);
            this.txtLensInfo.TabIndex = 127;
            // 
            // txtFocalLength
            // 
            this.txtFocalLength.Location = new Point(109, 52);
            this.txtFocalLength.Name = "txtFocalLength";
            this.txtFocalLength.ReadOnly = true;
            this.txtFocalLength.Size = new Size(154, 21);
            this.txtFocalLength.TabIndex = 126;
            // 
            // btnAperture
            // 
            this.btnAperture.Location = new Point(7, 82);
            this.btnAperture.Margin = new Padding(3, 4, 3, 4);
            this.btnAperture.Name = "btnAperture";
            this.btnAperture.Size = new Size(97, 25);
            this.btnAperture.TabIndex = 125;
            this.btnAperture.Text = "读取光圈参数";
            this.btnAperture.Click += new EventHandler(this.btnAperture_Click);
            // 
            // btnLensInfo
            // 
            this.btnLensInfo.Location = new Point(7, 18);
            this.btnLensInfo.Margin = new Padding(3, 4, 3, 4);
            this.btnLensInfo.Name = "btnLensInfo";
            this.btnLensInfo.Size = new Size(96, 25);
            this.btnLensInfo.TabIndex = 124;
            this.btnLensInfo.Text = "读取镜头信息";
            this.btnLensInfo.Click += new EventHandler(this.btnLensInfo_Click);
            // 
            // btnFocalLength
            // 
            this.btnFocalLength.Location = new Point(7, 50);
            this.btnFocalLength.Margin = new Padding(3, 4, 3, 4);
            this.btnFocalLength.Name = "btnFocalLength";
            this.btnFocalLength.Size = new Size(95, 25);
            this.btnFocalLength.TabIndex = 123;
            this.btnFocalLength.Text = "读取焦距";
            this.btnFocalLength.Click += new EventHandler(this.btnFocalLength_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.Location = new Point(306, 92);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.checkBox1);
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView3);
            this.splitContainer1.Panel2.Controls.Add(this.chartControl1);
            this.splitContainer1.Size = new Size(451, 310);
            this.splitContainer1.SplitterDistance = 122;
            this.splitContainer1.TabIndex = 155;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = Color.White;
            this.checkBox1.Location = new Point(40, 5);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(48, 16);
            this.checkBox1.TabIndex = 143;
            this.checkBox1.Text = "全选";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.Click += new EventHandler(this.checkBox1_Click);
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn2,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8});
            this.dataGridView3.Dock = DockStyle.Fill;
            this.dataGridView3.Location = new Point(0, 0);
            this.dataGridView3.Name = "dataGridView3";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.ActiveCaption;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridView3.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView3.RowHeadersWidth = 35;
            this.dataGridView3.RowTemplate.Height = 23;
            this.dataGridView3.Size = new Size(451, 122);
            this.dataGridView3.TabIndex = 138;
            this.dataGridView3.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView3_CellValueChanged);
            this.dataGridView3.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView3.KeyDown += new KeyEventHandler(this.dataGridView3_KeyDown);
            this.dataGridView3.MouseClick += new MouseEventHandler(this.dataGridView3_MouseClick);
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.HeaderText = "";
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            this.dataGridViewCheckBoxColumn2.Width = 55;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "激光距离";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "TestData";
            this.dataGridViewTextBoxColumn7.HeaderText = "聚焦位置";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn7.Width = 70;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "拟合误差";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn8.Width = 70;
            // 
            // chartControl1
            // 
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.EnableAxisXScrolling = true;
            xyDiagram1.EnableAxisXZooming = true;
            xyDiagram1.EnableAxisYScrolling = true;
            xyDiagram1.EnableAxisYZooming = true;
            this.chartControl1.Diagram = xyDiagram1;
            this.chartControl1.Dock = DockStyle.Fill;
            this.chartControl1.Legend.Name = "Default Legend";
            this.chartControl1.Legend.Visibility = DefaultBoolean.False;
            this.chartControl1.Location = new Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            series1.Name = "Series 1";
            series1.View = lineSeriesView1;
            series2.Name = "Series 2";
            series2.View = pointSeriesView1;
            this.chartControl1.SeriesSerializable = new Series[] {
            series1,
            series2};
            this.chartControl1.Size = new Size(451, 184);
            this.chartControl1.TabIndex = 150;
            // 
            // txtFormula
            // 
            this.txtFormula.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFormula.Font = new Font("宋体", 10F);
            this.txtFormula.Location = new Point(304, 40);
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.ReadOnly = true;
            this.txtFormula.Size = new Size(451, 23);
            this.txtFormula.TabIndex = 154;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(310, 15);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 12);
            this.label3.TabIndex = 153;
            this.label3.Text = "阶数";
            // 
            // cbxPow
            // 
            this.cbxPow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxPow.FormattingEnabled = true;
            this.cbxPow.Items.AddRange(new object[] { "1", "2", "3", "4" });
            this.cbxPow.Location = new Point(343, 11);
            this.cbxPow.Name = "cbxPow";
            this.cbxPow.Size = new Size(46, 20);
            this.cbxPow.TabIndex = 152;
            // 
            // btnWaveFit
            // 
            this.btnWaveFit.Location = new Point(398, 7);
            this.btnWaveFit.Name = "btnWaveFit";
            this.btnWaveFit.Size = new Size(78, 28);
            this.btnWaveFit.TabIndex = 156;
            this.btnWaveFit.Text = "数据拟合";
            this.btnWaveFit.Click += new EventHandler(this.btnWaveFit_Click);
            // 
            // btnDownData
            // 
            this.btnDownData.Location = new Point(482, 7);
            this.btnDownData.Name = "btnDownData";
            this.btnDownData.Size = new Size(95, 28);
            this.btnDownData.TabIndex = 157;
            this.btnDownData.Text = "下载系数到仪器";
            this.btnDownData.Click += new EventHandler(this.btnDownData_Click);
            // 
            // btnReadData
            // 
            this.btnReadData.Location = new Point(583, 7);
            this.btnReadData.Name = "btnReadData";
            this.btnReadData.Size = new Size(67, 28);
            this.btnReadData.TabIndex = 158;
            this.btnReadData.Text = "读取系数";
            this.btnReadData.Click += new EventHandler(this.btnReadData_Click);
            // 
            // btnDeleteWave
            // 
            this.btnDeleteWave.Location = new Point(656, 7);
            this.btnDeleteWave.Name = "btnDeleteWave";
            this.btnDeleteWave.Size = new Size(78, 28);
            this.btnDeleteWave.TabIndex = 159;
            this.btnDeleteWave.Text = "删除选中行";
            this.btnDeleteWave.Click += new EventHandler(this.btnDeleteWave_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.itemCopy,
            this.itemCut,
            this.itemPaste,
            this.itemDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(161, 92);
            // 
            // itemCopy
            // 
            this.itemCopy.Name = "itemCopy";
            this.itemCopy.Size = new Size(160, 22);
            this.itemCopy.Text = "复制";
            this.itemCopy.Click += new EventHandler(this.itemCopy_Click);
            // 
            // itemCut
            // 
            this.itemCut.Name = "itemCut";
            this.itemCut.Size = new Size(160, 22);
            this.itemCut.Text = "剪切";
            this.itemCut.Click += new EventHandler(this.itemCut_Click);
            // 
            // itemPaste
            // 
            this.itemPaste.Name = "itemPaste";
            this.itemPaste.Size = new Size(160, 22);
            this.itemPaste.Text = "粘贴";
            this.itemPaste.Click += new EventHandler(this.itemPaste_Click);
            // 
            // itemDelete
            // 
            this.itemDelete.Name = "itemDelete";
            this.itemDelete.Size = new Size(160, 22);
            this.itemDelete.Text = "清空选中单元格";
            this.itemDelete.Click += new EventHandler(this.itemDelete_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(313, 71);
            this.label4.Name = "label4";
            this.label4.Size = new Size(41, 12);
            this.label4.TabIndex = 160;
            this.label4.Text = "序列号";
            // 
            // txtSN
            // 
            this.txtSN.Location = new Point(359, 67);
            this.txtSN.Name = "txtSN";
            this.txtSN.Size = new Size(150, 21);
            this.txtSN.TabIndex = 161;
            // 
            // btnResetFocus
            // 
            this.btnResetFocus.Location = new Point(190, 52);
            this.btnResetFocus.Margin = new Padding(3, 4, 3, 4);
            this.btnResetFocus.Name = "btnResetFocus";
            this.btnResetFocus.Size = new Size(74, 25);
            this.btnResetFocus.TabIndex = 123;
            this.btnResetFocus.Text = "复位透镜";
            this.btnResetFocus.Click += new EventHandler(this.btnResetFocus_Click);
            // 
            // FormFocalLength
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(756, 414);
            this.Controls.Add(this.txtSN);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnDeleteWave);
            this.Controls.Add(this.btnReadData);
            this.Controls.Add(this.btnDownData);
            this.Controls.Add(this.btnWaveFit);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.txtFormula);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbxPow);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "FormFocalLength";
            this.Text = "焦距";
            this.Load += new EventHandler(this.FormFocalLength_Load);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.nudAperture)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)(this.nudFocusAdd)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView3)).EndInit();
            ((ISupportInitialize)(xyDiagram1)).EndInit();
            ((ISupportInitialize)(lineSeriesView1)).EndInit();
            ((ISupportInitialize)(series1)).EndInit();
            ((ISupportInitialize)(pointSeriesView1)).EndInit();
            ((ISupportInitialize)(series2)).EndInit();
            ((ISupportInitialize)(this.chartControl1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton btnApertureAdd;
        private DevExpress.XtraEditors.SimpleButton btnApertureReduce;
        private DevExpress.XtraEditors.SimpleButton btnReadPosition;
        private DevExpress.XtraEditors.SimpleButton btnFocusMax;
        private DevExpress.XtraEditors.SimpleButton btnFocusMin;
        /// <summary>
        /// Aperture group: step box, increase, decrease and fully open.
        /// </summary>
        private GroupBox groupBox1;
        private NumericUpDown nudAperture;
        private DevExpress.XtraEditors.SimpleButton btnApertureMax;
        private GroupBox groupBox2;
        private TextBox txtPos;
        private DevExpress.XtraEditors.SimpleButton btnFocusAdd;
        private DevExpress.XtraEditors.SimpleButton btnFocusReduce;
        /// <summary>
        /// Focus step size. The maximum is 10000 and the default is 500, and the value is cast to
        /// short when sent.
        /// </summary>
        private NumericUpDown nudFocusAdd;
        private GroupBox groupBox3;
        private TextBox txtLaserLength;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Its caption doubles as the laser on/off state.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnLaserOpen;
        private DevExpress.XtraEditors.SimpleButton btnLaserMeasure;
        private FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnResetPos;
        /// <summary>
        /// Its untranslated caption doubles as the port open/closed state.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnOpenPort;
        private GroupBox groupBox4;
        private TextBox txtAperture;
        private TextBox txtLensInfo;
        private TextBox txtFocalLength;
        private DevExpress.XtraEditors.SimpleButton btnAperture;
        private DevExpress.XtraEditors.SimpleButton btnLensInfo;
        private DevExpress.XtraEditors.SimpleButton btnFocalLength;
        private DevExpress.XtraEditors.SimpleButton btnPrecision;
        private DevExpress.XtraEditors.SimpleButton btnRange;
        /// <summary>
        /// The combo box is editable, so typed text reaches Convert.ToByte as well as the listed
        /// values 5 to 80.
        /// </summary>
        private ComboBox cbxRange;
        /// <summary>
        /// Its selected index, not its text, is sent to the device, so the order of items "0.1" and
        /// "1" matters.
        /// </summary>
        private ComboBox cbxPrecision;
        private SplitContainer splitContainer1;
        /// <summary>
        /// The select-all box sits over the grid's header area. Only checkBox1_Click and the
        /// CellValueChanged handler change it.
        /// </summary>
        private CheckBox checkBox1;
        /// <summary>
        /// Holds one calibration pair per row and has a trailing placeholder row for adding. Both
        /// RowCount and NewRowIndex depend on that row.
        /// </summary>
        private DataGridView dataGridView3;
        /// <summary>
        /// Its two series are cleared and refilled on every ShowCurve call.
        /// </summary>
        private ChartControl chartControl1;
        /// <summary>
        /// Read-only text showing R² and the fitted polynomial, highest power first.
        /// </summary>
        private TextBox txtFormula;
        private Label label3;
        /// <summary>
        /// Fit order, chosen from "1" to "4". Load sets the default to 4.
        /// </summary>
        private ComboBox cbxPow;
        private DevExpress.XtraEditors.SimpleButton btnWaveFit;
        private DevExpress.XtraEditors.SimpleButton btnDownData;
        private DevExpress.XtraEditors.SimpleButton btnReadData;
        private DevExpress.XtraEditors.SimpleButton btnDeleteWave;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem itemCopy;
        private ToolStripMenuItem itemCut;
        private ToolStripMenuItem itemPaste;
        private ToolStripMenuItem itemDelete;
        private Label label4;
        /// <summary>
        /// The serial number is sent as at most 30 bytes in the system default encoding and filled
        /// back from the device on read.
        /// </summary>
        private TextBox txtSN;
        private Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnAutoFocal;
        /// <summary>
        /// Read-only output of auto-focus, showing laser distance and lens position.
        /// </summary>
        private TextBox txtAutoFocus;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        /// <summary>
        /// Fit-error column, written only by ShowResult and cleared for unchecked rows.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        /// <summary>
        /// Sits in the focus group. The constructor replaces its caption using the key_rest_lens
        /// string.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnResetFocus;
    }
}
