/*
 * Shows an original image next to its color-separated version and lists the separated colors in a
 * grid backed by a DataTable whose rows are filled, in order, from measureData.autoColorList. Grid
 * handlers use the row handle as the index into that list, which only holds because the grid's
 * sorting and filtering are switched off. Clustering runs through MeasureData.StartAutoCluster.
 * Each change to the row selection re-renders the separated image from the selected handles in
 * ShowImage. The two picture controls mirror each other's zoom and scroll, but only changes from
 * the one the mouse last entered (picParent) are passed on. The PropertyChanged subscription made
 * on defaultSetting in the constructor is removed again when the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using LorvaTix.Tools;
using ImageSpec.Tools;
using System.Threading.Tasks;

namespace ImageSpec
{
    public partial class FormAutoSeparation : Form
    {
        /// <summary>
        /// Called once per selected color when the send button is pressed; may be null, in which
        /// case nothing is sent.
        /// </summary>
        public Action<PickData> ClusterData;
        /// <summary>
        /// Picture the mouse last entered; it stays null until a PictureMouseEnter fires, and until
        /// then no zoom or scroll is mirrored.
        /// </summary>
        UserControlPicture picParent;
        /// <summary>
        /// The form's own clone of the caller's bitmap; it is the source for every cluster
        /// rendering and is cloned again for each clustering run.
        /// </summary>
        public Bitmap originBmp;
        private DataTable table;

        public FormAutoSeparation()
        {
            InitializeComponent();

            // GlobalData may hold no settings, so the subscription is conditional;
            // FormAutoSeparation_FormClosed makes the matching removal.
            if (defaultSetting != null)
                defaultSetting.PropertyChanged += OnPropertyChanged;


            // Each picture reports scroll and zoom to its own handler, which copies the value to
            // the other picture only when the sender is picParent, so the copy does not echo back.
            pictureCluster.PictureHScrollChanged += OnPictureBox1_HScroll;
            pictureOrigin.PictureHScrollChanged += OnPictureBox3_HScroll;
            pictureCluster.PictureVScrollChanged += OnPictureBox1_VScroll;
            pictureOrigin.PictureVScrollChanged += OnPictureBox3_VScroll;
            pictureCluster.ZoomChanged += ZoomChanged;
            pictureOrigin.ZoomChanged += ZoomChanged3;

            this.pictureCluster.PictureMouseEnter += (o, e) => { picParent = pictureCluster; };
            this.pictureOrigin.PictureMouseEnter += (o, e) => { picParent = pictureOrigin; };
            // Must run here, because the three-argument constructor chains to this one and then
            // fills the table in SetMeasureData.
            InitTable2();
        }
        public FormAutoSeparation(MeasureData measureData, Bitmap originBmp, Action<PickData> clusterData) : this()
        {
            ClusterData = clusterData;
            SetMeasureData(measureData, originBmp);
        }
        /// <summary>
        /// Stored on pictureOrigin; it is null until SetMeasureData assigns it, which several
        /// handlers check for.
        /// </summary>
        public MeasureData measureData
        {
            get
            {
                return pictureOrigin.measureData;
            }

        }
        private DefaultSetting defaultSetting
        {
            get
            {
                return GlobalData.defaultSetting;
            }
        }
        private UserData userData
        {
            get
            {
                return GlobalData.userData;
            }
        }
        private void FormAutoSeparation_Load(object sender, EventArgs e)
        {
            // Setting Value raises nudClusterNum_ValueChanged, which writes the same number back
            // to userData; a stored count outside the control's Minimum and Maximum makes this
            // assignment throw.
            this.nudClusterNum.Value = this.userData.AutoClusterNum;
            pictureOrigin.PictureTool = pictureCluster.PictureTool = 0;

            this.nudAutoTolerant.Value = (decimal)userData.AutoTolerance;
            // Tolerance filtering starts off on every load; Enabled is set explicitly because
            // setting Checked to its current value raises no CheckedChanged.
            userData.EnableTolerance = false;
            this.chxTolerant.Checked = userData.EnableTolerance;
            this.nudAutoTolerant.Enabled = userData.EnableTolerance;
        }
        /// <summary>
        /// Column order matters: OnPropertyChanged hides index 3 by position, and only indexes 2
        /// and 3 (the cells filled from pickData.name and pickData.tolerance) are editable, which
        /// gridView1_CellValueChanged handles.
        /// </summary>
        void InitTable2()
        {
            this.table = new System.Data.DataTable("分色数据1");
            this.table.Columns.Add(new System.Data.DataColumn("序号", typeof(int)));
            this.table.Columns.Add(new System.Data.DataColumn("颜色", typeof(string)));
            this.table.Columns.Add(new System.Data.DataColumn("名称", typeof(string)));
            this.table.Columns.Add(new System.Data.DataColumn("色差范围", typeof(float)));
            this.table.Columns.Add(new System.Data.DataColumn("颜色占比", typeof(string)));
            this.table.Columns.Add(new System.Data.DataColumn("L", typeof(float)));
            this.table.Columns.Add(new System.Data.DataColumn("a", typeof(float)));
            this.table.Columns.Add(new System.Data.DataColumn("b", typeof(float)));

            this.gridControl1.DataSource = this.table;
            gridView1.RefreshData();
            gridView1.BestFitColumns();

            for (int i = 0; i < this.table.Columns.Count; i++)
            {
                if (i == 2 || i == 3)
                    this.gridView1.Columns[i].OptionsColumn.AllowEdit = true;
                else
                    this.gridView1.Columns[i].OptionsColumn.AllowEdit = false;
            }
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!this.IsHandleCreated)
                return;
            // Without data there is nothing to recompute, so the settings change is ignored.
            if (measureData == null)
                return;
            if (e.PropertyName == "EnableTolerance"
                || e.PropertyName == "AutoTolerance")
            {
                this.gridView1.Columns[3].Visible = userData.EnableTolerance;

                // Handles are read before the rows are cleared, because clearing drops the
                // selection; they are reapplied to the rebuilt rows by position.
                var handles = gridView1.GetSelectedRows();

                measureData.GetAutoClusterColors();

                // Detached so that each SelectRow call does not re-render the image; one ShowImage
                // runs after all handles are reselected.
                this.gridView1.SelectionChanged -= gridView1_SelectionChanged;
                this.table.Rows.Clear();
                foreach (var item in measureData.autoColorList)
                {

                    this.AddRow2Table2(item);
                }
                foreach (var handle in handles)
                {
                    this.gridView1.SelectRow(handle);
                }
                this.ShowImage(handles);
                this.gridView1.SelectionChanged += gridView1_SelectionChanged;

                this.gridView1.RefreshData();
                this.gridView1.BestFitColumns();

                return;
            }
            // A background change needs no recomputation, only a new rendering of the current
            // selection.
            if (e.PropertyName == "BackColor")
            {
                this.ShowImage(gridView1.GetSelectedRows());
            }

        }

        /// <summary>
        /// Zoom from pictureCluster; for example, 1.5 moves the track bar to 150 and shows "150%".
        /// The track bar accepts only 10 to 6400, so zoom must stay between 0.1 and 64.
        /// </summary>
        private void ZoomChanged(float value)
        {
            if (this.picParent == this.pictureCluster)
                pictureOrigin.Zoom = value;

            this.trackBar1.Value = (int)(value * 100);
            this.label3.Text = string.Format("{0}%", this.trackBar1.Value);
        }
        /// <summary>
        /// Mirror of ZoomChanged for pictureOrigin.
        /// </summary>
        private void ZoomChanged3(float value)
        {
            if (this.picParent == this.pictureOrigin)
                pictureCluster.Zoom = value;

            this.trackBar1.Value = (int)(value * 100);
            this.label3.Text = string.Format("{0}%", this.trackBar1.Value);
        }



        /// <summary>
        /// Scroll handlers copy the active picture's offset to the other picture; the reverse
        /// handler then sees a non-active sender and stops.
        /// </summary>
        private void OnPictureBox1_HScroll(object sender, ScrollEventArgs e)
        {
            if (this.picParent == this.pictureCluster)
            {
                pictureOrigin.hScrollValue = pictureCluster.hScrollValue;
            }
        }
        private void OnPictureBox3_HScroll(object sender, ScrollEventArgs e)
        {
            if (this.picParent == this.pictureOrigin)
            {
                pictureCluster.hScrollValue = pictureOrigin.hScrollValue;
            }
        }
        private void OnPictureBox1_VScroll(object sender, ScrollEventArgs e)
        {
            if (this.picParent == this.pictureCluster)
            {
                pictureOrigin.vScrollValue = pictureCluster.vScrollValue;
            }
        }
        private void OnPictureBox3_VScroll(object sender, ScrollEventArgs e)
        {
            if (this.picParent == this.pictureOrigin)
            {
                pictureCluster.vScrollValue = pictureOrigin.vScrollValue;
            }
        }


        /// <summary>
        /// The number and color cells are placeholders: gridView1_CustomDrawCell draws the row
        /// number and the background color. A share of 12.3456 shows as "12.35%".
        /// </summary>
        private void AddRow2Table2(PickData pickData)
        {
            var row = this.table.NewRow();
            row["序号"] = 0;
            row["名称"] = pickData.name;
            row["颜色"] = "";
            row["色差范围"] = pickData.tolerance;
            row["颜色占比"] = $"{Math.Round(pickData.radio, 2)}%";
            row["L"] = Math.Round(pickData.dataL, 2);
            row["a"] = Math.Round(pickData.dataa, 2);
            row["b"] = Math.Round(pickData.datab, 2);
            this.table.Rows.Add(row);
        }

        public void SetMeasureData(MeasureData measureData, Bitmap bmp)
        {
            // Cloned so the caller can dispose its bitmap; the old images are disposed only after
            // the controls point at the new ones.
            this.originBmp = (Bitmap)bmp.Clone();
            var orginImage = pictureOrigin.Image;
            pictureOrigin.measureData = measureData;
            pictureOrigin.Image = this.originBmp;
            if (orginImage != null)
                orginImage.Dispose();

            var clusterImage = pictureCluster.Image;
            pictureCluster.Image = null;
            if (clusterImage != null)
                clusterImage.Dispose();

            this.table.Rows.Clear();
            for (int i = 0; i < measureData.autoColorList.Count; i++)
            {
                // Color values are refreshed with the user's light and angle settings, cast to
                // int, before their rows are built.
                measureData.autoColorList[i].RefreshColor((int)userData.light, (int)userData.angle);
                AddRow2Table2(measureData.autoColorList[i]);
            }
            gridView1.RefreshData();
            gridView1.BestFitColumns();
            // Every color is selected at first, so the grid's selection handler can render the
            // separated image from all of them.
            if (gridView1.RowCount > 0)
                gridView1.SelectRows(0, gridView1.RowCount - 1);
        }

        /// <summary>
        /// The new image is put in place before the old one is disposed, so the control never holds
        /// a disposed bitmap; errors are logged and shown instead of thrown back into grid
        /// handlers.
        /// </summary>
        private void ShowImage(int[] handles)
        {
            try
            {
                var clusterImage = pictureCluster.Image;

                pictureCluster.Image = measureData.GetAutoClusterImage(handles, this.originBmp);

                if (clusterImage != null)
                    clusterImage.Dispose();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, ex);
                MessageBox.Show(ex.Message);
            }


        }
        private async void btnCluster_Click(object sender, EventArgs e)
        {
            if (this.measureData == null || this.originBmp == null)
            {
                MessageBox.Show("图像不存在，请先测量或打开！", "key_tip".ToLanguage(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The count is saved before the run.
            userData.AutoClusterNum = (int)this.nudClusterNum.Value;


            // Clustering runs off the UI thread on a copy of the image, with the button and the grid
            // disabled until it ends; errors come back as a message string, and an empty string
            // means success.
            btnCluster.Enabled = false;
            this.gridControl1.Enabled = false;
            // The background task works on its own copy, so it never touches the bitmap that
            // pictureOrigin displays.
            var workBmp = (Bitmap)this.originBmp.Clone();
            string mes = await Task.Run(() =>
             {
                 try
                 {
                     return measureData.StartAutoCluster(workBmp);
                 }
                 catch (Exception ex)
                 {
                     LogHelper.WriteLog(ex.Message, ex);
                     return ex.Message;
                 }
             });
            workBmp.Dispose();
            this.gridControl1.Enabled = true;
            btnCluster.Enabled = true;
            if (!string.IsNullOrEmpty(mes))
            {
                MessageBox.Show(mes);
                return;
            }
            // autoColorList was rebuilt by the clustering, so the rows are rebuilt from it and all
            // of them are selected.
            this.table.Rows.Clear();
            foreach (var item in measureData.autoColorList)
            {

                this.AddRow2Table2(item);
            }

            if (gridView1.RowCount > 0)
                gridView1.SelectRows(0, gridView1.RowCount - 1);
            gridView1.RefreshData();
            gridView1.BestFitColumns();
        }

        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (measureData == null)
                return;
            if (e.Column.FieldName == "名称")
            {
                if (e.RowHandle >= 0 && e.RowHandle < this.measureData.autoColorList.Count)
                {
                    // Name edits only rename the list entry and re-render the image; nothing is
                    // recomputed.
                    this.measureData.autoColorList[e.RowHandle].name = e.Value.ToString();
                    ShowImage(gridView1.GetSelectedRows());
                }
            }
            else if (e.Column.FieldName == "色差范围")
            {
                try
                {
                    float v;
                    // Parsing uses the current culture; for example, "2.5" gives v = 2.5 where the
                    // decimal separator is a dot.
                    if (!float.TryParse(e.Value.ToString(), out v))
                    {
                        MessageBox.Show("输入的数据格式不正确");
                        return;
                    }
                    // Recomputes that color from the new tolerance; the derived cells of the same
                    // table row are then copied back from the list entry.
                    this.measureData.UpdateAutoClusterColors(e.RowHandle, v);
                    var row = this.table.Rows[e.RowHandle];
                    var col = this.measureData.autoColorList[e.RowHandle];
                    row["色差范围"] = col.tolerance;
                    row["颜色占比"] = $"{Math.Round(col.radio, 2)}%";
                    row["L"] = Math.Round(col.dataL, 2);
                    row["a"] = Math.Round(col.dataa, 2);
                    row["b"] = Math.Round(col.datab, 2);
                    gridView1.BestFitColumns();

                    ShowImage(gridView1.GetSelectedRows());
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(ex.Message, ex);
                    MessageBox.Show(ex.Message);
                }

            }
        }

        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "颜色")
            {
                // The grid is disabled while clustering rebuilds autoColorList.
                if (this.gridControl1.Enabled && e.RowHandle >= 0 && e.RowHandle < this.measureData.autoColorList.Count)
                {
                    var color = this.measureData.autoColorList[e.RowHandle].ColorValue;
                    e.Appearance.BackColor = color;
                }
            }
            else if (e.Column.FieldName == "序号")
            {
                // Handle 0 is drawn as "1", whatever value is stored in the cell.
                e.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            ShowImage(gridView1.GetSelectedRows());
        }

        private void nudClusterNum_ValueChanged(object sender, EventArgs e)
        {
            // The decimal-to-byte cast throws OverflowException above 255, while btnCluster_Click
            // casts the same value to int.
            this.userData.AutoClusterNum = (byte)this.nudClusterNum.Value;
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // A track bar value of 250 sets both pictures to zoom 2.5; their ZoomChanged handlers
            // then write 250 back to the track bar.
            pictureOrigin.Zoom = pictureCluster.Zoom = (float)(this.trackBar1.Value * 1f / 100f);
            this.label3.Text = string.Format("{0}%", this.trackBar1.Value);
        }

        private void splitContainer2_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // Centers the caption horizontally; a 379-pixel panel and a 53-pixel label put it at x
            // = 163.
            this.label1.Location = new Point((this.splitContainer2.Panel1.Width - this.label1.Width) / 2, this.label1.Location.Y);
        }

        private void splitContainer2_Panel2_SizeChanged(object sender, EventArgs e)
        {
            this.label2.Location = new Point((this.splitContainer2.Panel2.Width - this.label2.Width) / 2, this.label2.Location.Y);
        }

        private void nudAutoTolerant_ValueChanged(object sender, EventArgs e)
        {
            this.userData.AutoTolerance = (float)this.nudAutoTolerant.Value;
        }

        private void chxTolerant_CheckedChanged(object sender, EventArgs e)
        {
            this.userData.EnableTolerance = chxTolerant.Checked;
            // The tolerance input is editable only while filtering is enabled.
            this.nudAutoTolerant.Enabled = userData.EnableTolerance;
        }

        private void btn2QC_Click(object sender, EventArgs e)
        {
            var handles = gridView1.GetSelectedRows();
            if (handles.Length == 0)
            {
                MessageBox.Show("请先选择颜色");
                return;
            }
            // One callback per selected row, in the order GetSelectedRows returns them, each
            // handle used as the list index.
            for (int i = 0; i < handles.Length; i++)
            {
                this.ClusterData?.Invoke(this.measureData.autoColorList[handles[i]]);
            }
        }

        private void FormAutoSeparation_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the handler added in the constructor, so settings changes no longer reach a
            // closed form.
            if (defaultSetting != null)
                defaultSetting.PropertyChanged -= OnPropertyChanged;
        }
    }
}
