/*
 * Averages raw 16-bit frames and turns the stored black, white and fitting frames into per-channel
 * percentage values. CalcRef runs every frame through DivHalfWaveWeight of the global setting and
 * scales each value to 0–100 between the black and white references. It builds one column per
 * channel and index from the TestData_FIT frames, then maps each input frame through those columns
 * with DataFitHelper interpolation.
 */
using System;
using System.Collections.Generic;
using LorvaTix.Models;
using LorvaTix.Tools;

namespace ImageSpec
{
    /// <summary>
    /// 灰度数据管理类。
    /// 用于保存黑场、白场及拟合用的采集数据，并据此计算 Haze 值。
    /// </summary>
    public class GrayData
    {
        #region 字段

        /// <summary>
        /// 黑场数据数组。
        /// </summary>
        public byte[] blackDatas;

        /// <summary>
        /// 白场数据数组。
        /// </summary>
        public byte[] whiteDatas;

        #endregion

        #region 方法

        /// <summary>
        /// 计算多个采集数据的平均值，返回一份平均数据快照。
        /// </summary>
        /// <param name="datas">采集的数据集合。</param>
        /// <returns>平均后的字节数组，长度与单次采集数据长度相同。</returns>
        public static byte[] AverageData(List<byte[]> datas)
        {
            // Each frame is read as 16-bit samples, with the count taken from the first frame, so
            // an empty list throws here and an odd last byte is dropped.
            int length = datas[0].Length / 2;
            uint[] re = new uint[length];
            byte[] data = new byte[length * 2];
            int count = datas.Count;
            for (int i = 0; i < count; i++)
            {
                for (int j = 0; j < length; j++)
                {
                    // Sums are kept as uint so that many 16-bit samples can add up without
                    // wrapping.
                    re[j] += BitConverter.ToUInt16(datas[i], j * 2);
                }
            }
            for (int i = 0; i < length; i++)
            {
                // Integer division truncates, so samples 3 and 4 average to 3.
                Array.Copy(BitConverter.GetBytes((short)(re[i] / count)), 0, data, i * 2, 2);
            }
            return data;
        }
        /// <summary>
        /// 基于黑场与白场数据计算 Haze 值：
        /// 首先按半波权重计算各通道数据，然后根据黑场和白场数据将拟合数据归一化并排序，最后对输出数据执行插值计算得到 Haze 值序列。
        /// </summary>
        /// <param name="datas">需要计算 Haze 的输出数据集合。</param>
        /// <param name="sciStdData">标准数据。</param>
        /// <param name="halfWaveOffset">半波偏移量。</param>
        /// <param name="halfWaveTotalOffset">半波总偏移量。</param>
        /// <returns>计算完成后的 Haze 数据集合；若输入、黑场或白场数据为空，则返回 null。</returns>
        public List<float[][]> CalcRef(List<byte[]> datas, float[][] sciStdData, float halfWaveOffset, float halfWaveTotalOffset)
        {
            if (datas == null || blackDatas == null || whiteDatas == null)
            {
                return null;
            }

            // SetCenterWaveIndex runs before every DivHalfWaveWeight call below.
            DefaultSetting setting = GlobalData.defaultSetting;
            int width = GlobalData.baseCamera.baslerWidth;
            int height = GlobalData.baseCamera.baslerHeight;

            //设置反射率波长通道
            setting.SetCenterWaveIndex(height, 3, halfWaveTotalOffset);

            // 计算黑场、白场向量
            float[][] blackData = setting.DivHalfWaveWeight(blackDatas, width, height, halfWaveOffset, halfWaveTotalOffset);
            float[][] whiteData = setting.DivHalfWaveWeight(whiteDatas, width, height, halfWaveOffset, halfWaveTotalOffset);

            // The channel count is the outer length of the white vector, and each channel is read
            // at indexes 0 to 30, the same j that selects sciStdData[j].
            int channel = whiteData.GetLength(0);
            int gray = TestData_FIT.Count;
            float[][][] hazeData = new float[channel][][];
            for (int i = 0; i < channel; i++)
            {
                hazeData[i] = new float[31][];
                for (int j = 0; j < 31; j++)
                {
                    hazeData[i][j] = new float[gray];
                }
            }
            //计算拟合数据对应的归一化数据
            for (int m = 0; m < gray; m++)
            {
                float[][] tmp = setting.DivHalfWaveWeight(TestData_FIT[m], width, height, halfWaveOffset, halfWaveTotalOffset);
                for (int i = 0; i < channel; i++)
                {
                    for (int j = 0; j < 31; j++)
                    {
                        // Scales a value to a percentage between black and white: black 10, white
                        // 110 and value 60 give 50. Equal black and white give infinity or NaN
                        // through float division.
                        hazeData[i][j][m] = ((tmp[i][j] - blackData[i][j]) / (whiteData[i][j] - blackData[i][j])) * 100;
                    }
                }
            }

            for (int i = 0; i < channel; i++)
            {
                for (int j = 0; j < 31; j++)
                {
                    // Each column of fitting percentages is passed with its length to
                    // BaseCamera.SortData before any interpolation uses it.
                    BaseCamera.SortData(gray, hazeData[i][j]);
                }
            }
            //计算输出数据，利用黑白场和拟合数据插值计算其 Haze 值
            List<float[][]> haze = new List<float[][]>();
            for (int m = 0; m < datas.Count; m++)
            {
                // tmp is overwritten in place with the results, so the output list holds one entry
                // per input frame in the order of datas.
                float[][] tmp = setting.DivHalfWaveWeight(datas[m], width, height, halfWaveOffset, halfWaveTotalOffset);
                for (int i = 0; i < channel; i++)
                {
                    for (int j = 0; j < 31; j++)
                    {
                        float hazeValue = ((tmp[i][j] - blackData[i][j]) / (whiteData[i][j] - blackData[i][j])) * 100;
                        // Interpolates the frame's percentage against this column of fitting
                        // percentages and the standard row sciStdData[j].
                        tmp[i][j] = DataFitHelper.InterpolationCalcHaze(hazeValue, gray, hazeData[i][j], sciStdData[j], false);
                    }
                }
                haze.Add(tmp);
            }
            return haze;
        }

        #endregion
        /// <summary>
        /// Fitting frames; if this is left empty, gray is zero and every column has length zero.
        /// </summary>
        public List<byte[]> TestData_FIT = new List<byte[]>();
    }
}
