/*
 * Builds data for a DevExpress tree of folders and runs a crop-rectangle tool on a picture
 * control, choosing mouse cursors as the pointer moves. ParseDir fills a flat list of ProjectItem
 * rows whose Id and ParentId match the key and parent fields that InitProjectTree sets on the
 * TreeList. CropTool keeps its rectangle in image coordinates: pointer positions are mapped with
 * (screen + scroll) / zoom, and edge hit-testing maps back with X * zoom - scroll. Hovering with
 * no button down sets dragMode and the cursor; the mouse-down and mouse-move handlers then act on
 * whatever mode hovering last left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList;

namespace ImageSpec
{
    /// <summary>
    /// One flat tree row; Id and ParentId link rows into a hierarchy through the TreeList key and
    /// parent fields.
    /// </summary>
    public class ProjectItem
    {
        public TreeNodeTypes NodeType { get; set; }
        public string NodeText { get; set; }
        public string ParentId { get; set; }
        public string Id { get; set; }
        public int ImageIndex { get; set; }

        /// <summary>
        /// Adds one Folder row per immediate subfolder of dataRootDir, without recursing. Each
        /// row's Id is the subfolder's full path and its ParentId is the root's full path, so all
        /// added rows are siblings. A missing directory adds nothing.
        /// </summary>
        public static void ParseDir(string dataRootDir, List<ProjectItem> ProjectItems)
        {
            
            // The new list is only local to this method, so the caller's list gets no rows when
            // null is passed.
            if (ProjectItems == null)
            {
                ProjectItems = new List<ProjectItem>();
            }

            if (!Directory.Exists(dataRootDir))
            {
                return;
            }

            ProjectItem item = null;
            DirectoryInfo dir = new DirectoryInfo(dataRootDir);

            // 文件夹节点
            foreach (DirectoryInfo folderDir in dir.GetDirectories())
            {
                item = new ProjectItem();

                item.Id = folderDir.FullName;
                item.ParentId = dir.FullName;
                item.NodeText = folderDir.Name;
                item.NodeType = TreeNodeTypes.Folder;
                // Folder rows use image index 0.
                item.ImageIndex = 0;
                ProjectItems.Add(item);
            }
        }

        /// <summary>
        /// Replaces all columns with one NodeText column and hides headers, indicator and grid
        /// lines, leaving a plain folder view. Expanding on double-click is turned off.
        /// </summary>
        public static void InitProjectTree(TreeList treeList1)
        {
            // 定义树状列
            var filterColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn()
            {
                Name = "NodeText",
                Caption = "NodeText",
                FieldName = "NodeText",
                VisibleIndex = 0,
                Visible = true,
                OptionsColumn =
                {
                    AllowMove = false,
                    AllowMoveToCustomizationForm = false,
                    AllowSort = false,
                    FixedWidth = false,
                    ShowInCustomizationForm = true,
                },
            };

            treeList1.Columns.Clear();
            treeList1.Columns.AddRange(
                new DevExpress.XtraTreeList.Columns.TreeListColumn[] { filterColumn });

            treeList1.OptionsView.ShowColumns = false;
            treeList1.OptionsView.ShowIndicator = false;
            treeList1.OptionsBehavior.AllowExpandOnDblClick = false;
            treeList1.OptionsView.ShowHorzLines = false;
            treeList1.OptionsView.ShowVertLines = false;
            treeList1.OptionsView.ShowIndentAsRowStyle = false;

            // 关联树状数据
            treeList1.KeyFieldName = "Id";
            // These names must match the ProjectItem properties so rows from ParseDir nest by Id
            // and ParentId.
            treeList1.ParentFieldName = "ParentId";
        }
    }

    /// <summary>
    /// Crop selection that can be drawn, moved as a whole or resized by its edges and corners.
    /// </summary>
    public class CropTool : BaseTools
    {
        /// <summary>
        /// Flag value: an edge hit ORs side flags together, so a corner carries two sides; center
        /// is set only when no edge is hit.
        /// </summary>
        public DragMode dragMode = DragMode.None;
        //这里比较关键的成员有一个叫dragMode的枚举类型 用于表示当前鼠标拖动区块的状态
        int offsetX;//鼠标和区块之间在x方向上的长度
        int offsetY;//鼠标和区块之间在y方向上的长度

        /// <summary>
        /// Marks this tool as the crop tool for the base class.
        /// </summary>
        public CropTool(UserControlPicture controlPicture) : base(controlPicture)
        {
            toolType = PictureTool.Crop;
        }
        /// <summary>
        /// Sets the rectangle directly in image coordinates and repaints.
        /// </summary>
        public void CropPoint(int x, int y, int w, int h)
        {
            X = x;
            Y = y;
            Width = w;
            Height = h;
            controlPicture.RefreshImage();
        }



        /// <summary>
        /// With no edge or interior under the pointer, a press starts a new selection through
        /// SetPosition. A press inside records where the pointer grabbed the rectangle.
        /// </summary>
        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            if (controlPicture.PictureTool == PictureTool.Crop)
            {
                if (dragMode == DragMode.None)
                {
                    SetPosition(e.Location);
                    controlPicture.RefreshImage();
                }
                else if (dragMode == DragMode.center)
                {
                    // Offset in image pixels: e.X=110, hScroll=90, Zoom=2 gives 100; with X=80 the
                    // offset is 20.
                    offsetX = (int)((e.X + controlPicture.hScrollValue) / controlPicture.Zoom) - X;
                    offsetY = (int)((e.Y + controlPicture.vScrollValue) / controlPicture.Zoom) - Y;
                }
            }
        }


        /// <summary>
        /// Without a button down this only hit-tests and changes the cursor. While dragging it acts
        /// on the mode fixed by the last hover.
        /// </summary>
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (controlPicture.pictureTool != PictureTool.Crop)
                return;
            if (mouseDown == false)
            {
                SetDragMode(e);
            }
            else
            {
                if (dragMode == DragMode.None)
                {
                    // 更新区块的位置
                    SetPosition(e.Location);
                    // 发送Refresh消息 重新绘制图片
                    controlPicture.RefreshImage();
                }
                else if (dragMode == DragMode.center)
                {
                    // Keeps the grab offset constant: with offset 20, e.X=130, hScroll=90 and
                    // Zoom=2 give (220/2)-20, so X is 90.
                    X = (int)((e.X + controlPicture.hScrollValue) / controlPicture.Zoom) - offsetX;
                    Y = (int)((e.Y + controlPicture.vScrollValue) / controlPicture.Zoom) - offsetY;
                    controlPicture.RefreshImage();
                }
                else
                {
                    int dragX = X;
                    int dragY = Y;
                    // Pointer position converted to image coordinates, the same space as X and Y.
                    int newX = (int)((e.X + controlPicture.hScrollValue) / controlPicture.Zoom);
                    int newY = (int)((e.Y + controlPicture.vScrollValue) / controlPicture.Zoom);
                    if ((dragMode & DragMode.Left) == DragMode.Left)
                    {
                        // Moves the left edge and keeps the right edge fixed: X=100, Width=50,
                        // newX=110 gives X=110, Width=40, so the right edge stays at 150.
                        X = newX;
                        Width -= newX - dragX;
                    }
                    else if ((dragMode & DragMode.Right) == DragMode.Right)
                    {
                        // The Width terms cancel, so the width becomes newX minus the left edge X.
                        Width = Width + (newX - dragX) - Width;
                    }
                    // Width is clamped at 0, while X still follows the pointer.
                    if (Width < 0)
                    {
                        Width = 0;
                    }
                    if ((dragMode & DragMode.Top) == DragMode.Top)
                    {
                        // Same as the left edge: the top moves and the bottom stays fixed.
                        Y = newY;
                        Height -= newY - dragY;
                    }
                    else if ((dragMode & DragMode.Bottom) == DragMode.Bottom)
                    {
                        // Height becomes newY minus the top edge Y.
                        Height = Height + (newY - dragY) - Height;
                    }
                    if (Height < 0)
                    {
                        Height = 0;
                    }
                    controlPicture.RefreshImage();
                }
            }
        }



        /// <summary>
        /// mouseDown is cleared only while the crop tool is active.
        /// </summary>
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (controlPicture.PictureTool == PictureTool.Crop)
                mouseDown = false;
        }

        public override void OnMouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 会根据鼠标移动确定当前拖动状态是在哪个区块
        /// </summary>
        /// <param name="e"></param>
        private void SetDragMode(MouseEventArgs e)
        {
            // The hit band is 5 screen pixels on each side of an edge, whatever the zoom.
            int sideLength = 5;
            float zoom = controlPicture.Zoom;
            float hScllValue = controlPicture.hScrollValue;
            float vScllValue = controlPicture.vScrollValue;
            // Inverse of the pointer mapping: X=50, Zoom=2, no scroll gives 100 on screen; a
            // pointer at 103 is within 5 and selects Left.
            float ImageX = X * zoom - hScllValue;
            float ImageY = Y * zoom - vScllValue;

            dragMode = DragMode.None;//这里给到的是一个基础值 往后的实际拖动状态都是在这个值的基础上叠加递加
            // 当前鼠标 在选区的 上方和下方，且 在选区的 左右
            if ((e.Y > ImageY - sideLength) && (e.Y < ImageY + Height * zoom + sideLength))
            {
                // Left is tested before Right, so on a rectangle narrower than the band the left
                // edge wins.
                if ((Math.Abs(ImageX - e.X) < sideLength))
                {
                    dragMode = dragMode | DragMode.Left;
                }
                else if (Math.Abs(ImageX + Width * zoom - e.X) < sideLength)
                {
                    dragMode = dragMode | DragMode.Right;
                }
            }
            // 当前鼠标 在选区的 左右，且 在选区的 上下
            if ((e.X > ImageX - sideLength) && (e.X < ImageX + Width * zoom + sideLength))
            {
                if (Math.Abs(ImageY - e.Y) < sideLength)
                {
                    dragMode = dragMode | DragMode.Top;
                }
                else if (Math.Abs(ImageY + Height * zoom - e.Y) < sideLength)
                {
                    dragMode = dragMode | DragMode.Bottom;
                }
            }

            // 鼠标在 选区 内部
            if ((dragMode == DragMode.None) && (e.X > ImageX) && (e.X < ImageX + Width * zoom) &&
                (e.Y > ImageY) && (e.Y < ImageY + Height * zoom))
                dragMode = DragMode.center;
            // The cursor follows every hover, so the user sees which drag the next press will
            // start.
            controlPicture.Cursor = CursorHelper.GetCursor(controlPicture.PictureTool, dragMode);
        }
    }


    /// <summary>
    /// 保存鼠标的指针样式
    /// </summary>
    class CursorHelper
    {

        /// <summary>
        /// These static cursors may be left unset; GetCursor falls back to the default arrow for
        /// any that are null.
        /// </summary>
        public static Cursor magicCursor;//魔术棒加载
        public static Cursor moveCursor;
        public static Cursor rectSelectCursor;
        public static Cursor shapeCursor;
        /// <summary>
        /// 根据绘图工具、和拖动状态来返回当前应该换上的鼠标指针
        /// </summary>
        /// <param name="PictureTool"></param>
        /// <param name="dragMode"></param>
        /// <returns></returns>
        public static Cursor GetCursor(PictureTool PictureTool, DragMode dragMode = DragMode.None)
        {
            Cursor currentCursor = Cursors.Default;

            //如果当前是移动工具 那么就使用移动样式
            //否则就是默认图标样式
            if (PictureTool == PictureTool.Move)
            {
                currentCursor = moveCursor == null ? Cursors.Default : moveCursor;
            }
            //如果当前鼠标样式是魔术棒是  那么就使用魔术棒样式
            //否则就是默认图标样式
            else if (PictureTool == PictureTool.MagicWand)
            {
                currentCursor = magicCursor == null ? Cursors.Default : magicCursor;
            }
            //如果当前是矩形选择工具 那么就使用矩形选择样式
            //否则就是默认图标样式
            else if (PictureTool == PictureTool.RectangleSelect)
            {
                currentCursor = rectSelectCursor == null ? Cursors.Default : rectSelectCursor;
            }
            //====实现裁剪功能工具支持
            else if (PictureTool == PictureTool.Crop)
            {
                if (dragMode == DragMode.None)
                {
                    // With no edge or interior under the pointer, the crop tool shows the shape
                    // cursor for drawing a new selection.
                    currentCursor = shapeCursor == null ? Cursors.Default : shapeCursor;
                }
                else if (dragMode == DragMode.Left || dragMode == DragMode.Right)
                {
                    currentCursor = Cursors.SizeWE;
                }
                else if (dragMode == DragMode.Top || dragMode == DragMode.Bottom)
                {
                    currentCursor = Cursors.SizeNS;
                }
                else if (dragMode == DragMode.LeftTop || dragMode == DragMode.RightBottom)
                {
                    currentCursor = Cursors.SizeNWSE;
                }
                else if (dragMode == DragMode.RightTop || dragMode == DragMode.LeftBottom)
                {
                    currentCursor = Cursors.SizeNESW;
                }
                else if (dragMode == DragMode.center)
                {
                    // The interior shows the move-all cursor.
                    currentCursor = Cursors.SizeAll;
                }
            }

            return currentCursor;
        }
    }
}
