/*
 * Magic-wand selection tool: a press or drag stores a seed pixel, and DrawBoundary grows a region
 * from that seed over the image's Lab colour data and outlines it. A neighbouring pixel joins the
 * region when its squared Lab distance from the seed colour is below the squared tolerance. The
 * region is therefore every pixel reachable from the seed through such pixels. Outline segments
 * are drawn while the region grows, on each cell edge where a region pixel meets an unvisited
 * pixel that fails the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ImageSpec;

namespace ImageSpec
{
    public class MagicWandTool : BaseTools
    {
        /// <summary>
        /// Colour tolerance in Lab units; DrawBoundary squares it before comparing.
        /// </summary>
        public float magicWandTol = 0f; //魔术棒容差值
        public MagicWandTool(UserControlPicture controlPicture)
            : base(controlPicture)
        {
            toolType = PictureTool.MagicWand;
        }
        /// <summary>
        /// Sets seed and tolerance directly and repaints; the overload below changes only the
        /// tolerance and keeps the last seed.
        /// </summary>
        public void MagicWandPoint(int x, int y, float tol)
        {
            this.X = x;
            this.Y = y;
            this.magicWandTol = tol;
            this.controlPicture.RefreshImage();
        }
        public void MagicWandPoint(float tol)
        {
            this.magicWandTol = tol;
            this.controlPicture.RefreshImage();
        }

        /// <summary>
        /// A press, and any move while the button is held, both move the seed and repaint.
        /// </summary>
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (controlPicture.PictureTool == PictureTool.MagicWand)
            {
                mouseDown = true;
                SetPosition(e.Location);

                controlPicture.RefreshImage();
            }
        }
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (controlPicture.PictureTool == PictureTool.MagicWand)
            {
                if (mouseDown == true)
                {
                    SetPosition(e.Location);
                    controlPicture.RefreshImage();
                }
            }
        }
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Release ends the drag whichever tool is active.
            mouseDown = false;
        }
        public override void OnMouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// pos is an image pixel. A position outside the image, a missing image or missing Lab data
        /// draws nothing, and so does a seed for which (pos.Y / singleHeight)·width + pos.X is not
        /// below TestDataDiv.Count.
        /// </summary>
        public void DrawBoundary(Graphics g, Point pos,float threshould)
        {
            float cellSize = controlPicture.Zoom;
            float orgScrollX = controlPicture.hScrollValue;
            float orgScrollY = controlPicture.vScrollValue;
            MeasureData measureData = controlPicture.measureData;
            System.Drawing.Image img = controlPicture.Image;
            if (img == null || measureData?.labDataArray == null) return;

            // Three floats per pixel (L, a, b), with rows stored one after another at width·3
            // floats per row: pixel (4, 2) in a 10-pixel-wide image starts at 4·3 + 2·30 = 72. The
            // 0 * width * 3 term in the indexes below adds nothing.
            float[] labDataArray = measureData.labDataArray;
            int width = img.Width;
            int height = img.Height;
            if (pos.X < 0 || pos.X >= width || pos.Y < 0 || pos.Y >= height) return;
            int singleHeight = measureData.singleHeight;
            int pointIndex = (pos.Y / singleHeight) * width + pos.X;
            if (pointIndex >= measureData.TestDataDiv.Count) return;

            // vis marks pixels that are already in the region or waiting on the stack, so each
            // pixel is pushed at most once.
            int[] vis = new int[width * height];
            // Comparing squared values avoids a square root. Tolerance 5 gives 25, and a neighbour
            // with ΔL 3, Δa 4, Δb 0 has distance 25, which is not below it, so that neighbour
            // becomes boundary.
            float threshold = threshould * threshould;
            //队列用于存放遍历到得的点
            Stack<Point> queue = new Stack<Point>(width * height);

            int row_offset = width * 3;
            // The seed colour stays fixed for the whole fill; every neighbour is compared with it,
            // not with the pixel it was reached from.
            float LThreshold = labDataArray[pos.X * 3 + 0 * width * 3 + pos.Y * row_offset + 0];
            float aThreshold = labDataArray[pos.X * 3 + 0 * width * 3 + pos.Y * row_offset + 1];
            float bThreshold = labDataArray[pos.X * 3 + 0 * width * 3 + pos.Y * row_offset + 2];

            queue.Push(new Point(pos.X, pos.Y));
            //从图片点击的坐标开始遍历
            while (queue.Count > 0)
            {
                Point curPointF = queue.Pop();
                // Screen position of the current pixel's top-left corner, used for its four edge
                // segments.
                float actX = curPointF.X * cellSize - orgScrollX;
                float actY = curPointF.Y * cellSize - orgScrollY;


                // Marks the popped pixel; for the seed this is the first mark, since the others
                // were marked when pushed.
                vis[curPointF.X + curPointF.Y * width] = 1;
                // Left neighbour: it joins the region if close enough, otherwise the current
                // pixel's left edge is drawn. A rejected pixel is not marked, so it is tested
                // again from every other region pixel beside it, and the shared edge is drawn each
                // time; the image border itself is never drawn.
                if (curPointF.X > 0 && vis[(curPointF.X - 1) + curPointF.Y * width] != 1)
                {
                    float energy = (LThreshold - labDataArray[3 * (curPointF.X - 1) + 0 * width * 3 + curPointF.Y * row_offset + 0])
                                    * (LThreshold - labDataArray[3 * (curPointF.X - 1) + 0 * width * 3 + curPointF.Y * row_offset + 0])
                                    + (aThreshold - labDataArray[3 * (curPointF.X - 1) + 0 * width * 3 + curPointF.Y * row_offset + 1])
                                    * (aThreshold - labDataArray[3 * (curPointF.X - 1) + 0 * width * 3 + curPointF.Y * row_offset + 1])
                                    + (bThreshold - labDataArray[3 * (curPointF.X - 1) + 0 * width * 3 + curPointF.Y * row_offset + 2])
                                    * (bThreshold - labDataArray[3 * (curPointF.X - 1) + 0 * width * 3 + curPointF.Y * row_offset + 2]);
                    if (energy < threshold)
                    {
                        queue.Push(new Point(curPointF.X - 1, curPointF.Y)); vis[(curPointF.X - 1) + curPointF.Y * width] = 1;
                    }
                    else
                    {
                        g.DrawLine(whitePen, actX, actY, actX, actY + cellSize);
                        g.DrawLine(dashPen, actX, actY, actX, actY + cellSize);
                    }
                }
                // Right neighbour with the same test; a failure draws the edge at actX + cellSize.
                if (curPointF.X < width - 1 && vis[(curPointF.X + 1) + curPointF.Y * width] != 1)
                {
                    float energy = (LThreshold - labDataArray[3 * (curPointF.X + 1) + 0 * width * 3 + curPointF.Y * row_offset + 0])
                                    * (LThreshold - labDataArray[3 * (curPointF.X + 1) + 0 * width * 3 + curPointF.Y * row_offset + 0])
                                    + (aThreshold - labDataArray[3 * (curPointF.X + 1) + 0 * width * 3 + curPointF.Y * row_offset + 1])
                                    * (aThreshold - labDataArray[3 * (curPointF.X + 1) + 0 * width * 3 + curPointF.Y * row_offset + 1])
                                    + (bThreshold - labDataArray[3 * (curPointF.X + 1) + 0 * width * 3 + curPointF.Y * row_offset + 2])
                                    * (bThreshold - labDataArray[3 * (curPointF.X + 1) + 0 * width * 3 + curPointF.Y * row_offset + 2]);
                    if (energy < threshold)
                    {
                        queue.Push(new Point(curPointF.X + 1, curPointF.Y)); vis[(curPointF.X + 1) + curPointF.Y * width] = 1;
                    }
                    else
                    {
                        g.DrawLine(whitePen, actX + cellSize, actY, actX + cellSize, actY + cellSize);
                        g.DrawLine(dashPen, actX + cellSize, actY, actX + cellSize, actY + cellSize);
                    }
                }
                // Upper neighbour; a failure draws the top edge.
                if (curPointF.Y > 0 && vis[curPointF.X + (curPointF.Y - 1) * width] != 1)
                {
                    float energy = (LThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y - 1) * row_offset + 0])
                                    * (LThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y - 1) * row_offset + 0])
                                    + (aThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y - 1) * row_offset + 1])
                                    * (aThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y - 1) * row_offset + 1])
                                    + (bThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y - 1) * row_offset + 2])
                                    * (bThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y - 1) * row_offset + 2]);
                    if (energy < threshold)
                    {
                        queue.Push(new Point(curPointF.X, curPointF.Y - 1)); vis[curPointF.X + (curPointF.Y - 1) * width] = 1;
                    }
                    else
                    {
                        g.DrawLine(whitePen, actX, actY, actX + cellSize, actY);
                        g.DrawLine(dashPen, actX, actY, actX + cellSize, actY);
                    }
                }
                // Lower neighbour; a failure draws the bottom edge at actY + cellSize.
                if (curPointF.Y < height - 1 && vis[curPointF.X + (curPointF.Y + 1) * width] != 1)
                {
                    float energy = (LThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y + 1) * row_offset + 0])
                                    * (LThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y + 1) * row_offset + 0])
                                    + (aThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y + 1) * row_offset + 1])
                                    * (aThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y + 1) * row_offset + 1])
                                    + (bThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y + 1) * row_offset + 2])
                                    * (bThreshold - labDataArray[3 * curPointF.X + 0 * width * 3 + (curPointF.Y + 1) * row_offset + 2]);

                    if (energy < threshold)
                    {
                        queue.Push(new Point(curPointF.X, curPointF.Y + 1)); vis[curPointF.X + (curPointF.Y + 1) * width] = 1;
                    }
                    else
                    {
                        g.DrawLine(whitePen, actX, actY + cellSize, actX + cellSize, actY + cellSize);
                        g.DrawLine(dashPen, actX, actY + cellSize, actX + cellSize, actY + cellSize);
                    }
                }
            }
            queue.Clear();
        }
    }
}
