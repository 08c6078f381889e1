/*
 * Lets the user edit a table of pixel/wavelength calibration points and fit a polynomial that maps
 * pixel to wavelength. It then shows the residuals, the fitted curve and the formula, and can
 * export the result or send it to and read it from the instrument. All state lives in the waveInfo
 * property, which reads and writes GlobalData.defaultSetting.waveInfo directly, so edits here
 * change the global settings that export later saves. GetWaveData must run before a fit or a
 * download, because it rebuilds m_Pixel, m_Wave and m_checked from the grid. LoadWave goes the
 * other way, rebuilding the grid from those arrays.
 */
using LorvaTix.Models;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LorvaTix.Tools;
using DevExpress.XtraCharts;

namespace ImageSpec.UserControls
{
    public partial class FormWaveFit : Form
    {
        /// <summary>
        /// Owner form: ExportToExcel reads its currentData frame, and the peak controls call its
        /// ShowWavePeak.
        /// </summary>
        private FormSpectralImage parentForm;
        public FormWaveFit(FormSpectralImage parentForm)
        {
            InitializeComponent();
            this.parentForm = parentForm;
        }

        /// <summary>
        /// Gives zero-valued fields on the shared waveInfo their defaults (binning 4, pitch 2,
        /// measure end 30, order 4), so a stored 0 is also replaced. It then fills the text boxes,
        /// rebuilds the grid and selects the combo items.
        /// </summary>
        private void FormWaveFit_Load(object sender, EventArgs e)
        {
            // With no stored calibration, a fresh WaveInfo is written back into the global
            // settings through the property setter.
            if (waveInfo == null)
            {
                waveInfo = new WaveInfo();
            }
            if (waveInfo.BinningVertical == 0)
            {
                waveInfo.BinningVertical = 4;
            }
            if (waveInfo.ScrewsPitch == 0)
            {
                waveInfo.ScrewsPitch = 2;
            }
            if (waveInfo.MeasureEnd == 0)
            {
                waveInfo.MeasureEnd = 30;
            }
            if (waveInfo.pow == 0)
            {
                waveInfo.pow = 4;
            }

            //波形参数，放样位置、开始测量位置、结束测量位置、螺距
            txtPutSample.Text = waveInfo.PreviewPosition.ToString();
            txtStartX.Text = waveInfo.MeasureStart.ToString();
            txtEndX.Text = waveInfo.MeasureEnd.ToString();
            txtScrewsPitch.Text = waveInfo.ScrewsPitch.ToString();
            LoadWave();
            // Items are strings, so the order is matched by its text: pow 4 selects "4".
            cbxPow.SelectedItem = waveInfo.pow.ToString();
            // Selecting a binning fires cbxBinning_SelectedIndexChanged, which overwrites
            // txtBands; for example "4" gives 1200 / 4 = 300.
            cbxBinning.SelectedItem = waveInfo.BinningVertical.ToString();
        }
        /// <summary>
        /// Write-only: it sets only the text box, and waveInfo.cameraSN is taken from that box when
        /// exporting.
        /// </summary>
        public string CameraSN
        {
            set
            {
                txtCameraSN.Text = value;
            }
        }
        /// <summary>
        /// No local copy is kept; every access goes through GlobalData.defaultSetting, so
        /// assignments persist into the settings saved after a successful export.
        /// </summary>
        private WaveInfo waveInfo
        {
            get
            {
                return GlobalData.defaultSetting.waveInfo;
            }
            set
            {
                GlobalData.defaultSetting.waveInfo = value;
            }
        }

        /// <summary>
        /// m_checked has one entry per grid row, while m_Pixel, m_Wave and fitData are packed with
        /// checked rows only, and linkIndex walks the packed arrays. For example, with m_checked
        /// {true, false, true}, row 0 gets element 0, row 1 gets only its checkbox, and row 2 gets
        /// element 1.
        /// </summary>
        public void LoadWave()
        {
            // If any of the three arrays is missing, the method returns and the existing grid rows
            // stay as they are.
            if (waveInfo.m_checked == null || waveInfo.m_Pixel == null || waveInfo.m_Wave == null)
            {
                return;
            }
            int linkIndex = 0;
            // Detaching the handler stops each written checkbox cell from re-running the
            // select-all sync; it is reattached after the loop.
            dataGridView3.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView3_CellValueChanged);
            dataGridView3.Rows.Clear();
            for (int i = 0; i < waveInfo.m_checked.Length; i++)
            {
                int j = 0;
                dataGridView3.Rows.Add();
                dataGridView3.Rows[i].Cells[j++].Value = waveInfo.m_checked[i];
                if (waveInfo.m_checked[i])
                {
                    dataGridView3.Rows[i].Cells[j++].Value = waveInfo.m_Pixel[linkIndex];
                    dataGridView3.Rows[i].Cells[j++].Value = waveInfo.m_Wave[linkIndex];
                    // The residual is fitted minus measured, so fitData must hold at least as many
                    // entries as there are checked rows. Cells 0 to 3 are filled here, and the
                    // half-width column is left empty.
                    dataGridView3.Rows[i].Cells[j++].Value = waveInfo.fitData[linkIndex] - waveInfo.m_Wave[linkIndex];
                    linkIndex++;
                }
            }
            dataGridView3.CellValueChanged += new DataGridViewCellEventHandler(dataGridView3_CellValueChanged);
        }

        /// <summary>
        /// 读取表格中的像素与波长数据
        /// </summary>
        /// <returns></returns>
        private string GetWaveData()
        {
            // Returns an error message, or an empty string on success. waveInfo is written only
            // after every checked row parses, so a failure leaves the previous arrays in place.
            int dataCount = RowCount;
            // RowCount leaves out the new-row placeholder, so a grid holding only that placeholder
            // counts as empty.
            if (dataCount <= 0)
            {
                return "未输入任何数据";
            }

            List<double> pixel = new List<double>();
            List<double> wavelength = new List<double>();
            List<bool> dataChecked = new List<bool>();

            double val;
            for (int index = 0; index < dataCount; index++)
            {
                int j = 0;
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dataGridView3.Rows[index].Cells[j++];
                // An unchecked row adds only a false flag; its pixel and wavelength cells are not
                // validated.
                dataChecked.Add(Convert.ToBoolean(cell.Value));
                if (Convert.ToBoolean(cell.Value))
                {
                    DataGridViewCell dataGridViewCell = dataGridView3.Rows[index].Cells[j++];
                    if (string.IsNullOrEmpty(dataGridViewCell.Value?.ToString()))
                    {
                        // j has already moved past the cell, so the reported column is 1-based:
                        // the pixel cell at index 1 is reported as column 2.
                        return $"第{index + 1}行第{j}列的值为空";
                    }
                    if (!double.TryParse(dataGridViewCell.Value?.ToString(), out val))
                    {
                        return $"第{index + 1}行第{j}列的值为非数字";
                    }
                    pixel.Add(val);
                    dataGridViewCell = dataGridView3.Rows[index].Cells[j++];
                    if (string.IsNullOrEmpty(dataGridViewCell.Value?.ToString()))
                    {
                        return $"第{index + 1}行第{j}列的值为空";
                    }
                    if (!double.TryParse(dataGridViewCell.Value?.ToString(), out val))
                    {
                        return $"第{index + 1}行第{j}列的值为非数字";
                    }
                    wavelength.Add(val);
                }
            }
            // The packed arrays replace the old ones, but fitData is untouched and keeps its
            // values from the last polyFit until the next fit.
            waveInfo.m_Pixel = pixel.ToArray();
            waveInfo.m_Wave = wavelength.ToArray();
            waveInfo.m_checked = dataChecked.ToArray();
            return string.Empty;
        }

        /// <summary>
        /// Series 0 draws the fitted wavelength for band indexes 0..bands-1 as a line; series 1
        /// plots the measured (pixel, wavelength) pairs. waveLength must have at least bands
        /// entries.
        /// </summary>
        private void ShowCurve()
        {
            if (waveInfo.m_Pixel == null || waveInfo.waveLength == null)
            {
                return;
            }
            Series series1 = chartControl1.Series[0];
            series1.Points.Clear();
            for (int i = 0; i < waveInfo.bands; i++)
            {
                series1.Points.Add(new SeriesPoint(i, waveInfo.waveLength[i]));
            }
            series1 = chartControl1.Series[1];
            series1.Points.Clear();
            for (int i = 0; i < waveInfo.m_Pixel.Length; i++)
            {
                series1.Points.Add(new SeriesPoint(waveInfo.m_Pixel[i], waveInfo.m_Wave[i]));
            }
        }

        /// <summary>
        /// Reads and validates the grid, fits with the chosen order through
        /// DataFitHelper.MultiLine, stores the binning and band count, then refreshes the display.
        /// </summary>
        private void btnWaveFit_Click(object sender, EventArgs e)
        {
            string message = GetWaveData();
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message);
                return;
            }
            if (waveInfo.m_Pixel.Length == 0)
            {
                MessageBox.Show("请先勾选数据");
                return;
            }
            int pow;
            if (!int.TryParse(cbxPow.SelectedItem.ToString(), out pow))
            {
                MessageBox.Show("拟合次数要为整数");
                return;
            }
            waveInfo.pow = pow;
            // ShowResult prints factor[i] as the coefficient of x^i, so index 0 is the constant
            // term.
            waveInfo.factor = DataFitHelper.MultiLine(waveInfo.m_Pixel, waveInfo.m_Wave, waveInfo.m_Pixel.Length, pow);
            waveInfo.BinningVertical = Convert.ToInt32( cbxBinning.SelectedItem);
            // The band count is parsed straight into waveInfo.bands. A parse failure here comes
            // after factor has already been replaced, and the display is not refreshed.
            if (!int.TryParse(txtBands.Text, out waveInfo.bands))
            {
                MessageBox.Show("波段数要为整数");
                return;
            }
            ShowResult();
        }

        /// <summary>
        /// polyFit runs first, then fitData is read to fill the residual column rounded to 3
        /// places. For example, fitted 500.1234 and measured 500.1 show as 0.023. Unchecked rows
        /// get null.
        /// </summary>
        private void ShowResult()
        {
            waveInfo.polyFit();
            int linkIndex = 0;
            for (int i = 0; i < waveInfo.m_checked.Length; i++)
            {
                if (waveInfo.m_checked[i])
                {
                    dataGridView3.Rows[i].Cells[3].Value = Math.Round(waveInfo.fitData[linkIndex] - waveInfo.m_Wave[linkIndex],3);
                    linkIndex++;
                }
                else
                {
                    dataGridView3.Rows[i].Cells[3].Value = null;
                }
            }

            ShowCurve();
            // The formula is written from the highest power down; factor {400, 0.5, 0.001} gives
            // "y = 0.001x^2 + 0.5x^1 + 400".
            txtFormula.Text = "R²=" + waveInfo.CalcR2().ToString("f6") + "  y = ";
            for (int i = waveInfo.factor.Length - 1; i >= 0; i--)
            {
                if (i == 0)
                {
                    txtFormula.Text += waveInfo.factor[i].ToString();
                }
                else
                {
                    txtFormula.Text += $"{waveInfo.factor[i]}x^{i} + ";
                }
            }
        }

        /// <summary>
        /// NewRowIndex is -1 when there is no add-row placeholder; otherwise the placeholder is
        /// last, so its index equals the number of real rows.
        /// </summary>
        private int RowCount
        {
            get
            {
                if (dataGridView3.NewRowIndex < 0)
                {
                    return dataGridView3.Rows.Count;
                }
                else
                {
                    return dataGridView3.NewRowIndex;
                }
            }
        }
        //创建行头序号的方法
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the 1-based row number inside the row header, offset 15 px right and 5 px down
            // from the row's top-left corner.
            try
            {
                // Mono leaves the inherited row style without a font, so the grid's own font stands in.
                e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font ?? dataGridView3.Font,
                    new SolidBrush(Color.CadetBlue), e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + 5);
            }
            catch (Exception ex)
            {
                MessageBox.Show("添加行号时发生错误，错误信息：" + ex.Message, "操作失败");
            }
        }
        /// <summary>
        /// Asks for confirmation, then removes the selected rows except the add-row placeholder.
        /// </summary>
        private void btnDeleteWave_Click(object sender, EventArgs e)
        {
            int selectCount = dataGridView3.SelectedRows.Count;
            if (selectCount == 0)
            {
                MessageBox.Show("未选中行");
                return;
            }
            if (MessageBox.Show("是否删除选中行？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                DataGridViewRow drLast = dataGridView3.Rows[dataGridView3.NewRowIndex];
                // The loop runs backwards because each removal shrinks SelectedRows.
                for (int index = selectCount - 1; index >= 0; index--)
                {
                    if (dataGridView3.SelectedRows[index] != drLast)
                    {
                        dataGridView3.Rows.Remove(dataGridView3.SelectedRows[index]);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the select-all state to every real row, with the sync handler detached so that
        /// each write does not reset checkBox1.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            dataGridView3.CellValueChanged -= new DataGridViewCellEventHandler(dataGridView3_CellValueChanged);
            for (int i = 0; i < RowCount; i++)
            {
                dataGridView3.Rows[i].Cells[0].Value = checkBox1.Checked;
            }
            dataGridView3.CellValueChanged += new DataGridViewCellEventHandler(dataGridView3_CellValueChanged);
        }
        /// <summary>
        /// 导波谱理论波数据到Excel
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string ExportToExcel(string filePath = null)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = DataAccess.GetSaveFilePath();
            };
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }
            // With ROI mode on, only band indexes in [offset, offset+size) get a signal cell. With
            // offset 100 and size 800, index 100 reads frame row 0 and index 900 gets none.
            int ROIOffset = GlobalData.defaultSetting.ROIZoneMode== ROIZoneMode.On ? GlobalData.defaultSetting.ROIZoneOffset : 0;
            int ROISize= GlobalData.defaultSetting.ROIZoneMode == ROIZoneMode.On ? GlobalData.defaultSetting.ROIZoneSize : GlobalData.baseCamera.baslerHeight;

            var src_pointIndex = GlobalData.defaultSetting.SelectPointIndex;
            if (GlobalData.defaultSetting.BinningVertical != waveInfo.BinningVertical || parentForm.currentData == null)
            {
                return $"请先将相机设置中的垂直合并设为{waveInfo.BinningVertical}，重新采集数据，然后再导出";
            }
            var wb = DataAccess.CreateWorkbook(DataAccess.GetIsCompatible(filePath));
            var style = DataAccess.GetCellStyle(wb);

            ISheet sheet = wb.CreateSheet("Sheet1"); //创建工作表

            //写入表头
            int linkRow = 0;
            int linkCol = 0;
            IRow dataRow = sheet.CreateRow(linkRow++);
            dataRow.CreateCell(linkCol).SetCellValue("序号");
            dataRow.CreateCell(linkCol + 1).SetCellValue("波长");
            dataRow.CreateCell(linkCol + 2).SetCellValue("信号");
            for (int index = 0; index < waveInfo.waveLength.Length; index++)
            {
                dataRow = sheet.CreateRow(linkRow++);
                dataRow.CreateCell(linkCol).SetCellValue(index);
                dataRow.CreateCell(linkCol+1).SetCellValue(waveInfo.waveLength[index]);
                if (index >= ROIOffset && index - ROIOffset < ROISize)
                {
                    // The frame holds two bytes per pixel, row-major with baslerWidth pixels per
                    // row. With width 1920, frame row 5 and point 10, the byte offset is 2 × (5 ×
                    // 1920 + 10) = 19220.
                    var value = BitConverter.ToInt16(parentForm.currentData, 2 * ((index - ROIOffset) * GlobalData.baseCamera.baslerWidth + src_pointIndex));
                    dataRow.CreateCell(linkCol + 2).SetCellValue(value);
                }
            }

            linkRow = 0;
            linkCol = linkCol+4;           
            // GetRow only returns rows made by the first block, which holds waveLength.Length + 1
            // rows. The point, coefficient and metadata columns therefore rely on there being at
            // least that many rows.
            dataRow = sheet.GetRow(linkRow++);
            dataRow.CreateCell(linkCol).SetCellValue("位置");
            dataRow.CreateCell(linkCol+1).SetCellValue("波长");
            dataRow.CreateCell(linkCol+2).SetCellValue("拟合误差");
            for (int index = 0; index < waveInfo.m_Pixel.Length; index++)
            {
                dataRow = sheet.GetRow(linkRow++);
                dataRow.CreateCell(linkCol).SetCellValue(waveInfo.m_Pixel[index]);
                dataRow.CreateCell(linkCol+1).SetCellValue(waveInfo.m_Wave[index]);
                // fitData is indexed like the packed m_Pixel/m_Wave arrays, so the error matches
                // the grid's residual before rounding.
                dataRow.CreateCell(linkCol + 2).SetCellValue(waveInfo.fitData[index]- waveInfo.m_Wave[index]);
            }

            linkRow = 0;
            linkCol = linkCol + 4;
            dataRow = sheet.GetRow(linkRow++);
            dataRow.CreateCell(linkCol).SetCellValue("次数");
            dataRow.CreateCell(linkCol+1).SetCellValue("系数");
            for (int index = 0; index < waveInfo.factor.Length; index++)
            {
                dataRow = sheet.GetRow(linkRow++);
                string pow;
                if (index == 0)
                {
                    pow = "常数项";
                }
                else {
                    pow = string.Format("{0}次项", index);
                }
                dataRow.CreateCell(linkCol).SetCellValue(pow);
                dataRow.CreateCell(linkCol+1).SetCellValue(waveInfo.factor[index]);
            }
            linkRow = 0;
            linkCol += 3;
            dataRow = sheet.GetRow(linkRow++);
            dataRow.CreateCell(linkCol).SetCellValue("拟合时间");
            dataRow.CreateCell(linkCol+1).SetCellValue(waveInfo.fitTime.ToString("yyyy-MM-dd HH:mm:ss"));
            dataRow = sheet.GetRow(linkRow++);
            dataRow.CreateCell(linkCol).SetCellValue("相机SN");
            dataRow.CreateCell(linkCol+1).SetCellValue(waveInfo.cameraSN);
            dataRow = sheet.GetRow(linkRow++);
            dataRow.CreateCell(linkCol).SetCellValue("仪器SN");
            dataRow.CreateCell(linkCol+1).SetCellValue(waveInfo.lorvatixSN);

            // FileMode.Create overwrites an existing file at the path.
            var fs = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite); //写入Excel
            wb.Write(fs);
            fs.Dispose();
            wb = null;
            return string.Empty;
        }
      
        /// <summary>
        /// Stamps version 2, a new uid and the serials, then parses the four position fields
        /// directly into waveInfo. A failed parse stops the export, but the fields parsed before it
        /// are already stored.
        /// </summary>
        private void btnExportWave_Click(object sender, EventArgs e)
        {
            waveInfo.version = 2;
            waveInfo.uid = Guid.NewGuid().ToString();
            waveInfo.cameraSN = txtCameraSN.Text.Trim();
            waveInfo.lorvatixSN = txtDeviceSN.Text.Trim();
            if (!float.TryParse(txtPutSample.Text, out waveInfo.PreviewPosition))
            {
                MessageBox.Show("先输入放样位置");
                return;
            }
            if (!float.TryParse(txtStartX.Text, out waveInfo.MeasureStart))
            {
                MessageBox.Show("先输入测量开始位置");
                return;
            }
            if (!float.TryParse(txtEndX.Text, out waveInfo.MeasureEnd))
            {
                MessageBox.Show("先输入测量结束位置");
                return;
            }
             if (!int.TryParse(txtScrewsPitch.Text, out waveInfo.ScrewsPitch))
            {
                MessageBox.Show("先输入螺距");
                return;
            }
            string message = string.Empty;
            if (string.IsNullOrEmpty(waveInfo.cameraSN))
            {
                message = "相机SN号,";
            }
            if (string.IsNullOrEmpty(waveInfo.lorvatixSN))
            {
                message += "仪器SN号,";
            }
            // The first prompt lists the blank serials, with the trailing comma trimmed; answering
            // No cancels the export.
            if (!string.IsNullOrEmpty(message) && MessageBox.Show(message.Trim(',') + "为空，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            message = string.Empty;
            if (!string.IsNullOrEmpty(waveInfo.cameraSN))
            {
                message = $"相机SN号：{waveInfo.cameraSN}，";
            }
            if (!string.IsNullOrEmpty(waveInfo.lorvatixSN))
            {
                message += $"仪器SN号：{waveInfo.lorvatixSN}";
            }
            if (!string.IsNullOrEmpty(message))
            {
                // The second prompt's trailing separator is a full-width comma, hence the
                // different trim character.
                message = message.Trim('，');
                message = "是否导出波长文件？" + message;
                if (MessageBox.Show(message, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            //设置文件类型
            saveFileDialog.Filter = @"*.chnwave|*.chnwave|Excel文件(*.xlsx)|*.xlsx|Excel文件(*.xls)|*.xls|*.txt|*.txt";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The extension is compared exactly, so only lowercase ".txt" and ".chnwave" go to
                // SaveWave; any other extension goes to the Excel writer.
                string ext = Path.GetExtension(saveFileDialog.FileName);
                if (ext == ".txt" || ext == ".chnwave")
                {
                    message = waveInfo.SaveWave(saveFileDialog.FileName);
                }
                else
                {
                    message = ExportToExcel(saveFileDialog.FileName);
                }
                if (!string.IsNullOrEmpty(message))
                {
                    MessageBox.Show(message);
                    return;
                }
                MessageBox.Show("导出成功");
                // Only a successful export saves the default settings, which persists the stamped
                // waveInfo.
                GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
            }
        }
        /// <summary>
        /// 响应键盘事件
        /// </summary>
        private void OnKeyDown(KeyEventArgs e, DataGridView dataGridView1)
        {
            Keys keyCode = e.KeyCode;

            if (keyCode == Keys.Delete)
            {
                DataGridViewHelper.dgvDel(dataGridView1);
            }
            else if (e.Control)
            {
                switch (keyCode)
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
        }
        /// <summary>
        /// Keeps the select-all box in step with column 0: unchecking any row clears it, and
        /// checking a row sets it only when a scan finds every real row checked.
        /// </summary>
        private void dataGridView3_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                if (!Convert.ToBoolean(dataGridView3.Rows[e.RowIndex].Cells[0].Value))
                {
                    checkBox1.Checked = false;
                    return;
                }
                int dataCount = RowCount;
                for (int i = 0; i < dataCount; i++)
                {
                    if (!Convert.ToBoolean(dataGridView3.Rows[i].Cells[0].Value ))
                    {
                        checkBox1.Checked = false;
                        return;
                    }
                }
                checkBox1.Checked = true;
            }
        }
        private void dataGridView3_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right-click shows the menu, placed at the click point in grid coordinates.
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip1.Show(dataGridView3, e.X, e.Y);
            }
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
        private void btnOpen_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// If the threshold text does not parse, TryParse leaves minVal at 0, and that 0 is still
        /// passed on.
        /// </summary>
        private void btnWavePeak_Click_1(object sender, EventArgs e)
        {
            float minVal;
            float.TryParse(txtPeakRange.Text ,out minVal);
            parentForm.ShowWavePeak(minVal, chxShowWavePeak.Checked);
        }

        private void chxShowWavePeak_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling the checkbox re-runs the peak display with the current threshold; the
            // handler does not use its null arguments.
            btnWavePeak_Click_1(null,null);
        }

        private void cbxBinning_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Integer division: binning "2" gives 600 bands and "4" gives 300.
            txtBands.Text = (1200 / Convert.ToInt32(cbxBinning.Text)).ToString();
        }

        /// <summary>
        /// Reads the calibration from the instrument. A non-empty message from ReadInfo is an
        /// error, and a struct whose Flag is not 0x55 is reported as having no stored wavelength
        /// info.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("是否读取？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            WAVE_STRUCT itemStruct = new WAVE_STRUCT();
            byte[] sendCommand = new byte[] { 0x12, 0x04, 0x01 };
            string message = GlobalData.baseCamera.lEDControl.ReadInfo<WAVE_STRUCT>(sendCommand, 0x04, 0x07, 50, out itemStruct);
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message);
                return;
            }
            if (itemStruct.Flag != 0x55)
            {
                MessageBox.Show("仪器波长信息不存在");
                return;
            }
            // The device data overwrites the shared waveInfo; the grid, serial boxes and formula
            // are then refreshed without calling polyFit or redrawing the chart.
            StructConvert.FromWaveStruct(itemStruct, waveInfo);
            LoadWave();
            txtCameraSN.Text = waveInfo.cameraSN;
            txtDeviceSN.Text = waveInfo.lorvatixSN;

            txtFormula.Text = "R²=" + waveInfo.CalcR2().ToString("f6") + "  y = ";
            for (int i = waveInfo.factor.Length - 1; i >= 0; i--)
            {
                if (i == 0)
                {
                    txtFormula.Text += waveInfo.factor[i].ToString();
                }
                else
                {
                    txtFormula.Text += $"{waveInfo.factor[i]}x^{i} + ";
                }
            }
        }

        /// <summary>
        /// Validates the grid through GetWaveData before asking, so the struct sent reflects the
        /// current table. An empty message from DownData2Device means success.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            string message = GetWaveData();
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message);
                return;
            }
            if (MessageBox.Show("是否下载？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            WAVE_STRUCT itemStruct = StructConvert.ToWaveStruct(waveInfo);
            byte[] sendCommand = new byte[] { 0x12, 0x04, 0x00 };
            message = GlobalData.baseCamera.lEDControl.DownData2Device<WAVE_STRUCT>(itemStruct, sendCommand, 0x04, 0x07, 50);
            if (string.IsNullOrEmpty(message))
            {
                MessageBox.Show("下载系数成功");
            }
            else
            {
                MessageBox.Show(message);
            }
        }
    }
}
