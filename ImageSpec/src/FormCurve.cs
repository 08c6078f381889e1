/*
 * Shows spectral reflectance data in a DevExpress grid and chart. Load builds a table with an
 * index, L, a and b, plus 31 wavelength columns from 400 to 700 nm, then fills the point and
 * wavelength pickers. The float[] overload of OnAddRefCurve plots one reflectance curve, rewrites
 * the single table row and colors label1 from the spectrum. The list overload plots stored test
 * values against standard data from GlobalData, for one wavelength or for all 31, and the picker
 * handlers replot from the stored list. Both overloads do nothing until the window handle exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using ColorScience;
using DevExpress.XtraCharts;

namespace ImageSpec
{
    public class FormCurve : Form
    {

        /// <summary>
        /// Last spectrum passed to the float[] overload.
        /// </summary>
        float[] refData;
        /// <summary>
        /// Indexed as [sample][point][wavelength]. It is kept so the picker handlers can replot,
        /// and it stays null until the list overload first runs, so earlier handler calls return at
        /// once.
        /// </summary>
        List<float[][]> TestDataDiv_FIT;
        public FormCurve()
        {
            InitializeComponent();
        }

        DataTable fitTable;
        private void FormCurve_Load(object sender, EventArgs e)
        {
            //曲线数据表1
            fitTable = new DataTable("定标数据");
            // Column positions matter: 0 is the index, 1 to 3 are L, a and b, and 4 to 34 are
            // wavelengths, because AddRow2Table3 writes the spectrum by position i + 4.
            fitTable.Columns.Add(new DataColumn("序号", typeof(int)));
            fitTable.Columns.Add(new DataColumn("L", typeof(float)));
            fitTable.Columns.Add(new DataColumn("a", typeof(float)));
            fitTable.Columns.Add(new DataColumn("b", typeof(float)));

            for (int i = 0; i < 31; i++)
            {
                // Names run in 10 nm steps, so i = 5 gives "450nm".
                fitTable.Columns.Add(new DataColumn(string.Format("{0}nm", 400 + 10 * i), typeof(float)));
            }
            gridControl1.DataSource = fitTable;
            gridView1.RefreshData();
            gridView1.BestFitColumns();

            // Runs after the table exists. Setting the picker indexes fires the change handlers,
            // which return early because no test list is stored yet.
            RefreshPoint();
        }

        /// <summary>
        /// 更新表数据
        /// </summary>
        /// <param name="sci_data"></param>
        public void AddRow2Table3(float[] sci_data)
        {
            // Returns without effect if Load has not built the table yet.
            if (fitTable == null)
            {
                return;
            }
            // The table is cleared first, so it always holds exactly one row, mm is 0 and the
            // index shown is 1.
            fitTable.Rows.Clear();
            DataRow dr = fitTable.NewRow();
            int mm = fitTable.Rows.Count;

            //更新颜色
            MyColor TestedColor = new MyColor(sci_data, 4, 10);
            dr["序号"] = mm + 1;
            dr["L"] = TestedColor.dataL;
            dr["a"] = TestedColor.dataa;
            dr["b"] = TestedColor.datab;
            // sci_data needs at least 31 entries, because fewer throws an index exception. Extra
            // entries are ignored here, though the chart plots them.
            for (int i = 0; i < 31; i++)
            {
                dr[i + 4] = sci_data[i];
            }
            fitTable.Rows.Add(dr);

            this.label1.BackColor = TestedColor.ColorValue;
        }

        /// <summary>
        /// 添加反射曲线
        /// </summary>
        /// <param name="_refData"></param>
        public void OnAddRefCurve(float[] _refData)
        {
            // Calls made before the form is shown are dropped, not queued.
            if (!IsHandleCreated || _refData == null)
            {
                return;
            }
            refData = _refData;
            chartControl1.Series.Clear();
            if (refData == null)
            {
                return;
            }
            LineSeriesView lineSeriesView1 = new LineSeriesView();
            lineSeriesView1.LineStyle.Thickness = 1;
            Series series1 = new Series("反射率", ViewType.FastLine);
            for (int i = 0; i < refData.Length; i++)
            {
                // X is the wavelength 400 + 10i (i = 3 gives 430) and Y is the value rounded to 2
                // decimals.
                series1.Points.Add(new SeriesPoint(400 + 10 * i, new double[] { Math.Round(refData[i], 2) }));
            }
            series1.View = lineSeriesView1;
            chartControl1.Series.Add(series1);

            AddRow2Table3(refData);
        }

        public void OnAddRefCurve(List<float[][]> _TestDataDiv_FIT)
        {
            if (!IsHandleCreated || _TestDataDiv_FIT == null)
            {
                return;
            }

            TestDataDiv_FIT = _TestDataDiv_FIT;

            chartControl1.Series.Clear();

            // This is the combo index, not the item value. Items start at MeasureDown, so index 0
            // selects the point numbered MeasureDown.
            int point = cbxPoint.SelectedIndex;


            //显示所有
            if (chxTotal.Checked)
            {
                for (int i = 0; i < 31; i++)
                {
                    int j = i;
                    Series series1 = new Series(string.Format("{0}nm趋势线", 400 + j * 10), ViewType.FastLine);
                    // A testMode of 0 selects the SCI standard data, and any other value selects
                    // SCE.
                    List<float[]> AllData = GlobalData.userData.testMode == 0 ? GlobalData.defaultSetting.SCIStdData : GlobalData.defaultSetting.SCEStdData;
                    // Limiting the count to the shorter list keeps each measured value paired with
                    // the standard of the same sample index.
                    int TestedDataCount = Math.Min(TestDataDiv_FIT.Count, AllData.Count);
                    for (int n = 0; n < TestedDataCount; n++)
                    {
                        // X is the measured value rounded to 2 decimals and Y is the standard
                        // value for the same sample and wavelength.
                        series1.Points.Add(new SeriesPoint(Math.Round(TestDataDiv_FIT[n][point][j], 2), new double[] { AllData[n][j] }));
                    }
                    chartControl1.Series.Add(series1);

                    // Adds an unnamed point series over the same pairs, so the markers show on top
                    // of the line.
                    if (chxLineType.Checked)
                    {
                        Series series_p = new Series("", ViewType.Point);
                        for (int n = 0; n < TestedDataCount; n++)
                        {
                            series_p.Points.Add(new SeriesPoint(Math.Round(TestDataDiv_FIT[n][point][j], 2), new double[] { AllData[n][j] }));
                        }
                        chartControl1.Series.Add(series_p);
                    }
                }
                // Skips the single-wavelength path below.
                return;
            }

            // Index i means 400 + 10i nm, matching the cbxWave items.
            int wave = cbxWave.SelectedIndex;

            Series series = new Series(string.Format("{0}nm趋势线", 400 + wave * 10), ViewType.FastLine);
            List<float[]> sciStdData = GlobalData.userData.testMode == 0 ? GlobalData.defaultSetting.SCIStdData : GlobalData.defaultSetting.SCEStdData;

            int TestedCount = Math.Min(TestDataDiv_FIT.Count, sciStdData.Count);

            for (int i = 0; i < TestedCount; i++)
            {
                series.Points.Add(new SeriesPoint(Math.Round(TestDataDiv_FIT[i][point][wave], 2), new double[] { sciStdData[i][wave] }));
            }

            chartControl1.Series.Add(series);

            //散点
            if (chxLineType.Checked)
            {
                Series series_p = new Series("", ViewType.Point);
                for (int i = 0; i < TestedCount; i++)
                {
                    series_p.Points.Add(new SeriesPoint(Math.Round(TestDataDiv_FIT[i][point][wave], 2), new double[] { sciStdData[i][wave] }));
                }
                chartControl1.Series.Add(series_p);
            }
        }


        private void btnExport_Click(object sender, EventArgs e)
        {
            DataSet dataSetForE = new DataSet();
            // A DataTable can belong to only one DataSet. Clearing the set afterwards detaches
            // fitTable, so a second export can add it again.
            dataSetForE.Tables.Add(this.fitTable);
            DataAccess.ExportToExcel(dataSetForE, null, null);
            dataSetForE.Tables.Clear();

            MessageBox.Show("导出成功");
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            gridView1.CopyToClipboard();
        }

        private void RefreshPoint()
        {
            cbxPoint.Items.Clear();
            // MeasureDown is included and MeasureUp is excluded, so 10 and 15 give items 10 to 14.
            for (int i = GlobalData.defaultSetting.MeasureDown; i < GlobalData.defaultSetting.MeasureUp; i++)
            {
                cbxPoint.Items.Add(i);
            }
            if (cbxPoint.Items.Count > 0)
            {
                // A saved index is used only if it is from 1 to Count − 1. Any other value, 0
                // included, ends with index 0.
                if (GlobalData.defaultSetting.SelectPointIndex < cbxPoint.Items.Count && GlobalData.defaultSetting.SelectPointIndex > 0)
                {
                    cbxPoint.SelectedIndex = GlobalData.defaultSetting.SelectPointIndex;
                }
                else
                {
                    cbxPoint.SelectedIndex = 0;
                }
            }
            cbxWave.Items.Clear();
            for (int i = 0; i < 31; i++)
            {
                cbxWave.Items.Add(string.Format("{0}nm", i * 10 + 400));
            }
            // This assignment fires cbxWave_SelectedIndexChanged.
            cbxWave.SelectedIndex = 0;
        }

        /// <summary>
        /// All four picker handlers replot with the stored list and the current selections.
        /// </summary>
        private void cbxPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnAddRefCurve(TestDataDiv_FIT);
        }

        private void cbxWave_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnAddRefCurve(TestDataDiv_FIT);
        }

        private void chxTotal_CheckedChanged(object sender, EventArgs e)
        {
            OnAddRefCurve(TestDataDiv_FIT);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            OnAddRefCurve(TestDataDiv_FIT);
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private System.Windows.Forms.Button btnExport;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cbxPoint;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbxWave;
        private System.Windows.Forms.CheckBox chxTotal;
        private System.Windows.Forms.CheckBox chxLineType;

        /// <summary>
        /// Disposes the designer container before the base form.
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
        /// Designer layout. It also wires the events, binding chxLineType to
        /// checkBox1_CheckedChanged and Load to FormCurve_Load.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.btnExport = new System.Windows.Forms.Button();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCopy = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.cbxPoint = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxWave = new System.Windows.Forms.ComboBox();
            this.chxTotal = new System.Windows.Forms.CheckBox();
            this.chxLineType = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // chartControl1
            // 
            this.chartControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.EnableAxisXScrolling = true;
            xyDiagram1.EnableAxisXZooming = true;
            xyDiagram1.EnableAxisYScrolling = true;
            xyDiagram1.EnableAxisYZooming = true;
            this.chartControl1.Diagram = xyDiagram1;
            this.chartControl1.Legend.MarkerMode = DevExpress.XtraCharts.LegendMarkerMode.CheckBoxAndMarker;
            this.chartControl1.Legend.Name = "Default Legend";
            this.chartControl1.Location = new System.Drawing.Point(52, 218);
            this.chartControl1.Name = "chartControl1";
            pointSeriesLabel1.Angle = 90;
            pointSeriesLabel1.Position = DevExpress.XtraCharts.PointLabelPosition.Center;
            series1.Label = pointSeriesLabel1;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            series1.Name = "Series 1";
            lineSeriesView1.LineMarkerOptions.Size = 8;
            lineSeriesView1.RangeControlOptions.Visible = false;
            series1.View = lineSeriesView1;
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1};
            this.chartControl1.Size = new System.Drawing.Size(774, 273);
            this.chartControl1.TabIndex = 31;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(260, 35);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(84, 37);
            this.btnExport.TabIndex = 32;
            this.btnExport.Text = "导出到Excel";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl1.Location = new System.Drawing.Point(50, 110);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(774, 93);
            this.gridControl1.TabIndex = 33;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(48, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 85);
            this.label1.TabIndex = 34;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(361, 35);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(84, 37);
            this.btnCopy.TabIndex = 35;
            this.btnCopy.Text = "复制反射率";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(503, 38);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 37;
            this.label16.Text = "空间位置";
            // 
            // cbxPoint
            // 
            this.cbxPoint.BackColor = System.Drawing.SystemColors.Control;
            this.cbxPoint.FormattingEnabled = true;
            this.cbxPoint.Location = new System.Drawing.Point(566, 34);
            this.cbxPoint.Name = "cbxPoint";
            this.cbxPoint.Size = new System.Drawing.Size(84, 20);
            this.cbxPoint.TabIndex = 36;
            this.cbxPoint.SelectedIndexChanged += new System.EventHandler(this.cbxPoint_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(503, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 39;
            this.label2.Text = "波长";
            // 
            // cbxWave
            // 
            this.cbxWave.BackColor = System.Drawing.SystemColors.Control;
            this.cbxWave.FormattingEnabled = true;
            this.cbxWave.Location = new System.Drawing.Point(566, 64);
            this.cbxWave.Name = "cbxWave";
            this.cbxWave.Size = new System.Drawing.Size(84, 20);
            this.cbxWave.TabIndex = 38;
            this.cbxWave.SelectedIndexChanged += new System.EventHandler(this.cbxWave_SelectedIndexChanged);
            // 
            // chxTotal
            // 
            this.chxTotal.AutoSize = true;
            this.chxTotal.Location = new System.Drawing.Point(667, 66);
            this.chxTotal.Name = "chxTotal";
            this.chxTotal.Size = new System.Drawing.Size(96, 16);
            this.chxTotal.TabIndex = 40;
            this.chxTotal.Text = "显示所有波长";
            this.chxTotal.UseVisualStyleBackColor = true;
            this.chxTotal.CheckedChanged += new System.EventHandler(this.chxTotal_CheckedChanged);
            // 
            // chxLineType
            // 
            this.chxLineType.AutoSize = true;
            this.chxLineType.Location = new System.Drawing.Point(667, 34);
            this.chxLineType.Name = "chxLineType";
            this.chxLineType.Size = new System.Drawing.Size(60, 16);
            this.chxLineType.TabIndex = 41;
            this.chxLineType.Text = "散点图";
            this.chxLineType.UseVisualStyleBackColor = true;
            this.chxLineType.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // FormCurve
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(855, 520);
            this.Controls.Add(this.chxLineType);
            this.Controls.Add(this.chxTotal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxWave);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.cbxPoint);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.chartControl1);
            this.Name = "FormCurve";
            this.Text = "FormCurve";
            this.Load += new System.EventHandler(this.FormCurve_Load);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
