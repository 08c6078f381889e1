namespace ImageSpec
{
    /// <summary>
    /// Move is 0, so default(PictureTool) is Move, not None, which is 10.
    /// </summary>
    public enum PictureTool
    {
        Move,//移动
        ZoomUp,//放大
        ZoomDown,//缩小
        MagicWand,//魔术棒
        RectangleSelect,//矩形选择
        Crop,//裁剪
        Rotation,//旋转
        PolygonSelection,//多边形选择
        EllipseSelect,//椭圆选择
        GridSelect,//网格选择
        None,
        Location
    }
}
