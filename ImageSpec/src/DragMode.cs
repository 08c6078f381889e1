namespace ImageSpec
{
    /// <summary>
    /// Each edge is one bit, and corners combine two edges; for example, LeftTop is 0x05 and center
    /// is 0x10.
    /// </summary>
    public enum DragMode
    {

        None = 0x00,//!< 固定ROI区域

        Top = 0x01,//!< 上

        Bottom = 0x02,//!< 下

        Left = 0x04, //!< 左

        Right = 0x08, //!< 右

        LeftTop = Left | Top,//!< 左上

        RightTop = Right | Top,//!< 右上

        LeftBottom = Left | Bottom,//!< 左下

        RightBottom = Right | Bottom,//!< 右下

        center = 0x10//!< 移动
    }
}
