using System.ComponentModel;

namespace ImageSpec
{
    /// <summary>
    /// Drop-down of the camera rows as "{row}-{wavelength}nm" (1-based row, one decimal place), the
    /// text FormDeviceSetting writes into StartWave and EndWave. Only these values are accepted.
    /// </summary>
    public class MyStringConverter : StringConverter
    {
        private static string[] values = new string[0];

        public static void SetValues(double[] WaveLengths_Camera)
        {
            string[] list = new string[WaveLengths_Camera.Length];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = (i + 1).ToString() + "-" + WaveLengths_Camera[i].ToString("f1") + "nm";
            }
            values = list;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(values);
        }
    }
}
