/*
 * Runs a wavelength-offset check: frames captured by an embedded measuring form are turned into
 * reflectance over a range of total offsets, and each result is compared with imported standard
 * reflectances. Frames arrive through FormMeasureStd_ImageChanged into currentDatas and are kept
 * per standard in TestYZData. GetSelectedDatas, run off the UI thread, steps the offset from
 * minOffset to maxOffset and marshals each averaged result to OnSelectedData2. OnSelectedData2
 * appends it to currentPickDatas, which is the selected list inside standards. btnRefresh_Click
 * then summarises the colour differences per offset step across all standards into yzTable1. When
 * chxDebug is checked, picks go to the separate sample list instead, and all long runs share the
 * isStop flag.
 */
using LorvaTix.Globalization;
using LorvaTix.Models;
using LorvaTix.Models.Enums;
using DevExpress.Charts.Native;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using log4net;
using NPOI.HSSF.UserModel;
using NPOI.OpenXmlFormats.Dml;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace ImageSpec
{
    public partial class FormWaveCalibrate : Form
    {
        /// <summary>
        /// Supplies grayData for CalcRef and the entry count used by GetStdGrayRefs;
        /// RefreshImageData does nothing while it is null.
        /// </summary>
        FormSpectralImage parentForm;
        /// <summary>
        /// Hosted inside groupBox1; its ImageChanged event delivers frames, its SelectedData event
        /// delivers picks, and it receives every computed measureData and bitmap.
        /// </summary>
        FormMeasureImage formMeasureStd;

        /// <summary>
        /// Row i of this table always matches sampleList[i]; the draw, delete and selection
        /// handlers index sampleList by grid row handle, which works because sorting and filtering
        /// are switched off in the designer.
        /// </summary>
        DataTable tableSample;
        /// <summary>
        /// Mirrors currentPickDatas for the selected standard and is rebuilt whenever the selection
        /// changes or btnDelete_Click trims the list.
        /// </summary>
        DataTable tableStandard;
        List<PickData> sampleList = new List<PickData>();

        /// <summary>
        /// Holds a reference to one of the lists in standards, not a copy, so OnSelectedData2
        /// appending to it grows that standard's list directly.
        /// </summary>
        List<PickData> currentPickDatas;
        /// <summary>
        /// May be the very list stored in a TestYZData slot; the handlers clear it only when no
        /// slot holds it, so stored frames are not wiped.
        /// </summary>
        List<byte[]> currentDatas;
        /// <summary>
        /// Reset to false before each run and checked once per offset step and once per standard,
        /// so Stop ends a run at the next step.
        /// </summary>
        bool isStop = false;

        /// <summary>
        /// Element 0 of each inner list is the imported reference, and element k (k from 1) is the
        /// result of the k-th offset step; btnRefresh_Click and gridView1_FocusedRowChanged read
        /// results by that position.
        /// </summary>
        List<List<PickData>> standards = new List<List<PickData>>();
        /// <summary>
        /// One slot per entry in listBox1, indexed by the same position as standards, and made
        /// anew with them. Each slot holds the frames captured for that standard, and the slot
        /// owns its list.
        /// </summary>
        public List<byte[]>[] TestYZData = new List<byte[]>[12];
        /// <summary>
        /// Sweep bounds for the total offset: steps run min, min+increment and so on while not
        /// above max, e.g. 0, 0.1, 0.2 up to 2 with the defaults.
        /// </summary>
        float minOffset=0;
        float maxOffset = 2;
        float increment =0.1f;
        /// <summary>
        /// Numbers the debug samples; deleting rows does not lower it, so later names stay distinct
        /// until btnClearAll_Click resets it.
        /// </summary>
        int sampleNum = 0;

        /// <summary>
        /// One row per offset step with the average, minimum and maximum colour difference across
        /// standards.
        /// </summary>
        DataTable yzTable1 = new DataTable();
        /// <summary>
        /// One row per standard for the step focused in yzTable1.
        /// </summary>
        DataTable yzTable2 = new DataTable();

        public FormWaveCalibrate(FormSpectralImage parentForm)
        {
            InitializeComponent();

            // The camera must exist before any ImageChanged event, since that handler reads its
            // previewHdr.
            if (GlobalData.baseCamera == null)
                GlobalData.InitBaslerCamera();

            formMeasureStd = new FormMeasureImage();
            formMeasureStd.ImageChanged += FormMeasureStd_ImageChanged;
            GlobalData.DockParentControl(formMeasureStd, groupBox1);

            this.chartControl1.Series.Clear();

            // The debug checkbox is read when each pick arrives, so toggling it mid-session
            // changes where the next pick goes.
            this.formMeasureStd.SelectedData += (PickData m) =>
            {
                if (chxDebug.Checked)
                    OnSelectedData(m);
                else
                    OnSelectedData2(m);
            };

            // Setting these values can raise ValueChanged, whose handlers call RefreshImageData;
            // parentForm is still null here, so those calls return at once instead of computing an
            // image.
            nudTotal.Value =(decimal)GlobalData.defaultSetting.halfWaveTotalOffset;
            nudOffset.Value = (decimal)GlobalData.defaultSetting.halfWaveOffset;

            // InitTable1 selects the first standard, which also reaches RefreshImageData; this too
            // happens before parentForm is set, so no image is computed yet.
            InitTable1();
            this.parentForm = parentForm;
            // The ValueChanged handlers copy these values back into the fields, so the controls
            // and the sweep fields start equal.
            nudMin.Value = (decimal)minOffset;
            nudMax.Value = (decimal)maxOffset;
            nudIncerment.Value = (decimal)increment;
        }

        private void FormWaveCalibrate_Load(object sender, EventArgs e)
        {
        }
  
        /// <summary>
        /// Only starts the verify measurement; the captured frames come back later through
        /// FormMeasureStd_ImageChanged.
        /// </summary>
        private async void btnYzMeasure_Click(object sender, EventArgs e)
        {
            var message=await formMeasureStd.StartMeasure(MeasureType.VerifyMeasure, null);
            if(!string.IsNullOrEmpty(message))
                MessageBox.Show(message);
        }

        /// <summary>
        /// Replaces currentDatas with a fresh copy of the camera's preview frames and, outside
        /// debug mode, stores it as the selected standard's frames. The event's own arguments are
        /// not used.
        /// </summary>
        private void FormMeasureStd_ImageChanged(MeasureData m,Bitmap b)
        {
            if (this.currentDatas != null && !this.TestYZData.Contains(this.currentDatas))
            {
                this.currentDatas.Clear();
            }

            this.currentDatas = new List<byte[]>();
            // ToList copies the list but not the byte arrays inside it, which stay shared with the
            // camera's collection.
            this.currentDatas.AddRange(GlobalData.baseCamera.previewHdr.ToList());

            // In debug mode, or with no standard selected, the frames live only in currentDatas
            // and are lost at the next capture.
            if (!chxDebug.Checked && this.listBox1.SelectedIndex >= 0)
            {
                // The slot's old list is cleared before being replaced; it may already have been
                // the previous currentDatas, which the check above deliberately left alone.
                this.TestYZData[this.listBox1.SelectedIndex]?.Clear();
                this.TestYZData[this.listBox1.SelectedIndex] = this.currentDatas;
            }
        }

        /// <summary>
        /// Builds the four grid tables and loads any saved standards. tableStandard must exist
        /// before listBox1 is selected, because that selection immediately fills it.
        /// </summary>
        public void InitTable1()
        {
            tableSample = new DataTable("试样");

            tableSample.Columns.Add(new DataColumn("序号", typeof(int)));
            tableSample.Columns.Add(new DataColumn("名称", typeof(string)));
            tableSample.Columns.Add(new DataColumn("颜色", typeof(string)));
            tableSample.Columns.Add(new DataColumn("光源/角度", typeof(string)));
            tableSample.Columns.Add(new DataColumn("L", typeof(float)));
            tableSample.Columns.Add(new DataColumn("a", typeof(float)));
            tableSample.Columns.Add(new DataColumn("b", typeof(float)));
            tableSample.Columns.Add(new DataColumn("dE*ab", typeof(float)));
            // Adds 31 spectral columns, 400nm to 700nm in 10nm steps; they must stay after the
            // eight fixed columns because AddRow2Table writes them by index.
            for (int i = 0; i < 31; i++)
            {
                tableSample.Columns.Add(new DataColumn($"{400 + i * 10}nm", typeof(float)));
            }

            gcSample.DataSource = tableSample;
            gvSample.RefreshData();
            gvSample.BestFitColumns();

            // Binding the DataSource creates one grid column per table column, so the same index
            // reaches both.
            for (int i = 0; i < tableSample.Columns.Count; i++)
            {
                gvSample.Columns[i].OptionsColumn.AllowEdit = false;
            }

            this.tableStandard = new DataTable();

            this.tableStandard.Columns.Add(new DataColumn("序号", typeof(int)));
            this.tableStandard.Columns.Add(new DataColumn("名称", typeof(string)));
            this.tableStandard.Columns.Add(new DataColumn("颜色", typeof(string)));
            this.tableStandard.Columns.Add(new DataColumn("光源/角度", typeof(string)));
            this.tableStandard.Columns.Add(new DataColumn("L", typeof(float)));
            this.tableStandard.Columns.Add(new DataColumn("a", typeof(float)));
            this.tableStandard.Columns.Add(new DataColumn("b", typeof(float)));
            this.tableStandard.Columns.Add(new DataColumn("dE*ab", typeof(float)));

            for (int i = 0; i < 31; i++)
            {
                this.tableStandard.Columns.Add(new DataColumn($"{400 + i * 10}nm", typeof(float)));
            }
            this.gcStandard.DataSource = this.tableStandard;
            this.gvStandard.RefreshData();

            for (int i = 0; i < this.tableStandard.Columns.Count; i++)
            {
                this.gvStandard.Columns[i].OptionsColumn.AllowEdit = false;
            }

            var stds = GlobalData.userData.SCI_stdYZData;
            if (stds != null)
            {
                // Resized so slot i lines up with standards[i] and listBox1 item i.
                this.TestYZData = new List<byte[]>[stds.Count];
                for (int i = 0; i < stds.Count; i++)
                {
                    this.listBox1.Items.Add($"标准{i + 1}");
                    // Each standard list starts with just its reference entry, which later results
                    // are compared against.
                    this.standards.Add(new List<PickData>() { new PickData(stds[i], 4, 10) { name=$"标准{i + 1}"} });
                }

                // Raises listBox1_SelectedIndexChanged, which shows this standard in tableStandard
                // and on the chart.
                if (this.listBox1.Items.Count>0)
                  this.listBox1.SelectedIndex = 0;
            }

            yzTable1.Columns.Add(new DataColumn("序号", typeof(int)));
            yzTable1.Columns.Add(new DataColumn("名称", typeof(string)));
            yzTable1.Columns.Add(new DataColumn("平均值", typeof(float)));
            yzTable1.Columns.Add(new DataColumn("最小值", typeof(float)));
            yzTable1.Columns.Add(new DataColumn("最大值", typeof(float)));

            gridControl1.DataSource = yzTable1;
            gridView1.RefreshData();

            for (int i = 0; i < yzTable1.Columns.Count; i++)
            {
                this.gridView1.Columns[i].OptionsColumn.AllowEdit = false;
            }


            yzTable2.Columns.Add(new DataColumn("序号", typeof(int)));
            yzTable2.Columns.Add(new DataColumn("L", typeof(float)));
            yzTable2.Columns.Add(new DataColumn("a", typeof(float)));
            yzTable2.Columns.Add(new DataColumn("b", typeof(float)));
            yzTable2.Columns.Add(new DataColumn("dL", typeof(float)));
            yzTable2.Columns.Add(new DataColumn("da", typeof(float)));
            yzTable2.Columns.Add(new DataColumn("db", typeof(float)));
            yzTable2.Columns.Add(new DataColumn("dE*ab", typeof(float)));

            gridControl2.DataSource = yzTable2;
            gridView2.RefreshData();

            for (int i = 0; i < yzTable2.Columns.Count; i++)
            {
                this.gridView2.Columns[i].OptionsColumn.AllowEdit = false;
            }
        }

        /// <summary>
        /// Debug-mode pick: names the sample, relates it to the first sample, and adds it to the
        /// list, table and chart in that order so indexes stay equal.
        /// </summary>
        private void OnSelectedData(PickData m)
        {
            if (m == null)
                return;
            // Uses the counter before it is raised, so the first pick is 系列1.
            m.name = $"系列{this.sampleNum + 1}";

            //加上颜色差异
            if (this.sampleList.Count != 0)
            {
                var first = this.sampleList[0];
                m.parentID = first.uid;
                m.CalcDE(first);
            }
            sampleNum++;

            this.sampleList.Add(m);

            AddRow2Table(m, tableSample);

            //选中惊醒那一行
            this.gvSample.FocusedRowHandle = tableSample.Rows.Count - 1;
             this.gvSample.RefreshData();

            AddRefCurve(m.dataRef, m.name);
        }

        /// <summary>
        /// Appends a sweep result to the selected standard, computing its difference against
        /// element 0, the reference. It returns when no standard is selected. The name set by the
        /// caller (the offset value) is kept.
        /// </summary>
        private void OnSelectedData2(PickData m)
        {
            if (m == null || this.currentPickDatas==null)
                return;

            if (this.currentPickDatas.Count != 0)
            {
                m.parentID = this.currentPickDatas[0].uid;
                m.CalcDE(this.currentPickDatas[0]);
            }
            this.currentPickDatas.Add(m);

            AddRow2Table(m, tableStandard);

            //选中惊醒那一行
            this.gvStandard.FocusedRowHandle = tableStandard.Rows.Count - 1;
            this.gvStandard.RefreshData();

            AddRefCurve(m.dataRef, m.name);
        }

        /// <summary>
        /// Fills one grid row from a pick. 序号 is stored as 0 because the CustomDrawCell handlers
        /// display row handle plus one instead; L, a, b and dE*ab are rounded to two places.
        /// </summary>
        public void AddRow2Table(PickData pickData, DataTable table)
        {
            if (table == null || pickData == null)
                return;

            var newRow = table.NewRow();
            newRow["序号"] = 0;
            newRow["名称"] = pickData.name;
            newRow["颜色"] = "";

            // Any angle other than TenDegree is labelled 2.
            var angle=GlobalData.userData.angle== EnumAngle.TenDegree ? "10" : "2";
            newRow["光源/角度"] = $"{GlobalData.userData.light}/{angle}";

            newRow["L"] = Math.Round(pickData.dataL, 2);
            newRow["a"] = Math.Round(pickData.dataa, 2);
            newRow["b"] = Math.Round(pickData.datab, 2);
            newRow["dE*ab"] = Math.Round(pickData.DEab, 2);

            // When dataRef is present it must hold at least 31 values.
            if (pickData.dataRef != null)
            {
                for (int i = 0; i < 31; i++)
                {
                    // Spectral columns start after the eight fixed ones, so i = 0 goes to column
                    // 8, 400nm.
                    newRow[i + 8] = Math.Round(pickData.dataRef[i], 2);
                }
            }

            table.Rows.Add(newRow);
        }

        /// <summary>
        /// The first series after a chart clear becomes the baseline. Each later call adds its own
        /// spline plus a difference series of dataY minus Series[0] at each point, drawn against a
        /// secondary Y axis. For example, 52.3 against a baseline 50.0 at 400nm plots 2.3.
        /// Series[0] must have at least dataY.Length points.
        /// </summary>
        public void AddRefCurve(float[] dataY, string name)
        {
            if (dataY == null)
                return;

            if (this.chartControl1.Series.Count == 0)
            {
                var mySeries = new Series(name, ViewType.Spline);
                // Specify the points the series contains.
                for (int i = 0; i < dataY.Length; i++)
                {
                    mySeries.Points.Add(new SeriesPoint(400 + i * 10, new double[] { dataY[i] }));
                }
                // Add the series to the chart.
                this.chartControl1.Series.Add(mySeries);

                var diagram = this.chartControl1.Diagram as XYDiagram;
                // A fresh chart starts without the designer's secondary axis; one is created when
                // the first difference series arrives.
                diagram?.SecondaryAxesY.Clear();
            }
            else
            {
                var series1 = new Series(name, ViewType.Spline);
                var series2 = new Series($"{name}差异", ViewType.Line);

                for (int i = 0; i < dataY.Length; i++)
                {
                    series1.Points.Add(new SeriesPoint(400 + i * 10, new double[] { dataY[i] }));
                    series2.Points.Add(new SeriesPoint(400 + i * 10, new double[] { dataY[i] - this.chartControl1.Series[0].Points[i].Values[0] }));
                }

                // Add the series to the chart.
                this.chartControl1.Series.Add(series1);
                this.chartControl1.Series.Add(series2);

                SecondaryAxisY secondaryAxisY = null;
                // Only one secondary axis is ever kept; it is made on first need and reused by
                // every later difference series.
                if (((XYDiagram)this.chartControl1.Diagram).SecondaryAxesY.Count == 0)
                {
                    // Create a secondary Y-axis.
                    secondaryAxisY = new SecondaryAxisY("my Y-Axis");

                    // Add the secondary Y-axis to the Secondary Axes Y collection of the Diagram.
                    ((XYDiagram)this.chartControl1.Diagram).SecondaryAxesY.Add(secondaryAxisY);
                }
                else
                {
                    secondaryAxisY = ((XYDiagram)this.chartControl1.Diagram).SecondaryAxesY[0];
                }
                // Assign the secondary axis to the second series. Now, the second series 
                // is represented with a line chart and visualized by the secondary axis.
                ((LineSeriesView)series2.View).AxisY = secondaryAxisY;
            }
        }
        /// <summary>
        /// Recomputes the displayed image from currentDatas using the offsets now stored in the
        /// settings, with controls disabled while the calculation runs off the UI thread. newbmp is
        /// set inside the task and read only after the await has completed.
        /// </summary>
        private async void RefreshImageData()
        {
            if (this.parentForm == null)
                return;

            Bitmap newbmp = null;
            this.EnableButton(false);
            await Task.Run(() =>
             {
                var data =this.parentForm.grayData.CalcRef(currentDatas, GetStdGrayRefs(), GlobalData.defaultSetting.halfWaveOffset, GlobalData.defaultSetting.halfWaveTotalOffset);
                this.formMeasureStd.measureData = MeasureData.CreateMeasureData(data, out newbmp);
             });

            this.formMeasureStd.ShowImage(newbmp);
            this.EnableButton(true);
        }

        /// <summary>
        /// The setting is written before the refresh because RefreshImageData reads the offsets
        /// from the settings, not from the control.
        /// </summary>
        private void nudOffset_ValueChanged(object sender, EventArgs e)
        {
            GlobalData.defaultSetting.halfWaveOffset = (float)this.nudOffset.Value;
            this.RefreshImageData();
        }

        private void nudTotal_ValueChanged(object sender, EventArgs e)
        {
            GlobalData.defaultSetting.halfWaveTotalOffset = (float)this.nudTotal.Value;
            this.RefreshImageData();
        }

        /// <summary>
        /// Locks out inputs during background work; btnStopGrab is not in the list, so Stop stays
        /// clickable while a sweep runs.
        /// </summary>
        private void EnableButton(bool enabled)
        {
            this.nudOffset.Enabled = enabled;
            this.nudTotal.Enabled = enabled;
            this.btnAdd.Enabled = enabled;
            this.btnImportStdData.Enabled = enabled;
            this.btnAdd.Enabled = enabled;
            this.btnDelete.Enabled = enabled;

            this.nudMax.Enabled = enabled;
            this.nudIncerment.Enabled = enabled;
            this.btnAsStandard.Enabled = enabled;
            this.btnDel.Enabled = enabled;
            this.btnClearAll.Enabled = enabled;
            this.btnRefresh.Enabled = enabled;
            this.btnYzMeasure.Enabled = enabled;
            this.listBox1.Enabled = enabled;
            this.btnRefreshYZ.Enabled = enabled;
            this.chxDebug.Enabled = enabled;
        }

        /// <summary>
        /// Redraws only the selected samples; the first selected row becomes Series[0], so
        /// difference curves are relative to it rather than to sample 0.
        /// </summary>
        private void gvSample_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var rows=this.gvSample.GetSelectedRows();
            this.chartControl1.Series.Clear();

            for (int i = 0; i < rows.Length; i++)
            {
                this.AddRefCurve(this.sampleList[rows[i]].dataRef, this.sampleList[rows[i]].name);
            }
        }
   
        /// <summary>
        /// Deletes the selected debug samples along with their curves, keeping row 0 as the
        /// reference. Since the reference is never removed, the remaining differences stay valid
        /// without being recomputed.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            var rows=this.gvSample.GetSelectedRows();
            if (rows.Length == 0)
                return;
            // The chart may show only the selected rows' curves, so a row's curve and its
            // difference series are found by the row's name.
            var series = this.chartControl1.Series.ToList();

            // Walks from the highest index down so each removal leaves lower indexes in place;
            // with rows 1 and 3, removing 1 first would shift the item at 3 to 2.
            for (int i = rows.Length-1; i >= 0; i--)
            {
                var rowIndex = rows[i];
                //第一行是不能删除的
                if (rowIndex == 0)
                    continue;

                var name = this.sampleList[rowIndex].name;
                // Enumerates the snapshot taken above, so removing from chartControl1.Series does
                // not disturb the loop.
                foreach (var curve in series.Where(m => m.Name == name || m.Name == name + "差异"))
                {
                    this.chartControl1.Series.Remove(curve);
                }
                this.sampleList.RemoveAt(rowIndex);
                tableSample.Rows.RemoveAt(rowIndex);
            }
        }

        /// <summary>
        /// Sets the flag checked by the sweep loops, then stops the camera.
        /// </summary>
        private void btnStopGrab_Click(object sender, EventArgs e)
        {
            isStop = true;
            GlobalData.baseCamera.StopCamera();
        }

        private void FormWaveCalibrate_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    
        /// <summary>
        /// Re-runs the offset sweep for every standard that has stored frames, one after another,
        /// using the points picked in the image.
        /// </summary>
        private async void btnRefreshYZ_Click(object sender, EventArgs e)
        {
            var points=this.formMeasureStd.GetSelectPoints();
            if (points == null || points.Length==0)
            {
                MessageBox.Show("请先在图像中选择数据");
                return;
            }

            this.EnableButton(false);
            isStop = false;
            await Task.Run(() =>
            {
                // The gray references are computed once and shared by every standard's sweep.
                var sciStdData = GetStdGrayRefs();

                for (int i = 0; i < this.TestYZData.Length; i++)
                {
                    if (isStop)
                        break;
                    var testData = this.TestYZData[i];
                    if (testData != null && testData.Count != 0)
                    {
                        // Set from the worker thread before the Invoke below; btnDelete_Click then
                        // trims exactly this standard's list.
                        this.currentPickDatas = standards[i];
                        // Invoke needs a window handle, so the run stops if the form has none.
                        if (!this.IsHandleCreated)
                            return;
                        // Invoke waits, so the trim and the table rebuild finish before new
                        // results are appended. The selection handler is detached so that moving
                        // the selection does not swap currentDatas or start RefreshImageData.
                        this.Invoke(new Action(() =>
                        {
                            this.btnDelete_Click(null, null);
                            this.listBox1.SelectedIndexChanged-= this.listBox1_SelectedIndexChanged;
                            this.listBox1.SelectedIndex = i;
                            this.listBox1.SelectedIndexChanged += this.listBox1_SelectedIndexChanged;
                        }));

                        this.GetSelectedDatas(testData, sciStdData, points);
                    }
                }
            });
            this.EnableButton(true);
        }

        /// <summary>
        /// Runs on a worker thread and touches the UI only through Invoke. For each offset step it
        /// computes reflectance with the current local offset and step i as the total offset,
        /// averages it at the picked points, appends the result, and shows the step's image. A step
        /// that yields no average appends nothing.
        /// </summary>
        public void GetSelectedDatas(List<byte[]> datas, float[][] sciStdData, PointF[] points)
        {
            if (datas == null || datas.Count == 0)
                return;

            for (var i = this.minOffset; i <= this.maxOffset; i += this.increment)
            {
                if (isStop)
                    break;

                var divTestData = this.parentForm.grayData.CalcRef(datas, sciStdData, GlobalData.defaultSetting.halfWaveOffset, i);
                var refData = GetAvgData(divTestData, points);
                if (refData != null)
                {
                    if (!this.IsHandleCreated)
                        return;

                    this.Invoke(new Action(() =>
                    {
                        // Invoke is synchronous, so the lambda reads the loop variable while it
                        // still holds this step's value; the result is named and tagged with that
                        // offset.
                        this.OnSelectedData2(new PickData(refData, 4, 10) { name = i.ToString(), halfWaveOffset = GlobalData.defaultSetting.halfWaveOffset, halfWaveTotalOffset = i });
                    }));
                }

                Bitmap bmp;
                // measureData is assigned from the worker thread; only ShowImage is marshalled.
                this.formMeasureStd.measureData = MeasureData.CreateMeasureData(divTestData, out bmp);
                if (!this.IsHandleCreated)
                    return;
                this.Invoke(new Action(() =>
                 {
                     this.formMeasureStd.ShowImage(bmp);
                 }));
            }
        }

        /// <summary>
        /// Bound to the "验证一条" button: sweeps the frames now in currentDatas and appends to the
        /// selected standard only. GetSelectedDatas returns at once when there are no frames.
        /// </summary>
        private async void btnImportStd_Click(object sender, EventArgs e)
        {
            var points = this.formMeasureStd.GetSelectPoints();
            if (points == null || points.Length == 0)
            {
                MessageBox.Show("请先在图像中选择数据");
                return;
            }

            this.EnableButton(false);
            isStop = false;
            await Task.Run(() =>
            {
                this.GetSelectedDatas(currentDatas, GetStdGrayRefs(), points);
            });

            this.EnableButton(true);
        }

        /// <summary>
        /// Shows the selected standard's list in the table and chart, then makes its stored frames
        /// the current ones and redraws the image. Selection -1 only clears the view and drops
        /// currentPickDatas.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.tableStandard.Rows.Clear();
            this.chartControl1.Series.Clear();

            if (this.listBox1.SelectedIndex >= 0)
            {
                //将文件中的数据显示到用户界面
                this.currentPickDatas = standards[this.listBox1.SelectedIndex];
                for (int i = 0; i < this.currentPickDatas.Count; i++)
                {
                    this.AddRow2Table(currentPickDatas[i], this.tableStandard);
                    this.AddRefCurve(this.currentPickDatas[i].dataRef, this.currentPickDatas[i].name);
                }

                // Frames not stored in any slot are released here before being replaced.
                if (this.currentDatas != null && !this.TestYZData.Contains(this.currentDatas))
                {
                    this.currentDatas.Clear();
                }
                // The slot may be null when no frames were captured for this standard.
                this.currentDatas = this.TestYZData[this.listBox1.SelectedIndex];
                this.RefreshImageData();
            }
            else
            {
                this.currentPickDatas = null;
            }
        }
   
        /// <summary>
        /// Also resets the counter, so naming starts again at 系列1.
        /// </summary>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            this.sampleNum = 0;
            this.chartControl1.Series.Clear();
            this.sampleList.Clear();
            this.tableSample.Rows.Clear();
        }

        /// <summary>
        /// Colours the 颜色 cell from the sample's ColorValue; negative or out-of-range handles are
        /// skipped. 序号 shows row handle plus one.
        /// </summary>
        private void gvSample_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "颜色")
            {
                if (e.RowHandle >= 0 && e.RowHandle < this.sampleList.Count)
                {
                    var gsi = this.sampleList[e.RowHandle].ColorValue;
                    e.Appearance.BackColor = gsi;
                }
            }
            else if(e.Column.FieldName == "序号") {
                e.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// Moves the focused sample to the front and recomputes every sample's difference against
        /// it, then rebuilds the table and chart. Row 0 is excluded because it is already the
        /// reference. For example, [A,B,C] with row 2 focused becomes [C,A,B], and C is compared
        /// with itself.
        /// </summary>
        private void btnAsStandard_Click(object sender, EventArgs e)
        {
            if (this.sampleList.Count > 0 && this.gvSample.FocusedRowHandle > 0)
            {
                var index = this.gvSample.FocusedRowHandle;
                this.chartControl1.Series.Clear();
                this.tableSample.Rows.Clear();
                var item = this.sampleList[index];
                this.sampleList.RemoveAt(index);
                this.sampleList.Insert(0,item);

                for (int i = 0; i < this.sampleList.Count; i++)
                {
                    var pickData = this.sampleList[i];
                    if (this.sampleList.Count != 0)
                    {
                        var first = this.sampleList[0];
                        pickData.parentID = first.uid;
                        pickData.CalcDE(first);
                    }
                    AddRow2Table(pickData, this.tableSample);
                    AddRefCurve(pickData.dataRef, pickData.name);
                }

                this.gvSample.RefreshData();
            }
        }

        private void btnImportStdData_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel工作簿(*.xlsx)|*.xlsx|Excel 97-03工作簿(*.xls)|*.xls";

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            var datas = new List<float[]>();

            FileStream stream = null;
            try
            {
                stream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);

                // The file extension chooses the workbook type: .xlsx in any case uses XSSF, and
                // anything else uses HSSF.
                IWorkbook wk = openFileDialog.FileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase)
                    ? (IWorkbook)new XSSFWorkbook(stream)
                    : new HSSFWorkbook(stream);
                var sheet = wk.GetSheetAt(0);
                var rowCount = sheet.LastRowNum;
                // Row 0 of the sheet is treated as a header. Reading stops at the first row that is
                // blank or whose first cell is empty. Columns 1 to 31 hold the 31 reflectance
                // values, and a missing cell is left at 0.
                for (int i = 1; i <= rowCount; i++)
                {
                    var row = sheet.GetRow(i);
                    if (string.IsNullOrEmpty(row?.GetCell(0)?.ToString()))
                        break;

                    var refArr = new float[31];
                    for (int j = 0; j < 31; j++)
                    {
                        var cell = row.GetCell(j + 1);
                        if (cell != null)
                            refArr[j] = (float)cell.NumericCellValue;
                    }

                    datas.Add(refArr);
                }

                // The old standards, and the frames captured for them, are dropped only once the
                // file has been read, so a file that fails keeps them and listBox1 in step.
                this.standards.Clear();
                this.TestYZData = new List<byte[]>[datas.Count];
                //将文件中的数据显示到用户界面
                this.listBox1.Items.Clear();
                for (int i = 0; i < datas.Count; i++)
                {
                    this.listBox1.Items.Add($"标准{i + 1}");
                    this.standards.Add(new List<PickData>() { new PickData(datas[i], 4, 10) { name = $"标准{i + 1}" } });
                }

                // Items.Clear above may already have raised the selection handler with -1;
                // selecting 0 then loads the first new standard.
                if (this.listBox1.Items.Count > 0)
                    this.listBox1.SelectedIndex = 0;

                // InitTable1 reads this list when the form is next built, so the import is carried
                // over.
                GlobalData.userData.SCI_stdYZData= datas;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on failure too, so the file is always released.
                if (stream != null)
                    stream.Close();
            }
        }

        private void panelContainer2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Transposes SCIStdData from [entry][band] into 31 arrays, one per band, each with one
        /// value per entry, and passes each through BaseCamera.SortData. With count 5, grayDatas[0]
        /// holds SCIStdData[0..4][0]. The count comes from TestData_FIT, so SCIStdData needs at
        /// least that many entries.
        /// </summary>
        private float[][] GetStdGrayRefs()
        {
            var count = parentForm.grayData.TestData_FIT.Count;
            var grayDatas = new float[31][];

            for (int i = 0; i < 31; i++)
            {
                grayDatas[i] = new float[count];
                for (int j = 0; j < count; j++)
                {
                    grayDatas[i][j] = GlobalData.defaultSetting.SCIStdData[j][i];
                }
                BaseCamera.SortData(count, grayDatas[i]);
            }

            return grayDatas;
        }

        /// <summary>
        /// Averages the 31-band reflectance over the picked points. A point's X selects the gray
        /// entry, and its Y modulo the block count of entry 0 selects the block. For example, with
        /// 8 blocks, point (2, 19) reads entry 2, block 3. Out-of-range points are skipped, and
        /// null is returned when none remain.
        /// </summary>
        public float[] GetAvgData(List<float[][]> TestDataDiv, PointF[] points)
        {
            if (TestDataDiv == null || TestDataDiv.Count == 0)
                return null;

            if (points == null || points.Length == 0)
                return null;

            var avgData = new float[31];
            var validNum = 0;
           
            for (int i = 0; i < points.Length; i++)
            {
                int gray = (int)points[i].X;
                int g = TestDataDiv[0].GetLength(0);
                int block = (int)points[i].Y % g;

                if (gray >= TestDataDiv.Count || block>=g)
                    continue;

                for (int j = 0; j < 31; j++)
                {
                    avgData[j] += TestDataDiv[gray][block][j];
                }
                validNum++;
            }

            if (validNum == 0)
                return null;

            for (int k = 0; k < 31; k++)
            {
                avgData[k] /= validNum;
            }

            return avgData;
        }

        /// <summary>
        /// Trims the selected standard back to its reference entry, dropping all sweep results, and
        /// redraws it. btnRefreshYZ_Click also calls it before each standard's sweep.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.currentPickDatas != null)
            {
                while(this.currentPickDatas.Count > 1)
                {
                    this.currentPickDatas.RemoveAt(1);
                }

                this.tableStandard.Rows.Clear();
                this.chartControl1.Series.Clear();

                for (int i = 0; i < this.currentPickDatas.Count; i++)
                {
                    this.AddRow2Table(currentPickDatas[i], this.tableStandard);
                    this.AddRefCurve(this.currentPickDatas[i].dataRef, this.currentPickDatas[i].name);
                }
            }
        }

        /// <summary>
        /// Redraws the chart from the selected rows only; row handles index currentPickDatas
        /// directly.
        /// </summary>
        private void gvStandard_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.currentPickDatas != null)
            {
                var rows = this.gvStandard.GetSelectedRows();
                this.chartControl1.Series.Clear();

                for (int i = 0; i < rows.Length; i++)
                {
                    this.AddRefCurve(this.currentPickDatas[rows[i]].dataRef, this.currentPickDatas[rows[i]].name);
                }
            }
        }

        private void gvStandard_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "颜色")
            {
                // The bounds check matters because the list can change from under the grid while
                // rows are still being drawn.
                if (e.RowHandle >= 0 && this.currentPickDatas != null && e.RowHandle < this.currentPickDatas.Count)
                {
                    var gsi = this.currentPickDatas[e.RowHandle].ColorValue;
                    e.Appearance.BackColor = gsi;
                }
            }
            else if (e.Column.FieldName == "序号")
            {
                e.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// Display-only numbering; the stored value is 0.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "序号")
            {
                e.DisplayText = (e.RowHandle + 1).ToString();
            }
        }
        /// <summary>
        /// Display-only numbering; the stored value is 0.
        /// </summary>
        private void gridView2_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "序号")
            {
                e.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// Summarises each offset step across the standards: step k (from 1) reads element k of
        /// every standard list that has it, adding up its dE*ab and tracking the minimum and
        /// maximum. For example, values 1.2, 0.8 and 1.0 give an average of 1.0, a minimum of 0.8
        /// and a maximum of 1.2. Row names come from the current sweep settings, so these must
        /// match the settings used when the results were taken.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            yzTable1.Rows.Clear();
            yzTable2.Rows.Clear();

            int tabIndex = 1;
            for (var i = this.minOffset; i <= this.maxOffset; i += this.increment)
            {
                float min=999999;
                float max = 0;
                float avg, allNum =0;
                int num = 0;
                for (int j = 0; j < this.standards.Count; j++)
                {
                    if (tabIndex < this.standards[j].Count)
                    {
                        allNum += this.standards[j][tabIndex].DEab;
                        num ++;
                        if(min>this.standards[j][tabIndex].DEab)
                            min = this.standards[j][tabIndex].DEab;
                        if (max < this.standards[j][tabIndex].DEab)
                            max = this.standards[j][tabIndex].DEab;
                    }
                }

                // A step with no result in any standard produces no row.
                if (num > 0)
                {
                    avg = allNum / num;
                    var newRow = yzTable1.NewRow();
                    newRow["序号"] = 0;
                    newRow["名称"] = i.ToString();
                    newRow["平均值"] = Math.Round(avg,2);
                    newRow["最小值"] = Math.Round(min,2);
                    newRow["最大值"] = Math.Round(max,2);
                    yzTable1.Rows.Add(newRow);
                }

                tabIndex++;
            }
        }

        /// <summary>
        /// Lists, for each standard, the full colour values of the entry matching the focused
        /// summary row. Row r maps to element r+1 because element 0 is the reference.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            yzTable2.Rows.Clear();

            if (this.gridView1.FocusedRowHandle >= 0)
            {
                int tabIndex =this.gridView1.FocusedRowHandle+1;
                for (int j = 0; j < this.standards.Count; j++)
                {
                    if (tabIndex < this.standards[j].Count)
                    {
                        var newRow = yzTable2.NewRow();
                        newRow["序号"] = 0;
                        newRow["L"] = Math.Round(this.standards[j][tabIndex].dataL,2);
                        newRow["a"] = Math.Round(this.standards[j][tabIndex].dataa,2);
                        newRow["b"] = Math.Round(this.standards[j][tabIndex].datab,2);
                        newRow["dL"] = Math.Round(this.standards[j][tabIndex].dL, 2);
                        newRow["da"] = Math.Round(this.standards[j][tabIndex].da, 2);
                        newRow["db"] = Math.Round(this.standards[j][tabIndex].db, 2);
                        newRow["dE*ab"] = Math.Round(this.standards[j][tabIndex].DEab, 2);
                        yzTable2.Rows.Add(newRow);
                    }
                }
            }
        }

        private void btnExportResult_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Upper sweep bound, read by GetSelectedDatas and btnRefresh_Click.
        /// </summary>
        private void nudMax_ValueChanged(object sender, EventArgs e)
        {
            maxOffset = (float)this.nudMax.Value;
        }

        /// <summary>
        /// Lower sweep bound, read by the same two loops.
        /// </summary>
        private void nudMin_ValueChanged(object sender, EventArgs e)
        {
            this.minOffset = (float)this.nudMin.Value;
        }

        /// <summary>
        /// Step size of the sweep; both loops add it to the offset once per step.
        /// </summary>
        private void nudIncerment_ValueChanged(object sender, EventArgs e)
        {
            increment = (float)this.nudIncerment.Value;
        }
    }
}
