using System.Collections.Generic;
using Newtonsoft.Json;
using LorvaTix.Models.Enums;

namespace LorvaTix.Models.Jsons
{
    public class LensCalibrationCoefficient
    {
        public int Samples { get; set; }

        public int Bands { get; set; }

        /// <summary>
        /// 一维增益系数
        /// </summary>
        [JsonIgnore]
        public Dictionary<int, float[]> Value;

        /// <summary>
        /// 二位表面增益系数
        /// </summary>
        [JsonIgnore]
        public Dictionary<int, float[][]> SurfaceValue;

        /// <summary>
        /// Must run after Coefficients is populated, since Value and SurfaceValue are JsonIgnore
        /// and only filled here. Entries with a null array are skipped; a duplicate Key throws
        /// ArgumentException from Dictionary.Add.
        /// </summary>
        public void init()
        {
            Value = new Dictionary<int, float[]>();
            foreach (var item in this.Coefficients)
            {
                if(item.Value!=null){ 
                    Value.Add(item.Key, item.Value);
                }

            }
            // Built in a second pass, so an entry may appear in Value, SurfaceValue, both or
            // neither, depending on which arrays are non-null.
            SurfaceValue = new Dictionary<int, float[][]>();
            foreach (var item in this.Coefficients)
            {
                if(item.SurfaceValue !=null){ 
                    SurfaceValue.Add(item.Key, item.SurfaceValue);
                }

            }

         
        }

        /// <summary>
        /// Initialised to an empty list, so init on a fresh instance yields two empty dictionaries
        /// instead of throwing.
        /// </summary>
        public List<Coefficients> Coefficients { set; get; } = new List<Coefficients>();


    }

    /// <summary>
    /// Serialised form of one gain entry; Key is shared between the one-dimensional and surface
    /// lookups.
    /// </summary>
    public class Coefficients
    {
        /// <summary>
        /// 位置Key
        /// </summary>
        public int Key { set; get; }

        /// <summary>
        /// Key 位置对应的 增益系数
        /// </summary>
        public float[] Value { set; get; }


        /// <summary>
        /// 二维矩阵的 增益系数
        /// </summary>
        public float[][] SurfaceValue { set; get; }

    }
    //校正取点模型
    public class PickInfo : IPickInfo
    {
        /// <summary>
        /// 当前选取的取点工具类型<see cref="EnumPictureTool"/>
        /// </summary>
        public int PictureTool { get; set; }

        /// <summary>
        /// 选框偏移量
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// 选框偏移量
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// 选框偏移量
        /// </summary>
        public int OriginX { get; set; }

        /// <summary>
        /// 选框偏移量
        /// </summary>
        public int OriginY { get; set; }

        /// <summary>
        /// 选框角度
        /// </summary>
        public double Degree { get; set; }

        /// <summary>
        /// 选框宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 选框高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 自由套索坐标集合
        /// </summary>
        public System.Drawing.Point[] PolygonPath { get; set; }

        /// <summary>
        /// 魔棒工具 位置容差
        /// </summary>
        public float MagicWandTol { get; set; }

        /// <summary>
        /// 魔棒工具 颜色容差
        /// </summary>
        public float Tolerance { set; get; }

        /// <summary>
        /// 当前取点关联的图片Id
        /// </summary>
        public string ImageId { set; get; }

        /// <summary>
        /// Unlike ImageId, this carries no documented meaning.
        /// </summary>
        public string ImageName { get; set; }

    }
}
