/*
 * Runs the measuring side of the spectral-imaging form: it selects and connects the camera, starts
 * preview and measurement, takes calibration captures, keeps the fit-data tables, plots curves and
 * toggles the LED and motor. Camera callbacks arrive off the UI thread. They either marshal work
 * with BeginInvoke or store the latest data and raise refreshControl1/refreshControl2, which
 * timer1_Tick polls to redraw the previews, chart and progress under olock2. Fit samples build up
 * in the parallel lists TestDataDiv_FIT (per-point spectra) and TestData_FIT (raw bytes), mirrored
 * row for row in FitTable, and selectIndex decides whether AddData appends or replaces. btnFit
 * copies those samples into defaultSetting for the current SCI or SCE mode and saves them.
 */
using LorvaTix.Models;
using LorvaTix.Models.Enums;
using LorvaTix.Tools;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Controls;
using ImageSpec.Tools;
using ImageSpec.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ImageSpec
{
    public partial class FormSpectralImage : Form
    {
        #region 私有函数

        /// <summary>
        /// 相机类型选择事件
        /// </summary>
        private void cbxCameraType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection changes nothing, so the current camera stays open.
            if(cbxCameraType.SelectedItem != null)
            {
                string name = (string)cbxCameraType.SelectedItem;
                // The combo holds enum descriptions, so each branch matches the text from
                // ToDescription. Basler and MVCamera map to device type FS1X, and the other three
                // cameras map to FS5X.
                if(name.Equals(EnumCameraType.Basler.ToDescription()))
                {
                    defaultSetting.cameraType = EnumCameraType.Basler;
                    defaultSetting.deviceType = EnumDeviceType.FS1X;
                }
                else if(name.Equals(EnumCameraType.MVCamera.ToDescription()))
                {
                    defaultSetting.cameraType = EnumCameraType.MVCamera;
                    defaultSetting.deviceType = EnumDeviceType.FS1X;
                }
                else if(name.Equals(EnumCameraType.EtherCamera.ToDescription()))
                {
                    defaultSetting.cameraType = EnumCameraType.EtherCamera;
                    defaultSetting.deviceType = EnumDeviceType.FS5X;
                }
                else if(name.Equals(EnumCameraType.PFCamera.ToDescription()))
                {
                    defaultSetting.cameraType = EnumCameraType.PFCamera;
                    defaultSetting.deviceType = EnumDeviceType.FS5X;
                }
                else if(name.Equals(EnumCameraType.ToupCamera.ToDescription()))
                {
                    defaultSetting.cameraType = EnumCameraType.ToupCamera;
                    defaultSetting.deviceType = EnumDeviceType.FS5X;
                }
                // This runs after every non-null selection, even when the text matched no branch.
                // In that case the old cameraType and deviceType stay, but the camera is still
                // closed and RegisterCameraAction still runs.
                baseCamera.CloseCamera();
                RegisterCameraAction();
            }
        }

        private void FormSpectralImage_Load(object sender, EventArgs e)
        {
            // The move-tool handler is called with null sender and args, so it must not depend on
            // either.
            btnMoveTool_Click(null, null);
        }


        private void button1_Click(object sender, EventArgs e)
        {
            // ImportWave returns an empty string on success and otherwise a message. One specific
            // cancel text suppresses the dialog, and any other text is shown as an error.
            string file = GlobalData.ImportWave();
            if(string.IsNullOrEmpty(file))
            {
                // After a successful import the wave index, both settings forms and the verify
                // StartX/EndX cells in row 3 of dataGridView2 are refreshed from defaultSetting.
                UpdateWaveIndex();
                formDeviceSetting.SetProperty();
                formDebugMotor.SetProperty();
                dataGridView2.Rows[3].Cells[2].Value = defaultSetting.verifyCaliberInfo.StartX;
                dataGridView2.Rows[3].Cells[4].Value = defaultSetting.verifyCaliberInfo.EndX;
                MessageBox.Show("key_import_success".ToLanguage());
            }
            else if(file != "取消导入")
                MessageBox.Show(file);
        }

        void RefreshPoint()
        {
            // Fills the combo with every row number from MeasureDown to MeasureUp inclusive. For
            // example, 10 and 14 give the items 10,11,12,13,14, and SelectPointIndex 3 then
            // selects item 13. An inverted range leaves the combo empty and selects nothing.
            cbxPoint.Items.Clear();
            for(int i = defaultSetting.MeasureDown; i <= defaultSetting.MeasureUp; i++)
            {
                cbxPoint.Items.Add(i);
            }
            if(cbxPoint.Items.Count > 0)
            {
                // A stored index outside 1..Count-1 falls back to the first item. Index 0 also
                // ends up at 0 through the else branch.
                if(defaultSetting.SelectPointIndex < cbxPoint.Items.Count && defaultSetting.SelectPointIndex > 0)
                    cbxPoint.SelectedIndex = defaultSetting.SelectPointIndex;
                else
                    cbxPoint.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 连接相机/断开相机
        /// </summary>
        private async void btnConnectDevice_Click(object sender, EventArgs e)
        {
            // The button's own text serves as the connection state. One label means connect and
            // the other means disconnect.
            if(btnConnectDevice.Text == "打开相机")
            {
                // Connecting is awaited so the UI thread stays free. An error is shown, but the
                // settings forms are still refreshed.
                string error = await GlobalData.baseCamera.ConnectDevice();
                if(!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show(error);
                }
                formDeviceSetting.SetProperty();
                formDebugMotor.SetProperty();
                // The label is set from IsCameraConnect rather than assumed. A failed connect
                // therefore keeps the open label, and the next click tries again.
                btnConnectDevice.Text = baseCamera.IsCameraConnect ? "关闭相机" : "打开相机";
                // Serial and original number are read only when LED control is enabled and the
                // device info Flag is 0x56. The byte arrays are decoded with Encoding.Default and
                // stripped of NUL padding.
                if(defaultSetting.ledControl && baseCamera.lEDControl.deviceInfo.Flag == 0x56)
                {
                    txtInstrumentSerial.Text = Encoding.Default.GetString(baseCamera.lEDControl.deviceInfo.InstrumentSerial).Trim('\0');
                    txtOriginalNum.Text = Encoding.Default.GetString(baseCamera.lEDControl.deviceInfo.OriginalNum).Trim('\0');
                }
                formWaveFit.CameraSN = GlobalData.baseCamera.CameraSerialNumber;
            }
            else
            {
                // Disconnecting resets the label first, then closes the camera, disconnects the
                // motor form and clears the serial held by the wave-fit form.
                btnConnectDevice.Text = "打开相机";
                GlobalData.baseCamera.CloseCamera();
                formDebugMotor.Disconnect();
                formWaveFit.CameraSN = string.Empty;
            }
        }

        private void btnCloseDevice_Click(object sender, EventArgs e)
        {
            baseCamera.CloseCamera();
            formDebugMotor.Disconnect();
        }

        private void ShowException(Exception exception)
        {
            MessageBox.Show($"发生异常:\n{exception.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void txtMaxSignal_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same validation as leaving the box, so the threshold can be committed
            // without moving focus.
            if(e.KeyCode == Keys.Enter && txtMaxSignal.Focused)
                txtMaxSignal_Leave(null, null);
        }

        private void txtMaxSignal_Leave(object sender, EventArgs e)
        {
            // Only a positive integer is stored. Anything else shows a message and leaves the
            // previous SignalThreshold unchanged.
            if(int.TryParse(txtMaxSignal.Text.Trim(), out int value) && value > 0)
            {
                defaultSetting.SignalThreshold = value;
            }
            else
            {
                MessageBox.Show("请输入大于0的整数");
            }
        }

        /// <summary>
        /// 采集图片
        /// </summary>
        private void btnContinuousShot_Click(object sender, EventArgs e)
        {
            try
            {
                // InitData with MeasureType.None prepares for a plain preview. A non-empty result
                // aborts before the camera starts.
                string error = InitData(MeasureType.None);
                if(!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show(error);
                    return;
                }
                // For preview the x-axis is the pixel index, one entry per sensor row. A height of
                // 4 gives 0,1,2,3. ShowCurve uses this array when wavelengths are off or the
                // calibrated table is too short.
                WaveLength = new double[baseCamera.baslerHeight];
                for(int i = 0; i < WaveLength.Length; i++)
                {
                    WaveLength[i] = i;
                }
                // StartPreview reports failure through its returned string. Thrown exceptions go
                // to ShowException instead.
                error = baseCamera.StartPreview();
                if(!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show(error);
                }
            }
            catch(Exception ex)
            {
                ShowException(ex);
            }
        }

        /// <summary>
        /// 关闭相机
        /// </summary>
        public void btnStopGrab_Click(object sender, EventArgs e)
        {
            baseCamera?.StopCamera();
            // The buttons follow the connection state after stopping, so a still-connected camera
            // keeps its controls enabled.
            EnableButtons(baseCamera.IsCameraConnect);
        }
        #endregion

        #region 相机响应函数
        /// <summary>
        /// 相机开启回调
        /// </summary>
        private void OnCameraOpened(object sender, EventArgs e)
        {
            // The callback may come from a camera thread. It re-posts itself to the UI thread and
            // returns, so the label and buttons are only touched on the UI thread.
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<EventArgs>(OnCameraOpened), sender, e);
                return;
            }
            lblStatus.Text = "已连接";
            EnableButtons(true);
        }

        /// <summary>
        /// 相机关闭回调
        /// </summary>
        private void OnCameraClosed(object sender, EventArgs e)
        {
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<EventArgs>(OnCameraClosed), sender, e);
                return;
            }
            // On close, the status, buttons, device settings and connect-button label are all
            // reset, so the UI matches a closed camera whoever closed it.
            lblStatus.Text = "未连接";
            EnableButtons(false);
            formDeviceSetting.SetProperty();
            btnConnectDevice.Text = "打开相机";
        }
        #endregion

        #region 图像预览
        /// <summary>
        /// 使能按钮
        /// </summary>
        public void EnableButtons(bool canGrab)
        {
            // This may be called from any thread. Off the UI thread it queues itself with the same
            // flag and returns.
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(EnableButtons), canGrab);
                return;
            }
            btnContinuousShot.Enabled = canGrab;
            btnBlack.Enabled = canGrab;
            btnWhite.Enabled = canGrab;
            btnFit.Enabled = canGrab;
            btnDelete.Enabled = canGrab;
            btnMeasure.Enabled = canGrab;
            btnYZMeasure.Enabled = canGrab;
            btnReMeasure.Enabled = canGrab;
            btnDeleteSelect.Enabled = canGrab;
            // The device-settings form follows the same enabled state as the measurement buttons.
            formDeviceSetting.EnableAttribute(canGrab);
        }
        #endregion

        #region Motor
        private void OnMotorLocationChanged(float x, float y)
        {
        }
        #endregion

        /// <summary>
        /// 添加拟合数据
        /// </summary>
        public void AddData(float[][] data, byte[] bData)
        {
            // A negative selectIndex means a new sample: both lists and FitTable are appended, and
            // the grid scrolls to the new row. Otherwise the sample at selectIndex is replaced in
            // both lists and in the table, which keeps the three aligned by index.
            if(selectIndex < 0)
            {
                TestData_FIT.Add(bData);
                TestDataDiv_FIT.Add(data);
                BeginInvoke(new Action(() =>
                {
                    // Only the spectrum of the selected point (data[SelectPointIndex]) goes into
                    // the table. The full per-point array is kept in TestDataDiv_FIT.
                    AddRow2Table(data[defaultSetting.SelectPointIndex], FitTable);
                    this.gridView2.MoveLast();
                }));
            }
            else
            {
                TestDataDiv_FIT.RemoveAt(selectIndex);
                TestDataDiv_FIT.Insert(selectIndex, data);
                TestData_FIT.RemoveAt(selectIndex);
                TestData_FIT.Insert(selectIndex, bData);
                this.BeginInvoke(new Action(() =>
                {
                    // The table row is removed and re-inserted at the same index inside the posted
                    // action, so the grid is only changed on the UI thread.
                    FitTable.Rows.RemoveAt(selectIndex);
                    InsertRow2Table(data[defaultSetting.SelectPointIndex], FitTable, selectIndex);
                }));
            }
        }

        /// <summary>
        /// 收到曝光处理完成通知
        /// </summary>
        public void OnGrabMeasureData(float[][] data)
        {
            // Under FitCalibrate each finished exposure becomes a fit sample, with the averaged
            // HDR preview data as its raw bytes. Under Measure and VerifyMeasure it only flags
            // pictureOrigin for the next timer tick. Other measure types are ignored.
            if(MeasureType == MeasureType.FitCalibrate)
            {
                AddData(data, baseCamera.previewHdr.AverageData());
            }
            else if(MeasureType == MeasureType.Measure || MeasureType == MeasureType.VerifyMeasure)
            {
                refreshControl2 = true;
            }

        }

        /// <summary>
        /// 收到处理完成
        /// </summary>
        private void OnGrabShortData(byte[] sData, float[][] data, float[] fData)
        {
            // This runs on the camera side and only stores the latest frame, processed data and
            // count. Drawing is left to timer1_Tick, so frames arriving faster than the timer
            // fires cause at most one redraw per tick.
            currentData = sData;
            currentDivData = data;
            refreshControl1 = true;
            // grabedNum feeds both the progress bar and the auto-scroll offset in timer1_Tick.
            grabedNum += 1;
        }

        /// <summary>
        /// 测试完成回调
        /// </summary>
        public void OnMeasureCompleted()
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The flags are checked outside the lock and again inside it, so a tick with nothing
            // new queues no UI work.
            if(refreshControl1 || refreshControl2)
            {
                this.BeginInvoke(new Action(() =>
                {
                    // olock2 is shared with cbxPoint_SelectedIndexChanged and btnMode_Click, so a
                    // redraw never runs while those handlers are changing state.
                    lock(olock2)
                    {
                        if(refreshControl1)
                        {
                            GlobalData.formProgress.ProgressValue = grabedNum;
                            picturePreview.Refresh();
                            picturePreviewOrigin.Refresh();
                            ShowCurve();
                            refreshControl1 = false;
                        }
                        if(refreshControl2)
                        {
                            if(chxAutoScrol.Checked)
                            {
                                // Keeps the newest column in view. For example, 200 frames at Zoom
                                // 2 in a 300-pixel-wide box give an offset of 100. While the strip
                                // is still narrower than the box, the offset is negative and
                                // scrolling stays at 0.
                                float offset = grabedNum * pictureOrigin.Zoom - pictureOrigin.Width;
                                if(offset > 0)
                                    pictureOrigin.hScrollValue = offset;
                                else
                                    pictureOrigin.hScrollValue = 0;
                            }
                            pictureOrigin.Refresh();
                            refreshControl2 = false;
                        }


                        // The frame rate and clarity evaluation are updated on every tick that had
                        // new data, whichever flag was set.
                        lblFrame.Text = $"{GlobalData.baseCamera.frameRate:N2}帧/秒";
                        if(calcClarity)
                        {
                            // A clone is passed so the evaluation form gets its own bitmap,
                            // separate from the preview box's image.
                            formEvaluation.ShowFigSpecClarity((Bitmap)picturePreviewOrigin.Image.Clone());
                        }
                    }
                }));
            }
        }

        private void FormSpectralImage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // On close the subordinate forms and camera are shut first. Then user data and default
            // settings are written to GlobalData.fileName.
            formEvaluation.Close();
            formTakePhotos.DisConnect();
            baseCamera?.CloseCamera();
            GlobalData.userData.SaveUserData(GlobalData.fileName);
            GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
        }

        private void nudFactor_ValueChanged(object sender, EventArgs e)
        {
            // One value feeds both the saved factor and the motor's distance per pixel, so the two
            // always change together.
            defaultSetting.factor = (float)nudFactor.Value;
            XYMotor.disPerPixel = (float)nudFactor.Value;
        }

        private void nudOffset_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 开始测量
        /// </summary>
        public async void StartMeasure(MeasureType type, Action<float[][]> callback = null)
        {
            // InitData prepares the run for the given type. Its error stops the run before any
            // callback is set.
            string error = InitData(type);
            if(!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
                return;
            }
            // Without a callback, frames go to OnGrabMeasureData. FormAvgTest and similar callers
            // can pass their own handler to collect the data instead.
            GlobalData.baseCamera.GrabDivData = callback == null ? OnGrabMeasureData : callback;
            // StartMeasure runs on the thread pool so the form stays responsive. Its error string
            // is shown once it finishes. This method is async void, so callers cannot await
            // completion.
            error = await Task.Run(() =>
            {
                return baseCamera.StartMeasure();
            });
            if(!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
            }
        }

        /// <summary>
        /// 黑标定
        /// </summary>
        private void btnBlack_Click(object sender, EventArgs e)
        {
            StartMeasure(MeasureType.BlackCalibrate);
        }

        private void btnWhite_Click(object sender, EventArgs e)
        {
            // In average mode a dialog collects several captures. The averaged result goes to
            // whiteData for SCI or SCE_whiteData otherwise, and is saved at once. Cancelling the
            // dialog stores nothing.
            if(chxAvgTest.Checked)
            {
                FormAvgTest form = new FormAvgTest(this, MeasureType.AvgWhiteCalibrate);
                if(form.ShowDialog() == DialogResult.OK)
                {
                    float[][] ret = form.CalcAvge();
                    if(userData.testMode == EnumTestMode.SCI)
                        userData.whiteData = ret;
                    else
                        userData.SCE_whiteData = ret;
                    GlobalData.userData.SaveUserData(GlobalData.fileName);
                }
            }
            else
            {
                // 白标定
                StartMeasure(MeasureType.WhiteCalibrate);
            }
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // selectIndex is reset so AddData appends a new fit sample rather than replacing one.
            selectIndex = -1;
            if(chxAvgTest.Checked)
            {
                FormAvgTest form = new FormAvgTest(this, MeasureType.FitCalibrate);
                form.ShowDialog();
            }
            else
            {
                StartMeasure(MeasureType.FitCalibrate);
            }
        }

        private void btnReMeasure_Click(object sender, EventArgs e)
        {
            // The focused grid row becomes selectIndex, so the next fit capture replaces that
            // sample in AddData. With no focused row (negative handle) the user is told to select
            // data first.
            selectIndex = gridView2.FocusedRowHandle;
            if(selectIndex < 0)
            {
                MessageBox.Show("key_please_select_data_first".ToLanguage());
                return;
            }

            // The prompt shows a 1-based board number: selectIndex 0 is board 1.
            if(MessageBox.Show($"是否重新测量第{selectIndex + 1}块定标板？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            if(chxAvgTest.Checked)
            {
                FormAvgTest form = new FormAvgTest(this, MeasureType.FitCalibrate);
                form.ShowDialog();
            }
            else
            {
                StartMeasure(MeasureType.FitCalibrate);
            }
        }

        private void btnYZMeasure_Click(object sender, EventArgs e)
        {
            StartMeasure(MeasureType.VerifyMeasure);
        }

        private void rdoPixel_CheckedChanged(object sender, EventArgs e)
        {
            ShowCurve();
        }

        private void cbxPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cbxPoint.SelectedIndex < 0)
                return;
            // Changing the point switches which per-point spectrum the tables show. Both tables
            // are rebuilt from the stored arrays (DivDataList and TestDataDiv_FIT) under olock2,
            // so a timer redraw cannot interleave.
            lock(olock2)
            {
                defaultSetting.SelectPointIndex = cbxPoint.SelectedIndex;
                ShowCurve();
                //刷新所有数据表
                AvgMeasureTable.Rows.Clear();
                for(int i = 0; i < DivDataList.Count; i++)
                {
                    AddRow2Table(DivDataList[i][defaultSetting.SelectPointIndex], AvgMeasureTable);
                }
                this.gridView1.MoveLast();

                FitTable.Rows.Clear();
                for(int i = 0; i < TestDataDiv_FIT.Count; i++)
                {
                    AddRow2Table(TestDataDiv_FIT[i][defaultSetting.SelectPointIndex], FitTable);
                }
                this.gridView2.MoveLast();
                // 刷新图片
                picturePreview.Refresh();
            }
        }

        /// <summary>
        /// 显示曲线图
        /// </summary>
        public void ShowCurve()
        {
            // Nothing is drawn while the curve box is unchecked or no point is selected.
            // chxShowCurve_CheckedChanged redraws once it is checked again.
            if(!chxShowCurve.Checked || cbxPoint.SelectedItem == null)
                return;
            double[] wavelength = null;
            // In wavelength mode the calibrated table is used unless the sensor has more rows than
            // it has entries. In that case the pixel-index array WaveLength is used instead.
            if(xAxisType)
            {
                wavelength = baseCamera.baslerHeight > defaultSetting.WaveLengths_Camera.Length ?
                       WaveLength : defaultSetting.WaveLengths_Camera;
            }
            else
                wavelength = WaveLength;

            chartControl1.Series.Clear();
            if(rdoPixel.Checked && currentData != null)
            {
                // Raw frames hold two bytes per pixel, row-major, with baslerWidth pixels per row.
                // A buffer shorter than width*height*2 means the frame does not match the current
                // size, so nothing is plotted.
                if(baseCamera.baslerWidth * baseCamera.baslerHeight * 2 > currentData.Length)
                    return;
                int length = GlobalData.baseCamera.baslerHeight;
                // Limits the plotted rows to the shorter of sensor height and wavelength table so
                // wavelength[i] stays in range.
                length = (length > wavelength.Length ? wavelength.Length : length);
                for(int i = 0; i < length; i++)
                {
                    int value = 0;
                    // The reference curve at row i is the mean of positions RefDown..RefUp in that
                    // row. For example, RefDown 100 and RefUp 102 with values 10, 20 and 30 give
                    // 60/3 = 20.
                    for(int j = defaultSetting.RefDown; j <= defaultSetting.RefUp; j++)
                    {
                        value += BitConverter.ToInt16(currentData, (baseCamera.baslerWidth * i + j) * 2);
                    }
                    refData[i] = (value * 1.0f) / (defaultSetting.RefUp - defaultSetting.RefDown + 1);
                }
                Series series = new Series("参考区域", ViewType.Line);
                chartControl1.Series.Add(series);
                // With ROI zones on, row i of the frame maps to wavelength index i +
                // ROIZoneOffset, so length is cut to the entries the table holds past the offset.
                int offset = defaultSetting.ROIZoneMode == ROIZoneMode.On ? defaultSetting.ROIZoneOffset : 0;
                length = Math.Min(length, wavelength.Length - offset);
                for(int i = 0; i < length; i++)
                {
                    series.Points.Add(new SeriesPoint(Math.Round(wavelength[i + offset], 1), new double[] { refData[i] }));
                }
                // Every column listed in listBox1 gets its own raw-value series over the same rows
                // and wavelength offset as the reference.
                int column = 0;
                for(int l = 0; l < listBox1.Items.Count; l++)
                {
                    column = Convert.ToInt16(listBox1.Items[l]);
                    Series series1 = new Series("测试区域" + column, ViewType.Line);
                    chartControl1.Series.Add(series1);
                    for(int i = 0; i < length; i++)
                    {
                        int value = BitConverter.ToInt16(currentData, (i * baseCamera.baslerWidth + column) * 2);
                        series1.Points.Add(new SeriesPoint(Math.Round(wavelength[i + offset], 1), new double[] { value }));
                    }
                }
                // The selected point's column is plotted too, unless listBox1 already listed it.
                column = Convert.ToInt16(cbxPoint.SelectedItem.ToString());
                if(!listBox1.Items.Contains(column))
                {
                    Series series1 = new Series("测试区域" + column, ViewType.Line);
                    chartControl1.Series.Add(series1);
                    for(int i = 0; i < length; i++)
                    {
                        int value = BitConverter.ToInt16(currentData, (i * baseCamera.baslerWidth + column) * 2);
                        series1.Points.Add(new SeriesPoint(Math.Round(wavelength[i + offset], 1), new double[] { value }));
                    }
                }
            }
            else
            {// 处理完成的数据
                // In processed mode the selected point's spectrum is plotted at 400 + 10*i. For
                // example, 31 values span 400 to 700.
                if(currentDivData == null)
                    return;
                float[] data = currentDivData[defaultSetting.SelectPointIndex];
                Series series = new Series("比值", ViewType.Line);
                for(int i = 0; i < data.Length; i++)
                {
                    series.Points.Add(new SeriesPoint(400 + 10 * i, new double[] { data[i] }));
                }
                chartControl1.Series.Add(series);
            }
        }

        /// <summary>
        /// 添加线条
        /// </summary>
        public void AddRefCurve(float[] dataY, string name)
        {
            // A null array adds nothing. Otherwise the curve uses the same 400 + 10*i x positions
            // as processed data, drawn as a 1-pixel spline.
            if(dataY == null)
                return;
            LineSeriesView view = new LineSeriesView();
            view.LineStyle.Thickness = 1;
            Series series = new Series(name, ViewType.Spline);
            for(int i = 0; i < dataY.Length; i++)
            {
                series.Points.Add(new SeriesPoint(400 + 10 * i, new double[] { dataY[i] }));
            }
            series.View = view;
            chartControl1.Series.Add(series);
        }

        /// <summary>
        /// 拟合
        /// </summary>
        private void btnFit_Click(object sender, EventArgs e)
        {
            // Fitting needs at least one captured sample, and the standard data must be readable.
            if(TestDataDiv_FIT.Count == 0)
            {
                MessageBox.Show("请先测量");
                return;
            }
            string error = DataAccess.ReadStdData(out defaultSetting.SCIStdData,out defaultSetting.SCEStdData);
            if(!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
                return;
            }
            // The captured samples replace the saved test data for the current mode: TestData for
            // SCI, SCE_TestData otherwise. There must be exactly one sample per standard entry. On
            // a mismatch the method stops after the list has been replaced, before anything is
            // saved.
            if(userData.testMode == EnumTestMode.SCI)
            {
                if(defaultSetting.TestData == null)
                    defaultSetting.TestData = new List<float[][]>();
                else
                    defaultSetting.TestData.Clear();
                defaultSetting.TestData.AddRange(TestDataDiv_FIT);
                if(defaultSetting.SCIStdData.Count != defaultSetting.TestData.Count)
                {
                    MessageBox.Show("标准数据与测试数据的个数不一致");
                    return;
                }
            }
            else
            {
                if(defaultSetting.SCE_TestData == null)
                    defaultSetting.SCE_TestData = new List<float[][]>();
                else
                    defaultSetting.SCE_TestData.Clear();
                defaultSetting.SCE_TestData.AddRange(TestDataDiv_FIT);
                if(defaultSetting.SCEStdData.Count != defaultSetting.SCE_TestData.Count)
                {
                    MessageBox.Show("标准数据与测试数据的个数不一致");
                    return;
                }
            }

            string code;
            // The code comes from the current time as a timestamp. It becomes the original number
            // in the settings and in both text boxes, while the instrument serial is copied across
            // from txtInstrumentSerial.
            int stamp = DateTimeToStamp(DateTime.Now);
            code = stamp.ToString();
            defaultSetting.InstrumentSerial = txtFileSerial.Text = txtInstrumentSerial.Text;
            defaultSetting.OriginalNum = txtFileCode.Text = txtOriginalNum.Text = code;
            // Settings are saved before the device write. A device error is shown but does not
            // stop the fit.
            GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
            if(baseCamera.lEDControl.deviceInfo.Flag == 0x56)
            {
                // When the device info Flag is 0x56, the first 30 bytes of OriginalNum are zeroed
                // and the new code is copied in, so a shorter code leaves no old digits. The
                // updated block is then sent with SetDeviceInfo.
                Array.Clear(baseCamera.lEDControl.deviceInfo.OriginalNum, 0, 30);
                byte[] bs = Encoding.Default.GetBytes(code);
                Array.Copy(bs, baseCamera.lEDControl.deviceInfo.OriginalNum, bs.Length);
                error = baseCamera.lEDControl.SetDeviceInfo();
                if(!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show(error);
                }
            }
            try
            {
                // In Gray mode the raw samples and the white and black data are also written to
                // grayData.xml. A failure there aborts before the success message.
                if(defaultSetting.calcDivType == EnumCalcDivMode.Gray)
                {
                    grayData.TestData_FIT.Clear();
                    grayData.TestData_FIT.AddRange(TestData_FIT);
                    grayData.whiteDatas = whiteDatas;
                    grayData.blackDatas = blackDatas;
                    XmlHelper.ModelToXml(GlobalData.ApplyDataPath + "\\grayData.xml", grayData);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            MessageBox.Show("拟合成功");
        }

        public void AddRow2Table(float[] sci_data, DataTable table)
        {
            // The sequence number in column 序号 is the row count plus one. Columns 1..31 take the
            // first 31 values, so sci_data must hold at least 31 entries.
            DataRow row = table.NewRow();
            int index = table.Rows.Count;
            row["序号"] = index + 1;
            for(int i = 0; i < 31; i++)
            {
                row[i + 1] = sci_data[i];
            }
            table.Rows.Add(row);
        }

        public void InsertRow2Table(float[] sci_data, DataTable table, int index)
        {
            DataRow row = table.NewRow();
            // The sequence number is based on the row count before insertion, not on index. The
            // row is placed at index in the table.
            int index1 = table.Rows.Count;
            row["序号"] = index1 + 1;
            for(int i = 0; i < 31; i++)
            {
                row[i + 1] = sci_data[i];
            }
            table.Rows.InsertAt(row, index);
        }

        private void btnCurve_Click(object sender, EventArgs e)
        {
            // A new FormCurve is created only when none exists or the old one was disposed, and
            // ShowCurveEvent is subscribed once per new instance.
            if(formCurve == null || formCurve.IsDisposed)
            {
                formCurve = new FormCurve();
                ShowCurveEvent += formCurve.OnAddRefCurve;
            }
            formCurve.Show();
            formCurve.WindowState = FormWindowState.Normal;
            // Setting TopMost and clearing it at once brings the window to the front without
            // keeping it above other windows.
            formCurve.TopMost = true;
            formCurve.TopMost = false;

            ShowColor();
            ShowCurveEvent?.Invoke(stdData.dataRef);
        }
        /// <summary>
        /// n次测量数据显示
        /// </summary>
        private void button3_Click_3(object sender, EventArgs e)
        {
            if(formCurve == null || formCurve.IsDisposed)
            {
                formCurve = new FormCurve();
                ShowCurveEvent += formCurve.OnAddRefCurve;
            }
            formCurve.Show();
            formCurve.WindowState = FormWindowState.Normal;
            formCurve.TopMost = true;
            formCurve.TopMost = false;
            // Unlike btnCurve, every captured fit sample is passed straight to the curve form
            // instead of going through ShowCurveEvent.
            formCurve.OnAddRefCurve(TestDataDiv_FIT);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only the last sample is removed, from the table and both lists. TestData_FIT is
            // checked first because it can be shorter than TestDataDiv_FIT, for example after a
            // reload with no gray data.
            int count = TestDataDiv_FIT.Count;
            if(count > 0)
            {
                FitTable.Rows.RemoveAt(count - 1);
                TestDataDiv_FIT.RemoveAt(count - 1);
                if(TestData_FIT.Count > count - 1)
                    TestData_FIT.RemoveAt(count - 1);
            }
        }

        private void btnReadGrayData_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when something would be lost. The lists are then reloaded
            // from the saved test data for the current mode and from grayData, and the table is
            // rebuilt for the selected point.
            if(FitTable.Rows.Count > 0 || TestDataDiv_FIT.Count > 0 || TestData_FIT.Count > 0)
            {
                if(MessageBox.Show("是否清空当前列表？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;
            }
            FitTable.Rows.Clear();
            TestDataDiv_FIT.Clear();
            TestData_FIT.Clear();
            if(userData.testMode == EnumTestMode.SCI)
            {
                if(defaultSetting.TestData != null)
                    TestDataDiv_FIT.AddRange(defaultSetting.TestData);
                if(grayData.TestData_FIT != null)
                    TestData_FIT.AddRange(grayData.TestData_FIT);
            }
            else
            {
                if(defaultSetting.SCE_TestData != null)
                    TestDataDiv_FIT.AddRange(defaultSetting.SCE_TestData);
                if(grayData.TestData_FIT != null)
                    TestData_FIT.AddRange(grayData.TestData_FIT);
            }
            foreach(var item in TestDataDiv_FIT)
            {
                AddRow2Table(item[defaultSetting.SelectPointIndex], FitTable);
            }
        }

        /// <summary>
        /// 实光图预览绘制中线
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Draws 45-pixel ticks at the right edge: red for MeasureDown/MeasureUp, green for
            // RefDown/RefUp and blue for the selected point. Each tick's y is row * Zoom -
            // vScrollValue. For example, row 10 at Zoom 2 with scroll 5 gives y 15.
            pen.Brush = Brushes.Red;
            e.Graphics.DrawLine(pen, picturePreview.Width, defaultSetting.MeasureDown * picturePreview.Zoom - picturePreview.vScrollValue, picturePreview.Width - 45, defaultSetting.MeasureDown * picturePreview.Zoom - picturePreview.vScrollValue);
            e.Graphics.DrawLine(pen, picturePreview.Width, defaultSetting.MeasureUp * picturePreview.Zoom - picturePreview.vScrollValue, picturePreview.Width - 45, defaultSetting.MeasureUp * picturePreview.Zoom - picturePreview.vScrollValue);
            pen.Brush = Brushes.Green;
            e.Graphics.DrawLine(pen, picturePreview.Width, defaultSetting.RefDown * picturePreview.Zoom - picturePreview.vScrollValue, picturePreview.Width - 45, defaultSetting.RefDown * picturePreview.Zoom - picturePreview.vScrollValue);
            e.Graphics.DrawLine(pen, picturePreview.Width, defaultSetting.RefUp * picturePreview.Zoom - picturePreview.vScrollValue, picturePreview.Width - 45, defaultSetting.RefUp * picturePreview.Zoom - picturePreview.vScrollValue);
            pen.Brush = Brushes.Blue;
            e.Graphics.DrawLine(pen, picturePreview.Width, (defaultSetting.MeasureDown + defaultSetting.SelectPointIndex) * picturePreview.Zoom - picturePreview.vScrollValue, picturePreview.Width - 45, (defaultSetting.MeasureDown + defaultSetting.SelectPointIndex) * picturePreview.Zoom - picturePreview.vScrollValue);
        }

        private void pictureBox_Paint2(object sender, PaintEventArgs e)
        {
            pen.Brush = Brushes.Red;
            // A vertical marker at column nudMarkLine, scaled by Zoom and shifted by the
            // horizontal scroll.
            e.Graphics.DrawLine(pen, (int)nudMarkLine.Value * picturePreviewOrigin.Zoom - picturePreviewOrigin.hScrollValue, 0, (int)nudMarkLine.Value * picturePreviewOrigin.Zoom - picturePreviewOrigin.hScrollValue, picturePreviewOrigin.Height);
        }

        private void pictureOrigin_Paint(object sender, PaintEventArgs e)
        {
            // The marker is drawn only when no picture tool is active, so it does not overlap tool
            // drawing.
            if(pictureOrigin.pictureTool == PictureTool.None)
            {
                pen.Brush = Brushes.Red;
                e.Graphics.DrawLine(pen, (int)nudMarkLine2.Value * pictureOrigin.Zoom - pictureOrigin.hScrollValue, 0, (int)nudMarkLine2.Value * pictureOrigin.Zoom - pictureOrigin.hScrollValue, pictureOrigin.Height);
            }
        }

        private void cbxR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only non-negative indices are stored. Clearing the selection (-1) keeps the previous
            // channel index.
            if(cbxR.SelectedIndex >= 0)
                defaultSetting.rIndex = cbxR.SelectedIndex;
        }

        private void cbxG_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cbxG.SelectedIndex >= 0)
                defaultSetting.gIndex = cbxG.SelectedIndex;
        }

        private void cbxB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cbxB.SelectedIndex >= 0)
                defaultSetting.bIndex = cbxB.SelectedIndex;
        }


        private void chxShowCurve_CheckedChanged(object sender, EventArgs e)
        {
            if(chxShowCurve.Checked)
                ShowCurve();
        }

        private void FormSpectralImage_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnLED_Click(object sender, EventArgs e)
        {
            // Both toggles need a connected LED controller. The form-level flags ledMode and
            // sciMode hold the state, and each button's text names the next action.
            if(baseCamera == null || !baseCamera.lEDControl.IsConnected)
            {
                MessageBox.Show("仪器未连接");
                return;
            }
            if(!ledMode)
            {
                baseCamera.lEDControl.OpenLed(1);
                ledMode = true;
                btnLED.Text = "LED关";
            }
            else
            {
                baseCamera.lEDControl.CloseLed(1);
                ledMode = false;
                btnLED.Text = "LED开";
            }
        }

        private void btnMode_Click(object sender, EventArgs e)
        {
            if(baseCamera == null || !baseCamera.lEDControl.IsConnected)
            {
                MessageBox.Show("仪器未连接");
                return;
            }
            // The mode switch takes olock2 so it cannot overlap a timer redraw. CloseMotor(1) puts
            // the form in sciMode and OpenMotor(1) takes it out.
            lock(olock2)
            {
                if(!sciMode)
                {
                    baseCamera.lEDControl.CloseMotor(1);
                    sciMode = true;
                    btnMode.Text = "转到SCE";
                }
                else
                {
                    baseCamera.lEDControl.OpenMotor(1);
                    sciMode = false;
                    btnMode.Text = "转到SCI";
                }
            }
        }
    }
}
