using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ImageSpec
{
    /// <summary>
    /// Rectangle selection tool, the rectangular twin of EllipseTool. X, Y, Width and Height are
    /// kept in image pixel coordinates and are scaled by Zoom and shifted by the scroll offsets
    /// only when drawing.
    /// </summary>
    public class RectSelectTool : BaseTools
    {
        Point startPoint;
        /// <summary>
        /// Saved rectangles, in the order they were saved.
        /// </summary>
        private List<Rectangle> saveRects = new List<Rectangle>();
        public RectSelectTool(UserControlPicture controlPicture)
            : base(controlPicture)
        {
            toolType = PictureTool.RectangleSelect;
        }
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (controlPicture.pictureTool != PictureTool.RectangleSelect) return;
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                mouseDown = true;
                // In free mode the press fixes one corner; in fixed-size mode the box is centred
                // on the cursor.
                if (!fixedSize)
                {
                    startPoint = SetPosition(e.Location);
                }
                else
                {
                    SetPosition(new Point(e.Location.X - (int)(Width * controlPicture.Zoom / 2f), e.Location.Y - (int)(Height * controlPicture.Zoom / 2f)));
                }
            }
            controlPicture.RefreshImage();
        }
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (controlPicture.pictureTool != PictureTool.RectangleSelect) return;
            if (mouseDown)
            {
                if (!fixedSize)
                {
                    // Free mode spans from the stored corner to the current point.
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
            if (controlPicture.pictureTool != PictureTool.RectangleSelect) return;
            if (mouseDown == true)
            {
                startPoint = Point.Empty;
                mouseDown = false;
            }
        }

        /// <summary>
        /// Returns the pixel points inside the current rectangle, row by row.
        /// </summary>
        public PointF[] GetSelectPoints()
        {
            return GetSelectPoints(X, Y, Width, Height);
        }

        public PointF[] GetSelectPoints(int x, int y, int width, int height)
        {
            PointF[] points = new PointF[width * height];
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    points[i * width + j] = new PointF(x + j, y + i);
                }
            }
            return points;
        }

        public override PointF[] GetSelectPoints(Rectangle rect)
        {
            return GetSelectPoints(rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// The outline is drawn twice, first in white and then with the dashed pen on top, so it
        /// stays visible on both dark and light images.
        /// </summary>
        public void DrawBoundary(Graphics g)
        {
            DrawBoundary(g, GetRectangle());
        }

        public void DrawBoundary(Graphics g, Rectangle rectangle)
        {
            float cellSize = controlPicture.Zoom;
            float actX = rectangle.X * cellSize - controlPicture.hScrollValue;
            float actY = rectangle.Y * cellSize - controlPicture.vScrollValue;
            g.DrawRectangle(this.whitePen, actX, actY, rectangle.Width * cellSize, rectangle.Height * cellSize);
            g.DrawRectangle(this.dashPen, actX, actY, rectangle.Width * cellSize, rectangle.Height * cellSize);
        }

        public void SaveRect()
        {
            saveRects.Add(GetRectangle());
        }

        public void ClearRect()
        {
            saveRects.Clear();
        }

        public List<Rectangle> GetSaveRect()
        {
            return new List<Rectangle>(saveRects);
        }

        /// <summary>
        /// Removes only the first saved rectangle that matches all four values exactly.
        /// </summary>
        public void DeleteSaveRect(int x, int y, int w, int h)
        {
            saveRects.Remove(new Rectangle(x, y, w, h));
        }
    }
}
