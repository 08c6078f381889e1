/*
 * Event handlers for a spectral imaging form that copy control values into the shared
 * defaultSetting and userData objects, run instrument calibration through baseCamera, and import
 * or export settings and a weight-coefficient table. Selection tools on the standard image
 * (rectangle, magic wand, polygon) feed ShowColor, which asks stdMeasureData for the selected
 * region's data and shows its L, a and b values. Chart code marks local peaks of one image column
 * and paints a colour strip under the X axis. Instrument calls and chart export run under the same
 * olock2 lock.
 */
using DevExpress.Charts.Native;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using ImageSpec;
using ImageSpec.Tools;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using LorvaTix.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ImageSpec
{
	public partial class FormSpectralImage : Form
	{
		/// <summary>
		/// Rejects the request when no camera or LED link exists. Otherwise sends the white
		/// position under olock2, so it never overlaps other code that holds the same lock. An
		/// empty result means success; any other text is shown as the error.
		/// </summary>
		private void btnSetWhite_Click(object sender, EventArgs e)
		{
			if (this.baseCamera == null || !this.baseCamera.lEDControl.IsConnected)
			{
				MessageBox.Show("仪器未连接");
			}
			else
			{
				object obj = olock2;
				lock (obj)
				{
					string text = this.baseCamera.lEDControl.InnerWhite((byte)this.nudWhite.Value);
					if (!string.IsNullOrEmpty(text))
					{
						MessageBox.Show(text);
					}
				}
			}
		}

		/// <summary>
		/// The two SCI/SCE buttons are made exclusive by hand: each click checks one, unchecks the
		/// other and stores the matching mode in userData.
		/// </summary>
		private void rdoSci_Click(object sender, EventArgs e)
		{
			this.rdoSci.Checked = true;
			this.rdoSce.Checked = false;
			userData.testMode = EnumTestMode.SCI;
		}

		private void rdoSce_Click(object sender, EventArgs e)
		{
			this.rdoSci.Checked = false;
			this.rdoSce.Checked = true;
			userData.testMode = EnumTestMode.SCE;
		}

		/// <summary>
		/// Export needs at least one series on the chart and runs under olock2, like the instrument
		/// calls.
		/// </summary>
		private void btnExport_Click(object sender, EventArgs e)
		{
			if (this.chartControl1.Series.Count != 0)
			{
				object obj = olock2;
				lock (obj)
				{
					GlobalData.ExportChartData(this.chartControl1);
				}
			}
			else
			{
				MessageBox.Show(ExFun.ToLanguage("key_please_select_data_first"));
			}
		}

		/// <summary>
		/// InitData prepares the run and returns an error message or empty text. The calibration
		/// then runs on a pool thread so the UI stays responsive. The await resumes on the UI
		/// thread, so the error box can be shown directly.
		/// </summary>
		private async void btnInnerWhite_Click(object sender, EventArgs e)
		{
			string text = this.InitData(MeasureType.InnerWhiteCalibrate1);
			if (!string.IsNullOrEmpty(text))
			{
				MessageBox.Show(text);
			}
			else
			{
				string error = await Task.Run(() => this.baseCamera.InnerWhiteCalibrate(MeasureType.InnerWhiteCalibrate1));
				if (!string.IsNullOrEmpty(error))
				{
					MessageBox.Show(error);
				}
			}
		}

		/// <summary>
		/// Stores the start position in the setting and makes it the white control's minimum, so
		/// later white positions stay at or above it. The byte cast truncates the decimal value.
		/// </summary>
		private void nudWhiteStartX_ValueChanged(object sender, EventArgs e)
		{
			this.defaultSetting.minInnerWhitePos = (byte)this.nudWhiteStartX.Value;
			this.nudWhite.Minimum = this.nudWhiteStartX.Value;
		}

		private void nudWhiteEndX_ValueChanged(object sender, EventArgs e)
		{
			this.defaultSetting.maxInnerWhitePos = (byte)this.nudWhiteEndX.Value;
			this.nudWhite.Maximum = this.nudWhiteEndX.Value;
		}

		/// <summary>
		/// Imports a table of 31 coefficient sets, each CameraPixelNum long, from the first sheet
		/// of an .xls or .xlsx workbook and saves it with the settings.
		/// </summary>
		private void btnWeightCoefficient_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "Excel工作簿(*.xlsx)|*.xlsx|Excel 97-03工作簿(*.xls)|*.xls";
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Pre-sized arrays mean any missing row or cell leaves its coefficient at 0.
			float[][] weightCoefficient = new float[31][];
			for (int curIndex = 0; curIndex < 31; curIndex++)
			{
				weightCoefficient[curIndex] = new float[DefaultSetting.CameraPixelNum];
			}
			FileStream fileStream = null;
			try
			{
				string fileName = openFileDialog.FileName;
				fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				// ".xlsx" does not end with ".xls", so only true .xls files take the HSSF reader.
				bool iSXLS = fileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase);
				IWorkbook workbook = null;
				if (iSXLS)
				{
					workbook = new HSSFWorkbook(fileStream);
				}
				else
				{
					workbook = new XSSFWorkbook(fileStream);
				}
				ISheet sheetAt = workbook.GetSheetAt(0);
				// Sheet row 0 and column 0 are skipped as headers. Sheet row i, column j+1 goes to
				// coefficient set j, pixel i-1: a value at row 5, column 3 lands in
				// weightCoefficient[2][4].
				for (int i = 1; i <= DefaultSetting.CameraPixelNum; i++)
				{
					IRow row = sheetAt.GetRow(i);
					if (row != null)
					{
						for (int j = 0; j < 31; j++)
						{
							ICell cell = row.GetCell(j + 1);
							if (cell != null)
							{
								// NumericCellValue throws on a text cell. The catch then shows the
								// message, and nothing is assigned or saved.
								weightCoefficient[j][i - 1] = (float)cell.NumericCellValue;
							}
						}
					}
				}
				this.defaultSetting.WeightCoefficient = weightCoefficient;
				string text = GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
				MessageBox.Show(string.IsNullOrEmpty(text) ? ExFun.ToLanguage("key_import_success") : text);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// Runs on success and on failure, so the file is always released.
				fileStream?.Close();
			}
		}

		private void rdoFastTest_CheckedChanged(object sender, EventArgs e)
		{
			this.userData.testSpeed = (this.rdoFastTest.Checked ? EnumTestSpeed.Fast : EnumTestSpeed.HighQuality);
		}

		private void chxInnerWhite_CheckedChanged(object sender, EventArgs e)
		{
			this.userData.EnableInnerWhite = this.chxInnerWhite.Checked;
		}

		/// <summary>
		/// Reads the tolerance from the text box, and unparsable text counts as 0. The setter
		/// writes both the text box and the track bar. The text change raises
		/// txtMagicValue_TextChanged, which reruns ShowColor. Callers divide the value by 10: a
		/// setting of 25 gives a wand tolerance of 2.5.
		/// </summary>
		public float stdMagicTolerance
		{
			get
			{
				if (!float.TryParse(this.txtMagicValue.Text, out float result))
				{
					return 0f;
				}
				return result;
			}
			set
			{
				this.txtMagicValue.Text = value.ToString();
				this.trackBarMagic.Value = (int)value;
			}
		}

		/// <summary>
		/// Rectangle size typed by the user. Unparsable text reads as 0.
		/// </summary>
		private int RectSelectWidth
		{
			get
			{
				if (!int.TryParse(this.txtRectSelectX.Text, out int result))
				{
					return 0;
				}
				return result;
			}
			set
			{
				this.txtRectSelectX.Text = value.ToString();
			}
		}

		private int RectSelectHeight
		{
			get
			{
				if (!int.TryParse(this.txtRectSelectY.Text, out int result))
				{
					return 0;
				}
				return result;
			}
			set
			{
				this.txtRectSelectY.Text = value.ToString();
			}
		}

		/// <summary>
		/// Switches the active picture tool, thickens only the chosen button's border and shows the
		/// options page for that tool. Rectangle and magic wand copy their current text-box values
		/// into the tool so it starts with what is shown. Polygon clears earlier paths and hides
		/// the options frame, since it has no page.
		/// </summary>
		private void SelectStdTool(PictureTool tool)
		{
			this.pictureOrigin.PictureTool = tool;
			this.btnMoveTool.FlatAppearance.BorderSize = ((tool == PictureTool.Move) ? 2 : 0);
			this.btnMagicTool.FlatAppearance.BorderSize = ((tool == PictureTool.MagicWand) ? 2 : 0);
			this.btnRectSelect.FlatAppearance.BorderSize = ((tool == PictureTool.RectangleSelect) ? 2 : 0);
			this.btnPolygon.FlatAppearance.BorderSize = ((tool == PictureTool.PolygonSelection) ? 2 : 0);
			switch (tool)
			{
			case PictureTool.Move:
				this.navigationFrame1.SelectedPageIndex = 2;
				break;
			case PictureTool.RectangleSelect:
				this.pictureOrigin.rectSelectTool.Width = RectSelectWidth;
				this.pictureOrigin.rectSelectTool.Height = RectSelectHeight;
				this.navigationFrame1.SelectedPageIndex = 0;
				break;
			case PictureTool.MagicWand:
				this.pictureOrigin.magicWandTool.magicWandTol = this.stdMagicTolerance/ 10f;
				this.navigationFrame1.SelectedPageIndex = 1;
				break;
			case PictureTool.PolygonSelection:
				this.pictureOrigin.polygonTool.ClearPaths();
				break;
			}
			this.navigationFrame1.Visible = tool != PictureTool.PolygonSelection;
		}

		private void btnMoveTool_Click(object sender, EventArgs e)
		{
			this.SelectStdTool(PictureTool.Move);
		}

		private void btnRectangleSelect_Click(object sender, EventArgs e)
		{
			this.SelectStdTool(PictureTool.RectangleSelect);
		}

		private void btnMagic_Click(object sender, EventArgs e)
		{
			this.SelectStdTool(PictureTool.MagicWand);
		}

		private void btnPolygon_Click(object sender, EventArgs e)
		{
			this.SelectStdTool(PictureTool.PolygonSelection);
		}

		private void trackBarMagic_Scroll(object sender, EventArgs e)
		{
			this.stdMagicTolerance = (float)this.trackBarMagic.Value;
		}

		/// <summary>
		/// When a rectangle drag ends, the drawn size is written back to the text boxes. The
		/// TextChanged handlers are detached meanwhile; otherwise each write would run ShowColor,
		/// the first one with the new width and the old height. ShowColor then runs once with both
		/// values.
		/// </summary>
		private void pictureOrigin_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.pictureOrigin.PictureTool == PictureTool.RectangleSelect)
			{
				this.txtRectSelectX.TextChanged -= this.txtRectSelectX_TextChanged;
				this.txtRectSelectY.TextChanged -= this.txtRectSelectY_TextChanged;
				this.RectSelectWidth = this.pictureOrigin.rectSelectTool.Width;
				this.RectSelectHeight = this.pictureOrigin.rectSelectTool.Height;
				this.txtRectSelectX.TextChanged += this.txtRectSelectX_TextChanged;
				this.txtRectSelectY.TextChanged += this.txtRectSelectY_TextChanged;
			}
			this.ShowColor();
		}

		private void trackBarStd_Scroll(object sender, EventArgs e)
		{
		}

		private void txtRectSelectX_TextChanged(object sender, EventArgs e)
		{
			this.ShowColor();
		}

		private void txtRectSelectY_TextChanged(object sender, EventArgs e)
		{
			this.ShowColor();
		}

		private void txtMagicValue_TextChanged(object sender, EventArgs e)
		{
			this.ShowColor();
		}

		/// <summary>
		/// Recomputes the standard-sample selection for the active tool and returns its data, or
		/// null. stdData is cleared first, so a failed query or the Move tool leaves no stale
		/// selection. Any error text is shown and yields null. Without data, the L, a and b labels
		/// are blanked.
		/// </summary>
		public PickData ShowColor()
		{
			this.stdData = null;
			if (this.stdMeasureData == null)
			{
				return null;
			}
			string text = string.Empty;
			if (this.pictureOrigin.PictureTool == PictureTool.RectangleSelect)
			{
				// The typed size is pushed into the tool before its points are taken, so the query
				// uses the size shown in the text boxes.
				this.pictureOrigin.rectSelectTool.Width = this.RectSelectWidth;
				this.pictureOrigin.rectSelectTool.Height = this.RectSelectHeight;
				this.pictureOrigin.RefreshImage();
				text = this.stdMeasureData.GetSelectData(this.pictureOrigin.rectSelectTool.GetSelectPoints(), out this.stdData);
				if (this.stdData != null)
				{
					// Position, size and tool type are stored with the data so the selection can
					// be rebuilt from it.
					this.stdData.pictureTool = PictureTool.RectangleSelect;
					this.stdData.x = this.pictureOrigin.rectSelectTool.X;
					this.stdData.y = this.pictureOrigin.rectSelectTool.Y;
					this.stdData.Width = this.RectSelectWidth;
					this.stdData.Height = this.RectSelectHeight;
				}
			}
			else if (this.pictureOrigin.PictureTool == PictureTool.MagicWand)
			{
				this.pictureOrigin.magicWandTool.magicWandTol = this.stdMagicTolerance / 10f;
				this.pictureOrigin.RefreshImage();
				// The wand uses its last click point and the same tolerance divided by 10 as the
				// drawing.
				text = this.stdMeasureData.GetClosedColorData(this.pictureOrigin.magicWandTool.X, this.pictureOrigin.magicWandTool.Y, this.stdMagicTolerance / 10f, out this.stdData);
			}
			else if (this.pictureOrigin.PictureTool == PictureTool.PolygonSelection)
			{
				text = this.stdMeasureData.GetSelectData(this.pictureOrigin.polygonTool.GetSelectPoints(), out this.stdData);
				if (this.stdData != null)
				{
					this.stdData.polygonPath = this.pictureOrigin.polygonTool.GetPolygonPath();
					this.stdData.pictureTool = PictureTool.PolygonSelection;
				}
			}
			if (!string.IsNullOrEmpty(text))
			{
				MessageBox.Show(text);
				return null;
			}
			if (this.stdData != null)
			{
				this.lbl_LabStd.Text = string.Format("L:{0}\r\na:{1}\r\nb:{2}", this.stdData.dataL, this.stdData.dataa, this.stdData.datab);
			}
			else
			{
				this.lbl_LabStd.Text = "L:\r\na:\r\nb:";
			}
			return this.stdData;
		}

		private void btnSaveImage_Click(object sender, EventArgs e)
		{
			if (this.stdMeasureData == null)
			{
				return;
			}
			GlobalData.SaveJob(this.stdMeasureData);
		}

		private void trackBarZoomPreview_Scroll(object sender, EventArgs e)
		{
		}

		private void trackBar1_Scroll(object sender, EventArgs e)
		{
			this.picturePreviewOrigin.Zoom = (float)this.trackBar1.Value * 1f / 100f;
		}

		/// <summary>
		/// Validates and stores both calibration tables, stopping at the first grid error before
		/// anything of that grid is assigned. The second grid's rows are read by position as black,
		/// white, fit and verify, so it must hold at least four rows in that order.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			List<CaliberInfo> caliberInfos;
			string text = FormSpectralImage.GetData(this.dataGridView1, out caliberInfos);
			if (!string.IsNullOrEmpty(text))
			{
				MessageBox.Show(text);
				return;
			}
			this.defaultSetting.caliberInfos = caliberInfos;
			List<CaliberInfo> caliberInfos2;
			text = FormSpectralImage.GetData(this.dataGridView2, out caliberInfos2);
			if (!string.IsNullOrEmpty(text))
			{
				MessageBox.Show(text);
				return;
			}
			this.defaultSetting.blackCaliberInfo = caliberInfos2[0];
			this.defaultSetting.whiteCaliberInfo = caliberInfos2[1];
			this.defaultSetting.fitCaliberInfo = caliberInfos2[2];
			this.defaultSetting.verifyCaliberInfo = caliberInfos2[3];
			this.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
		}

		/// <summary>
		/// Rows are removed from the last selected index down because each removal shrinks
		/// SelectedRows. The uncommitted new row is skipped because a DataGridView cannot remove
		/// it.
		/// </summary>
		private void button3_Click_1(object sender, EventArgs e)
		{
			int count = this.dataGridView1.SelectedRows.Count;
			if (count == 0)
			{
				MessageBox.Show("未选中行");
				return;
			}
			if (MessageBox.Show("是否删除选中行？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				DataGridViewRow newRow = this.dataGridView1.Rows[this.dataGridView1.NewRowIndex];
				for (int i = count - 1; i >= 0; i--)
				{
					if (this.dataGridView1.SelectedRows[i] != newRow)
					{
						this.dataGridView1.Rows.Remove(this.dataGridView1.SelectedRows[i]);
					}
				}
			}
		}

		/// <summary>
		/// Writes originBmp as PNG to the chosen path.
		/// </summary>
		private void button3_Click_2(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "*.png|*.png";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.originBmp.Save(saveFileDialog.FileName, ImageFormat.Png);
			}
		}

		private void nudLaserPosition_ValueChanged(object sender, EventArgs e)
		{
			this.defaultSetting.laserPosition = (float)this.nudLaserPosition.Value;
		}

		/// <summary>
		/// Fills a grid in the fixed column order visible, name, start X, start Y, end X, end Y,
		/// which GetData reads back by position. Each row's Tag keeps its source object. A null
		/// list just leaves the grid empty.
		/// </summary>
		public static void ShowCaliber(DataGridView dataGridView1, List<CaliberInfo> list)
		{
			dataGridView1.Rows.Clear();
			list?.ForEach(delegate(CaliberInfo m)
			{
				int index = dataGridView1.Rows.Add();
				int column = 0;
				dataGridView1.Rows[index].Cells[column++].Value = m.visible;
				dataGridView1.Rows[index].Cells[column++].Value = m.name;
				dataGridView1.Rows[index].Cells[column++].Value = m.StartX;
				dataGridView1.Rows[index].Cells[column++].Value = m.StartY;
				dataGridView1.Rows[index].Cells[column++].Value = m.EndX;
				dataGridView1.Rows[index].Cells[column++].Value = m.EndY;
				dataGridView1.Rows[index].Tag = m;
			});
		}

		/// <summary>
		/// Parses every committed grid row into a new CaliberInfo and returns the first problem as
		/// text, or empty text on success. On error, caliberInfos keeps the rows parsed so far.
		/// </summary>
		public static string GetData(DataGridView dataGridView1, out List<CaliberInfo> caliberInfos)
		{
			caliberInfos = new List<CaliberInfo>();
			// NewRowIndex is -1 when the grid has no new-row placeholder. Then all rows count;
			// otherwise the placeholder row is excluded.
			int rowCount = (dataGridView1.NewRowIndex < 0) ? dataGridView1.Rows.Count : dataGridView1.NewRowIndex;
			if (rowCount <= 0)
			{
				return "未输入任何数据";
			}
			for (int row = 0; row < rowCount; row++)
			{
				CaliberInfo caliberInfo = new CaliberInfo();
				caliberInfos.Add(caliberInfo);
				int column = 0;
				DataGridViewCheckBoxCell dataGridViewCheckBoxCell = (DataGridViewCheckBoxCell)dataGridView1.Rows[row].Cells[column++];
				caliberInfo.visible = Convert.ToBoolean(dataGridViewCheckBoxCell.Value);
				DataGridViewCell dataGridViewCell = dataGridView1.Rows[row].Cells[column++];
				if (string.IsNullOrEmpty(dataGridViewCell.Value?.ToString()))
				{
					// column has already been incremented, so it is the 1-based number of the cell
					// just checked: an empty name in the first row is reported as row 1, column 2.
					return $"第{row + 1}行第{column}列的值为空";
				}
				caliberInfo.name = dataGridViewCell.Value?.ToString();
				dataGridViewCell = dataGridView1.Rows[row].Cells[column++];
				if (string.IsNullOrEmpty(dataGridViewCell.Value?.ToString()))
				{
					return $"第{row + 1}行第{column}列的值为空";
				}
				if (!float.TryParse(dataGridViewCell.Value?.ToString(), out caliberInfo.StartX))
				{
					return $"第{row + 1}行第{column}列的值为非数字";
				}
				dataGridViewCell = dataGridView1.Rows[row].Cells[column++];
				if (string.IsNullOrEmpty(dataGridViewCell.Value?.ToString()))
				{
					return $"第{row + 1}行第{column}列的值为空";
				}
				if (!float.TryParse(dataGridViewCell.Value?.ToString(), out caliberInfo.StartY))
				{
					return $"第{row + 1}行第{column}列的值为非数字";
				}
				dataGridViewCell = dataGridView1.Rows[row].Cells[column++];
				if (string.IsNullOrEmpty(dataGridViewCell.Value?.ToString()))
				{
					return $"第{row + 1}行第{column}列的值为空";
				}
				if (!float.TryParse(dataGridViewCell.Value?.ToString(), out caliberInfo.EndX))
				{
					return $"第{row + 1}行第{column}列的值为非数字";
				}
				dataGridViewCell = dataGridView1.Rows[row].Cells[column++];
				if (string.IsNullOrEmpty(dataGridViewCell.Value?.ToString()))
				{
					return $"第{row + 1}行第{column}列的值为空";
				}
				if (!float.TryParse(dataGridViewCell.Value?.ToString(), out caliberInfo.EndY))
				{
					return $"第{row + 1}行第{column}列的值为非数字";
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// XYMotor.laserFunc is static. Setting it to the camera's laser check enables that check
		/// for every motor, and null disables it.
		/// </summary>
		private void chxEnabledLaser_CheckedChanged(object sender, EventArgs e)
		{
			this.defaultSetting.EnableLaser = this.chxEnabledLaser.Checked;
			if (this.defaultSetting.EnableLaser)
			{
				XYMotor.laserFunc = this.baseCamera.IsLaserPositionRight;
			}
			else
			{
				XYMotor.laserFunc = null;
			}
		}

		private void chxLedControl_CheckedChanged(object sender, EventArgs e)
		{
			this.defaultSetting.ledControl = this.chxLedControl.Checked;
		}

		private void chxCaliberTimer_CheckedChanged(object sender, EventArgs e)
		{
			this.defaultSetting.caliberTimer = this.chxCaliberTimer.Checked;
		}

		/// <summary>
		/// Adds the chosen point only once, so the list holds no duplicates.
		/// </summary>
		private void btnAdd2List_Click(object sender, EventArgs e)
		{
			if (!this.listBox1.Items.Contains(this.cbxPoint.SelectedItem))
			{
				this.listBox1.Items.Add(this.cbxPoint.SelectedItem);
			}
		}

		/// <summary>
		/// SelectedIndices shrinks after every removal, so index 0 is removed repeatedly until none
		/// is left. The curve is then redrawn without those points.
		/// </summary>
		private void btnDel_Click(object sender, EventArgs e)
		{
			if (this.listBox1.SelectedIndex < 0)
			{
				return;
			}
			while (this.listBox1.SelectedIndices.Count > 0)
			{
				this.listBox1.Items.RemoveAt(this.listBox1.SelectedIndices[0]);
			}
			this.ShowCurve();
		}

		private void chxPreviewMode_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Numeric box and track bar mirror each other. Setting a value that is already equal
		/// raises no change event, so the pair does not loop.
		/// </summary>
		private void nudMarkLine_ValueChanged(object sender, EventArgs e)
		{
			this.picturePreviewOrigin.RefreshImage();
			this.trackBar2.Value = (int)this.nudMarkLine.Value;
		}

		private void trackBar2_Scroll(object sender, EventArgs e)
		{
			this.nudMarkLine.Value = (decimal)this.trackBar2.Value;
		}

		private void nudMarkLine2_ValueChanged(object sender, EventArgs e)
		{
			this.pictureOrigin.RefreshImage();
			this.trackBar3.Value = (int)this.nudMarkLine2.Value;
		}

		private void trackBar3_Scroll(object sender, EventArgs e)
		{
			this.nudMarkLine2.Value = (decimal)this.trackBar3.Value;
		}

		/// <summary>
		/// Opens the wavelength calibration window without blocking, passing this form to it.
		/// </summary>
		private void simpleButton1_Click(object sender, EventArgs e)
		{
			FormWaveCalibrate frm = new FormWaveCalibrate(this);
			frm.Show();
		}

		/// <summary>
		/// Paints a strip of spectral colours under the X axis, one 5-pixel-high block per 0.5 axis
		/// units. The diagram's plot bounds and minimum layout size are private and are read by
		/// reflection.
		/// </summary>
		private void chartControl1_Paint(object sender, PaintEventArgs e)
		{
			if (!(chartControl1.Diagram is XYDiagram diagram))
			{
				return;
			}
			Rectangle bounds = PropertyHelper.GetPrivateProperty<Rectangle>(diagram, "LastBounds");
			float minValue = (float)diagram.AxisX.VisualRange.MinValueInternal;
			float maxValue = (float)diagram.AxisX.VisualRange.MaxValueInternal;
			SizeF sizeF = e.Graphics.MeasureString(((int)diagram.AxisY.VisualRange.MaxValueInternal).ToString(), diagram.AxisX.Label.Font);
			// The strip starts past the widest Y label plus 15 pixels. When the diagram is below
			// its minimum layout width, only the 15-pixel margin remains.
			float stripX = sizeF.Width + 15f;
			int stripY = chartControl1.Height - 8;
			GRealSize2D minimumSize = PropertyHelper.GetPrivateProperty<GRealSize2D>(diagram, "MinimumLayoutSize");
			if (bounds.Width < minimumSize.Width)
			{
				stripX = 15f;
			}
			// Block width spreads the plot width over the number of half-unit steps: a range of
			// 400 to 700 with 800-pixel bounds and a 40-pixel start gives (800 - 40) / 600, about
			// 1.27 pixels.
			float stripWidth = (bounds.Width - stripX) / ((maxValue - minValue) / 0.5f);
			for (float wave = minValue; wave <= maxValue; wave += 0.5f)
			{
				int[] rgb = ColorScience.ColorSource.lambdaToColor(wave, 0.8, 255.0);
				using (Brush brush = new SolidBrush(Color.FromArgb(rgb[0], rgb[1], rgb[2])))
				{
					e.Graphics.FillRectangle(brush, stripX, stripY, stripWidth, 5f);
				}
				stripX += stripWidth;
			}
		}

		private void txtFileNumber_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Interprets the text as seconds since 1970-01-01 in local time. Appending seven zeros
		/// multiplies by 10^7 ticks per second: "60" becomes 600,000,000 ticks, which is one
		/// minute.
		/// </summary>
		private DateTime StampToDateTime(string timeStamp)
		{
			DateTime d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			long ticks = long.Parse(timeStamp + "0000000");
			TimeSpan value = new TimeSpan(ticks);
			return d.Add(value);
		}

		/// <summary>
		/// Inverse of StampToDateTime: whole seconds since local 1970-01-01.
		/// </summary>
		private int DateTimeToStamp(DateTime time)
		{
			DateTime d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			return (int)(time - d).TotalSeconds;
		}

		private void btnDeviceInfo_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Loads a settings file and makes it the global settings and file name. Calibration data
		/// from the old settings is cleared, the motor is reconnected according to the new setting,
		/// the camera is closed and re-registered, and the UI is refreshed. A null result from the
		/// read counts as a failed import. The settings are then saved back to the same file.
		/// </summary>
		private void btnImportConfig_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "*.lorvatix|*.lorvatix|*.xml|*.xml";
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			DefaultSetting defaultSetting = DefaultSetting.ReadDefaultSetting(openFileDialog.FileName);
			if (defaultSetting != null)
			{
				GlobalData.fileName = openFileDialog.FileName;
				GlobalData.defaultSetting = defaultSetting;
				GlobalData.userData.ClearCalibData();
				this.formDebugMotor.Disconnect();
				this.formDebugMotor.EnableMotor(this.defaultSetting.EnableMotor);
				this.baseCamera.CloseCamera();
				this.RegisterCameraAction();
				this.UpdateData2UI();
				string text = GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
				if (string.IsNullOrEmpty(text))
				{
					MessageBox.Show(ExFun.ToLanguage("key_import_success"));
				}
				else
				{
					MessageBox.Show(text);
				}
			}
			else
			{
				MessageBox.Show("导入失败");
			}
		}

		private void simpleButton2_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Title = ExFun.ToLanguage("key_export");
			saveFileDialog.Filter = "*.lorvatix|*.lorvatix|*.xml|*.xml";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				string text = GlobalData.defaultSetting.SaveDefaultSetting(saveFileDialog.FileName);
				MessageBox.Show(string.IsNullOrEmpty(text) ? "导出成功" : text);
			}
		}

		/// <summary>
		/// Makes a new original number from the current time stamp and shows it in two boxes. It is
		/// stored with the serial in the settings and saved. Only when the device info flag equals
		/// 86 is the number also written to the device. The 30-byte field is cleared first so no
		/// bytes of a longer earlier value remain.
		/// </summary>
		private void simpleButton3_Click(object sender, EventArgs e)
		{
			if (!this.baseCamera.IsLEDConnect)
			{
				MessageBox.Show("仪器未连接");
				return;
			}
			int stamp = this.DateTimeToStamp(DateTime.Now);
			string text = (this.txtFileCode.Text = (this.txtOriginalNum.Text = stamp.ToString()));
			this.defaultSetting.OriginalNum = text;
			this.defaultSetting.InstrumentSerial = (this.txtFileSerial.Text = this.txtInstrumentSerial.Text);
			GlobalData.defaultSetting.SaveDefaultSetting(GlobalData.fileName);
			if (this.baseCamera.lEDControl.deviceInfo.Flag == 86)
			{
				Array.Clear(this.baseCamera.lEDControl.deviceInfo.OriginalNum, 0, 30);
				byte[] bytes = Encoding.Default.GetBytes(text);
				Array.Copy(bytes, this.baseCamera.lEDControl.deviceInfo.OriginalNum, bytes.Length);
				string error = this.baseCamera.lEDControl.SetDeviceInfo();
				if (!string.IsNullOrEmpty(error))
				{
					MessageBox.Show(error);
				}
			}
		}

		/// <summary>
		/// The box is in minutes and the timer uses milliseconds: 5 becomes 300,000. The camera's
		/// black calibration timer is reset to the new interval.
		/// </summary>
		private void nudBlackTime_ValueChanged(object sender, EventArgs e)
		{
			this.userData.BlackTime = (int)this.nudBlackTime.Value * 60 * 1000;
			GlobalData.baseCamera.ChangeCalibrateTimer(MeasureType.BlackCalibrate, this.userData.BlackTime);
		}

		private void nudWhiteTime_ValueChanged(object sender, EventArgs e)
		{
			this.userData.WhiteTime = (int)this.nudWhiteTime.Value * 60 * 1000;
			GlobalData.baseCamera.ChangeCalibrateTimer(MeasureType.WhiteCalibrate, this.userData.WhiteTime);
		}

		private void nudInnerWhiteTime_ValueChanged(object sender, EventArgs e)
		{
			this.userData.InnerWhiteTime = (int)this.nudInnerWhiteTime.Value * 60 * 1000;
			GlobalData.baseCamera.ChangeCalibrateTimer(MeasureType.InnerWhiteCalibrate1, this.userData.InnerWhiteTime);
		}

		/// <summary>
		/// xAxisType picks which wavelength table ShowWavePeak uses for peak positions.
		/// </summary>
		private void rdoAxisWaveLength_Click(object sender, EventArgs e)
		{
			this.xAxisType = true;
			this.rdoAxisWaveLength.Checked = true;
			this.rdoAxisNumber.Checked = false;
		}

		private void rdoAxisNumber_Click(object sender, EventArgs e)
		{
			this.xAxisType = false;
			this.rdoAxisWaveLength.Checked = false;
			this.rdoAxisNumber.Checked = true;
		}

		/// <summary>
		/// Redraws the curve and, when display is true, adds a point series of local peaks for the
		/// selected column. Each peak gets a rotated, movable text label showing its wavelength.
		/// </summary>
		public void ShowWavePeak(float peakRange, bool display)
		{
			ShowCurve();
			if (!display)
			{
				return;
			}
			// With the ROI zone on, image rows start at the ROI offset, so the offset is added
			// when indexing the full wavelength table.
			int offset = (defaultSetting.ROIZoneMode == ROIZoneMode.On) ? defaultSetting.ROIZoneOffset : 0;
			short column = Convert.ToInt16(this.cbxPoint.SelectedItem.ToString());
			List<int> peaks = new List<int>();
			Series series = new Series(string.Empty, ViewType.Point);
			this.chartControl1.Series.Add(series);
			double[] waveLengths = null;
			if (this.xAxisType)
			{
				// In wavelength mode, the camera's own table is used when it covers the image
				// height; otherwise WaveLength is used.
				waveLengths = ((baseCamera.baslerHeight <= defaultSetting.WaveLengths_Camera.Length) ? defaultSetting.WaveLengths_Camera : WaveLength);
			}
			else
			{
				waveLengths = WaveLength;
			}
			// The first and last rows are skipped so every tested row has both neighbours.
			for (int i = 1; i < GlobalData.baseCamera.baslerHeight - 1; i++)
			{
				// currentData holds 16-bit samples in row-major order, so the byte offset of row i
				// and column is (i * width + column) * 2; e.g. with a width of 100, row 3 and
				// column 5 start at byte 610.
				int value = BitConverter.ToInt16(currentData, (i * baseCamera.baslerWidth + column) * 2);
				if (value > peakRange)
				{
					int previous = BitConverter.ToInt16(currentData, ((i - 1) * baseCamera.baslerWidth + column) * 2);
					int next = BitConverter.ToInt16(currentData, ((i + 1) * baseCamera.baslerWidth + column) * 2);
					// A peak is above peakRange, strictly above the previous sample and not below
					// the next. On a flat top only the first sample counts: for 5, 9, 9, 4 only
					// the first 9 is taken.
					if (value > previous && value >= next)
					{
						peaks.Add(i);
						series.Points.Add(new SeriesPoint(Math.Round(waveLengths[i + offset], 1), new double[1]
						{
							BitConverter.ToInt16(currentData, (i * baseCamera.baslerWidth + column) * 2)
						}));
					}
				}
			}
			foreach (SeriesPoint point in series.Points)
			{
				SeriesPointAnchorPoint seriesPointAnchorPoint = new SeriesPointAnchorPoint();
				seriesPointAnchorPoint.SeriesPoint = point;
				TextAnnotation textAnnotation = new TextAnnotation();
				textAnnotation.RuntimeRotation = true;
				textAnnotation.RuntimeResizing = true;
				textAnnotation.RuntimeMoving = true;
				textAnnotation.RuntimeAnchoring = true;
				textAnnotation.Angle = -90;
				textAnnotation.Text = point.Argument;
				textAnnotation.ShapePosition = new RelativePosition(-90.0, -30.0);
				textAnnotation.AnchorPoint = seriesPointAnchorPoint;
				this.chartControl1.AnnotationRepository.Add(textAnnotation);
			}
		}

		/// <summary>
		/// Keeps the chart filling the panel beside groupBox1, with a 5-pixel inset and margins for
		/// the panel's edges.
		/// </summary>
		private void dockPanel5_SizeChanged(object sender, EventArgs e)
		{
			this.chartControl1.Size = new Size(this.dockPanel5.Width - this.groupBox1.Width - 20, this.dockPanel5.Height - 30);
			this.chartControl1.Location = new Point(5, 5);
		}

		private void btnClarity_Click(object sender, EventArgs e)
		{
			UserControls.FormEvaluation formEvaluation = new UserControls.FormEvaluation();
			formEvaluation.Show();
		}

		private void btnBase64_Click(object sender, EventArgs e)
		{
			UserControls.FormBase64 formBase = new UserControls.FormBase64();
			formBase.Show();
		}

		/// <summary>
		/// Removes the focused plate from the three parallel collections at the same index, so they
		/// stay aligned. The first column is then renumbered from 1 so row numbers have no gaps.
		/// </summary>
		private void btnDeleteSelect_Click(object sender, EventArgs e)
		{
			int focusedRowHandle = this.gridView2.FocusedRowHandle;
			if (focusedRowHandle < 0)
			{
				MessageBox.Show(ExFun.ToLanguage("key_please_select_data_first"));
			}
			else if (MessageBox.Show($"是否删除第{focusedRowHandle + 1}块定标板的数据？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				this.TestDataDiv_FIT.RemoveAt(focusedRowHandle);
				this.TestData_FIT.RemoveAt(focusedRowHandle);
				this.FitTable.Rows.RemoveAt(focusedRowHandle);
				for (int i = 0; i < this.FitTable.Rows.Count; i++)
				{
					this.FitTable.Rows[i][0] = i + 1;
				}
			}
		}
	}
}
