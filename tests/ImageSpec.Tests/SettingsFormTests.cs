// The property grids of the camera and motor tabs show CameraProperty / MotorProperty2 through
// GlobalizedPropertyDescriptor, whose name tables do not ship: a missing table shows the property name;
// PropertyHelper locks and hides grid rows through the attributes' fields, named differently under Mono.
// The lens-correction file rule the lens tab rests on (FormLens imports a *.txt only when it parses and
// initialises as LensCalibrationCoefficient, the way DefaultSetting.LensAdjustData reads it back).
// The tests of the settings forms themselves are in SettingsFormJobTests.cs.
using System;
using System.ComponentModel;
using LorvaTix.Models.Jsons;
using Newtonsoft.Json;
using Xunit;

namespace ImageSpec.Tests
{
    /// <summary>A grid object with no name table ("ImageSpec.Tests.UntabledGrid" is not embedded).</summary>
    public class UntabledGrid : GlobalizedObject
    {
        public float Gain { get; set; }

        [ReadOnly(false), Browsable(true)]
        public int Width { get; set; }
    }

    public class SettingsFormTests
    {
        [Fact]
        public void GridObjectWithoutANameTableShowsItsPropertyNames()
        {
            PropertyDescriptor gain = TypeDescriptor.GetProperties(new UntabledGrid())["Gain"];
            Assert.Equal("Gain", gain.DisplayName);
            Assert.Equal("", gain.Description);
        }

        [Fact]
        public void GridPropertyIsLockedAndHiddenAsTheSettingFormsAsk()
        {
            var grid = new UntabledGrid();
            PropertyHelper.SetPropertyReadOnly(grid, "Width", true);
            Assert.True(TypeDescriptor.GetProperties(grid)["Width"].IsReadOnly);
            PropertyHelper.SetPropertyReadOnly(grid, "Width", false);
            Assert.False(TypeDescriptor.GetProperties(grid)["Width"].IsReadOnly);
            PropertyHelper.SetPropertyVisibility(grid, "Width", false);
            Assert.False(PropertyHelper.GetPropertyVisibility(grid, "Width"));
            PropertyHelper.SetPropertyVisibility(grid, "Width", true);
            Assert.True(PropertyHelper.GetPropertyVisibility(grid, "Width"));
        }

        internal const string LensFile = "{\"Samples\":2,\"Bands\":2,\"Coefficients\":[" +
            "{\"Key\":0,\"Value\":[1.0,0.5]},{\"Key\":1,\"SurfaceValue\":[[1.0,2.0],[3.0,4.0]]}]}";

        static LensCalibrationCoefficient Read(string text)
        {
            var coefficient = JsonConvert.DeserializeObject<LensCalibrationCoefficient>(text);
            coefficient.init();
            return coefficient;
        }

        [Fact]
        public void LensFileGivesCurveTableForValueEntriesAndSurfaceTableForSurfaceEntries()
        {
            var coefficient = Read(LensFile);
            Assert.Equal(new[] { 1f, 0.5f }, coefficient.Value[0]);
            Assert.False(coefficient.Value.ContainsKey(1));
            Assert.Equal(4f, coefficient.SurfaceValue[1][1][1]);
            Assert.False(coefficient.SurfaceValue.ContainsKey(0));
        }

        [Fact]
        public void EmptyCutOffOrRepeatedKeyLensFileIsRejected()
        {
            Assert.Throws<NullReferenceException>(() => Read(""));
            Assert.ThrowsAny<JsonException>(() => Read("{\"Coefficients\":[{\"Key\":0,\"Value\":[1.0,"));
            Assert.Throws<ArgumentException>(() => Read("{\"Coefficients\":[{\"Key\":3,\"Value\":[1]},{\"Key\":3,\"Value\":[2]}]}"));
        }
    }
}
