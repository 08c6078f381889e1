/*
 * Draws spectral curves for the loaded hyperspectral data in a chart, each curve being wavelength
 * on X against a value on Y. Two modes share one chart. With chxShowCurve checked, one curve is
 * drawn per pixel position along the current line buffer, taken from the pending cbxPoint choice
 * and the selectPosition list. Otherwise, one curve is drawn per saved picture region in
 * selectPoint, plus the live currentRegion. Every list edit, mode switch or point choice ends in
 * ShowCurve, which clears chartControl1 and rebuilds it from hdr, currentData or currentFData and
 * the two lists. The same partial class also handles the drawing tools, zoom, measuring, saving,
 * opening and teardown around the shared hdr object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LorvaTix.Popups;
using LorvaTix.Tools;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using ImageSpec.UserControls;
using ImageSpec.Tools;

namespace ImageSpec
{
	public partial class FormUserControl : Form, IMessageFilter
	{
        /// <summary>
        /// Builds the curve for a saved region and adds it to chartControl1. ShowCurve calls this
        /// once per entry in selectPoint after clearing the chart. Nothing is added when hdr or the
        /// current tool is missing, or when the sampled data comes back null.
        /// </summary>
        public void AddSeries(MyRegion myRegion)
        {
            // Both guards return before any series is created, so a missing hdr or tool leaves the
            // chart untouched.
            if (hdr == null)
            {
                return;
            }

            if (picturePreview.currentTool == null)
            {
                return;
            }


            // The sample points come from the tool that matches the region's own type, not the
            // active tool. A region type outside these four leaves the array empty.
            PointF[] points = new PointF[] { };
            if (myRegion.toolType == PictureTool.RectangleSelect)
            {
                points = picturePreview.rectSelectTool.GetSelectPoints(myRegion.rect);
            }
            else if (myRegion.toolType == PictureTool.EllipseSelect)
            {
                points = picturePreview.ellipseTool.GetSelectPoints(myRegion.rect);
            }
            else if (myRegion.toolType == PictureTool.PolygonSelection)
            {
                points = picturePreview.polygonTool.GetSelectPoints(myRegion.rect);
            }
            else if (myRegion.toolType == PictureTool.Location)
            {
                points = picturePreview.locationTool.GetSelectPoints(myRegion.rect);
            }

            // The series is named by MyRegion.ToString, which is also the text the region shows in
            // listBox1.
            Series series = new Series(myRegion.ToString(), ViewType.Line);
            Series series2 = null;
            // A second, point-style series is created when a saved selection rectangle matches
            // this region exactly.
            for (int i = 0; i < picturePreview.SelectRect.Count; i++)
            {
                Rectangle rect = picturePreview.SelectRect[i];
                if (rect.X == myRegion.rect.X && rect.Y == myRegion.rect.Y
                    && rect.Width == myRegion.rect.Width && rect.Height == myRegion.rect.Height)
                {
                    series2 = new Series(myRegion.ToString(), ViewType.Point);
                    break;
                }
            }
            // This looser test needs only the same top-left corner. Any exact match from the loop
            // above also passes here, so series2 is set whenever a saved rectangle starts at the
            // region's X and Y.
            for (int i = 0; i < picturePreview.SelectRect.Count; i++)
            {
                Rectangle rect = picturePreview.SelectRect[i];
                if (rect.X == myRegion.rect.X && rect.Y == myRegion.rect.Y)
                {
                    series2 = new Series(myRegion.ToString(), ViewType.Point);
                    break;
                }
            }


            // Pixel mode plots raw integer counts. In this branch, float data (ENVI type 4) is
            // skipped entirely, so no curve is added for it.
            if (rdoPixel.Checked)
            {
                // hdr.dataType 4 is read as 4-byte values elsewhere in Read, and every other type
                // as 2-byte values.
                if (hdr.dataType != 4)
                {
                    int[] data = hdr.GetDataAt(points);
                    if (data == null)
                    {
                        return;
                    }
                    // Smoothing runs on the whole sampled spectrum before plotting, using the
                    // window from defaultSetting.DataSmooth.
                    data = dataSmooth(data, defaultSetting.DataSmooth);

                    // One chart point is added per band, so data and hdr.waveLength must each hold
                    // at least hdr.bands entries.
                    for (int i = 0; i < hdr.bands; i++)
                    {
                        series.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { data[i] }));
                        if (series2 != null)
                        {
                            series2.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { data[i] }));
                        }
                    }
                    // The crosshair shows the wavelength to one decimal and the raw value, for
                    // example "550.3nm:1024".
                    series.CrosshairLabelPattern = "{A:F1}nm:{V}";
                    if (series2 != null)
                    {
                        // When a point twin exists, it carries the markers and crosshair label.
                        // The line is hidden from the legend and crosshair so each region appears
                        // once there, while both series are still drawn.
                        series2.CrosshairLabelPattern = "{A:F1}nm:{V}";
                        (series2.View as PointSeriesView).PointMarkerOptions.Size = 4;
                        series.ShowInLegend = false;
                        series.CrosshairLabelVisibility = DefaultBoolean.False;
                        chartControl1.Series.Add(series);
                        chartControl1.Series.Add(series2);
                    }
                    else
                    {
                        series.ShowInLegend = true;
                        series.CrosshairLabelVisibility = DefaultBoolean.True;
                        chartControl1.Series.Add(series);
                    }
                    // Returning here ends pixel mode; the float branch below is only reached when
                    // rdoPixel is unchecked.
                    return;
                }
            }
            else
            {
                float[] fdata = null;
                // Non-pixel mode always plots float values, which come from one of two sources
                // depending on the stored data type.
                if (hdr.dataType == 4)
                {
                    // Float data stored on disk is read straight from the sample points without
                    // the calibration inputs.
                    fdata = hdr.GetFDataAt(points);
                }
                else if (hdr.dataType != 4)
                {
                    // Which overload is used depends on myRegion.toolType.
                    // Ellipse and polygon sample their point list, and the rest average over the
                    // bounding rectangle.
                    if (myRegion.toolType == PictureTool.EllipseSelect || myRegion.toolType == PictureTool.PolygonSelection)
                    {
                        fdata = hdr.GetFDataAt(points, userData, defaultSetting);
                    }
                    else
                    {
                        fdata = hdr.GetFDataAt(myRegion.rect, userData, defaultSetting);
                    }
                }
                // A null result from any GetFDataAt overload adds nothing to the chart.
                if (fdata != null)
                {
                    // The float path smooths the same way as the integer path. The label format
                    // below adds two decimals, for example "550.3nm:0.87".
                    fdata = dataSmooth(fdata, defaultSetting.DataSmooth);

                    for (int i = 0; i < hdr.bands; i++)
                    {
                        series.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { fdata[i] }));
                        if (series2 != null)
                        {
                            series2.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { fdata[i] }));
                        }
                    }
                    series.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                    if (series2 != null)
                    {
                        series2.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                        (series2.View as PointSeriesView).PointMarkerOptions.Size = 4;
                        series.ShowInLegend = false;
                        series.CrosshairLabelVisibility = DefaultBoolean.False;
                        chartControl1.Series.Add(series);
                        chartControl1.Series.Add(series2);
                    }
                    else
                    {
                        series.ShowInLegend = true;
                        series.CrosshairLabelVisibility = DefaultBoolean.True;
                        chartControl1.Series.Add(series);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the curve for the live, unsaved selection. ShowCurve calls this after the saved
        /// regions, and only when currentRegion is not already in selectPoint.
        /// </summary>
        public void AddCurrentSeries(MyRegion myRegion)
        {
            if (hdr == null)
            {
                return;
            }

            if (picturePreview.currentTool == null)
            {
                return;
            }

            // Unlike AddSeries, the sample points always come from the active tool, whatever tool
            // made myRegion.
            PointF[] points = picturePreview.currentTool.GetSelectPoints(myRegion.rect);
            // The name is the localized "position" text followed by the region's top-left corner,
            // for example "Position(120,48)".
            Series series = new Series(string.Format("{0}({1},{2})", ExFun.ToLanguage("key_position"), myRegion.rect.X, myRegion.rect.Y), ViewType.Line);

            Series series2 = null;
            // These two loops give the live curve a point twin under the same rules as AddSeries:
            // an exact rectangle match, or the same top-left corner.
            for (int i = 0; i < picturePreview.SelectRect.Count; i++)
            {
                Rectangle rect = picturePreview.SelectRect[i];
                if (rect.X == myRegion.rect.X && rect.Y == myRegion.rect.Y
                    && rect.Width == myRegion.rect.Width && rect.Height == myRegion.rect.Height)
                {
                    series2 = new Series(string.Format("{0}({1},{2})", ExFun.ToLanguage("key_position"), myRegion.rect.X, myRegion.rect.Y), ViewType.Point);
                    break;
                }
            }
            for (int i = 0; i < picturePreview.SelectRect.Count; i++)
            {
                Rectangle rect = picturePreview.SelectRect[i];
                if (rect.X == myRegion.rect.X && rect.Y == myRegion.rect.Y)
                {
                    series2 = new Series(string.Format("{0}({1},{2})", ExFun.ToLanguage("key_position"), myRegion.rect.X, myRegion.rect.Y), ViewType.Point);
                    break;
                }
            }

            // Pixel mode mirrors AddSeries. Float data (type 4) adds no curve here either.
            if (rdoPixel.Checked)
            {
                if (hdr.dataType != 4)
                {
                    int[] data = hdr.GetDataAt(points);
                    if (data == null)
                    {
                        return;
                    }
                    data = dataSmooth(data, defaultSetting.DataSmooth);

                    for (int i = 0; i < hdr.bands; i++)
                    {
                        series.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { data[i] }));
                        if (series2 != null)
                        {
                            series2.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { data[i] }));
                        }
                    }
                    series.CrosshairLabelPattern = "{A:F1}nm:{V}";
                    if (series2 != null)
                    {
                        series2.CrosshairLabelPattern = "{A:F1}nm:{V}";
                        (series2.View as PointSeriesView).PointMarkerOptions.Size = 4;
                        series.ShowInLegend = false;
                        series.CrosshairLabelVisibility = DefaultBoolean.False;
                        chartControl1.Series.Add(series);
                        chartControl1.Series.Add(series2);
                    }
                    else
                    {
                        series.ShowInLegend = true;
                        series.CrosshairLabelVisibility = DefaultBoolean.True;
                        chartControl1.Series.Add(series);
                    }
                    return;
                }
                
            }
            else
            {
                float[] fdata = null;
                if (hdr.dataType == 4)
                {
                    fdata = hdr.GetFDataAt(points);
                }
                else if (hdr.dataType != 4)
                {
                    // The choice between point sampling and bounding-rectangle sampling follows
                    // the active tool's type, not myRegion.toolType as in AddSeries.
                    if (picturePreview.currentTool.toolType == PictureTool.EllipseSelect || picturePreview.currentTool.toolType == PictureTool.PolygonSelection)
                    {
                        fdata = hdr.GetFDataAt(points, userData, defaultSetting);
                    }
                    else
                    {
                        fdata = hdr.GetFDataAt(myRegion.rect, userData, defaultSetting);
                    }
                }
                if (fdata != null)
                {
                    fdata = dataSmooth(fdata, defaultSetting.DataSmooth);

                    for (int i = 0; i < hdr.bands; i++)
                    {
                        series.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { fdata[i] }));
                        if (series2 != null)
                        {
                            series2.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { fdata[i] }));
                        }
                    }
                    series.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                    if (series2 != null)
                    {
                        series2.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                        (series2.View as PointSeriesView).PointMarkerOptions.Size = 4;
                        series.ShowInLegend = false;
                        series.CrosshairLabelVisibility = DefaultBoolean.False;
                        chartControl1.Series.Add(series);
                        chartControl1.Series.Add(series2);
                    }
                    else
                    {
                        series.ShowInLegend = true;
                        series.CrosshairLabelVisibility = DefaultBoolean.True;
                        chartControl1.Series.Add(series);
                    }
                }
            }            
        }

		#region public method
		/// <summary>
		/// Rebuilds chartControl1 from scratch for the current mode. Callers run it after any
		/// change to the lists, the mode or the selected point.
		/// </summary>
		public void ShowCurve()
		{
            if (hdr == null)
            {
                return;
            }
            // Curve mode plots pixel positions within the current line buffer rather than picture
            // regions.
            if (chxShowCurve.Checked)
            {
                // The chart is cleared before the cbxPoint check, so an empty selection leaves an
                // empty chart.
                chartControl1.Series.Clear();
                if (cbxPoint.SelectedItem == null)
                {
                    return;
                }
                // Convert.ToInt16 throws for item text that is not an integer within the Int16
                // range.
                int position = Convert.ToInt16(cbxPoint.SelectedItem.ToString());

                if (rdoPixel.Checked)
                {
                    // currentData holds one line as unsigned 16-bit values laid out band by band,
                    // each band being hdr.samples values long.
                    if (currentData == null)
                    {
                        return;
                    }
                    // The pending combo choice is drawn only when it is not already in
                    // selectPosition, so no position is plotted twice.
                    if (!selectPosition.Contains(position))
                    {
                        Series series2 = new Series(string.Format("{0}{1}", ExFun.ToLanguage("key_position"), position), ViewType.Line);
                        series2.CrosshairLabelPattern = "{A:F1}nm:{V}";
                        chartControl1.Series.Add(series2);

                        for (int i = 0; i < hdr.bands; i++)
                        {
                            // The byte offset is (band × samples + position) × 2. With 640
                            // samples, band 2 at position 10 reads bytes 2580 and 2581.
                            series2.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { BitConverter.ToUInt16(currentData, (i * hdr.samples + position) * 2) }));
                        }
                    }
                    // Every stored position is drawn with the same band-by-band indexing as the
                    // pending one.
                    for (int j = 0; j < selectPosition.Count; j++)
                    {
                        int pos = selectPosition[j];
                        Series series = new Series(string.Format("{0}{1}", ExFun.ToLanguage("key_position"), pos), ViewType.Line);
                        series.CrosshairLabelPattern = "{A:F1}nm:{V}";
                        chartControl1.Series.Add(series);

                        for (int i = 0; i < hdr.bands; i++)
                        {
                            series.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { BitConverter.ToUInt16(currentData, (i * hdr.samples + pos) * 2) }));
                        }
                    }
                }
                else
                {
                    // The float buffer uses the same layout as currentData, but it is indexed per
                    // element rather than per byte.
                    if (currentFData == null)
                    {
                        return;
                    }
                    // The smoothed array is kept in a local copy, and the reads below use
                    // the smoothed values.
                    var smoothFData = dataSmooth(currentFData, defaultSetting.DataSmooth);
                    if (!selectPosition.Contains(position))
                    {
                        Series series2 = new Series(string.Format("{0}{1}", ExFun.ToLanguage("key_position"), position), ViewType.Line);
                        series2.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                        chartControl1.Series.Add(series2);

                        for (int i = 0; i < hdr.bands; i++)
                        {
                            series2.Points.Add(
                                new SeriesPoint(hdr.waveLength[i], new double[] { smoothFData[i * hdr.samples + position] }));
                        }
                    }
                    for (int j = 0; j < selectPosition.Count; j++)
                    {
                        int pos = selectPosition[j];
                        Series series = new Series(string.Format("{0}{1}", ExFun.ToLanguage("key_position"), pos), ViewType.Line);
                        series.CrosshairLabelPattern = "{A:F1}nm:{V:F2}";
                        chartControl1.Series.Add(series);

                        for (int i = 0; i < hdr.bands; i++)
                        {
                            series.Points.Add(new SeriesPoint(hdr.waveLength[i], new double[] { smoothFData[i * hdr.samples + pos] }));
                        }
                    }
                }
            }
            else
            {
                // While timer1 runs, as it does during UpdateImageMode, region curves are not
                // rebuilt and the chart keeps its current series.
                if (timer1.Enabled)
                {
                    return;
                }
                // Saved regions are drawn first, then the live one.
                chartControl1.Series.Clear();
                for (int j = 0; j < selectPoint.Count; j++)
                {
                    AddSeries(selectPoint[j]);
                }

                // The live region is skipped once saved, so it is not plotted twice, and it is
                // also skipped while the Move tool is active.
                if (!selectPoint.Contains(currentRegion))
                {
                    if (picturePreview.currentTool != picturePreview.moveTool)
                    {
                        AddCurrentSeries(currentRegion);
                    }
                }
            }
        }
		#endregion

		#region event
		/// <summary>
		/// 选择像素点
		/// </summary>
		private void cbxPoint_SelectedIndexChanged(object sender, EventArgs e)
		{
            // A negative index, when nothing is selected, is ignored without redrawing.
            if (cbxPoint.SelectedIndex < 0)
	        {
                return;
	        }
            // The point index is stored, and the chart and picture are redrawn, under olock2, the
            // same lock btnSavePixelData_Click holds while exporting the chart.
            lock (olock2)
            {
                defaultSetting.SelectPointIndex = cbxPoint.SelectedIndex;
                ShowCurve();
                picturePreview.Refresh();
            }
		}

		/// <summary>
		/// Adds the current choice to the list for the active mode, redraws the chart, and then
		/// rebinds listBox1.
		/// </summary>
		private void btnAdd2List_Click(object sender, EventArgs e)
		{
            if (chxShowCurve.Checked)
            {
                // Convert.ToInt32 on a null item gives 0, so with no combo choice, position 0 is
                // what gets added.
                int position = Convert.ToInt32(cbxPoint.SelectedItem);
                if (!selectPosition.Contains(position))
                {
                    selectPosition.Add(position);
                    ShowCurve();
                }
            }
            else
            {
                // A duplicate region is ignored. A new one is also saved in the tool for the
                // active picture tool so that it stays drawn on the picture.
                if (!selectPoint.Contains(currentRegion))
                {
                    selectPoint.Add(currentRegion);
                    // The shape is saved by the active tool, not by the tool recorded in
                    // currentRegion.toolType.
                    if (picturePreview.pictureTool == PictureTool.RectangleSelect)
                    {
                        picturePreview.rectSelectTool.SaveRect();
                    }
                    else if (picturePreview.pictureTool == PictureTool.Location)
                    {
                        picturePreview.locationTool.SaveRect();
                    }
                    else if (picturePreview.pictureTool == PictureTool.EllipseSelect)
                    {
                        picturePreview.ellipseTool.SaveRect();
                    }
                    else if (picturePreview.pictureTool == PictureTool.PolygonSelection)
                    {
                        picturePreview.polygonTool.SavePath();
                    }
                    ShowCurve();
                    picturePreview.Refresh();
                }
            }

            // Setting DataSource to null and back makes listBox1 read the list again, since a
            // plain list sends no change notifications.
            listBox1.DataSource = null;
            if (chxShowCurve.Checked)
            {
                listBox1.DataSource = selectPosition;
            }
            else
            {
                listBox1.DataSource = selectPoint;
            }
		}

		/// <summary>
		/// Removes the selected list entries in the active mode, erases their saved shapes in
		/// region mode, then redraws and rebinds the list.
		/// </summary>
		private void btnDel_Click(object sender, EventArgs e)
		{
            if (listBox1.SelectedIndex < 0)
            {
                return;
            }
            // The indices are copied first because removing items changes listBox1's selection
            // while the loop runs.
            int[] indexs = new int[listBox1.SelectedIndices.Count];
            listBox1.SelectedIndices.CopyTo(indexs, 0);
            if (chxShowCurve.Checked)
            {
                // ListBox reports selected indices in ascending order, so walking backwards
                // removes the higher index first and leaves the lower ones valid. For {1, 3}, item
                // 3 goes before item 1.
                for (int i = indexs.Length - 1; i >= 0; i--)
                {
                    selectPosition.RemoveAt(indexs[i]);
                }
            }
            else
            {
                for (int i = indexs.Length - 1; i >= 0; i--)
                {
                    // The entry is read before RemoveAt, because its rectangle is needed to find
                    // the shape saved in each tool.
                    MyRegion mr = selectPoint[indexs[i]];
                    picturePreview.rectSelectTool.DeleteSaveRect(mr.rect.X, mr.rect.Y, mr.rect.Width, mr.rect.Height);
                    picturePreview.locationTool.DeleteSaveRect(mr.rect.X, mr.rect.Y, mr.rect.Width, mr.rect.Height);
                    picturePreview.ellipseTool.DeleteSaveRect(mr.rect.X, mr.rect.Y, mr.rect.Width, mr.rect.Height);
                    // The delete is sent to all four tools since any of them may hold the shape.
                    // The polygon tool is matched by the rectangle's top-left point.
                    picturePreview.polygonTool.DeleteSavePoint(new Point(mr.rect.X, mr.rect.Y));
                    picturePreview.Refresh();
                    selectPoint.RemoveAt(indexs[i]);
                }
            }
            ShowCurve();

            // Mono's list binding keeps the old position of the shrunk list, past its end, unless refreshed.
            ((CurrencyManager)listBox1.BindingContext[listBox1.DataSource]).Refresh();
            listBox1.DataSource = null;
            if (chxShowCurve.Checked)
            {
                listBox1.DataSource = selectPosition;
            }
            else
            {
                listBox1.DataSource = selectPoint;
            }
		}

		/// <summary>
		/// Runs only after the user confirms with Yes. It clears the saved regions and every tool's
		/// saved shapes, while selectPosition keeps its entries.
		/// </summary>
		private void btnClear_Add(object sender, EventArgs e)
		{
            if (FormShowHelper.ShowMessage(ExFun.ToLanguage("key_are_you_sure_clear"), ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo, MessageBoxIcon.None) == DialogResult.Yes)
            {
                // The list is emptied before ShowCurve so that the redraw finds no saved regions.
                selectPoint.Clear();
                picturePreview.rectSelectTool.ClearRect();
                picturePreview.locationTool.ClearRect();
                picturePreview.ellipseTool.ClearRect();
                picturePreview.polygonTool.ClearPaths();
                picturePreview.Refresh();
                ShowCurve();

                ((CurrencyManager)listBox1.BindingContext[listBox1.DataSource]).Refresh();
                listBox1.DataSource = null;
                if (chxShowCurve.Checked)
                {
                    listBox1.DataSource = selectPosition;
                }
                else
                {
                    listBox1.DataSource = selectPoint;
                }
            }
		}

		/// <summary>
		/// Teardown releases the image, header and camera stream through ClearData, then
		/// disconnects, closes the camera, and finally persists the user data and settings.
		/// </summary>
		private void FormUserControl_FormClosed(object sender, FormClosedEventArgs e)
		{
            // ClearData runs before CloseCamera, so the camera's save stream is closed before the
            // camera itself.
            ClearData();
            formTakePhotos.DisConnect();
            if (GlobalData.baseCamera != null)
            {
                GlobalData.baseCamera.CloseCamera();
            }
            // Both settings objects are written to the same GlobalData.fileName.
            GlobalData.userData.SaveUserData(GlobalData.fileName);
            GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
		}

		/// <summary>
		/// Switching mode swaps which list listBox1 shows, then redraws the chart for the new mode.
		/// </summary>
		private void chxShowCurve_CheckedChanged(object sender, EventArgs e)
		{
            listBox1.DataSource = null;
            if (chxShowCurve.Checked)
            {
                listBox1.DataSource = selectPosition;
            }
            else
            {
                listBox1.DataSource = selectPoint;
            }
            ShowCurve();
		}

        /// <summary>
        /// Exports the chart's current series through GlobalData.ExportChartData. With no series,
        /// it shows a message instead.
        /// </summary>
        private void btnSavePixelData_Click(object sender, EventArgs e)
        {
            if (chartControl1.Series.Count == 0)
            {
                MessageBox.Show(ExFun.ToLanguage("key_data_empty"));
                return;
            }
            // olock2 keeps the export from overlapping the redraw in
            // cbxPoint_SelectedIndexChanged.
            lock (olock2)
            {
                GlobalData.ExportChartData(chartControl1);
            }
        }

        /// <summary>
        /// An empty result from ImportWave means success, after which the three settings forms
        /// reload.
        /// </summary>
        private void btnImportWave_ItemClick(object sender, ItemClickEventArgs e)
        {
            string result = GlobalData.ImportWave();
            // On failure, the cancel text returned by ImportWave is matched against the localized
            // string and skipped silently; any other text is shown.
            if (string.IsNullOrEmpty(result))
            {
                formDeviceSetting.SetProperty();
                formSimpleSetting.UpdateWaveIndex();
                formMotorSetting.UpdateUI();
                MessageBox.Show(ExFun.ToLanguage("key_import_success"));
            }
            else
            {
                if (result != ExFun.ToLanguage("key_cancel_the_import"))
                {
                    MessageBox.Show(result);
                }                
            }
        }

        /// <summary>
        /// Keeps the chart filling the dock panel beside groupBox1.
        /// </summary>
        private void dockPanel2_SizeChanged(object sender, EventArgs e)
        {
            // Width leaves room for groupBox1 plus a 20-pixel margin, and height gives up 30
            // pixels. For a 1000×400 panel with a 200-wide group box, the chart is 780×370.
            chartControl1.Size = new Size(this.dockPanel2.Width - groupBox1.Width - 20, this.dockPanel2.Height - 30);
            chartControl1.Location = new Point(0, 0);
        }

        /// <summary>
        /// Enter commits the zoom text the same way leaving the box does.
        /// </summary>
        private void txtZoom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && txtZoom.Focused)
            {
                txtZoom_Leave(null, null);
            }
        }

        /// <summary>
        /// Parses the zoom percentage from txtZoom and writes it back in a standard form.
        /// </summary>
        private void txtZoom_Leave(object sender, EventArgs e)
        {
            float zoom;
            // Every '%' at either end is trimmed before parsing. Text that fails to parse leaves
            // both the zoom and the text unchanged.
            if (float.TryParse(txtZoom.Text.Trim(new char[] { '%' }), out zoom))
            {
                // The percentage becomes a scale factor, so "150%" sets Zoom to 1.5.
                picturePreview.Zoom = zoom * 1.0f / 100;
                txtZoom.Text = string.Format("{0}%", zoom);
            }
        }

        /// <summary>
        /// Rebuilds the preview bitmap from hdr through StartUpdate, with buttons disabled for the
        /// duration. It is async void, so callers cannot await it, and exceptions inside are caught
        /// here.
        /// </summary>
        private async void UpdateImageMode()
        {
            // Skipped when no data is loaded, an update is already running, or the camera is
            // capturing.
            if (hdr == null || hdr.IsUpdating)
            {
                return;
            }
            if (GlobalData.baseCamera != null)
            {
                if (GlobalData.baseCamera.deviceStatus == BaseCamera.DeviceStatus.Running)
                {
                    return;
                }
            }
            // Controls are turned off before the await and turned back on after both the success
            // and the catch paths.
            EnabledButton(false);
            formSimpleSetting.EnableControl(false);

            string msg = string.Empty;
            try
            {
                // timer1 runs for the whole update. ShowCurve checks timer1.Enabled and skips
                // region redraws while it runs.
                timer1.Interval = 200;
                timer1.Start();
                // The bitmap is hdr.lines wide and hdr.samples tall, so scan lines run along X.
                Bitmap bmp = new Bitmap(hdr.lines, hdr.samples, PixelFormat.Format24bppRgb);
                Image preImage = picturePreview.Image;
                picturePreview.Image = bmp;
                // The old image is disposed only after the new bitmap is assigned, so the picture
                // box never holds a disposed image.
                if (preImage != null)
                {
                    preImage.Dispose();
                }
                // The callback only increments grabedNum and sets refreshControl; it touches no
                // control itself.
                hdr.UpdateImage = () =>
                    {
                        grabedNum++;
                        refreshControl = true;
                    };
                // StartUpdate reports failure as text. Non-empty text is turned into an exception
                // so it takes the catch path.
                msg = await hdr.StartUpdate(userData, defaultSetting, bmp);
                if (!string.IsNullOrEmpty(msg))
                {
                    throw (new Exception(msg));
                }
                timer1.Stop();
                hdr?.PreviewImage();
                picturePreview.RefreshImage();
            }
            catch (Exception ex)
            {
                timer1.Stop();
                LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }            
            // When StartUpdate returned text, msg still holds it here, so that text is shown again
            // after the controls are re-enabled.
            formSimpleSetting.EnableControl(true);
            EnabledButton(true);
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
            }           
        }

        /// <summary>
        /// Switches the picture tool and marks its button. The size readout is hidden only for the
        /// Move tool.
        /// </summary>
        private void SelectTool(PictureTool pictureTool)
        {
            if (pictureTool != PictureTool.Move)
            {
                barStaticItemSize.Visibility = BarItemVisibility.Always;
            }
            else
            {
                barStaticItemSize.Visibility = BarItemVisibility.Never;
            }
            picturePreview.PictureTool = pictureTool;
            // A border width of 2 marks the active tool's button, and 0 clears the others.
            btnMoveTool.FlatAppearance.BorderSize = pictureTool == PictureTool.Move ? 2 : 0;
            btnLocationTool.FlatAppearance.BorderSize = pictureTool == PictureTool.Location ? 2 : 0;
            btnRectSelect.FlatAppearance.BorderSize = pictureTool == PictureTool.RectangleSelect ? 2 : 0;
            btnEllipseSelect.FlatAppearance.BorderSize = pictureTool == PictureTool.EllipseSelect ? 2 : 0;
            btnPolygonSelect.FlatAppearance.BorderSize = pictureTool == PictureTool.PolygonSelection ? 2 : 0;
        }
        

        private void btnMoveTool_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.Move);
        }

        private void btnRectSelect_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.RectangleSelect);
        }

        private void btnLocationTool_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.Location);
        }

        private void btnEllipseSelect_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.EllipseSelect);
        }

        private void btnPolygonSelect_Click(object sender, EventArgs e)
        {
            SelectTool(PictureTool.PolygonSelection);
        }

        #endregion
        /// <summary>
        /// Saves the loaded data as a .spe file on a worker task. Fresh 16-bit captures without a
        /// file name (type 12) can be saved either as the original signal or as calibrated floats.
        /// </summary>
        private async void btnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            if(hdr == null || hdr.lines == 0)
            {
                MessageBox.Show(ExFun.ToLanguage("key_measure_first_tip"));
                return;
            }

            string oldName = hdr.fileName;
            bool saveNewFloatData = false;

            // The export dialog only appears for unsaved type-12 data. Opened files and float data
            // go straight to the file dialog.
            if (hdr.dataType == 12 && string.IsNullOrEmpty(hdr.fileName))
            {
                FormExportSetting formExportSetting = new FormExportSetting();
                if (formExportSetting.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (!formExportSetting.isOriginalSignal)
                {
                    if (radioButtonAdjustTypeLine.Checked)
                    {
                        // Line calibration needs one value per band and sample. With 224 bands and
                        // 640 samples, that is 143360 values.
                        if (userData.WhiteBlanceLineData == null || userData.WhiteBlanceLineData.Data.Length != hdr.bands * hdr.samples)
                        {
                            MessageBox.Show(ExFun.ToLanguage("key_calibrate_the_white_balance_first"));
                            return;
                        }
                    }
                    if (radioButtonAdjustTypeFace.Checked)
                    {
                        // Face calibration checks only the length of its first array against bands
                        // × samples.
                        if (userData.WhiteBalanceFaceData == null || userData.WhiteBalanceFaceData.Data[0].Length != hdr.bands * hdr.samples)
                        {
                            MessageBox.Show(ExFun.ToLanguage("key_calibrate_the_white_balance_first"));
                            return;
                        }
                    }
                    if (radioButtonAdjustTypeArea.Checked)
                    {
                        // Area calibration needs exactly one factor per band.
                        if (userData.ReflexAdjustData == null || userData.ReflexAdjustData.Length != hdr.bands)
                        {
                            MessageBox.Show(ExFun.ToLanguage("key_calibrate_the_white_balance_first"));
                            return;
                        }
                    }
                    if (MessageBox.Show(ExFun.ToLanguage("key_save_calibrated_signal_tip"), ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                // Choosing the original signal, or any data outside the type-12 unsaved case,
                // leaves saveNewFloatData false and saves through SaveHdr.
                saveNewFloatData = !formExportSetting.isOriginalSignal;
            }
            
            // The default RGB bands are written 1-based from the 0-based indices, so rIndex 0
            // becomes "1".
            hdr.defaultBands = string.Format("{0},{1},{2}", defaultSetting.rIndex + 1, defaultSetting.gIndex + 1, defaultSetting.bIndex + 1);
            
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Filter = "*.spe|*.spe";
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                EnabledButton(false);
                FormShowHelper.ShowLoadingForm(ExFun.ToLanguage("key_save_file_tip"), 2000, true);
                // The save runs off the UI thread while buttons are disabled and the loading form
                // is shown.
                string msg = await Task.Run<string>(() =>
                    {
                        if (saveNewFloatData)
                        {
                            hdr.fileName = saveDlg.FileName;
                            return hdr.SaveFloatType(saveDlg.FileName, defaultSetting, userData);
                        }
                        else
                        {
                            return hdr.SaveHdr(saveDlg.FileName);
                        }                        
                    });
                // hdr.fileName is restored after both save paths, so the float path's temporary
                // assignment does not persist.
                hdr.fileName = oldName;
                EnabledButton(true);
                FormShowHelper.CloseLoadingForm();
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                }
                // After a calibrated float save, the preview is rebuilt from hdr.
                if (saveNewFloatData)
                {
                    UpdateImageMode();
                }
            }
        }

        /// <summary>
        /// Drops the loaded image and data and resets the chart and file caption. FormClosed calls
        /// it during teardown.
        /// </summary>
        public void ClearData()
        {
            Image preImg = picturePreview.Image;
            // The image is detached before disposal so the control does not keep a disposed image.
            picturePreview.Image = null;
            if (preImg != null)
            {
                preImg.Dispose();
            }
            if (hdr != null)
            {
                hdr.Clear();
                hdr = null;
            }
            if (GlobalData.baseCamera != null)
            {
                // The camera's save stream is closed, disposed and set to null so that a later
                // ClearData skips it.
                if (GlobalData.baseCamera.saveFileStream != null)
                {
                    GlobalData.baseCamera.saveFileStream.Close();
                    GlobalData.baseCamera.saveFileStream.Dispose();
                    GlobalData.baseCamera.saveFileStream = null;
                }
            }
            currentData = null;
            currentFData = null;
            chartControl1.Series.Clear();
            barStaticItemFileName.Caption = "";
        }

        private void barItemOpen_ItemClick(object sender, ItemClickEventArgs e)
        {
            btnOpen_ItemClick(null, null);
        }

        private void barItemSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            btnSave_ItemClick(null, null);
        }

        /// <summary>
        /// Loads the header and band data for fileName into hdr, and hands back the bitmap through
        /// an out parameter set to null here. It returns an empty string on success, "NO" when the
        /// user declines a large file, or otherwise an error text.
        /// </summary>
        string Read(string fileName, out Bitmap bmp)
        {
            bmp = null;
            try
            {
                hdr = EnviHelper.ReadHeader(fileName);
                // A header without wavelengths gets the camera's default wavelength list.
                if (hdr != null && hdr.waveLength == null)
                {
                    hdr.waveLength = GlobalData.defaultSetting.WaveLengths_Camera;
                }
                if (hdr == null)
                {
                    return ExFun.ToLanguage("key_open_fail");
                }
                // The data is expected in a file with the same name ending in ".spe". A missing
                // file makes Length throw, and the catch below turns that into the returned
                // message.
                FileInfo fileInfo = new FileInfo(fileName.Replace(".hdr", ".spe"));
                double fileSize = fileInfo.Length / Math.Pow(1024, 3);
                if (hdr.dataType == 4)
                {
                    // Float data needs 4 bytes per value and other types need 2. For 640 samples,
                    // 224 bands and 1000 lines at 2 bytes, the file must hold at least 286,720,000
                    // bytes.
                    if (fileInfo.Length < hdr.samples * hdr.bands * hdr.lines * 4)
                    {
                        return ExFun.ToLanguage("key_open_fail_tip");
                    }
                }
                else
                {
                    if (fileInfo.Length < hdr.samples * hdr.bands * hdr.lines * 2)
                    {
                        return ExFun.ToLanguage("key_open_fail_tip");
                    }
                }

                // fileSize is in GiB. Above 10, the loading form is closed so that the Yes/No
                // question is visible.
                if (fileSize > 10)
                {
                    FormShowHelper.CloseLoadingForm();
                    if (DialogResult.No == MessageBox.Show(ExFun.ToLanguage("key_open_file_too_larger_tip"), ExFun.ToLanguage("key_tip"), MessageBoxButtons.YesNo))
                    {
                        // "NO" marks a user cancel rather than an error, so callers must tell it
                        // apart from other returned text.
                        return "NO";
                    }
                }
                // The band data is read into hdr only after the size checks pass, and any error
                // text is passed straight back.
                string errMsg = EnviHelper.ReadBILBands(fileName, hdr);
                if (!string.IsNullOrEmpty(errMsg))
                {
                    return errMsg;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Every exception is logged and turned into the returned message, so Read itself
                // never throws to its caller.
                LogHelper.WriteLog(ex.Message, ex);
                return ex.Message;
            }
        }
	}
}
