/*
 * Bundles a non-empty list of bitmaps with four float lists, an overall width and height, and a
 * pixel format, all as public fields. The constructor only validates the bitmap list and stores
 * everything else as given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageSpec.Tools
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
            // A null or zero-count bitmap list throws here, but the four float lists are not
            // checked and may be null or differ in length.
            if (bitmaps == null || bitmaps.Count == 0)
            {
                throw new Exception("bitmaps not empty");
            }

            // The lists are stored by reference, so later changes the caller makes to them are
            // visible through these fields.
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
