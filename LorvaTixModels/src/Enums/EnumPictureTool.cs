namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// PickInfo.PictureTool stores these as int, so inserting a member shifts every later stored
    /// value.
    /// </summary>
    public enum EnumPictureTool
    {
        /// <summary>
        /// 移动图片工具
        /// </summary>
        Move,

        /// <summary>
        /// 放大工具
        /// </summary>
        ZoomUp,

        /// <summary>
        /// 缩小工具
        /// </summary>
        ZoomDown,

        /// <summary>
        /// 魔棒工具
        /// </summary>
        MagicWand,

        /// <summary>
        /// 锁定工具
        /// </summary>
        RectangleSelect,

        /// <summary>
        /// 裁剪工具
        /// </summary>
        Crop,

        /// <summary>
        /// 旋转工具
        /// </summary>
        Rotation,
        /// <summary>
        /// 自由套索
        /// </summary>
        PolygonSelection,

        /// <summary>
        /// 椭圆锁定
        /// </summary>
        EllipseSelect,

        /// <summary>
        /// 网格锁定工具
        /// </summary>
        GridSelect,

        /// <summary>
        /// 无工具
        /// </summary>
        None,

    /// <summary>
    /// Explicitly 11, which continues the implicit run (None is 10), so the sequence stays
    /// unbroken.
    /// </summary>
    Location=11
    }
}
