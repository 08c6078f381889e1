/*
 * Holds three separate image routines: laying out bitmaps with captions in a grid, k-means
 * clustering of Lab colour triples, and region growing from a seed point. StartCluster picks seeds
 * by farthest-point selection, then alternates labelling and centre updates. StopCluster sets a
 * static flag that StartCluster clears on entry and checks between seeds and between rounds.
 * FloodFill grows a 4-connected region of pixels whose values lie near the seed's. It reports a
 * failure as the exception message. Both StartCluster and FloodFill return an empty string on
 * success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using LorvaTix.Models;

namespace kmeans {
	/// <summary>
	/// Lab颜色
	/// </summary>
	public struct LabColor {
		/// <summary>
		/// L
		/// </summary>
		public float L { get; set; }
		/// <summary>
		/// a
		/// </summary>
		public float a { get; set; }
		/// <summary>
		/// b
		/// </summary>
		public float b { get; set; }
	}
	/// <summary>
	/// lab色彩聚类
	/// </summary>
	class ClusterLab {
		/// <summary>
		/// Static, so a StopCluster call affects whichever run is in progress; because each run
		/// clears it on entry, a stop issued before a run starts has no effect.
		/// </summary>
		private static bool stopCluster;

		/// <summary>
		/// 拼接多张图片
		/// </summary>
		/// <param name="ImageBitmapQueue"></param>
		/// <param name="nameList"></param>
		/// <param name="CellColumns"></param>
		/// <returns></returns>
		public static Bitmap SplicingMatrix(List<Bitmap> ImageBitmapQueue, List<string> nameList, int CellColumns)//拼接图像矩阵的方法  
		{
			int interval = 30;
			int NewNameHeight = 40;
			// Every cell is sized to the largest image; an empty list throws here because Max has
			// no elements.
			int MaxWidth = ImageBitmapQueue.Max(e => e.Width);
			int MaxHeight = ImageBitmapQueue.Max(e => e.Height);
			int CellRows = 0;
			// Rounds the row count up; e.g. 5 images in 3 columns give 2 rows.
			if (ImageBitmapQueue.Count % CellColumns == 0) {
				CellRows = ImageBitmapQueue.Count / CellColumns;
			} else {
				CellRows = (ImageBitmapQueue.Count / CellColumns) + 1;
			}
			// There is no gap after the last column, hence the trailing - interval; each row adds
			// 40 pixels below the images for captions.
			Bitmap ImageNew = new Bitmap(CellColumns * (MaxWidth + interval) - interval, CellRows * (MaxHeight + NewNameHeight));//拼接后的图像  

			Graphics g = Graphics.FromImage(ImageNew);
			g.SmoothingMode = SmoothingMode.HighSpeed;
			g.CompositingQuality = CompositingQuality.HighQuality;
			g.InterpolationMode = InterpolationMode.High;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			g.Clear(Color.Black);
			g.FillRectangle(Brushes.White, new Rectangle(0, 0, ImageNew.Width, ImageNew.Height));

			Font f = new Font("宋体", 12F, FontStyle.Bold);
			Brush b = Brushes.Black;
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			for (int i = 0; i < ImageBitmapQueue.Count; i++) {
				#region 图像
				Bitmap bt = ImageBitmapQueue[i];
				// Draws from a copy so that the caller's bitmap is not disposed; only the copy is.
				bt = new Bitmap(bt, new Size {
					Width = bt.Width,
					Height = bt.Height
				});
				int row = i / CellColumns;//第几行,以0为起始  
				int column = i - row * CellColumns;//第几列，以0为起始  
				g.DrawImage(bt, new Point {
					X = column * (MaxWidth + interval),
					Y = row * (MaxHeight + NewNameHeight)
				});
				bt.Dispose();
				#endregion
				#region 文字
				// Each caption is centred on the cell's horizontal middle, just below the tallest
				// image's height; nameList needs an entry for every image.
				Point p = new Point(column * (MaxWidth + interval) + MaxWidth / 2, (row * (MaxHeight + NewNameHeight)) + MaxHeight);
				g.DrawString(nameList[i], f, b, p, sf);
				#endregion
			}
			g.Dispose();
			return ImageNew;
		}



		#region Calc Distance

		//求距离
		private static unsafe float CalcDistance(float* p1, float* p2) {
			// Squared Euclidean distance with no square root; it is only compared, never reported.
			return (*p1 - (*p2)) * (*p1 - (*p2)) + (*(p1 + 1) - (*(p2 + 1))) * (*(p1 + 1) - (*(p2 + 1))) + (*(p1 + 2) - (*(p2 + 2))) * (*(p1 + 2) - (*(p2 + 2)));
		}

		#endregion

		/// <summary>
		/// 开始聚类: k-means over Lab triples (three floats per pixel). The first centre is firstColor,
		/// each further one the pixel farthest from the centres so far; each round labels every pixel
		/// with its nearest centre and moves each centre to the mean of its pixels, until no value of
		/// any centre moves more than threshold or StopCluster is called. cents holds L, a, b per centre.
		/// </summary>
		public static unsafe string StartCluster(float[] labData, byte num, LabColor firstColor, float threshold, out byte[] marks, out float[] cents) {
			stopCluster = false;
			// Three floats per pixel; leftover values are ignored when the length is not a
			// multiple of 3.
			int n = labData.Length / 3;
			marks = new byte[n];
			cents = new float[num * 3];
			// num must be at least 1, since cents[0] is written unconditionally.
			cents[0] = firstColor.L;
			cents[1] = firstColor.a;
			cents[2] = firstColor.b;
			float[] sums = new float[num * 3];
			int[] counts = new int[num];
			fixed (float* pData = labData, pCents = cents) {
				// If the run is stopped during seeding, the remaining centres stay 0 in every
				// value.
				for (int i = 1; i < num && !stopCluster; ++i) {
					// Starting below any real distance means some pixel always wins, even when
					// every distance is zero; in that case it is the first pixel.
					float max = -1;
					float* far = pData;
					for (int k = 0; k < n; ++k) {
						float min = float.MaxValue;
						for (int j = 0; j < i; ++j)
							min = Math.Min(min, CalcDistance(pData + k * 3, pCents + j * 3));
						if (min > max) {
							max = min;
							far = pData + k * 3;
						}
					}
					pCents[i * 3] = far[0];
					pCents[i * 3 + 1] = far[1];
					pCents[i * 3 + 2] = far[2];
				}
				float moved = float.MaxValue;
				// At most 100 rounds; moved is the largest change in any single L, a or b value,
				// not a distance.
				for (int round = 0; moved > threshold && round < 100 && !stopCluster; ++round) {
					Array.Clear(sums, 0, sums.Length);
					Array.Clear(counts, 0, counts.Length);
					for (int k = 0; k < n; ++k) {
						byte label = 0;
						float dis = CalcDistance(pData + k * 3, pCents);
						// Ties keep the lower label, since only a strictly smaller distance
						// replaces it.
						for (byte j = 1; j < num; ++j) {
							float t = CalcDistance(pData + k * 3, pCents + j * 3);
							if (t < dis) {
								dis = t;
								label = j;
							}
						}
						marks[k] = label;
						counts[label]++;
						for (int c = 0; c < 3; ++c)
							sums[label * 3 + c] += pData[k * 3 + c];
					}
					moved = 0;
					for (int i = 0; i < num * 3; ++i) {
						// A centre with no pixels keeps its previous value and does not count
						// toward moved.
						if (counts[i / 3] == 0)
							continue;
						float mean = sums[i] / counts[i / 3];
						moved = Math.Max(moved, Math.Abs(mean - pCents[i]));
						pCents[i] = mean;
					}
				}
			}
			// The results are in marks and cents; the string is empty even when the run was
			// stopped.
			return string.Empty;
		}

		/// <summary>
		/// 结束聚类
		/// </summary>
		public static void StopCluster() {
			stopCluster = true;
		}

		/// <summary>
		/// 区域生长
		/// </summary>
		/// <param name="temp"></param>
		/// <param name="w"></param>
		/// <param name="h"></param>
		/// <param name="location"></param>
		/// <param name="threshould"></param>
		/// <param name="mask"></param>
		/// <returns></returns>
		public static string FloodFill(float[] temp, int w, int h, Point location, float threshould, out int[] mask) {
			mask = null;
			// An out-of-range seed returns before mask is allocated, leaving it null.
			if ((location.X < 0) || (location.Y < 0) || (location.X >= w) || (location.Y >= h)) {
				return string.Empty;
			}
			mask = new int[w * h];
			// Squared so it can be compared with the squared distances below; e.g. threshould 10
			// gives 100, so a neighbour differing by (6, 8, 0) has squared distance 100, which is
			// not below the limit and is excluded.
			float th = threshould * threshould;
			int w3 = w * 3;
			List<Point> ptList = new List<Point>();
			try {
				{
					Stack<Point> diffPointList = new Stack<Point>(w * h);
					// Each neighbour is compared with these seed values, not with the pixel it was
					// reached from, so the region cannot drift away from the seed colour.
					float r = temp[location.X * 3 + location.Y * w3];
					float g = temp[location.X * 3 + location.Y * w3 + 1];
					float b = temp[location.X * 3 + location.Y * w3 + 2];

					diffPointList.Push(new Point(location.X, location.Y));
					while (diffPointList.Count > 0) {
						Point point = diffPointList.Pop();
						// Pixels are marked when pushed as well as when popped, so each one enters
						// the stack at most once.
						mask[point.X + point.Y * w] = 1;
						if ((point.X > 0) && (mask[(point.X - 1) + (point.Y) * w] != 1) && ((r - temp[3 * (point.X - 1) + (point.Y) * w3]) * (r - temp[3 * (point.X - 1) + (point.Y) * w3]) + (g - temp[3 * (point.X - 1) + 1 + (point.Y) * w3]) * (g - temp[3 * (point.X - 1) + 1 + (point.Y) * w3]) + (b - temp[3 * (point.X - 1) + 2 + (point.Y) * w3]) * (b - temp[3 * (point.X - 1) + 2 + (point.Y) * w3]) < th)) {
							diffPointList.Push(new Point(point.X - 1, point.Y));
							mask[(point.X - 1) + (point.Y) * w] = 1;
						}
						if ((point.X < w - 1) && (mask[(point.X + 1) + (point.Y) * w] != 1) && ((r - temp[3 * (point.X + 1) + (point.Y) * w3]) * (r - temp[3 * (point.X + 1) + (point.Y) * w3]) + (g - temp[3 * (point.X + 1) + 1 + (point.Y) * w3]) * (g - temp[3 * (point.X + 1) + 1 + (point.Y) * w3]) + (b - temp[3 * (point.X + 1) + 2 + (point.Y) * w3]) * (b - temp[3 * (point.X + 1) + 2 + (point.Y) * w3]) < th)) {
							diffPointList.Push(new Point(point.X + 1, point.Y));
							mask[(point.X + 1) + (point.Y) * w] = 1;
						}
						if ((point.Y > 0) && (mask[point.X + (point.Y - 1) * w] != 1) && ((r - temp[3 * point.X + (point.Y - 1) * w3]) * (r - temp[3 * point.X + (point.Y - 1) * w3]) + (g - temp[3 * point.X + 1 + (point.Y - 1) * w3]) * (g - temp[3 * point.X + 1 + (point.Y - 1) * w3]) + (b - temp[3 * point.X + 2 + (point.Y - 1) * w3]) * (b - temp[3 * point.X + 2 + (point.Y - 1) * w3]) < th)) {
							diffPointList.Push(new Point(point.X, point.Y - 1));
							mask[point.X + (point.Y - 1) * w] = 1;
						}
						if ((point.Y < h - 1) && (mask[point.X + (point.Y + 1) * w] != 1) && ((r - temp[3 * point.X + (point.Y + 1) * w3]) * (r - temp[3 * point.X + (point.Y + 1) * w3]) + (g - temp[3 * point.X + 1 + (point.Y + 1) * w3]) * (g - temp[3 * point.X + 1 + (point.Y + 1) * w3]) + (b - temp[3 * point.X + 2 + (point.Y + 1) * w3]) * (b - temp[3 * point.X + 2 + (point.Y + 1) * w3]) < th)) {
							diffPointList.Push(new Point(point.X, point.Y + 1));
							mask[point.X + (point.Y + 1) * w] = 1;
						}
					}
					diffPointList.Clear();
					return string.Empty;
				}
			} catch (Exception ex) {
				// Any exception, such as temp holding fewer than w * h * 3 values, ends the fill
				// and returns its message; mask keeps whatever was marked so far.
				return ex.Message;
			}
		}
	}
}
