/*
 * Loads a measurement job from a user-chosen file on a worker thread, then shows its data and
 * bitmap, or the returned message if one comes back.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ImageSpec
{
	public partial class FormSpectralImage : Form
	{
		private static object olock2 = new object();

		private async void OpenMeasureJob()
		{
			OpenFileDialog openDlg = new OpenFileDialog();
			openDlg.Filter = GlobalData.FileNameFilters;
			if (openDlg.ShowDialog() == DialogResult.OK)
			{
				// A non-empty returned string means loading failed, and the display is left
				// unchanged.
				string Msg = await Task.Run(() => MeasureData.OpenJob(openDlg.FileName, out stdMeasureData, out originBmp));
				if (!string.IsNullOrEmpty(Msg))
				{
					MessageBox.Show(Msg);
				}
				else
				{
					// The old image is disposed only after the new one is assigned, so the picture
					// box never holds a disposed image.
					Image viewImage = pictureOrigin.Image;
					pictureOrigin.measureData?.Clear();
					pictureOrigin.measureData = stdMeasureData;
					pictureOrigin.Image = originBmp;
					if (viewImage != null)
					{
						viewImage.Dispose();
					}
				}
			}
		}
	}
}
