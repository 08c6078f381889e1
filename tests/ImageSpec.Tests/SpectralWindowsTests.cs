/*
 * Each test builds one of the windows FormSpectralImage opens, sets its private controls through
 * reflection and calls its private button handlers directly, then checks what lands in the shared
 * GlobalData settings and user data or in the window's own fields. Get and Click are the only ways
 * in, so the inputs must be set before the click that reads them. Because GlobalData is static and
 * shared between tests, each test keeps an existing defaultSetting or userData and replaces only
 * the parts it checks. The cluster test also installs a Windows Forms synchronization context so
 * that the handler's background work can report back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ImageSpec.UserControls;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>
    /// Jobs of the windows FormSpectralImage opens (built, not started): the pixel→wavelength fit of
    /// FormWaveFit, the laser→focus curve of FormFocalLength, FormAutoSeparation's clustering and
    /// FormWaveCalibrate's sample and standard lists, each run through the window's own button handler.
    /// </summary>
    public class SpectralWindowsTests
    {
        /// <summary>
        /// Only non-public instance members are matched; a static or public field makes GetField
        /// return null, and Get then fails with a NullReferenceException.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        static T Get<T>(object form, string field) { return (T)form.GetType().GetField(field, Private).GetValue(form); }
        /// <summary>
        /// The handler is called with a null sender and EventArgs.Empty, which fits an (object,
        /// EventArgs) signature; anything it throws comes back wrapped in a
        /// TargetInvocationException.
        /// </summary>
        static void Click(object form, string handler) { form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty }); }

        /// <summary>Fills the (checked, x, y) grid, with one unchecked outlier row last, and fits at order 2.</summary>
        static DataGridView FitRows(Form form, double[] x, Func<double, double> y)
        {
            // Column 0 is the check box, 1 is x and 2 is y; the handler writes each residual into
            // column 3.
            var grid = Get<DataGridView>(form, "dataGridView3");
            foreach (double v in x) grid.Rows.Add(true, v, y(v));
            // The point (999, -999) lies far from any curve, so an exact fit with R²=1 shows that
            // the handler left the unchecked row out.
            grid.Rows.Add(false, 999.0, -999.0);
            Get<ComboBox>(form, "cbxPow").SelectedItem = "2";
            Click(form, "btnWaveFit_Click");
            return grid;
        }

        static void Coefficients(double[] expected, double[] factor)
        {
            Assert.Equal(expected.Length, factor.Length);
            // Each coefficient is compared after rounding to six decimal places.
            for (int i = 0; i < expected.Length; i++) Assert.Equal(expected[i], factor[i], 6);
        }

        static void ResidualsZeroUncheckedBlank(DataGridView grid, int checkedRows, string formula)
        {
            // The cast needs a boxed double in the cell. Row checkedRows is the unchecked outlier
            // row, so its residual must stay null.
            for (int i = 0; i < checkedRows; i++) Assert.Equal(0.0, (double)grid.Rows[i].Cells[3].Value, 3);
            Assert.Null(grid.Rows[checkedRows].Cells[3].Value);
            Assert.StartsWith("R²=1.000000", formula);
        }

        [Fact]
        public void WaveFitTurnsCheckedPixelsIntoWavelengthPerBand()
        {
            GlobalData.defaultSetting = GlobalData.defaultSetting ?? new DefaultSetting();
            // A fresh WaveInfo keeps results from earlier runs out of the checks.
            GlobalData.defaultSetting.waveInfo = new WaveInfo();
            using (var form = new FormWaveFit(null))
            {
                Get<ComboBox>(form, "cbxBinning").SelectedItem = "2";
                Get<TextBox>(form, "txtBands").Text = "300";
                // λ = 400 + 1.5 p + 0.0005 p²
                var grid = FitRows(form, new double[] { 10, 60, 110, 160, 210 }, p => 400 + 1.5 * p + 0.0005 * p * p);
                WaveInfo wave = GlobalData.defaultSetting.waveInfo;
                Coefficients(new[] { 400, 1.5, 0.0005 }, wave.factor);
                // m_checked keeps all six grid rows, including the false outlier, while m_Pixel
                // keeps only the five checked pixels.
                Assert.Equal(new[] { true, true, true, true, true, false }, wave.m_checked);
                Assert.Equal(5, wave.m_Pixel.Length);
                Assert.Equal(300, wave.waveLength.Length);
                // Band 100 is evaluated at p = 100: 400 + 150 + 0.0005·10000 = 555; band 0 gives
                // 400.
                Assert.Equal(555.0, wave.waveLength[100]);
                Assert.Equal(400.0, wave.waveLength[0]);
                Assert.Equal(2, wave.BinningVertical);
                ResidualsZeroUncheckedBlank(grid, 5, Get<TextBox>(form, "txtFormula").Text);
            }
        }

        [Fact]
        public void FocalLengthFitsFocusOverLaserAndSamplesHundredSteps()
        {
            GlobalData.defaultSetting = GlobalData.defaultSetting ?? new DefaultSetting();
            GlobalData.defaultSetting.focalInfo = new FocalInfo();
            // The window takes its captions from the language table, as FormSpectralImage loads it.
            if (GlobalData.TranslateTool == null) GlobalData.InitTranslateTool();
            using (var form = new FormFocalLength())
            {
                // focus = 1000 - 20 L + 0.1 L²
                var grid = FitRows(form, new double[] { 10, 20, 30, 40, 50 }, l => 1000 - 20 * l + 0.1 * l * l);
                FocalInfo focal = GlobalData.defaultSetting.focalInfo;
                Coefficients(new[] { 1000, -20, 0.1 }, focal.factor);
                Assert.Equal(new double[] { 10, 20, 30, 40, 50 }, focal.laserLength);
                // The curve runs from the first laser length in (last - first) / 100 steps: 0.4 here.
                Assert.Equal(100, focal.fitedPositions.Length);
                // Index 0 is L = 10: 1000 − 200 + 10 = 810. Index 50 is L = 10 + 50·0.4 = 30: 1000
                // − 600 + 90 = 490.
                Assert.Equal(810.0, focal.fitedPositions[0], 6);
                Assert.Equal(490.0, focal.fitedPositions[50], 6);
                Assert.Equal(254.02, focal.fitedPositions[99], 6);
                ResidualsZeroUncheckedBlank(grid, 5, Get<TextBox>(form, "txtFormula").Text);
            }
        }

        /// <summary>
        /// Row 0 is a header. Standard i goes to row i + 1, named "std" plus i, with 31 floats in
        /// columns 1 to 31, so each array needs at least 31 values. A null entry leaves its row
        /// uncreated.
        /// </summary>
        static void Sheet(string file, params float[][] rows)
        {
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            var sheet = book.CreateSheet();
            sheet.CreateRow(0).CreateCell(0).SetCellValue("name");
            for (int i = 0; i < rows.Length; i++)
            {
                if (rows[i] == null) continue; // a blank row
                var row = sheet.CreateRow(i + 1);
                row.CreateCell(0).SetCellValue("std" + i);
                for (int j = 0; j < 31; j++) row.CreateCell(j + 1).SetCellValue(rows[i][j]);
            }
            using (var stream = System.IO.File.Create(file)) book.Write(stream);
        }

        [Fact]
        public void WaveCalibrateDeletesSampleCurvesAndKeepsStandardsAndTheirFramesInStep()
        {
            GlobalData.defaultSetting = GlobalData.defaultSetting ?? new DefaultSetting();
            if (GlobalData.TranslateTool == null) GlobalData.InitTranslateTool();
            // Thirteen saved standards.
            GlobalData.userData = new UserData { SCI_stdYZData = Enumerable.Range(0, 13).Select(i => ColorTests.Flat(10 + i)).ToList() };
            string file = System.IO.Path.GetTempFileName() + ".xlsx";
            using (var form = new FormWaveCalibrate(null))
            {
                form.Show();
                var list = Get<ListBox>(form, "listBox1");
                Assert.Equal(13, list.Items.Count);
                list.SelectedIndex = 12;
                // Giving standard 12 a frame lets the import below show that old frames are
                // dropped.
                form.TestYZData[12] = new List<byte[]> { new byte[2] };

                // Of three debug samples the chart shows the selected one; deleting it removes its curve.
                MethodInfo select = form.GetType().GetMethod("OnSelectedData", Private);
                // Each call of OnSelectedData adds one debug sample. Focused row 2 is the third
                // sample, so after the delete only the first two names remain.
                foreach (float level in new[] { 20f, 40f, 60f })
                    select.Invoke(form, new object[] { new PickData(ColorTests.Flat(level)) });
                Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gvSample").FocusedRowHandle = 2;
                Click(form, "btnDel_Click");
                Assert.Equal(new[] { "系列1", "系列2" }, Get<List<PickData>>(form, "sampleList").Select(p => p.name));
                Assert.DoesNotContain(Get<DevExpress.XtraCharts.ChartControl>(form, "chartControl1").Series, c => c.Name.StartsWith("系列3"));

                // A sheet read up to its blank row replaces the standards and drops the frames of the old ones.
                Sheet(file, ColorTests.Flat(30), ColorTests.Flat(50), null, ColorTests.Flat(70));
                // The sheet's blank third row ends the read, so only the 30 and 50 standards are
                // imported and the 70 row is ignored. A good sheet is expected to give 0 from
                // DismissingMessages.
                Assert.Equal(0, FormDriver.DismissingMessages(() => Click(form, "btnImportStdData_Click"), file));
                Assert.Equal(2, list.Items.Count);
                // An array of two null entries means one empty frame slot for each new standard.
                Assert.Equal(new List<byte[]>[2], form.TestYZData);
                // A file that cannot be read is reported and leaves both as they were.
                System.IO.File.WriteAllText(file, "not a workbook");
                Assert.Equal(1, FormDriver.DismissingMessages(() => Click(form, "btnImportStdData_Click"), file));
                list.SelectedIndex = 1;
                // After the failed import, standard 1 is still the 50 level from the sheet, so the
                // standards did not change.
                Assert.Equal(50f, Get<List<PickData>>(form, "currentPickDatas")[0].dataRef[0]);
            }
            System.IO.File.Delete(file);
            // The window made a camera for itself.
            GlobalData.baseCamera?.CloseCamera();
            GlobalData.baseCamera = null;
        }

        [Fact]
        public void AutoSeparationSplitsTwoColoursInBothClusterModes()
        {
            // At indexes below 10 the spectrum has the value 80; everywhere else it has 5.
            float[] blue = ColorTests.Build(i => i < 10 ? 80f : 5f);
            GlobalData.userData = GlobalData.userData ?? new UserData();
            foreach (bool rgb in new[] { false, true })
            {
                GlobalData.userData.rgbCluster = rgb;
                // 6 lines of 4 points: lines 0-1 red, lines 2-5 blue, as FormMeasureImage holds a measurement.
                var lines = new List<float[][]>();
                // 6 lines of 4 points give 24 points: 8 red and 16 blue.
                for (int x = 0; x < 6; x++)
                    lines.Add(Enumerable.Range(0, 4).Select(_ => (float[])(x < 2 ? ColorTests.Red : blue).Clone()).ToArray());
                Bitmap bmp;
                MeasureData data = MeasureData.CreateMeasureData(lines, out bmp);
                var sent = new List<PickData>();
                using (var form = new FormAutoSeparation(data, bmp, sent.Add))
                {
                    form.Show();
                    Get<NumericUpDown>(form, "nudClusterNum").Value = 2;
                    var view = Get<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView1");
                    // btnCluster_Click clusters on a task and fills the table back on the UI thread.
                    SynchronizationContext old = SynchronizationContext.Current;
                    // With this context the handler's continuation is posted to this thread. The
                    // loop pumps messages until two rows are selected or 20 seconds pass, and the
                    // finally block puts the old context back.
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    try
                    {
                        Click(form, "btnCluster_Click");
                        for (DateTime end = DateTime.Now.AddSeconds(20); view.GetSelectedRows().Length < 2 && DateTime.Now < end; Thread.Sleep(10))
                            Application.DoEvents();
                    }
                    finally { SynchronizationContext.SetSynchronizationContext(old); }

                    Assert.Equal(2, Get<DataTable>(form, "table").Rows.Count);
                    for (int i = 0; i < 24; i++)
                        Assert.Equal(data.marks[0] == data.marks[i], i % 6 < 2);
                    // The blue spectrum is 5 at index 25, so the red cluster is the only colour
                    // above 50 there.
                    var red = data.autoColorList.Single(c => c.dataRef[25] > 50);
                    ColorTests.Near(ColorTests.Red.Select(v => (double)v).ToArray(), red.dataRef);
                    // The ratios are percentages of the 24 points: 8/24 gives 100/3 and 16/24
                    // gives 200/3.
                    Assert.Equal(100f / 3, red.radio, 3);
                    Assert.Equal(200f / 3, data.autoColorList.Single(c => c != red).radio, 3);
                    // The selected colours go to the caller through the window's ClusterData action.
                    Click(form, "btn2QC_Click");
                    // The window was built with sent.Add as its action, so sent must receive
                    // exactly the cluster colours, in order.
                    Assert.Equal(data.autoColorList, sent);
                    form.Close();
                }
            }
        }
    }
}
