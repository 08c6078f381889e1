/*
 * A WinForms control that shows an image in a picture box with zoom and scrolling, and hosts
 * selection and drawing tools whose shapes are painted over the image. Zoom and the two scroll
 * offsets define the visible window: the paint handler turns them into a source rectangle of the
 * image and stretches it over the whole box. ZoomImage and SetScrollBar keep the scroll bar ranges
 * in step with the zoomed image size, and MoveScrollBar clamps and stores each offset before
 * raising change callbacks and repainting. Mouse handlers on the picture box forward events to
 * public callback fields, pan the image for the Move tool and zoom on click for the zoom tools.
 * Saved tool shapes are painted into an image-sized overlay bitmap, which the Image setter
 * recreates and which is drawn through the same source rectangle. Painting, scrolling and refresh
 * lock on the Image object.
 */
namespace ImageSpec
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Windows.Forms;

    public class UserControlPicture : UserControl
    {
        public List<int> selectPosition = new List<int>();
        /// <summary>
        /// Shapes to highlight. A saved rectangle or ellipse is drawn in red when an entry matches
        /// its X, Y, Width and Height. A location mark gets an extra square when an entry matches
        /// its X and Y. A polygon is drawn in red when an entry matches the X and Y of its
        /// second-to-last point.
        /// </summary>
        public List<Rectangle> SelectRect = new List<Rectangle>();
        public List<Rectangle> SaveRectList = new List<Rectangle>();

        public bool AllowZoom = true;
        /// <summary>
        /// Screen pixels per image pixel. ZoomImage keeps it between 0.1 and 64, so 4 means each
        /// image pixel covers a 4x4 block on screen.
        /// </summary>
        private float zoom = 1f;
        /// <summary>
        /// Reused on every paint. destRect is always the whole picture box, and srcRect is the
        /// visible part of the image in image pixels.
        /// </summary>
        private RectangleF destRect = new RectangleF(0f, 0f, 0f, 0f);
        private RectangleF srcRect = new RectangleF(0f, 0f, 0f, 0f);
        /// <summary>
        /// Grid line colour, used by DrawLabel once zoom reaches 16.
        /// </summary>
        private Pen pen = new Pen(Color.FromArgb(0xde, 0xde, 0xde));
        /// <summary>
        /// Frames are stroked first in solid white and then in dashed black, so they stay visible
        /// on both light and dark pixels.
        /// </summary>
        private Pen whitePen = new Pen(Color.White);
        private Pen dashPen = new Pen(Color.Black);

        /// <summary>
        /// Colour of the cross and square drawn for saved location marks.
        /// </summary>
        private Pen locationPen = new Pen(Color.Red);
        private Font font = new Font("宋体", 9f, FontStyle.Bold);
        /// <summary>
        /// Whether the bars may be shown at all. SetScrollBar still hides a bar whose axis fits in
        /// the viewport.
        /// </summary>
        private bool scrolVisible = true;

        public bool ShowGrid { get; set; } = true;

        /// <summary>
        /// Applies only when zoom is 1 or more; below 1 the paint handler uses HighQualityBicubic
        /// instead. NearestNeighbor keeps magnified pixels as hard-edged blocks.
        /// </summary>
        public InterpolationMode InterpolationMode = InterpolationMode.NearestNeighbor;

        /// <summary>
        /// Fills the whole box before the image is drawn, so it shows around a small image and when
        /// there is no image.
        /// </summary>
        public Brush pictureBrush { get; set; } = Brushes.White;

        /// <summary>
        /// Builds the child controls first, then one instance of each tool, each bound to this
        /// control. The cursors live in static CursorHelper fields, so each is loaded from
        /// resources only once and then shared by every instance.
        /// </summary>
        public UserControlPicture()
        {
            InitializeComponent();
            // Without Ctrl the wheel scrolls vertically; with Ctrl it zooms around the cursor.
            pictureBox1.MouseWheel += new MouseEventHandler(this.pictureBox1_MouseWheel);
            // Refresh redraws the picture: Mono's Invalidate(true) reaches only the direct children, not pictureBox1 in its panels.
            this.Invalidated += (s, e) => pictureBox1.Invalidate();
            // Image is still null here, so this call only hides both scroll bars.
            SetScrollBar(0, 0);
            dashPen.DashStyle = DashStyle.Dash;
            dashPen.DashOffset = 1;
            ellipseTool = new EllipseTool(this);
            polygonTool = new PolygonTool(this);
            gridSelectTool = new GridSelectTool(this);
            magicWandTool = new MagicWandTool(this);
            cropTool = new CropTool(this);
            rectSelectTool = new RectSelectTool(this);
            locationTool = new LocationTool(this);
            moveTool = new DrawTools.MoveTool(this);


            // These two mouse handlers are attached here; the rest are attached in
            // InitializeComponent.
            pictureBox1.MouseMove += pictureBox1_MouseMove;
            pictureBox1.MouseUp += pictureBox1_MouseUp;

            // A null check on each field skips reloading cursors that are already cached.
            if (CursorHelper.magicCursor == null)
            {
                CursorHelper.magicCursor = new Cursor(new MemoryStream(Properties.Resources.MagicWandToolCursor));

            }
            if (CursorHelper.rectSelectCursor == null)
            {
                CursorHelper.rectSelectCursor = new Cursor(new MemoryStream((byte[])Properties.Resources.RectangleSelectToolCursor));
            }

            if (CursorHelper.moveCursor == null)
            {
                CursorHelper.moveCursor = new Cursor(new MemoryStream((byte[])Properties.Resources.PanToolCursor));
            }

            if (CursorHelper.shapeCursor == null)
            {
                CursorHelper.shapeCursor = new Cursor(new MemoryStream((byte[])Properties.Resources.ShapeToolCursor));
            }
        }

        /// <summary>
        /// Size of the viewport. pictureBox1 fills the area left beside the docked scroll bars, so
        /// it shrinks while a bar is visible.
        /// </summary>
        public int PicWidth
        {
            get
            {
                return pictureBox1.Width;
            }
        }

        public int PicHeight
        {
            get
            {
                return pictureBox1.Height;
            }
        }

        /// <summary>
        /// Maps the selected tool to its instance. ZoomUp, ZoomDown and any other value without a
        /// tool object return null, so callers must check for null.
        /// </summary>
        public BaseTools currentTool
        {
            get
            {

                switch (pictureTool)
                {
                    case PictureTool.PolygonSelection:
                        return polygonTool;
                    case PictureTool.EllipseSelect:
                        return ellipseTool;
                    case PictureTool.GridSelect:
                        return gridSelectTool;
                    case PictureTool.MagicWand:
                        return magicWandTool;
                    case PictureTool.Crop:
                        return cropTool;
                    case PictureTool.RectangleSelect:
                        return rectSelectTool;
                    case PictureTool.Location:
                        return locationTool;
                    case PictureTool.Move:
                        return moveTool;
                    default:
                        return null;
                }

            }
        }


        public PictureBox pictureBox
        {
            get
            {
                return pictureBox1;
            }
        }

        /// <summary>
        /// Writing the public pictureTool field directly changes the tool but skips the flag and
        /// the repaint below.
        /// </summary>
        public PictureTool PictureTool
        {
            get
            {
                return pictureTool;
            }
            set
            {
                pictureTool = value;


                // The next paint of an overlay tool reads this flag, calls SelectTool once and
                // clears it.
                isSetTool = true;
                pictureBox1.Refresh();
            }
        }

        /// <summary>
        /// True from MouseDown until MouseUp, for any mouse button.
        /// </summary>
        public bool StartDraw
        {
            get
            {
                return startDraw;
            }
        }

        /// <summary>
        /// Called with the clamped new zoom only when the zoom really changes. It runs before the
        /// scroll bars are adjusted.
        /// </summary>
        public Action<float> ZoomChanged;

        public event EventHandler PictureMouseEnter;

        /// <summary>
        /// The setter zooms around the centre of the viewport, so the image point at the centre
        /// stays there.
        /// </summary>
        public float Zoom
        {
            get
            {
                return zoom;
            }
            set
            {
                ZoomImage(value, pictureBox1.Width / 2, pictureBox1.Height / 2);
            }
        }

        /// <summary>
        /// Repaints synchronously. When there is an image it does so while holding the image's
        /// lock, so it waits for other code that locks the same image. The paint handler takes the
        /// same lock again on this thread, which is allowed because the lock is reentrant.
        /// </summary>
        public void RefreshImage()
        {
            if (Image == null)
            {
                pictureBox1.Refresh();
            }
            else
            {

                lock (Image)
                {
                    pictureBox1.Refresh();
                }
            }
        }

        Image image;

        /// <summary>
        /// Any non-null image gets a fresh transparent 32bpp ARGB overlay of its own pixel size, so
        /// overlay shapes use image coordinates. The old overlay and its Graphics are disposed
        /// first. Setting null keeps the previous overlay.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;

                if (image != null)
                {
                    this.drawGraphics?.Dispose();
                    this.drawImg?.Dispose();
                    this.drawImg = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    this.drawGraphics = Graphics.FromImage(this.drawImg);
                }

                // Recomputes the bar ranges and keeps the current offsets, clamped to the new
                // image's range.
                SetScrollBar(this.hScrollValue, this.vScrollValue);
                this.Invalidate(true);
            }
        }

        float _hScrollValue;
        /// <summary>
        /// Horizontal offset in zoomed screen pixels: the image column at the left edge is
        /// hScrollValue / zoom. The setter clamps the value and repaints. The float is kept here,
        /// while the bar holds a truncated int.
        /// </summary>
        public float hScrollValue
        {
            get { return _hScrollValue; }
            set { MoveScrollBar(this.hScrollBar1, value, true); }
        }

        float _vScrollValue;
        public float vScrollValue
        {
            get { return _vScrollValue; }
            set { MoveScrollBar(this.vScrollBar1, value, true); }
        }

        /// <summary>
        /// User bar moves go through MoveScrollBar so the float offset and the change callbacks
        /// stay in step with the bar.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            MoveScrollBar(this.vScrollBar1, vScrollBar1.Value, true);
        }

        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            MoveScrollBar(this.hScrollBar1, hScrollBar1.Value, true);
        }

        /// <summary>
        /// Clamps value to the range from Minimum to Maximum - LargeChange + 1, the highest Value a
        /// user can reach. For example, Maximum 549 and LargeChange 50 allow at most 500. If the
        /// clamped value equals the stored one, it returns before the callback and the repaint. Any
        /// bar other than hScrollBar1 is treated as the vertical one. The callbacks receive null
        /// event args.
        /// </summary>
        public void MoveScrollBar(ScrollBar scrollBar1, float value, bool needRefresh = true)
        {
            int a = scrollBar1.Maximum - scrollBar1.LargeChange + 1;
            float realValue = value;
            if (value > scrollBar1.Minimum)
            {
                if (value <= a)
                {
                    realValue = value;
                }
                else
                {
                    realValue = a;
                }
            }
            else
            {
                realValue = scrollBar1.Minimum;
            }

            if (scrollBar1 == this.hScrollBar1)
            {
                if (_hScrollValue == realValue)
                {
                    return;
                }
                _hScrollValue = realValue;
                this.hScrollBar1.Value = (int)realValue;
                if (PictureHScrollChanged != null)
                {
                    PictureHScrollChanged(scrollBar1, null);
                }
            }
            else
            {
                if (_vScrollValue == realValue)
                {
                    return;
                }
                _vScrollValue = realValue;
                this.vScrollBar1.Value = (int)realValue;
                if (PictureVScrollChanged != null)
                {
                    PictureVScrollChanged(scrollBar1, null);
                }
            }


            if (needRefresh)
            {
                RefreshImage();
            }
        }

        /// <summary>
        /// Zooms while keeping the image point under (ex, ey) on screen fixed. _ex and _ey are that
        /// point in image pixels at the old zoom, and the new offset is point * newZoom - mouse.
        /// For example, zoom 1, hScroll 100 and ex 50 give _ex 150; at zoom 2 hScroll becomes 250,
        /// and 250 + 50 = 300 = 150 * 2. SetScrollBar then clamps the result to the valid range.
        /// </summary>
        public void ZoomImage(float value, int ex, int ey)
        {
            float _ex = (ex + this.hScrollValue) / zoom;
            float _ey = (ey + this.vScrollValue) / zoom;

            float realValue = value;
            if (value > 64)
                realValue = 64;
            else if (value < 0.1f)
                realValue = 0.1f;
            else
                realValue = value;

            // Doubling at 64 or halving at 0.1 clamps back to the same value and stops here with
            // no callback.
            if (zoom == realValue)
            {
                return;
            }

            this.zoom = realValue;

            if (this.ZoomChanged != null)
            {
                this.ZoomChanged(zoom);
            }

            float hScroll = _ex * zoom - ex;
            float vScroll = _ey * zoom - ey;

            SetScrollBar(hScroll, vScroll);
        }

        public bool ScrolVisible
        {
            get
            {
                return this.scrolVisible;
            }
            // Shows the bars right away, even on an axis the image fits. The next SetScrollBar
            // call hides any bar that is not needed.
            set
            {
                this.scrolVisible = value;
                this.vScrollBar1.Visible = value;
                this.hScrollBar1.Visible = value;
            }
        }


        /// <summary>
        /// Without Ctrl, scrolls only when the zoomed image is taller than the viewport. A positive
        /// Delta (wheel turned away from the user) lowers the offset and moves the view up. With
        /// Ctrl, each notch doubles or halves the zoom around the cursor.
        /// </summary>
        private void pictureBox1_MouseWheel(object sender, MouseEventArgs e)
        {


            if ((ModifierKeys & Keys.Control) != Keys.Control)
            {
                if (Image != null && zoom * Image.Height > pictureBox1.Height)
                {
                    MoveScrollBar(this.vScrollBar1, this.vScrollValue - e.Delta, true);
                    return;
                }
            }
            else
            {
                if (e.Delta > 0)
                {
                    ZoomImage(zoom * 2, e.X, e.Y);
                }
                else if (e.Delta < 0)
                {
                    ZoomImage(zoom / 2, e.X, e.Y);
                }
            }
        }


        /// <summary>
        /// For each axis where the zoomed image is larger than the viewport, sets Maximum so that
        /// the highest reachable Value equals zoomed size minus viewport size, the offset that puts
        /// the image edge at the viewport edge. For example, height 400 at zoom 2 is 800; with a
        /// box of 278 and LargeChange 50, Maximum is 571 and the top Value is 522, which is 800 -
        /// 278. If the image fits, the offset is reset to 0 and the bar is hidden. With no image,
        /// it only hides both bars.
        /// </summary>
        private void SetScrollBar(float hValue = 0f, float vValue = 0f)
        {
            if (Image != null)
            {
                lock (Image)
                {


                    if (zoom * Image.Height > pictureBox1.Height)
                    {
                        vScrollBar1.Maximum = (int)(zoom * Image.Height) - pictureBox1.Height + vScrollBar1.LargeChange - 1;
                        vScrollBar1.Visible = this.scrolVisible;

                        // Passes false so neither axis repaints on its own; one Refresh follows
                        // after both axes are set.
                        MoveScrollBar(vScrollBar1, vValue, false);

                    }
                    else
                    {

                        _vScrollValue = 0;
                        vScrollBar1.Value = 0;
                        vScrollBar1.Visible = false;
                    }

                    if (zoom * Image.Width > pictureBox1.Width)
                    {
                        this.hScrollBar1.Maximum = (int)(zoom * Image.Width) - pictureBox1.Width + this.hScrollBar1.LargeChange - 1;
                        this.hScrollBar1.Visible = this.scrolVisible;
                        this.MoveScrollBar(this.hScrollBar1, hValue, false);

                    }
                    else
                    {
                        _hScrollValue = 0;
                        this.hScrollBar1.Value = 0;
                        hScrollBar1.Visible = false;
                    }

                    this.pictureBox1.Refresh();
                }
            }
            else
            {
                vScrollBar1.Visible = false;
                hScrollBar1.Visible = false;
            }
        }

        /// <summary>
        /// A resize changes the viewport, so the ranges are recomputed and the current offsets
        /// clamped again.
        /// </summary>
        private void pictureBox1_SizeChanged(object sender, EventArgs e)
        {
            SetScrollBar(this.hScrollValue, this.vScrollValue);
        }


        /// <summary>
        /// Pick markers drawn by DrawLabel, each labelled with its 1-based position in the list.
        /// </summary>
        public List<PickData> pointList;

        /// <summary>
        /// Mouse position from the previous drag step, in picture box coordinates, so each move
        /// works on the distance since the last event.
        /// </summary>
        private Point mousePosition;

        /// <summary>
        /// Accumulates drag distance on an axis where the zoomed image fits and no scrolling is
        /// possible.
        /// </summary>
        private Point leftTopPosition;

        private bool startDraw = false;

        public Action<PictureTool> SelectTool;


        private bool isSetTool;


        /// <summary>
        /// Forwards every move to PictureMouseMove before any check, so listeners get moves even
        /// with no image or no button pressed. Panning happens only while a button is held and only
        /// for the Move tool.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (PictureMouseMove != null)
            {
                PictureMouseMove(sender, e);
            }
            if (Image == null)
            {
                return;
            }

            if (!startDraw)
            {
                return;
            }

            // Wheel messages go to the focused control, so giving pictureBox1 focus during a drag
            // lets later wheel scrolling reach it.
            if (!pictureBox1.Focused)
            {
                pictureBox1.Focus();
            }

            lock (Image)
            {
                switch (PictureTool)
                {
                    case PictureTool.Move:
                        {
                            // Subtracting the delta makes the image follow the cursor. Dragging 10
                            // px to the right lowers hScrollValue by 10 and shows content further
                            // left.
                            if (zoom * Image.Width > pictureBox1.Width)
                            {
                                int dx = e.X - mousePosition.X;
                                MoveScrollBar(this.hScrollBar1, this.hScrollValue - dx, true);

                            }
                            else
                            {
                                leftTopPosition.X = leftTopPosition.X + e.X - mousePosition.X;
                                pictureBox1.Refresh();

                            }
                            if (zoom * Image.Height > pictureBox1.Height)
                            {

                                int dy = e.Y - mousePosition.Y;
                                MoveScrollBar(this.vScrollBar1, this.vScrollValue - dy, true);

                            }
                            else
                            {
                                leftTopPosition.Y = leftTopPosition.Y + e.Y - mousePosition.Y;
                                pictureBox1.Refresh();
                            }
                            mousePosition.X = e.X;
                            mousePosition.Y = e.Y;
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Any button starts a drag and records where it began.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            startDraw = true;
            mousePosition.X = e.X;
            mousePosition.Y = e.Y;
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            startDraw = false;
            if (this.PictureMouseUp != null)
            {
                PictureMouseUp(sender, e);
            }
        }

        private void pictureBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.PictureMouseDoubleClick != null)
            {
                PictureMouseDoubleClick(sender, e);
            }
        }
        /// <summary>
        /// Forwards the click first, then applies the ZoomUp or ZoomDown tool around the click
        /// point.
        /// </summary>
        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.PictureMouseClick != null)
            {
                PictureMouseClick(sender, e);
            }

            if (this.PictureTool == PictureTool.ZoomUp)
            {
                ZoomImage(zoom * 2, e.X, e.Y);
            }
            else if (this.PictureTool == PictureTool.ZoomDown)
            {
                ZoomImage(zoom / 2, e.X, e.Y);
            }
        }

        /// <summary>
        /// The cursor depends on the tool and, for the crop tool, on its current drag mode.
        /// </summary>
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = CursorHelper.GetCursor(this.PictureTool, this.cropTool.dragMode);

            if (this.PictureMouseEnter != null)
            {
                PictureMouseEnter(sender, e);
            }
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;

        }
        /// <summary>
        /// Draws screen-space marks over the image: the pixel grid at high zoom, the crop frame,
        /// the magic wand boundary and the saved pick markers.
        /// </summary>
        private void DrawLabel(Graphics g)
        {
            if (this.ShowGrid
                && zoom >= 16)
            {
                // x of the first grid line is zoom - (hScrollValue % zoom). For example, at zoom
                // 16 with hScroll 40 it is 16 - 8 = 8, the left edge of image column 3 (48 - 40).
                // The do/while always draws at least one line.
                float y = (float)(this.zoom - (double)(this.hScrollValue % this.zoom));
                do
                {
                    g.DrawLine(this.pen, y, 0f, y, (float)pictureBox1.Height);
                    y += this.zoom;
                }
                while (y < (float)(this.pictureBox1.Width));

                y = (float)(this.zoom - (double)(this.vScrollValue % this.zoom));
                do
                {
                    g.DrawLine(this.pen, 0f, y, (float)(this.pictureBox1.Width), y);
                    y += this.zoom;
                }
                while (y < (float)(this.pictureBox1.Height));
            }

            if (this.PictureTool == PictureTool.Crop)
            {

                {


                    // Converts image coordinates to screen coordinates: multiply by zoom, then
                    // subtract the scroll offset.
                    float _x = cropTool.X * zoom - this.hScrollValue;
                    float _y = cropTool.Y * zoom - this.vScrollValue;
                    g.DrawRectangle(whitePen, _x, _y, (Zoom * cropTool.Width), (Zoom * cropTool.Height));
                    g.DrawRectangle(dashPen, _x, _y, (Zoom * cropTool.Width), (Zoom * cropTool.Height));
                }

            }


            if (this.PictureTool == PictureTool.MagicWand)
            {

                // Outlines the region for the wand's current seed point and tolerance.
                magicWandTool.DrawBoundary(g, new Point(magicWandTool.X, magicWandTool.Y), magicWandTool.magicWandTol);

            }

            if (this.pointList != null)
            {
                for (int t = 0; t < this.pointList.Count; t++)
                {

                    if (this.pointList[t].pictureTool == PictureTool.RectangleSelect)
                    {
                        {
                            // A rectangle pick spans Width and Height image pixels on each side of
                            // its centre plus the centre pixel, so it is 2w+1 pixels across. For
                            // example, w = 2 at zoom 4 gives a frame starting 8 screen pixels left
                            // of the centre and 20 pixels wide.
                            float width = pointList[t].Width;
                            float height = pointList[t].Height;

                            float x = this.pointList[t].x * zoom - this.hScrollValue;
                            float y = this.pointList[t].y * zoom - this.vScrollValue;
                            g.DrawRectangle(whitePen, x - (Zoom) * width, y - (Zoom) * height, (Zoom) * ((2 * width) + 1), (Zoom) * ((2 * height) + 1));
                            g.DrawRectangle(dashPen, x - (Zoom) * width, y - (Zoom) * height, (Zoom) * ((2 * width) + 1), (Zoom) * ((2 * height) + 1));
                            g.DrawString((t + 1).ToString(), this.font, Brushes.Black, x, y);
                        }
                    }

                    else if (this.pointList[t].pictureTool == PictureTool.MagicWand)
                    {

                        this.magicWandTool.DrawBoundary(g, new Point(this.pointList[t].x, this.pointList[t].y), this.pointList[t].magicWandTol);
                        float x = this.pointList[t].x * zoom - this.hScrollValue;
                        float y = this.pointList[t].y * zoom - this.vScrollValue;
                        g.DrawString((t + 1).ToString(), this.font, Brushes.Black, x, y);
                    }
                }
            }
        }

        /// <summary>
        /// Overlay in image pixel coordinates. Shapes drawn into drawGraphics are later drawn with
        /// the same srcRect as the image, so they zoom and scroll with it.
        /// </summary>
        public Bitmap drawImg;
        public Graphics drawGraphics;

        public PolygonTool polygonTool;
        public EllipseTool ellipseTool;
        public GridSelectTool gridSelectTool;
        public MagicWandTool magicWandTool;
        public CropTool cropTool;
        public RectSelectTool rectSelectTool;
        public LocationTool locationTool;

        public MeasureData measureData;

        public DrawTools.MoveTool moveTool;

        /// <summary>
        /// These callbacks are plain delegate fields, not events, so assigning one replaces any
        /// earlier handler. Each is called only after a null check.
        /// </summary>
        public MouseEventHandler PictureMouseClick;

        public MouseEventHandler PictureMouseUp;

        public MouseEventHandler PictureMouseMove;
        public MouseEventHandler PictureMouseDoubleClick;

        public ScrollEventHandler PictureHScrollChanged;
        public ScrollEventHandler PictureVScrollChanged;


        /// <summary>
        /// Runs last in every paint, even when there is no image, so the host can draw on top of
        /// everything.
        /// </summary>
        public PaintEventHandler PicturePaint;

        /// <summary>
        /// Backing value for PictureTool.
        /// </summary>
        public PictureTool pictureTool;



        /// <summary>
        /// Fills the box, draws the visible part of the image, then the tool marks and overlay, and
        /// finally the host's paint callback. For example, zoom 2, hScroll 100 and box width 434
        /// give a source x of 50 and a source width of 217 image pixels.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            destRect.X = 0f;
            destRect.Y = 0f;
            destRect.Width = pictureBox1.Width;
            destRect.Height = pictureBox1.Height;
            e.Graphics.FillRectangle(pictureBrush, destRect);
            if (Image == null || zoom == 0)
            {
                if (PicturePaint != null)
                {
                    PicturePaint(sender, e);
                }
            }
            else
            {
                lock (Image)
                {
                    srcRect.X = hScrollValue / zoom;
                    srcRect.Y = vScrollValue / zoom;
                    srcRect.Width = pictureBox1.Width / zoom;
                    srcRect.Height = pictureBox1.Height / zoom;

                    // Half offset puts source pixel edges on integer positions, so magnified pixel
                    // blocks line up with the grid from DrawLabel.
                    e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
                    if (zoom < 1)//当缩小图片的时候,采用InterpolationMode.HighQualityBicubic显示能把图片缩小后观察着不丢失细节
                    {
                        e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    }
                    else
                    {
                        e.Graphics.InterpolationMode = this.InterpolationMode;
                    }


                    e.Graphics.DrawImage(Image, destRect, srcRect, GraphicsUnit.Pixel);
                    DrawLabel(e.Graphics);
                    // For these tools the overlay is cleared and rebuilt on every paint. Saved
                    // shapes of all four shape tools are drawn whichever of them is active, then
                    // the active tool's current shape. The overlay is drawn onto the screen last,
                    // so it lies over the boundaries the tools draw on e.Graphics.
                    if (this.PictureTool == PictureTool.RectangleSelect || pictureTool == PictureTool.Location || pictureTool == PictureTool.Move || pictureTool == PictureTool.EllipseSelect || pictureTool == PictureTool.PolygonSelection)
                    {
                        drawGraphics.Clear(Color.Transparent);
                        drawLocationToolSave(e);
                        drawRectangleToolSave(e);
                        drawEllipseToolSave(e);
                        drawPolygonSave(e);
                        if (this.PictureTool == PictureTool.RectangleSelect)
                        {
                            drawGraphics.FillRectangle(new SolidBrush(Color.FromArgb(60, Color.Cyan)), rectSelectTool.GetRectangle());
                            rectSelectTool.DrawBoundary(e.Graphics);
                        }
                        else if (this.PictureTool == PictureTool.Location)
                        {
                            drawGraphics.FillRectangle(new SolidBrush(Color.FromArgb(60, Color.Cyan)), locationTool.GetRectangle());
                            locationTool.DrawRect(e.Graphics);
                        }
                        else if (this.PictureTool == PictureTool.EllipseSelect)
                        {
                            drawGraphics.FillEllipse(new SolidBrush(Color.FromArgb(60, Color.Cyan)), ellipseTool.GetRectangle());
                            ellipseTool.DrawBoundary(e.Graphics);
                        }
                        else if (this.PictureTool == PictureTool.PolygonSelection)
                        {
                            Point[] points = this.polygonTool.GetPolygonPath();

                            if (points != null)
                            {
                                drawGraphics.FillPolygon(new SolidBrush(Color.FromArgb(60, Color.Cyan)), points);

                            }

                            polygonTool.DrawPolygon(e.Graphics);

                        }
                        // The flag is cleared only inside this branch, so after switching to
                        // another tool it stays set until an overlay tool paints.
                        if (isSetTool)
                        {
                            if (this.SelectTool != null)
                            {
                                SelectTool(this.PictureTool);
                            }
                            isSetTool = false;
                        }
                        e.Graphics.DrawImage(drawImg, destRect, srcRect, GraphicsUnit.Pixel);
                    }
                    else if (this.PictureTool == PictureTool.PolygonSelection)
                    {

                    }
                    else if (this.PictureTool == PictureTool.GridSelect)
                    {
                        // Grid selection draws straight on the screen graphics and does not use
                        // the overlay.
                        gridSelectTool.DrawGridLine(e.Graphics);
                        e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(60, Color.Cyan)), gridSelectTool.GetSelectRect());
                    }

                }

            }

            if (PicturePaint != null)
            {
                PicturePaint(sender, e);
            }
        }

        /// <summary>
        /// Draws each saved location as a red cross whose arms reach 10 image pixels from the
        /// point. When an entry in SelectRect has the same X and Y, it also draws a 20x20 square
        /// around the point. The left end of the horizontal arm and the square's corner are clamped
        /// at 0.
        /// </summary>
        private void drawLocationToolSave(PaintEventArgs e)
        {
            for (int i = 0; i < locationTool.GetSaveRect().Count; i++)
            {
                int a = 20;
                if (this.SelectRect.Count > 0)
                {
                    int tempi = -1;
                    Rectangle rect = locationTool.GetSaveRect()[i];
                    for (int j = 0; j < this.SelectRect.Count; j++)
                    {
                        if (rect.X == SelectRect[j].X)
                        {
                            if (rect.Y == SelectRect[j].Y)
                            {

                                tempi = i;
                            }
                        }
                    }
                    if (tempi >= 0)
                    {

                        Point p1 = new Point(Math.Max(rect.X - a / 2, 0), rect.Y);
                        Point p2 = new Point(rect.X + a / 2, rect.Y);
                        Point p3 = new Point(Math.Max(rect.X, 0), rect.Y - a / 2);
                        Point p4 = new Point(rect.X, rect.Y + a / 2);

                        Point point3 = new Point(Math.Max(rect.X - a / 2, 0), Math.Max(rect.Y - a / 2, 0));

                        drawGraphics.DrawLine(locationPen, p1, p2);
                        drawGraphics.DrawLine(locationPen, p3, p4);

                        drawGraphics.DrawRectangle(locationPen, point3.X, point3.Y, a, a);
                    }
                    else
                    {
                        Point p1 = new Point(Math.Max(rect.X - a / 2, 0), rect.Y);
                        Point p2 = new Point(rect.X + a / 2, rect.Y);
                        Point p3 = new Point(Math.Max(rect.X, 0), rect.Y - a / 2);
                        Point p4 = new Point(rect.X, rect.Y + a / 2);


                        drawGraphics.DrawLine(locationPen, p1, p2);
                        drawGraphics.DrawLine(locationPen, p3, p4);

                    }

                }
                else
                {
                    Point p1 = new Point(Math.Max(locationTool.GetSaveRect()[i].X - a / 2, 0), locationTool.GetSaveRect()[i].Y);
                    Point p2 = new Point(locationTool.GetSaveRect()[i].X + a / 2, locationTool.GetSaveRect()[i].Y);
                    Point p3 = new Point(Math.Max(locationTool.GetSaveRect()[i].X, 0), locationTool.GetSaveRect()[i].Y - a / 2);
                    Point p4 = new Point(locationTool.GetSaveRect()[i].X, locationTool.GetSaveRect()[i].Y + a / 2);

                    drawGraphics.DrawLine(locationPen, p1, p2);
                    drawGraphics.DrawLine(locationPen, p3, p4);


                }

            }
        }
        /// <summary>
        /// Fills each saved rectangle into the overlay: red at alpha 100 with a boundary on screen
        /// when SelectRect has an identical rectangle, otherwise cyan at alpha 60. When SelectRect
        /// is empty, all are cyan.
        /// </summary>
        private void drawRectangleToolSave(PaintEventArgs e)
        {
            for (int i = 0; i < rectSelectTool.GetSaveRect().Count; i++)
            {

                if (this.SelectRect.Count > 0)
                {
                    int tempi = -1;
                    Rectangle rect = rectSelectTool.GetSaveRect()[i];
                    for (int j = 0; j < this.SelectRect.Count; j++)
                    {
                        if (rect.X == SelectRect[j].X)
                        {
                            if (rect.Y == SelectRect[j].Y)
                            {
                                if (rect.Width == SelectRect[j].Width)
                                {
                                    if (rect.Height == SelectRect[j].Height)
                                    {
                                        tempi = i;
                                    }
                                }
                            }
                        }
                    }
                    if (tempi >= 0)
                    {

                        drawGraphics.FillRectangle(new SolidBrush(Color.FromArgb(100, Color.Red)), rectSelectTool.GetSaveRect()[i]);
                        rectSelectTool.DrawBoundary(e.Graphics, rectSelectTool.GetSaveRect()[tempi]);
                    }

                    else
                    {
                        drawGraphics.FillRectangle(new SolidBrush(Color.FromArgb(60, Color.Cyan)), rectSelectTool.GetSaveRect()[i]);
                    }
                }


                else
                {
                    drawGraphics.FillRectangle(new SolidBrush(Color.FromArgb(60, Color.Cyan)), rectSelectTool.GetSaveRect()[i]);
                }
            }
        }
        /// <summary>
        /// Same matching as for rectangles, but a selected ellipse is filled red at alpha 60.
        /// </summary>
        private void drawEllipseToolSave(PaintEventArgs e)
        {
            for (int i = 0; i < ellipseTool.GetSaveRect().Count; i++)
            {
                if (this.SelectRect.Count > 0)
                {
                    int tempi = -1;
                    Rectangle rect = ellipseTool.GetSaveRect()[i];
                    for (int j = 0; j < this.SelectRect.Count; j++)
                    {
                        if (rect.X == SelectRect[j].X)
                        {
                            if (rect.Y == SelectRect[j].Y)
                            {
                                if (rect.Width == SelectRect[j].Width)
                                {
                                    if (rect.Height == SelectRect[j].Height)
                                    {

                                        tempi = i;
                                    }
                                }
                            }
                        }
                    }
                    if (tempi >= 0)
                    {

                        drawGraphics.FillEllipse(new SolidBrush(Color.FromArgb(60, Color.Red)), ellipseTool.GetSaveRect()[i]);
                        ellipseTool.DrawBoundary(e.Graphics, ellipseTool.GetSaveRect()[tempi]);
                    }
                    else
                    {
                        drawGraphics.FillEllipse(new SolidBrush(Color.FromArgb(60, Color.Cyan)), ellipseTool.GetSaveRect()[i]);
                    }

                }
                else
                {

                    drawGraphics.FillEllipse(new SolidBrush(Color.FromArgb(60, Color.Cyan)), ellipseTool.GetSaveRect()[i]);
                }
            }
        }

        /// <summary>
        /// Matches a saved polygon by the X and Y of the point at Count - 2 in its path, so each
        /// path needs at least two points. A matched polygon is filled red and outlined on screen;
        /// the others are filled cyan.
        /// </summary>
        private void drawPolygonSave(PaintEventArgs e)
        {
            for (int i = 0; i < this.polygonTool.GetSavePath().Count; i++)
            {
                if (this.SelectRect.Count > 0)
                {
                    int tempi = -1;
                    Point lastPoint = this.polygonTool.GetSavePath()[i][this.polygonTool.GetSavePath()[i].Count - 2];
                    for (int j = 0; j < this.SelectRect.Count; j++)
                    {
                        if (lastPoint.X == SelectRect[j].X)
                        {
                            if (lastPoint.Y == SelectRect[j].Y)
                            {
                                tempi = i;
                            }
                        }
                    }
                    if (tempi >= 0)
                    {
                        Point[] points = this.polygonTool.GetSavePath()[tempi].ToArray();

                        if (points != null)
                        {
                            drawGraphics.FillPolygon(new SolidBrush(Color.FromArgb(60, Color.Red)), points);
                            polygonTool.DrawPolygon(e.Graphics, points);

                        }
                    }
                    else
                    {
                        Point[] points = this.polygonTool.GetSavePath()[i].ToArray();

                        if (points != null)
                        {
                            drawGraphics.FillPolygon(new SolidBrush(Color.FromArgb(60, Color.Cyan)), points);

                        }
                    }
                }
                else
                {
                    Point[] points = this.polygonTool.GetSavePath()[i].ToArray();

                    if (points != null)
                    {
                        drawGraphics.FillPolygon(new SolidBrush(Color.FromArgb(60, Color.Cyan)), points);

                    }
                }
            }
        }

        /// <summary>
        /// Fits the whole image in the viewport. It uses the width ratio unless that makes the
        /// image taller than the box, in which case it uses the height ratio. For example, a
        /// 434x278 box and an 868x278 image give 0.5 and 1; 0.5 * 278 = 139 fits, so zoom becomes
        /// 0.5. The zoom minimum of 0.1 limits how far very large images shrink. The scroll reset
        /// then shows the top-left corner.
        /// </summary>
        public void AdaptiveImageSize()
        {
            if (this.Image != null)
            {
                float viewWidth = this.PicWidth * 1f;
                float viewHeight = this.PicHeight * 1f;
                float scale1 = viewWidth / this.Image.Width;
                float scale2 = viewHeight / this.Image.Height;
                if (scale1 * this.Image.Height > this.PicHeight)
                {
                    this.Zoom = scale2;
                }
                else
                {
                    this.Zoom = scale1;
                }

                this.hScrollValue = 0;
                this.vScrollValue = 0;
            }
        }

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private PictureBox pictureBox1;
        private VScrollBar vScrollBar1;
        private HScrollBar hScrollBar1;
        private Panel panel2;

        /// <summary>
        /// Disposes only the components container and then the base control.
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
        /// panel1 fills the control and holds hScrollBar1 docked at the bottom, vScrollBar1 docked
        /// at the right and panel2 filling the rest. pictureBox1 fills panel2. Docking runs from
        /// the last added control to the first, so the horizontal bar takes the full 451 width and
        /// the vertical bar only the 278 left above it. The LargeChange of 50 is what SetScrollBar
        /// and MoveScrollBar use in their range formulas.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.vScrollBar1 = new VScrollBar();
            this.hScrollBar1 = new HScrollBar();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.vScrollBar1);
            this.panel1.Controls.Add(this.hScrollBar1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(451, 295);
            this.panel1.TabIndex = 45;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(434, 278);
            this.panel2.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Margin = new Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(434, 278);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.SizeChanged += new EventHandler(this.pictureBox1_SizeChanged);
            this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseClick += new MouseEventHandler(this.pictureBox1_MouseClick);
            this.pictureBox1.MouseDoubleClick += new MouseEventHandler(this.pictureBox1_MouseDoubleClick);
            this.pictureBox1.MouseDown += new MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseEnter += new EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox1.MouseLeave += new EventHandler(this.pictureBox1_MouseLeave);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = DockStyle.Right;
            this.vScrollBar1.LargeChange = 50;
            this.vScrollBar1.Location = new Point(434, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new Size(17, 278);
            this.vScrollBar1.SmallChange = 10;
            this.vScrollBar1.TabIndex = 2;
            this.vScrollBar1.Scroll += new ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = DockStyle.Bottom;
            this.hScrollBar1.LargeChange = 50;
            this.hScrollBar1.Location = new Point(0, 278);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new Size(451, 17);
            this.hScrollBar1.SmallChange = 10;
            this.hScrollBar1.TabIndex = 3;
            this.hScrollBar1.Scroll += new ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // UserControlPicture
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Margin = new Padding(4);
            this.Name = "UserControlPicture";
            this.Size = new Size(451, 295);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
