/*
 * A move tool that marks itself as PictureTool.Move with a 1 by 1 size. It turns a rectangle into
 * its selection points by building a rectangle path and passing it, with a Graphics from the
 * picture box, to the inherited GetSelectPoints(Graphics, GraphicsPath).
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ImageSpec.DrawTools
{
    public class MoveTool : BaseTools
    {
        public MoveTool(UserControlPicture controlPicture) : base(controlPicture)
        {
            toolType = PictureTool.Move;
            Width = Height = 1;
        }


        /// <summary>
        /// 选择区域4个顶点
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public override PointF[] GetSelectPoints(Rectangle rect)
        {
            // Forwards the rectangle's position and size to the integer overload.
            return GetSelectPoints(rect.X, rect.Y, rect.Width, rect.Height);

        }

        /// <summary>
        /// 选择区域4个顶点
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public PointF[] GetSelectPoints(int x, int y, int width, int height)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.Reset();
            graphicsPath.AddRectangle(new RectangleF(x, y, width, height));
            // The Graphics is created from the picture box for this single call and is disposed
            // right after the points are obtained.
            Graphics g = controlPicture.pictureBox.CreateGraphics();
            List<PointF> pointFs = GetSelectPoints(g, graphicsPath);
            g.Dispose();
            // If the inherited call returns null, null is returned instead of an empty array, so
            // callers must check for it.
            return pointFs?.ToArray();
        }
    }
}
