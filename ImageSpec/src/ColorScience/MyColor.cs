/*
 * Holds a measured reflectance curve and the color values derived from it, filled in by a fixed
 * chain of calls: reflectance to XYZ, XYZ to Lab, Lab to RGB, and XYZ to xy, with the RGB result
 * stored as a Color. Both the constructor and RefreshColor run that chain, writing results into
 * the public fields by reference. CalcDE compares the stored Lab values with another MyColor.
 */
using log4net;
using System;
using System.Drawing;
using System.Xml.Serialization;
using LorvaTix.Models.Enums;
using LorvaTix.Tools;
using LorvaTix.Models;
using log4net.Repository.Hierarchy;
namespace ColorScience
{
    [Serializable]
    public class MyColor:ColorSource
    {

        public float[] dataRef;
        public float dataX = 0;
        public float dataY = 0;
        public float dataZ = 0;
        public float datax = 0;
        public float datay = 0;
        public float dataL = 0;
        public float dataa = 0;
        public float datab = 0;
        public int dataR;
        public int dataG;
        public int dataB;
        public float DEab;
        public float gloss { get; set; }

        public string Device_Serial { get; set; }
        public EnumMeasureMode MeasureMode { get; set; }

        public EnumUVMode UV_Mode { get; set; }
    

        public DEnumCaliberMode Caliber_Mode { get; set; }
        public float Caliber_Size { get; set; }
        /// <summary>
        /// 测试光源
        /// </summary>
        public int LightSource { get; set; }
        /// <summary>
        /// 测试角度2度 10度
        /// </summary>
        public int Angle { get; set; }

        /// <summary>
        /// 实时湿度
        /// </summary>
        public float Humidity { get; set; }

        /// <summary>
        /// 实时温度
        /// </summary>
        public float Temperature { get; set; }

        public float Gloss8 { get; set; }


        public Color ColorValue;
        public string name;




        /// <summary>
        /// 颜色备注
        /// </summary>
        public string ColorRemark { get; set; }

        public MyColor()
        {

        }

        /// <summary>
        /// Copies exactly the first 31 values of _dataRef into a new array, so the object keeps its
        /// own copy. A longer input has its extra values dropped, and a shorter one throws
        /// IndexOutOfRangeException.
        /// </summary>
        public MyColor (float[] _dataRef, int illu = 4, int angle = 10)
        {
            UV_Mode = EnumUVMode.UV;
            MeasureMode = EnumMeasureMode.Sample;
            LightSource = illu;
            Angle = angle;
            dataRef= new float[31];
            for (int i = 0; i < 31; i++)
            {
                dataRef[i]= _dataRef[i];
            }
            
            // The order matters: Lab is computed from the XYZ just written, and RGB from that Lab.
            ComuteXYZ(illu,angle,dataRef, ref dataX, ref dataY, ref dataZ );
            XYZtoLAB(illu, angle,dataX, dataY,dataZ,ref dataL,ref dataa,ref datab);
            LabtoRGB(dataL, dataa,datab,ref dataR, ref dataG, ref dataB);
            XYZtoYxy(dataX,dataY,dataZ,ref datax,ref datay);
            // Color.FromArgb throws ArgumentException if any of dataR, dataG or dataB falls
            // outside 0 to 255.
            ColorValue = Color.FromArgb(dataR, dataG, dataB);
        }

        /// <summary>
        /// Recomputes every derived value for a new light source and angle. dataRef must already be
        /// set, since the parameterless constructor leaves it null.
        /// </summary>
        public void RefreshColor(int illu=4, int angle=10)
        {
            LightSource = illu;
            Angle = angle;
            ComuteXYZ(illu, angle, dataRef, ref dataX, ref dataY, ref dataZ);
            XYZtoLAB(illu, angle, dataX, dataY, dataZ, ref dataL, ref dataa, ref datab);
            LabtoRGB(dataL, dataa, datab, ref dataR, ref dataG, ref dataB);
            XYZtoYxy(dataX, dataY, dataZ, ref datax, ref datay);
            ColorValue = Color.FromArgb(dataR, dataG, dataB);
        }

        /// <summary>
        /// Sets DEab to the straight-line Lab distance. For example, dL 3, da 4 and db 0 give
        /// sqrt(9 + 16 + 0) = 5. A null target sets DEab to 0.
        /// </summary>
        public void CalcDE(MyColor targetColor)
        {
            if (targetColor == null)
            {
                DEab = 0;
                return;
            }
            dL = dataL - targetColor.dataL;
            da = dataa - targetColor.dataa;
            db = datab - targetColor.datab;
            DEab = (float)Math.Sqrt(dL * dL + da * da + db * db);
        }
        /// <summary>
        /// Holds the signed component differences from the last CalcDE call with a non-null target.
        /// </summary>
        public float dL, da, db;
    }
}
