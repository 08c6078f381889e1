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
    }
}
