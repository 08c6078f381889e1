using ColorScience;
using LorvaTix.Models.Jsons;
using System;
using System.Drawing;

namespace ImageSpec
{
    /// <summary>
    /// One picked colour of an image: the averaged reflectance and its colour (MyColor) plus where
    /// and how it was picked, so that the pick can be shown again (IPickInfo).
    /// </summary>
    [Serializable]
    public class PickData : MyColor, IPickInfo
    {
        /// <summary>
        /// 选框位置（显示坐标）
        /// </summary>
        public int x, y;
        /// <summary>
        /// 选框位置（原图坐标）
        /// </summary>
        public int originX, originY;
        public int Width, Height;
        public PictureTool pictureTool;
        /// <summary>
        /// 自由套索坐标集合
        /// </summary>
        public Point[] polygonPath;
        /// <summary>
        /// 选框角度
        /// </summary>
        public double degree;
        /// <summary>
        /// 魔棒位置容差、颜色容差
        /// </summary>
        public float magicWandTol, tolerance;
        /// <summary>
        /// 颜色占比（%）
        /// </summary>
        public float radio;
        /// <summary>
        /// This pick's id, and the id of the pick its colour difference is taken against.
        /// </summary>
        public string uid = Guid.NewGuid().ToString();
        public string parentID;
        public string ImageId, ImageName;
        public float halfWaveOffset, halfWaveTotalOffset;

        /// <summary>
        /// For XmlSerializer, which reads the picks of a saved MeasureData.
        /// </summary>
        public PickData()
        {
        }

        public PickData(float[] dataRef, int illu = 4, int angle = 10) : base(dataRef, illu, angle)
        {
        }

        int IPickInfo.PictureTool { get { return (int)pictureTool; } set { pictureTool = (PictureTool)value; } }
        int IPickInfo.X { get { return x; } set { x = value; } }
        int IPickInfo.Y { get { return y; } set { y = value; } }
        int IPickInfo.OriginX { get { return originX; } set { originX = value; } }
        int IPickInfo.OriginY { get { return originY; } set { originY = value; } }
        double IPickInfo.Degree { get { return degree; } set { degree = value; } }
        int IPickInfo.Width { get { return Width; } set { Width = value; } }
        int IPickInfo.Height { get { return Height; } set { Height = value; } }
        Point[] IPickInfo.PolygonPath { get { return polygonPath; } set { polygonPath = value; } }
        float IPickInfo.MagicWandTol { get { return magicWandTol; } set { magicWandTol = value; } }
        float IPickInfo.Tolerance { get { return tolerance; } set { tolerance = value; } }
        string IPickInfo.ImageId { get { return ImageId; } set { ImageId = value; } }
        string IPickInfo.ImageName { get { return ImageName; } set { ImageName = value; } }
    }
}
