using System.Drawing;

namespace LorvaTix.Models.Jsons
{
    /// <summary>
    /// PictureTool is an int, not EnumPictureTool, so any integer is accepted. Which of the
    /// geometry members apply depends on the tool: Width and Height for box tools, PolygonPath for
    /// the free lasso, MagicWandTol and Tolerance for the magic wand.
    /// </summary>
    public interface IPickInfo
    {
        /// <summary>
        /// 当前选取的取点工具类型<see cref="EnumPictureTool"/>
        /// </summary>
        int PictureTool { get; set; }

        /// <summary>
        /// 选框偏移量
        /// </summary>
        int X { get; set; }

        /// <summary>
        /// 选框偏移量
        /// </summary>
        int Y { get; set; }

        /// <summary>
        /// 选框偏移量
        /// </summary>
        int OriginX { get; set; }

        /// <summary>
        /// 选框偏移量
        /// </summary>
        int OriginY { get; set; }

        /// <summary>
        /// 选框角度
        /// </summary>
        double Degree { get; set; }

        /// <summary>
        /// 选框宽度
        /// </summary>
        int Width { get; set; }

        /// <summary>
        /// 选框高度
        /// </summary>
        int Height { get; set; }

        /// <summary>
        /// 自由套索坐标集合
        /// </summary>
        Point[] PolygonPath { get; set; }

        /// <summary>
        /// 魔棒工具 位置容差
        /// </summary>
        float MagicWandTol { get; set; }

        /// <summary>
        /// 魔棒工具 颜色容差
        /// </summary>
        float Tolerance { set; get; }

        /// <summary>
        /// 当前取点关联的图片Id
        /// </summary>
        string ImageId { set; get; }

        /// <summary>
        /// Unlike ImageId, this member carries no documented meaning.
        /// </summary>
        string ImageName { get; set; }

    }
}
