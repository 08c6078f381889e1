/*
 * Checks the colour results a PickData computes from a 31-point reflectance spectrum (L*a*b*,
 * colour difference, display colour) against independently computed values. It also covers the
 * picked region read back through IPickInfo, the English texts of the yes/no and direction
 * converters, and the rectangle selection tool's point list and saved rectangles.
 */
using System.Drawing;
using System.Linq;
using ColorScience;
using LorvaTix.Models.Jsons;
using Xunit;

namespace ImageSpec.Tests
{
    public class PickDataTests
    {
        [Fact]
        public void PickedGreyAndRedGiveLabAndColourDifference()
        {
            // Expected values: see ColorTests (independent Python computation, D65, 10° and 2°).
            var grey = new PickData(ColorTests.Grey, 4, 10);
            // The same red spectrum with 10 and with 2 as the last argument gives the two observer
            // results the expected values were computed for.
            var red = new PickData(ColorTests.Red, 4, 10);
            var red2 = new PickData(ColorTests.Red, 4, 2);
            ColorTests.Near(new[] { 76.0693, 0, 0 }, new[] { grey.dataL, grey.dataa, grey.datab });
            ColorTests.Near(new[] { 57.0143, 61.5189, 52.2061 }, new[] { red.dataL, red.dataa, red.datab });
            ColorTests.Near(new[] { 58.2561, 63.1853, 54.2505 }, new[] { red2.dataL, red2.dataa, red2.datab });
            // The expected difference is the plain Euclidean distance: sqrt(19.055² + 61.519² +
            // 52.206²) ≈ 82.905.
            red.CalcDE(grey);
            Assert.InRange(red.DEab, 82.9045 - 0.01, 82.9045 + 0.01);
            // Grey at L* 76.0693 is Y = 0.5, which sRGB encodes as 188.
            Assert.Equal(188, grey.ColorValue.R);
        }

        [Fact]
        public void PickIsReadBackAsPickInfo()
        {
            var pd = new PickData(ColorTests.Grey) { x = 7, y = 9, Width = 20, Height = 10, pictureTool = PictureTool.RectangleSelect };
            IPickInfo info = pd;
            // The picture tool is exposed through the interface as its int value.
            Assert.Equal(new[] { 7, 9, 20, 10, (int)PictureTool.RectangleSelect }, new[] { info.X, info.Y, info.Width, info.Height, info.PictureTool });
            // Setting the path through the interface must write through to the PickData's own
            // polygonPath.
            info.PolygonPath = new[] { new Point(1, 2) };
            Assert.Equal(new Point(1, 2), pd.polygonPath[0]);
        }

        [Fact]
        public void BoolAndDirectionTextRoundTrip()
        {
            ImageSpec.Tools.TranslateTool old = GlobalData.TranslateTool;
            // The converters take their texts from the global translator, so it is switched to
            // English here and restored in finally to keep other tests unaffected.
            GlobalData.TranslateTool = new ImageSpec.Tools.TranslateTool(ImageSpec.Tools.Local.EN);
            try
            {
                var yesNo = new BoolConverter();
                Assert.Equal("Yes", yesNo.ConvertToString(true));
                Assert.Equal(false, yesNo.ConvertFromString("No"));
                var dir = new DirectionConverter();
                Assert.Equal("Forward", dir.ConvertToString(true));
                // Converting false to text and back must give false again, whatever the text is.
                Assert.Equal(false, dir.ConvertFromString(dir.ConvertToString(false)));
            }
            finally { GlobalData.TranslateTool = old; }
        }

        [Fact]
        public void RectangleSelectionReturnsThePointsInsideIt()
        {
            var tool = new UserControlPicture().rectSelectTool;
            // A 4 by 2 rectangle at (2, 3) covers x 2 to 5 and y 3 to 4, so 4 × 2 = 8 distinct
            // points.
            PointF[] points = tool.GetSelectPoints(new Rectangle(2, 3, 4, 2));
            Assert.Equal(8, points.Length);
            Assert.All(points, p => Assert.True(p.X >= 2 && p.X <= 5 && p.Y >= 3 && p.Y <= 4));
            Assert.Equal(8, points.Distinct().Count());
            tool.X = 1; tool.Y = 1; tool.Width = 3; tool.Height = 3;
            tool.SaveRect();
            // Deleting with a different height leaves the saved 3 by 3 rectangle; only the exact
            // match removes it.
            tool.DeleteSaveRect(1, 1, 3, 2);
            Assert.Single(tool.GetSaveRect());
            tool.DeleteSaveRect(1, 1, 3, 3);
            Assert.Empty(tool.GetSaveRect());
        }
    }
}
