/*
 * Base class for mouse-driven selection tools drawn over a picture control. The constructor wires
 * the picture box's mouse events to virtual handlers that derived tools override; those handlers
 * can map control coordinates to image coordinates with SetPosition or GetPosition and keep the
 * current selection in X, Y, Width and Height. MouseSelect turns two corner points into that
 * rectangle and asks the picture control to refresh. The static GetSelectPoints turns a path into
 * the whole-step points that lie inside it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ImageSpec
{
    public class BaseTools
    {
        public PictureTool toolType;

        protected Pen whitePen = new Pen(Color.White);

        protected Pen dashPen = new Pen(Color.Black);

        protected bool mouseDown = false;

        protected UserControlPicture controlPicture;

        public int X = 0;
        public int Y = 0;
        public int Width = 10;
        public int Height = 10;
        public bool fixedSize = false;

        /// <summary>
        /// Null-conditional, so this yields null when the parameterless constructor was used and no
        /// picture control is attached.
        /// </summary>
        protected PictureBox pictureBox => controlPicture?.pictureBox;

        /// <summary>
        /// Leaves controlPicture null and subscribes to no events, so MouseSelect, SetPosition and
        /// GetPosition throw NullReferenceException on an instance built this way.
        /// </summary>
        public BaseTools() { }
        public BaseTools(UserControlPicture controlPicture)
        {
            dashPen.DashStyle = DashStyle.Dash;
            dashPen.DashOffset = 4;
            this.controlPicture = controlPicture;
            // The handlers are the virtual methods below, so an override in a derived tool
            // receives the events without subscribing again.
            this.controlPicture.pictureBox.MouseDown += OnMouseDown;
            this.controlPicture.pictureBox.MouseMove += OnMouseMove;
            this.controlPicture.pictureBox.MouseUp += OnMouseUp;
            this.controlPicture.pictureBox.MouseClick += OnMouseClick;
        }

        public void MouseSelect(Point a, Point b)
        {
            X = Math.Min(a.X, b.X);
            Y = Math.Min(a.Y, b.Y);
            // The +1 makes both corners part of the rectangle: a=(5,8), b=(2,3) gives X=2, Y=3,
            // Width=4, Height=6.
            Width = Math.Abs(a.X - b.X) + 1;
            Height = Math.Abs(a.Y - b.Y) + 1;
            controlPicture.RefreshImage();
        }

        public Rectangle GetRectangle()
        {
            return new Rectangle(X, Y, Width, Height);
        }

        public virtual void OnMouseDown(object sender, MouseEventArgs e)
        { }
        public virtual void OnMouseMove(object sender, MouseEventArgs e)
        { }
        public virtual void OnMouseUp(object sender, MouseEventArgs e)
        { }

        public virtual void OnMouseClick(object sender, MouseEventArgs e)
        { }

        /// <summary>
        /// Adds the scroll offset, then divides by Zoom and truncates toward zero; with location
        /// (30,10), hScrollValue 10, vScrollValue 0 and Zoom 2 it stores and returns (20,5).
        /// </summary>
        public Point SetPosition(Point loacation)
        {
            X = (int)((loacation.X + controlPicture.hScrollValue) / controlPicture.Zoom);
            Y = (int)((loacation.Y + controlPicture.vScrollValue) / controlPicture.Zoom);
            return new Point(X, Y);
        }

        /// <summary>
        /// Same conversion as SetPosition, but X and Y are left unchanged.
        /// </summary>
        public Point GetPosition(Point loacation)
        {
            int locationX = (int)((loacation.X + controlPicture.hScrollValue) / controlPicture.Zoom);
            int locationY = (int)((loacation.Y + controlPicture.vScrollValue) / controlPicture.Zoom);
            return new Point(locationX, locationY);
        }

        /// <summary>
        /// Fills a region with the path, then scans its bounding box one unit at a time, row by row
        /// from the top-left corner, and keeps each point the region contains; the work grows with
        /// the box's area, and the result is null when both bound coordinates are negative.
        /// </summary>
        public static List<PointF> GetSelectPoints(Graphics g, GraphicsPath graphicsPath)
        {
            Region region = new Region();
            region.MakeEmpty();
            region.Union(graphicsPath);
            RectangleF regionRectangle = region.GetBounds(g);
            if (regionRectangle.X < 0 && regionRectangle.Y < 0) return null;
            List<PointF> selectPoints = new List<PointF>();//保存最终选取的点
            PointF pointStart = new PointF(regionRectangle.X, regionRectangle.Y);
            for (int i = 0; i < regionRectangle.Height; i++)
            {
                pointStart.Y = regionRectangle.Y + i;
                for (int j = 0; j < regionRectangle.Width; j++)
                {
                    pointStart.X = regionRectangle.X + j;//行走列走
                    if (region.IsVisible(pointStart))//点是否在区域内
                        selectPoints.Add(pointStart);//添加
                }
            }
            return selectPoints;
        }

        /// <summary>
        /// The base version returns null; derived tools may override it.
        /// </summary>
        public virtual PointF[] GetSelectPoints(Rectangle rect)
        {
            return null;
        }
    }
}
