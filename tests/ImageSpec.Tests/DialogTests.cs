using System.Drawing;
using ImageSpec.UserControls;
using LorvaTix.Popups;
using Xunit;

namespace ImageSpec.Tests
{
    public class DialogTests
    {
        [Fact]
        public void ProgressValueStaysWithinMaximum()
        {
            using (var form = new FormProgress("measuring"))
            {
                form.SetMaxProgress(3);
                form.ProgressValue = 5;
                Assert.Equal(3, form.ProgressValue);
                form.ProgressValue++;
                Assert.Equal(3, form.ProgressValue);
                form.ProgressValue = -1;
                Assert.Equal(0, form.ProgressValue);
            }
        }

        [Fact]
        public void ConnectMotorWithNoMotorAnsweringReturnsErrorAndStaysDisconnected()
        {
            if (GlobalData.TranslateTool == null)
            {
                GlobalData.InitTranslateTool();
            }
            GlobalData.defaultSetting = new DefaultSetting();
            using (var form = new FormMotorSetting())
            {
                // The light-source controller's port: it is there, but no drive answers on it.
                DeviceStandIns.With(DeviceStandIns.MotorVar, DeviceStandIns.Port("led"), () =>
                {
                    string error = form.ConnectMotor();
                    Assert.False(string.IsNullOrEmpty(error));
                    Assert.False(ModbusHelper.IsConnected);
                });
            }
        }

        [Fact]
        public void ClarityIsZeroForAFlatImageAndHigherForASharpEdgeThanASoftOne()
        {
            using (var flat = new Bitmap(20, 20))
            using (var sharp = new Bitmap(20, 20))
            using (var soft = new Bitmap(20, 20))
            {
                for (int x = 0; x < 20; x++)
                {
                    for (int y = 0; y < 20; y++)
                    {
                        flat.SetPixel(x, y, Color.Gray);
                        sharp.SetPixel(x, y, x < 10 ? Color.Black : Color.White);
                        int v = System.Math.Max(0, System.Math.Min(255, (x - 5) * 25));
                        soft.SetPixel(x, y, Color.FromArgb(v, v, v));
                    }
                }
                Assert.Equal(0f, FormEvaluation.CalcClarity(flat));
                Assert.True(FormEvaluation.CalcClarity(sharp) > FormEvaluation.CalcClarity(soft));
            }
        }
    }
}
