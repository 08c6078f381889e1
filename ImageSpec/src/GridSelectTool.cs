/*
 * Grid-cell selection tool: the image is split into cells of gridWidth × gridHeight, and the
 * pressed or dragged position picks the cell that contains it. The mouse handlers act only while
 * the picture control's tool is GridSelect; they store the position through SetPosition and then
 * repaint. DrawGridLine draws the cell lines at the current zoom and scroll. GetSelectRect gives
 * the chosen cell in screen coordinates, and GetSelectPoints lists every image pixel in it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ImageSpec;

namespace ImageSpec
{
    public class GridSelectTool : BaseTools
    {
        /// <summary>
        /// Cell size in image pixels, 20×20 unless changed.
        /// </summary>
        public int gridWidth = 20;
        public int gridHeight = 20;
        public GridSelectTool(UserControlPicture controlPicture)
            : base(controlPicture)
        {
            toolType = PictureTool.GridSelect;
        }
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (controlPicture.pictureTool != PictureTool.GridSelect) return;
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                SetPosition(e.Location);
                mouseDown = true;
                controlPicture.RefreshImage();
            }
        }
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (controlPicture.pictureTool != PictureTool.GridSelect) return;
            if (mouseDown)
            {
                SetPosition(e.Location);
                controlPicture.RefreshImage();
            }
        }
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (controlPicture.pictureTool != PictureTool.GridSelect) return;
            // Release stores the final position even when no press was seen, so a bare release
            // still moves the selection.
            mouseDown = false;
            SetPosition(e.Location);
            controlPicture.RefreshImage();
        }

        /// <summary>
        /// Draws lines only across the visible part, which is the smaller of the control and the
        /// zoomed image. The first line sits at the next cell edge after the scroll offset: Zoom 2
        /// with 20-pixel cells gives 40-pixel steps, and hScroll 100 puts the first line at
        /// 3·40−100 = 20. The do-while loops draw at least one line each way, even if it falls
        /// outside.
        /// </summary>
        public void DrawGridLine(Graphics g)
        {
            if(controlPicture.Image == null) return;
            float cellSize = controlPicture.Zoom;
            int actualWidth = Math.Min(controlPicture.pictureBox.Width, (int)(controlPicture.Image.Width * cellSize));
            int actualHeight = Math.Min(controlPicture.pictureBox.Height, (int)(controlPicture.Image.Height * cellSize));
            float actWidth = cellSize * gridWidth;
            float actHeight = cellSize * gridHeight;
            int number = (int)((controlPicture.hScrollValue) / actWidth);
            float actX = (number + 1) * actWidth - controlPicture.hScrollValue;
            do
            {
                g.DrawLine(whitePen, actX, 0, actX, actualHeight);
                g.DrawLine(dashPen, actX, 0, actX, actualHeight);
                actX += actWidth;
            } while (actX < actualWidth);

            number = (int)((controlPicture.vScrollValue) / actHeight);
            float actY = (number + 1) * actHeight - controlPicture.vScrollValue;
            do
            {
                g.DrawLine(whitePen, 0, actY, actualWidth, actY);
                g.DrawLine(dashPen, 0, actY, actualWidth, actY);
                actY += actHeight;
            } while (actY < actualHeight);
        }


        public RectangleF GetSelectRect()
        {
            // Integer division snaps X down to its cell's left edge (X 47 with 20-pixel cells
            // gives 40) before zoom and scroll are applied; C# division truncates toward zero, so
            // a negative X snaps to 0.
            float actX = X / gridWidth * gridWidth * controlPicture.Zoom - controlPicture.hScrollValue;
            float actY = Y / gridHeight * gridHeight * controlPicture.Zoom - controlPicture.vScrollValue;
            return new RectangleF(actX, actY, gridWidth * controlPicture.Zoom, gridHeight * controlPicture.Zoom);
        }

        /// <summary>
        /// Lists the cell's pixels row by row in image coordinates: gridWidth·gridHeight points,
        /// which is 400 for the default size.
        /// </summary>
        public PointF[] GetSelectPoints()
        {
            List<PointF> selectPoints = new List<PointF>();
            int fillX = X / gridWidth * gridWidth;
            int fillY = Y / gridHeight * gridHeight;
            for (int j = 0; j < gridHeight; j++)
            {
                for (int i = 0; i < gridWidth; i++)
                {
                    selectPoints.Add(new PointF(fillX + i, fillY + j));
                }
            }
            return selectPoints.ToArray();
        }
        /// <summary>
        /// Same as the parameterless overload, for a given position and cell size; the parameters
        /// hide the fields with the same names, and a zero cell size throws DivideByZeroException.
        /// </summary>
        public PointF[] GetSelectPoints(int X,int Y,int gridWidth, int gridHeight)
        {
            List<PointF> selectPoints = new List<PointF>();
            int fillX = X / gridWidth * gridWidth;
            int fillY = Y / gridHeight * gridHeight;
            for (int j = 0; j < gridHeight; j++)
            {
                for (int i = 0; i < gridWidth; i++)
                {
                    selectPoints.Add(new PointF(fillX + i, fillY + j));
                }
            }
            return selectPoints.ToArray();
        }
    }
}
