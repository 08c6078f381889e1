/*
 * Ellipse selection tool: it tracks an ellipse's bounding box in image pixels, through mouse drags
 * or direct calls, draws that outline at the current zoom and scroll, turns it into the pixel
 * points it covers, and keeps a list of saved ellipses. The mouse handlers act only while the
 * picture control's tool is EllipseSelect. A left press starts a drag. In free mode the press
 * position is kept as an anchor and paired with each later position, while in fixed-size mode a
 * box of unchanged size is moved so it stays centred on the cursor. Saved ellipses live in four
 * parallel lists that SaveRect, GetSaveRect and DeleteSaveRect keep index-aligned.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ImageSpec;
using System.Collections.Generic;

namespace ImageSpec
{
    public class EllipseTool : BaseTools
    {
        /// <summary>
        /// Drag anchor returned by SetPosition on a left press in free mode; it is reset to
        /// Point.Empty on release.
        /// </summary>
        Point startPoint;
        /// <summary>
        /// XList, YList, WList and HList are parallel: saved ellipse number i is the box (XList[i],
        /// YList[i], WList[i], HList[i]), so every add or remove must touch all four at the same
        /// index.
        /// </summary>
        public List<int> XList = new List<int>();
        public List<int> YList = new List<int>();
        public List<int> WList = new List<int>();
        public List<int> HList = new List<int>();
        public EllipseTool(UserControlPicture controlPicture)
            : base(controlPicture)
        {
            toolType = PictureTool.EllipseSelect;
        }
        /// <summary>
        /// Sets the selection box directly, without mouse input, and repaints so the new outline
        /// shows.
        /// </summary>
        public void EllipseSelect(int x, int y, int width, int height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
            this.controlPicture.RefreshImage();
        }
        /// <summary>
        /// Bounding box of two corner points, counted inclusively: a=(5,3) and b=(2,7) give left 2,
        /// top 3, width 4, height 5, and two equal points give a 1×1 box.
        /// </summary>
        public static Rectangle PointsToRectangle(Point a, Point b)
        {
            int left = Math.Min(a.X, b.X);
            int top = Math.Min(a.Y, b.Y);
            int width = Math.Abs(a.X - b.X) + 1;
            int height = Math.Abs(a.Y - b.Y) + 1;
            return new Rectangle(left, top, width, height);
        }
        /// <summary>
        /// A left press starts a drag; any other button still triggers the repaint below but leaves
        /// the drag state unchanged.
        /// </summary>
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (controlPicture.pictureTool != PictureTool.EllipseSelect) return;
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                mouseDown = true;
                if (!fixedSize)
                {
                    // Free mode: the press position becomes the anchor that OnMouseMove pairs with
                    // the cursor.
                    startPoint = SetPosition(e.Location);
                }
                else
                {
                    // Fixed-size mode: shifts the cursor up and left by half the zoomed box, in
                    // screen pixels, so the box is centred on it; Width 40 at Zoom 2 moves it 40
                    // pixels left.
                    SetPosition(new Point(e.Location.X - (int)(Width * controlPicture.Zoom / 2f), e.Location.Y - (int)(Height * controlPicture.Zoom / 2f)));
                }
            }
            controlPicture.RefreshImage();


        }
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (controlPicture.pictureTool != PictureTool.EllipseSelect) return;
            if (mouseDown)
            {
                if(!fixedSize)
                {
                    // Free mode hands both ends to MouseSelect and returns here, so the
                    // RefreshImage call below runs only in fixed-size mode.
                    MouseSelect(startPoint, GetPosition(e.Location));
                    return;
                }
                Point p = new Point(e.Location.X - (int)(Width * controlPicture.Zoom / 2f), e.Location.Y - (int)(Height * controlPicture.Zoom / 2f));
                SetPosition(p);
                controlPicture.RefreshImage();
            }
        }
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (controlPicture.pictureTool != PictureTool.EllipseSelect) return;
            if (mouseDown==true)
            {
                // Clearing the anchor and the flag ends the drag; moves after this are ignored
                // until the next left press.
                startPoint = Point.Empty;
                mouseDown = false;
            }
        }
        public override void OnMouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Builds an ellipse path from the current box in image pixels and lets the base
        /// GetSelectPoints(Graphics, GraphicsPath) turn it into points. The Graphics is created
        /// only for that call and disposed right after, and a null list from the helper is passed
        /// on as null.
        /// </summary>
        public PointF[] GetSelectPoints()
        {
            GraphicsPath path = new GraphicsPath();
            path.Reset();
            path.AddEllipse(X, Y, Width, Height);
            Graphics gg = controlPicture.pictureBox.CreateGraphics();
            List<PointF> myPoints = GetSelectPoints(gg, path);
            gg.Dispose();
            return myPoints == null ? null : myPoints.ToArray();
        }


        /// <summary>
        /// Same as the parameterless overload, but for a given box instead of the tool's current
        /// one.
        /// </summary>
        public PointF[] GetSelectPoints(int x,int y,int width,int height)
        {
            GraphicsPath path = new GraphicsPath();
            path.Reset();
            path.AddEllipse(x, y, width, height);
            Graphics gg = controlPicture.pictureBox.CreateGraphics();
            List<PointF> myPoints = GetSelectPoints(gg, path);
            gg.Dispose();
            return myPoints == null ? null : myPoints.ToArray();
        }

        /// <summary>
        /// Maps the box from image pixels to screen by multiplying by Zoom and subtracting the
        /// scroll offsets; X 10 at Zoom 3 with hScroll 12 starts at 18. The outline is drawn twice
        /// over the same geometry, with whitePen first and dashPen on top.
        /// </summary>
        public void DrawBoundary(Graphics g)
        {
            float cellSize = controlPicture.Zoom;
            float actX = X * cellSize - controlPicture.hScrollValue;
            float actY = Y * cellSize - controlPicture.vScrollValue;
            g.DrawEllipse(this.whitePen, actX, actY, Width * cellSize, Height * cellSize);
            g.DrawEllipse(this.dashPen, actX, actY, Width * cellSize, Height * cellSize);
            
        }

        /// <summary>
        /// Same outline as DrawBoundary(Graphics), for a given box such as one returned by
        /// GetSaveRect.
        /// </summary>
        public void DrawBoundary(Graphics g, Rectangle rectangle)
        {
            float cellSize = controlPicture.Zoom;
            float actX = rectangle.X * cellSize - controlPicture.hScrollValue;
            float actY = rectangle.Y * cellSize - controlPicture.vScrollValue;
            g.DrawEllipse(this.whitePen, actX, actY, rectangle.Width * cellSize, rectangle.Height * cellSize);
            g.DrawEllipse(this.dashPen, actX, actY, rectangle.Width * cellSize, rectangle.Height * cellSize);
        }

        /// <summary>
        /// Midpoint ellipse scan centred on (x0, y0), with horizontal radius a and vertical radius
        /// b in cell units. Region one steps x while b²(x+1) &lt; a²(y−0.5), where the curve is
        /// flatter than 45°, and region two then steps y down to 0. Each visited (x, y) goes to
        /// FillEllipse in fill mode, which paints the columns at x0±x; for a=2 and b=1 the visits
        /// are (0,1), (1,1) and (2,0).
        /// </summary>
        public static void DrawEllipse(Graphics g, int a, int b, int x0, int y0, float CellSize)
        {
            
            //生成椭圆上点坐标（椭圆区域中心点坐标（x0，y0），长半径a，短半径 b ）
            int x, y;
            x = 0; y = b;
            float d1, d2;
            // Starting decision value for region one, from the curve evaluated at the midpoint (1,
            // b−0.5); a value ≤ 0 keeps y, and a positive value steps y down.
            d1 = b * b + a * a * (-b + 0.25f);
            while (b * b * (x + 1) < a * a * (y - 0.5))
            {
                FillEllipse(g, x0, y0, x, y, true, CellSize);
                if (d1 <= 0)
                    d1 += b * b * (2 * x + 3);
                else
                {
                    d1 += b * b * (2 * x + 3) + a * a * (-2 * y + 2);
                    y--;
                }
                x++;
            }
            // Region two decision value, taken at the midpoint (x+0.5, y−1) where region one
            // stopped.
            d2 = b * b * (x + 0.5f) * (x + 0.5f) + a * a * (y - 1) * (y - 1) - a * a * b * b;
            while (y >= 0)
            {
                FillEllipse(g, x0, y0, x, y, true, CellSize);
                if (d2 <= 0)
                {
                    d2 += b * b * (2 * x + 2) + a * a * (-2 * y + 3);
                    x++;
                }
                else
                    d2 += a * a * (-2 * y + 3);
                y--;
            }
        }

        /// <summary>
        /// With fill true, paints two vertical strips one cell wide at columns x0+x and x0−x,
        /// spanning rows y0−y to y0+y in semi-transparent blue; at y 0 the strips have zero height.
        /// With fill false, plots only the four mirrored cells (x0±x, y0±y) in black.
        /// </summary>
        public static void FillEllipse(Graphics g, int x0, int y0, int x, int y, bool fill, float CellSize)
        {
            if (fill)
            {
                //填充整个椭圆
                Color c = Color.FromArgb(50, Color.Blue);
                Brush brush = new SolidBrush(c);
                g.FillRectangle(brush, (x0 + x) * CellSize, (y0 - y) * CellSize, CellSize, CellSize * 2 * y);
                g.FillRectangle(brush, (x0 - x) * CellSize, (y0 - y) * CellSize, CellSize, CellSize * 2 * y);
                return;
            }

            //绘制椭圆的部分区域，并非整个椭圆
            g.FillEllipse(Brushes.Black, (x0 + x) * CellSize, (y0 + y) * CellSize, CellSize, CellSize);
            g.FillEllipse(Brushes.Black, (x0 + x) * CellSize, (y0 - y) * CellSize, CellSize, CellSize);
            g.FillEllipse(Brushes.Black, (x0 - x) * CellSize, (y0 + y) * CellSize, CellSize, CellSize);
            g.FillEllipse(Brushes.Black, (x0 - x) * CellSize, (y0 - y) * CellSize, CellSize, CellSize);
        }

        /// <summary>
        /// Appends the current box as one entry across all four lists.
        /// </summary>
        public void SaveRect()
        {
            this.XList.Add(this.X);
            this.YList.Add(this.Y);
            this.WList.Add(this.Width);
            this.HList.Add(this.Height);
        }

        public void ClearRect()
        {
            this.XList.Clear();
            this.YList.Clear();
            this.WList.Clear();
            this.HList.Clear();
        }

        /// <summary>
        /// Returns the saved boxes in insertion order; when any list is empty or their counts
        /// differ, the result is an empty list.
        /// </summary>
        public List<Rectangle> GetSaveRect()
        {
            List<Rectangle> list = new List<Rectangle>();
            if (this.XList.Count > 0 && this.YList.Count > 0 && this.WList.Count > 0 && this.HList.Count > 0
                && this.XList.Count == this.YList.Count && this.YList.Count == this.WList.Count && this.WList.Count == this.HList.Count)
            {
                for (int i = 0; i < this.XList.Count; i++)
                {
                    list.Add(new Rectangle(this.XList[i], this.YList[i], this.WList[i], this.HList[i]));
                }
                return list;
            }
            return list;
        }

        /// <summary>
        /// Removes only the first saved box that matches all four values exactly, from every list
        /// at the same index; when nothing matches, the lists are left unchanged.
        /// </summary>
        public void DeleteSaveRect(int x, int y, int w, int h)
        {
            if (this.XList.Count > 0 && this.YList.Count > 0 && this.WList.Count > 0 && this.HList.Count > 0
                && this.XList.Count == this.YList.Count && this.YList.Count == this.WList.Count && this.WList.Count == this.HList.Count)
            {
                for (int i = 0; i < this.XList.Count; i++)
                {
                    if (this.XList[i] == x && this.YList[i] == y && this.WList[i] == w && this.HList[i] == h)
                    {
                        this.XList.RemoveAt(i);
                        this.YList.RemoveAt(i);
                        this.WList.RemoveAt(i);
                        this.HList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Override that takes the box as a Rectangle and builds the ellipse path the same way as
        /// the other overloads.
        /// </summary>
        public override PointF[] GetSelectPoints(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            path.Reset();
            path.AddEllipse(rect.X, rect.Y, rect.Width, rect.Height);
            Graphics gg = controlPicture.pictureBox.CreateGraphics();
            List<PointF> myPoints = GetSelectPoints(gg, path);
            gg.Dispose();
            return myPoints == null ? null : myPoints.ToArray();
        }
    }
}
