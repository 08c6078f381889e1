/*
 * Checks that the progress dialog keeps its value between 0 and the set maximum.
 */
using System.Drawing;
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
                // With a maximum of 3, assigning 5, incrementing past 3 and assigning -1 must all
                // be clamped.
                form.ProgressValue = 5;
                Assert.Equal(3, form.ProgressValue);
                form.ProgressValue++;
                Assert.Equal(3, form.ProgressValue);
                form.ProgressValue = -1;
                Assert.Equal(0, form.ProgressValue);
            }
        }
    }
}
