using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace kmeans {
	/// <summary>
	/// Holds one pixel's three channels; the pointer code reads them from 24-bit data in blue,
	/// green, red byte order.
	/// </summary>
	public struct RGBColor {
		/// <summary>
		/// 蓝
		/// </summary>
		public byte B {
			get;set;
		}
		/// <summary>
		/// 绿
		/// </summary>
		public byte G {
			get;
			set;
		}
		/// <summary>
		/// 红
		/// </summary>
		public byte R {
			get;set;
		}
	}

	class Cluster {
		private static bool stopCluster;

		#region calc distance
		/// <summary>
		/// 求距离
		/// </summary>
		/// <param name="p1"></param>
		/// <param name="p2"></param>
		/// <returns></returns>
		private static unsafe int CalcDistance(byte *p1, byte *p2) {
			// Squared Euclidean distance over three consecutive bytes, with no square root since
			// only comparisons matter; e.g. (10,20,30) to (13,24,30) gives 9+16+0=25, and the
			// maximum 3*255*255=195075 fits in an int.
			return (*p1 - *p2) * (*p1 - *p2) + (*(p1 + 1) - *(p2 + 1)) * (*(p1 + 1) - *(p2 + 1)) + (*(p1 + 2) - *(p2 + 2)) * (*(p1 + 2) - *(p2 + 2));
		}
		#endregion

		/// <summary>
		/// 求出初始聚类中心
		/// </summary>
		/// <param name="num">个数</param>
		/// <returns></returns>
		private static unsafe RGBColor[] GetOriginSeeds(BitmapData bmpData, int num, RGBColor firstColor) {
			int wide = bmpData.Width;
			int high = bmpData.Height;
			// Padding bytes at the end of each row, skipped after every row.
			int offset = bmpData.Stride - wide * 3;

			// Seeds are kept as B,G,R triples in stack memory that ends with this method, so they
			// are copied into a managed array before returning.
			byte *temp1 = stackalloc byte[num * 3];
			*temp1 = firstColor.B;
			*(temp1 + 1) = firstColor.G;
			*(temp1 + 2) = firstColor.R;
			byte *temp2 = temp1;
			for (int i = 1; i < num; ++i) {
				//发生聚类中断事件,返回
				if (stopCluster)
					return null;
				byte *tuple1 = (byte*)bmpData.Scan0;
				int max = 0;
				byte *maxTuple = tuple1;//max and maxTuple store the tuple whose distance is the longest
				for (int k = 0; k < high; ++k) {//based on the scan sequence
					for (int j = 0; j < wide; ++j) {
						// Starts above the largest possible squared distance (195075), so the
						// first seed always sets it.
						int min = 9999999;
						temp2 = temp1;
						for (int j2 = 0; j2 < i; ++j2) {//calc every cent is centors
							int dis = (*tuple1 - *temp2) * (*tuple1 - *temp2) + (*(tuple1 + 1) - *(temp2 + 1)) * (*(tuple1 + 1) - *(temp2 + 1)) + (*(tuple1 + 2) - *(temp2 + 2)) * (*(tuple1 + 2) - *(temp2 + 2));
							if (dis < min)//choose the nearest cent
								min = dis;
							temp2 += 3;
						}
						// Strict comparison keeps the earliest pixel in scan order on ties; if
						// every pixel equals an existing seed, max stays 0 and the first pixel is
						// taken.
						if (max < min) {//choose the max disttance
							max = min;
							maxTuple = tuple1;
						}
						tuple1 += 3;
					}//end for j
					tuple1 += offset;
				}//end for k
				

				//end calculate, output centors
				*(temp1 + (i * 3))	  = *maxTuple;
				*(temp1 + (i * 3) + 1) = *(maxTuple + 1);
				*(temp1 + (i * 3) + 2) = *(maxTuple + 2);
			}//end for i

			RGBColor[] RGBColorarray = new RGBColor[num];
			temp2 = temp1;
			fixed (RGBColor* centsp_R = RGBColorarray) {
				RGBColor *temp3 = centsp_R;
				for (int i = 0; i < num; ++i) {
					// The buffer is ordered B,G,R, so index 2 is red.
					temp3->R = temp2[2];
					temp3->G = temp2[1];
					temp3->B = temp2[0];
					temp3++;
					temp2 += 3;
				}
			}

			return RGBColorarray;
		}

		/// <summary>
		/// 返回本点应划归类的标号
		/// </summary>
		/// <param name="num">聚类中心的个数</param>
		/// <param name="pCents">聚类中心指针</param>
		/// <param name="pTuple">被计算点的指针</param>
		/// <returns></returns>
		private static unsafe byte ClusterLabel(byte num, byte *pCents, byte *pTuple) {
			//第一个值
			int dis = (*pTuple - *pCents) * (*pTuple - *pCents) + (*(pTuple + 1) - *(pCents + 1)) * (*(pTuple + 1) - *(pCents + 1)) + (*(pTuple + 2) - *(pCents + 2)) * (*(pTuple + 2) - *(pCents + 2));
			// Ties keep the lower label, because only a strictly smaller distance replaces the
			// current one.
			pCents += 3;
			int t;
			byte ret = 0;

			//后面的值
			for (byte i = 1; i < num; ++i) {
				t = (*pTuple - *pCents) * (*pTuple - *pCents) + (*(pTuple + 1) - *(pCents + 1)) * (*(pTuple + 1) - *(pCents + 1)) + (*(pTuple + 2) - *(pCents + 2)) * (*(pTuple + 2) - *(pCents + 2));
				if (t < dis) {
					dis = t;
					ret = i;
				}
				pCents += 3;
			}
			return ret;
		}

		/// <summary>
		/// 开始聚类: k-means over the 24-bit pixels. Seeds come from GetOriginSeeds; each round labels
		/// every pixel with its nearest centre and moves each centre to the mean of its pixels, until
		/// no channel of any centre moves more than threshold. marks holds one label per pixel, row by
		/// row. Returns a copy painted in the centre colours, or null when StopCluster was called.
		/// </summary>
		public static unsafe Bitmap StartCluster(Bitmap bmp, byte num, RGBColor firstColor, int threshold, out byte[] marks, out RGBColor[] cents) {
			stopCluster = false;
			marks = null;
			cents = null;
			int w = bmp.Width, h = bmp.Height;
			Bitmap result = bmp.Clone(new Rectangle(0, 0, w, h), PixelFormat.Format24bppRgb);
			BitmapData bmpData = result.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			RGBColor[] seeds = GetOriginSeeds(bmpData, num, firstColor);
			if (seeds == null) {
				result.UnlockBits(bmpData);
				result.Dispose();
				return null;
			}
			byte* pCents = stackalloc byte[num * 3];
			for (int i = 0; i < num; ++i) {
				pCents[i * 3] = seeds[i].B;
				pCents[i * 3 + 1] = seeds[i].G;
				pCents[i * 3 + 2] = seeds[i].R;
			}
			byte[] labels = new byte[w * h];
			long[] sums = new long[num * 3];
			int[] counts = new int[num];
			for (int round = 0, moved = int.MaxValue; moved > threshold && round < 100; ++round) {
				if (stopCluster) {
					result.UnlockBits(bmpData);
					result.Dispose();
					return null;
				}
				Array.Clear(sums, 0, sums.Length);
				Array.Clear(counts, 0, counts.Length);
				for (int y = 0; y < h; ++y) {
					byte* p = (byte*)bmpData.Scan0 + y * bmpData.Stride;
					for (int x = 0; x < w; ++x, p += 3) {
						byte label = ClusterLabel(num, pCents, p);
						labels[y * w + x] = label;
						counts[label]++;
						for (int c = 0; c < 3; ++c)
							sums[label * 3 + c] += p[c];
					}
				}
				moved = 0;
				for (int i = 0; i < num * 3; ++i) {
					if (counts[i / 3] == 0)
						continue;
					byte mean = (byte)((sums[i] + counts[i / 3] / 2) / counts[i / 3]);
					moved = Math.Max(moved, Math.Abs(mean - pCents[i]));
					pCents[i] = mean;
				}
			}
			for (int y = 0; y < h; ++y) {
				byte* p = (byte*)bmpData.Scan0 + y * bmpData.Stride;
				for (int x = 0; x < w; ++x, p += 3) {
					byte* cent = pCents + labels[y * w + x] * 3;
					p[0] = cent[0];
					p[1] = cent[1];
					p[2] = cent[2];
				}
			}
			cents = new RGBColor[num];
			for (int i = 0; i < num; ++i)
				cents[i] = new RGBColor() { B = pCents[i * 3], G = pCents[i * 3 + 1], R = pCents[i * 3 + 2] };
			marks = labels;
			result.UnlockBits(bmpData);
			return result;
		}

		/// <summary>
		/// 结束聚类
		/// </summary>
		public static void StopCluster() {
			stopCluster = true;
		}

	}
}
