/*
 * Lets the user place a one-pixel marker on the zoomed, scrolled picture and keeps a list of saved
 * marker positions. Mouse down and drag turn the pointer position from control coordinates into
 * image coordinates, store it in X and Y, and ask controlPicture to redraw. DrawRect maps X and Y
 * back to control coordinates to draw the red box and crosshair. SaveRect, GetSaveRect and
 * DeleteSaveRect share the parallel lists XList and YList, which hold one image-space position per
 * saved marker at the same index.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ImageSpec
{
    /// <summary>
    /// 定位工具
    /// </summary>
    public class LocationTool : BaseTools
    {
        /// <summary>
        /// Saved X positions; index i pairs with YList[i], so the two lists must always change
        /// together.
        /// </summary>
        public List<int> XList = new List<int>();
        public List<int> YList = new List<int>();

        protected Pen dashRedPen = new Pen(Color.Red);

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="controlPicture">显示</param>
        public LocationTool(UserControlPicture controlPicture) : base(controlPicture)
        {
            toolType = PictureTool.Location;
            // With a one-pixel marker, Width / 2 and Height / 2 are zero in integer division, so X
            // and Y are exactly the pixel under the pointer.
            Width = Height = 1;
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Events that reach this tool while another picture tool is active are ignored; only
            // mouse up runs regardless of the tool.
            if (controlPicture.PictureTool == PictureTool.Location)
            {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    mouseDown = true;
                    // Adds the scroll offset to get a position in the full zoomed image, then
                    // divides by Zoom; e.g. pointer X 150, scroll 50 and Zoom 2 give (150 + 50) /
                    // 2 = 100.
                    X = (int)((e.Location.X + controlPicture.hScrollValue) / controlPicture.Zoom) - Width / 2;
                    Y = (int)((e.Location.Y + controlPicture.vScrollValue) / controlPicture.Zoom) - Height / 2;
                }
                // Redraws for any button, so a right click while this tool is active still
                // refreshes.
                controlPicture.RefreshImage();
            }
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (controlPicture.PictureTool == PictureTool.Location)
            {
                // Only a drag that began with a left press in OnMouseDown moves the marker.
                if (mouseDown)
                {
                    X = (int)((e.Location.X + controlPicture.hScrollValue) / controlPicture.Zoom) - Width / 2;
                    Y = (int)((e.Location.Y + controlPicture.vScrollValue) / controlPicture.Zoom) - Height / 2;
                    controlPicture.RefreshImage();
                }
            }
        }

        /// <summary>
        /// 鼠标按起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Clears the drag state even when another tool is active, so a release after a tool
            // switch cannot leave dragging on.
            mouseDown = false;
        }


        /// <summary>
        /// 获取选中的点集
        /// </summary>
        /// <returns></returns>
        public PointF[] GetSelectPoints()
        {
            // Builds a path around the current marker in image coordinates and passes it, with a
            // Graphics for the picture box, to the base-class overload; the Graphics is released
            // before returning, and a null result from that overload gives null.
            GraphicsPath gp = new GraphicsPath();
            gp.Reset();
            gp.AddRectangle(new RectangleF(X, Y, Width, Height));
            var g = controlPicture.pictureBox.CreateGraphics();
            var ps = GetSelectPoints(g, gp);
            g.Dispose();

            return ps?.ToArray();
        }

        /// <summary>
        /// 获取选中区域的点集
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public override PointF[] GetSelectPoints(Rectangle rect)
        {
            return GetSelectPoints(rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// 获取选中区域的点集
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public PointF[] GetSelectPoints(int x, int y, int width, int height)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.Reset();
            gp.AddRectangle(new RectangleF(x, y, width, height));
            var g = controlPicture.pictureBox.CreateGraphics();
            var ps = GetSelectPoints(g, gp);
            g.Dispose();

            return ps?.ToArray();
        }

        /// <summary>
        /// 绘制区域
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rectangle"></param>
        public void DrawBoundary(Graphics g, Rectangle rectangle)
        {
            float zoom = controlPicture.Zoom;
            // Inverse of the mapping in OnMouseDown: multiply by Zoom, then subtract the scroll
            // offset.
            float rectanglePX = rectangle.X * zoom - controlPicture.hScrollValue;
            float rectanglePY = rectangle.Y * zoom - controlPicture.vScrollValue;

            // The same rectangle is stroked twice, white first and dashPen on top, so the second
            // stroke covers the first where they overlap.
            g.DrawRectangle(whitePen, rectanglePX, rectanglePY, rectangle.Width * zoom, rectangle.Height * zoom);
            g.DrawRectangle(dashPen, rectanglePX, rectanglePY, rectangle.Width * zoom, rectangle.Height * zoom);
        }


        /// <summary>
        /// 绘制正方形
        /// </summary>
        /// <param name="g"></param>
        public void DrawRect(Graphics g)
        {
            float zoom = controlPicture.Zoom;
            // With Width 1 this is X * zoom - hScrollValue, the left edge of the marker's zoomed
            // cell.
            float rectanglePX = ((X + Width / 2) * zoom) - controlPicture.hScrollValue;
            float rectanglePY = ((Y + Height / 2) * zoom) - controlPicture.vScrollValue;
            float rectPXM = zoom * (2 * Width + 1) / 2;//加0.5是为了向上取整
            float rectPYM = zoom * (2 * Height + 1) / 2; ;
            g.DrawRectangle(dashRedPen, X * zoom - controlPicture.hScrollValue, Y * zoom - controlPicture.vScrollValue, Width * zoom, Height * zoom);//绘制定位矩形

            // Adds half a zoomed pixel so the crosshair runs through the middle of the cell; e.g.
            // X 100, Zoom 2 and scroll 50 give 150 + 1 = 151.
            float x = rectanglePX + zoom / 2;
            float y = rectanglePY + zoom / 2;
            // The crosshair lines span the whole control, not only the image.
            g.DrawLine(dashRedPen, x, 0, x, controlPicture.Height);//绘制十字架
            g.DrawLine(dashRedPen, 0, y, controlPicture.Width, y);//绘制十字架
        }

        /// <summary>
        /// 保存定位矩形
        /// </summary>
        public void SaveRect()
        {
            // The same position can be saved more than once.
            XList.Add(X);
            YList.Add(Y);
        }

        /// <summary>
        /// 清除定位矩形
        /// </summary>
        public void ClearRect()
        {
            XList.Clear();
            YList.Clear();
        }

        /// <summary>
        /// 获取保存的定位区域
        /// </summary>
        /// <returns></returns>
        public List<Rectangle> GetSaveRect()
        {
            List<Rectangle> RectList = new List<Rectangle>();
            // Gives an empty list when nothing is saved or the two lists differ in length.
            if (XList.Count > 0 && YList.Count > 0 && (XList.Count == YList.Count))
            {
                for (int i = 0; i < XList.Count; i++)
                {
                    // Saved markers come back as zero-sized rectangles located at the saved point.
                    RectList.Add(new Rectangle  (XList[i], YList[i], 0, 0));
                }
            }
            return RectList;
        }

        /// <summary>
        /// 删除定位点
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void DeleteSaveRect(int x, int y,int w,int h)
        {
            if (XList.Count > 0 && YList.Count > 0 && (XList.Count == YList.Count))
            {
                for (int i = 0; i < XList.Count; i++)
                {
                    // Matches on x and y only and removes just the first match, so a position
                    // saved twice needs two calls.
                    if (XList[i] == x && YList[i] == y)
                    {
                        XList.RemoveAt(i);
                        YList.RemoveAt(i);
                        break;
                    }
                }
            }
        }
    }
}
