/*
 * Polygon selection tool driven by clicks and keys. Left clicks add vertices in image pixels, and
 * mouse moves update a rubber-band line from the last vertex. A right click or Enter closes the
 * polygon and raises PolygonSelected, while Escape takes back the last vertex. The closed polygon
 * stays in drawpaths, which holds at most one, until SavePath moves it into savePath. Outlines are
 * drawn cell by cell at the current zoom with alternating black and white cells, and selection
 * points come from a GraphicsPath passed to the base GetSelectPoints helper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ImageSpec;

namespace ImageSpec
{
    public class PolygonTool : BaseTools
    {
        /// <summary>
        /// True from the first vertex until the polygon is closed or every vertex has been taken
        /// back.
        /// </summary>
        bool isDrawing;
        /// <summary>
        /// Rebuilt from the given polygon by AddPolygonPath.
        /// </summary>
        Region region = new Region();
        /// <summary>
        /// startPos is the last placed vertex and continues is the cursor position; together they
        /// give the rubber-band segment, and Point.Empty marks either one as unset.
        /// </summary>
        Point startPos = Point.Empty;
        Point continues = Point.Empty;
        /// <summary>
        /// Invoked after a polygon is closed by a right click or Enter.
        /// </summary>
        public Action PolygonSelected;
        /// <summary>
        /// Closed polygon ready to draw or select; each method that adds to it clears it first, so
        /// it holds zero or one polygon.
        /// </summary>
        List<Point[]> drawpaths = new List<Point[]>();
        /// <summary>
        /// Polygons moved here by SavePath; one closed through AddCurrentPath ends with a copy of
        /// its first vertex.
        /// </summary>
        List<List<Point>> savePath = new List<List<Point>>();
        /// <summary>
        /// Vertices of the polygon being drawn, in click order, without a closing vertex yet.
        /// </summary>
        List<Point> currentPath = new List<Point>();
        Pen penWhite = new Pen(Brushes.White);

        public PolygonTool(UserControlPicture controlPicture)
            : base(controlPicture)
        {
            region.MakeEmpty();
            toolType = PictureTool.PolygonSelection;
            // Enter and Escape reach the tool through the picture box's key preview; the handler
            // checks the active tool itself.
            this.controlPicture.pictureBox.PreviewKeyDown += pictureBox1_PreviewKeyDown;
        }
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (controlPicture.PictureTool == PictureTool.PolygonSelection)
            {
                Point pos = GetPosition(e.Location);
                if (isDrawing)
                {
                    // The cursor is stored only while drawing, but every move repaints.
                    continues = pos;
                }
                controlPicture.RefreshImage();
            }
        }
        public override void OnMouseClick(object sender, MouseEventArgs e)
        {
            if (controlPicture.PictureTool == PictureTool.PolygonSelection)
            {
                if (e.Button == MouseButtons.Left)
                {
                    isDrawing = true;
                    // Starting or extending a polygon clears the previous closed one from view.
                    drawpaths.Clear();
                    Point p = SetPosition(e.Location);
                    startPos = p;
                    currentPath.Add(p);
                    controlPicture.RefreshImage();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    AddCurrentPath();
                    controlPicture.RefreshImage();
                    PolygonSelected?.Invoke();
                }
            }
        }
        /// <summary>
        /// Enter closes the polygon the same way a right click does, and Escape removes the last
        /// vertex; other keys are ignored.
        /// </summary>
        private void pictureBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    if (controlPicture.PictureTool == PictureTool.PolygonSelection)
                    {
                        AddCurrentPath();
                        controlPicture.RefreshImage();
                        PolygonSelected?.Invoke();
                    }
                    break;
                case Keys.Escape:
                    if (controlPicture.PictureTool == PictureTool.PolygonSelection)
                    {
                        ReduceOnePoint();
                        controlPicture.RefreshImage();
                    }
                    break;
            }
        }

        /// <summary>
        /// 清除绘制的多边形
        /// </summary>
        public void ClearPaths()
        {
            // Only the saved polygons are cleared; drawpaths and the polygon being drawn stay as
            // they are.
            savePath.Clear();
        }
        /// <summary>
        /// 后撤一个点
        /// </summary>
        public void ReduceOnePoint()
        {
            // Removes the last vertex and moves the rubber band's start to the new last one, so
            // [A, B, C] becomes [A, B] with startPos B. Removing the only vertex, or calling this
            // on an empty path, stops drawing.
            int last = currentPath.Count - 1;
            if (last >= 0)
            {
                currentPath.RemoveAt(last);
            }
            last = last - 1;
            if (last >= 0)
            {
                startPos = currentPath[last];
            }
            else
            {
                isDrawing = false;
            }
        }
        /// <summary>
        /// Replaces the shown polygon with the given points after clearing every saved polygon.
        /// With null or fewer than three points, the saved polygons are still cleared but nothing
        /// new is shown.
        /// </summary>
        public void AddPolygonPath(Point[] points)
        {
            ClearPaths();
            if (points == null || points.Length <= 2)
            {
                controlPicture.RefreshImage();
                return;
            }
            drawpaths.Clear();
            drawpaths.Add(points);
            region.MakeEmpty();
            GraphicsPath gplTemp = new GraphicsPath();
            gplTemp.Reset();
            foreach (Point[] path in drawpaths)
            {
                gplTemp.AddPolygon(path);
            }
            region.Union(gplTemp);
            controlPicture.RefreshImage();
        }

        /// <summary>
        /// Closes the polygon by repeating its first vertex and keeps it only if the result has
        /// more than two points. Two clicks A, B give [A, B, A], which is kept, while a single
        /// click gives [A, A], which is dropped. The drawing state is reset either way, but
        /// drawpaths is replaced only when the polygon is kept.
        /// </summary>
        public void AddCurrentPath()
        {
            if (currentPath.Count <= 0) return;
            currentPath.Add(currentPath.ElementAt(0));
            if (currentPath.Count > 2)
            {
                drawpaths.Clear();
                drawpaths.Add(currentPath.ToArray());
            }
            currentPath.Clear();
            startPos = Point.Empty;
            continues = Point.Empty;
            isDrawing = false;
        }
        /// <summary>
        /// The transform shifts by the scroll offsets while DrawLine applies the zoom itself, so
        /// vertices go from image pixels to screen pixels. The transform is reset to identity at
        /// the end so later drawing on g is not shifted.
        /// </summary>
        public void DrawPolygon(Graphics g)
        {
            float cellSize = controlPicture.Zoom;
            float orgScrollX = controlPicture.hScrollValue;
            float orgScrollY = controlPicture.vScrollValue;
            Matrix matrix = new Matrix();
            matrix.Translate(-orgScrollX, -orgScrollY);
            g.Transform = matrix;
            Pen whitePen = new Pen(Brushes.Black);
            foreach (Point[] points in drawpaths)
            {
                if (points.Length < 2)
                {
                    continue;
                }
                DrawLines(g, whitePen, points.ToArray(), cellSize);
            }
            if (isDrawing)
            {
                if (currentPath.Count >= 2)
                {
                    DrawLines(g, whitePen, currentPath.ToArray(), cellSize);
                }
                // Rubber band from the last vertex to the cursor; a cursor exactly at (0, 0)
                // counts as unset, and no band is drawn.
                if (!continues.Equals(Point.Empty))
                {
                    DrawLine(g, whitePen, startPos, continues, cellSize);
                }
            }
            matrix.Reset();
            g.Transform = matrix;
        }

        /// <summary>
        /// Draws a given point list with the same transform and cell drawing; a list with fewer
        /// than two points draws nothing.
        /// </summary>
        public void DrawPolygon(Graphics g, Point[] points)
        {
            float cellSize = controlPicture.Zoom;
            float orgScrollX = controlPicture.hScrollValue;
            float orgScrollY = controlPicture.vScrollValue;
            Matrix matrix = new Matrix();
            matrix.Translate(-orgScrollX, -orgScrollY);
            g.Transform = matrix;
            Pen whitePen = new Pen(Brushes.Black);

            if (points.Length >= 2)
            {
                DrawLines(g, whitePen, points, cellSize);
            }

            matrix.Reset();
            g.Transform = matrix;
        }

        public void DrawBounds(Graphics g)
        {
        }
        /// <summary>
        /// 获取当前已经绘制的多边形长宽及坐标
        /// </summary>
        /// <returns></returns>
        public Point[] GetPolygonPath()
        {
            // Returns null when nothing is closed; otherwise the last, and only, entry of
            // drawpaths.
            if (drawpaths.Count == 0)
                return null;
            return drawpaths.Last();
        }

        /// <summary>
        /// Selection points of the shown polygon; returns null when there is none or it has at most
        /// two points.
        /// </summary>
        public PointF[] GetSelectPoints()
        {
            Point[] path = GetPolygonPath();
            if (path == null || path.Length <= 2)
            {
                return null;
            }
            GraphicsPath gp = new GraphicsPath();
            gp.Reset();
            gp.AddPolygon(path);
            Graphics gg = controlPicture.pictureBox.CreateGraphics();
            List<PointF> myPoints = GetSelectPoints(gg, gp);
            gg.Dispose();
            return myPoints == null ? null : myPoints.ToArray();
        }

        /// <summary>
        /// Same as the parameterless overload, for a given vertex list.
        /// </summary>
        public PointF[] GetSelectPoints(Point[] pathPoints)
        {
            if (pathPoints == null || pathPoints.Length <= 2)
            {
                return null;
            }
            GraphicsPath gp = new GraphicsPath();
            gp.Reset();
            gp.AddPolygon(pathPoints);
            Graphics gg = controlPicture.pictureBox.CreateGraphics();
            List<PointF> myPoints = GetSelectPoints(gg, gp);
            gg.Dispose();
            return myPoints == null ? null : myPoints.ToArray();
        }
        /// <summary>
        /// Draws each consecutive pair; a closed path ends with its first vertex, so the closing
        /// edge is included.
        /// </summary>
        public void DrawLines(Graphics g, Pen pen, Point[] points, float cellSize)
        {
            if (points.Length < 2)
            {
                return;
            }
            for (int i = 0; i < points.Length - 1; i++)
            {
                DrawLine(g, pen, points[i], points[i + 1], cellSize);
            }
        }
        /// <summary>
        /// Bresenham line over cells with both ends included: it steps along the longer axis and
        /// moves along the other whenever the error term p is non-negative. From (0,0) to (4,2) it
        /// fills (0,0), (1,1), (2,1), (3,2) and (4,2). Even steps use pen's brush and odd steps
        /// penWhite's, giving alternating cells; equal dx and dy take the second branch.
        /// </summary>
        public void DrawLine(Graphics g, Pen pen, Point p1, Point p2, float cellSize)
        {
            int dx = Math.Abs(p2.X - p1.X);
            int dy = Math.Abs(p2.Y - p1.Y);
            int st_x = p2.X > p1.X ? 1 : -1;
            int st_y = p2.Y > p1.Y ? 1 : -1;
            int x = p1.X;
            int y = p1.Y;

            int p;
            if (dx > dy)
            {
                p = 2 * dy - dx; //p0=2dy-dx

                for (int i = 0; i <= dx; i++) //画dx个点
                {
                    if (i % 2 == 0)
                    {
                        g.FillRectangle(pen.Brush, x * cellSize, y * cellSize, cellSize, cellSize);
                    }
                    else
                    {
                        g.FillRectangle(penWhite.Brush, x * cellSize, y * cellSize, cellSize, cellSize);
                    }

                    if (p >= 0)//判断pk与0的大小
                    {
                        y += st_y; //画当前（x,y）点，把y加上st_y，下一个点变为(x+st_x,y+st_y)
                        p -= 2 * dx;
                    }
                    x += st_x;
                    p += 2 * dy;
                }
            }
            else
            {
                p = 2 * dx - dy;

                for (int i = 0; i <= dy; i++)
                {
                    if (i % 2 == 0)
                    {
                        g.FillRectangle(pen.Brush, x * cellSize, y * cellSize, cellSize, cellSize);
                    }
                    else
                    {
                        g.FillRectangle(penWhite.Brush, x * cellSize, y * cellSize, cellSize, cellSize);
                    }
                    if (p >= 0)
                    {
                        x += st_x;
                        p -= 2 * dy;
                    }
                    y += st_y;
                    p += 2 * dx;
                }
            }
        }


        /// <summary>
        /// 保存单次画图画出来的多边形
        /// </summary>
        public void SavePath()
        {
            // Copies the shown polygon into savePath and clears it from view; throws
            // ArgumentOutOfRangeException when no polygon is closed.
            savePath.Add(drawpaths[0].ToList());
            //clear 待绘制区域
            drawpaths.Clear();
        }

        /// <summary>
        /// Returns the internal list itself, so changes made by the caller affect the tool.
        /// </summary>
        public List<List<Point>> GetSavePath()
        {
            return savePath;
        }

        /// <summary>
        /// Removes the first saved polygon that has point among its vertices; any later matches
        /// stay.
        /// </summary>
        public void DeleteSavePoint(Point point)
        {
            for (int i = 0; i < savePath.Count; i++)
            {
                if (savePath[i].Contains(point))
                {
                    savePath.RemoveAt(i);
                    break;
                }
            }
        }


        /// <summary>
        /// Picks polygons whose second-to-last point matches rect.X and rect.Y; for a polygon
        /// closed by AddCurrentPath that point is the last clicked vertex. Width and height are
        /// ignored. All matching saved and shown polygons go into one path, which stays empty if
        /// none match.
        /// </summary>
        public override PointF[] GetSelectPoints(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            path.Reset();
            for (int i = 0; i < savePath.Count; i++)
            {
                Point point = savePath[i][savePath[i].Count - 2];
                if (point.X == rect.X && point.Y == rect.Y)
                {
                    path.AddPolygon(savePath[i].ToArray());
                }
            }
            for (int i = 0; i < drawpaths.Count; i++)
            {
                Point point = drawpaths[i][drawpaths[i].Length - 2];
                if (point.X == rect.X && point.Y == rect.Y)
                {
                    path.AddPolygon(drawpaths[i].ToArray());
                }
            }

            Graphics gg = controlPicture.pictureBox.CreateGraphics();
            List<PointF> myPoints = GetSelectPoints(gg, path);
            gg.Dispose();
            return myPoints == null ? null : myPoints.ToArray();
        }
    }
}
