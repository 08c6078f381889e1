/*
 * Checks that grid objects show localized names and descriptions from the embedded table for this
 * type, falling back to the property name where no entry exists, while values still write through
 * to the object. Also checks that the wavelength converter offers only a fixed, numbered list
 * built from the values passed to its static setter.
 */
using System.Linq;
using System.ComponentModel;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>
    /// Names come from the table "ImageSpec.Tests.GridSample" (GridSample.resx, embedded in this
    /// assembly), as GlobalizedPropertyDescriptor looks them up for CameraProperty and the others.
    /// </summary>
    public class GridSample : GlobalizedObject
    {
        public int ExposureTime { get; set; }
        public int Untranslated { get; set; }
    }

    public class PropertyGridTests
    {
        [Fact]
        public void GridObjectListsLocalizedPropertyNames()
        {
            var sample = new GridSample();
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(sample);
            Assert.Equal("曝光时间", props["ExposureTime"].DisplayName);
            Assert.Equal("曝光时间（微秒）", props["ExposureTime"].Description);
            Assert.Equal("Untranslated", props["Untranslated"].DisplayName);
            // Setting through the descriptor must reach the real property.
            props["ExposureTime"].SetValue(sample, 1200);
            Assert.Equal(1200, sample.ExposureTime);
        }

        [Fact]
        public void WaveListOffersOnlyTheCameraRows()
        {
            // The values are set statically, so every converter created afterwards offers them;
            // each is numbered from 1 and rounded to one decimal, 412.36 giving "2-412.4nm".
            MyStringConverter.SetValues(new[] { 400.04, 412.36 });
            var conv = new MyStringConverter();
            Assert.True(conv.GetStandardValuesExclusive(null));
            Assert.Equal(new object[] { "1-400.0nm", "2-412.4nm" }, conv.GetStandardValues(null).Cast<object>());
        }
    }
}
