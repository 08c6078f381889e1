/*
 * Carries a large image as a list of bitmap tiles plus, for each tile, its left, top, width and
 * height as fractions of the full Width and Height, so a consumer can place or reassemble the
 * tiles at any scale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageSpec.Spectral
{
    public class ImageSplitData
    {
        public List<Bitmap> Bitmaps;
        public List<float> XRateList;
        public List<float> YRateList;
        public List<float> WRateList;
        public List<float> HRateList;
        public int Width;
        public int Height;
        public PixelFormat PixelFormat;
        public ImageSplitData(List<Bitmap> bitmaps, List<float> xRateList, List<float> yRateList, List<float> wRateList, List<float> hRateList, int width, int height, PixelFormat pixelFormat)
        {
            // Only the bitmap list is checked; the four rate lists are taken as given and are read
            // by index in step with Bitmaps.
            if (bitmaps == null || bitmaps.Count == 0)
            {
                throw new Exception("bitmaps not empty");
            }
            this.Bitmaps = bitmaps;
            this.XRateList = xRateList;
            this.YRateList = yRateList;
            this.WRateList = wRateList;
            this.HRateList = hRateList;
            this.Width = width;
            this.Height = height;
            this.PixelFormat = pixelFormat;
        }
    }
}
