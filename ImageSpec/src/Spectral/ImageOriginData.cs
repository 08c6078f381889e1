/*
 * Holds a raw pixel buffer with its size and format, and can rebuild such a buffer from the tiles
 * of an ImageSplitData. The rebuilding constructor walks the tiles in list order. For each tile it
 * turns the fractional X and Y into a pixel offset in the full image, then copies the tile row by
 * row into a zeroed buffer of 3 bytes per pixel. Where tiles overlap, later tiles overwrite
 * earlier ones.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageSpec.Spectral
{
    public class ImageOriginData
    {
        public int Width { get; }
        public int Height { get; }
        public PixelFormat PixelFormat { get;}
        public byte[] Data { get; }
        /// <summary>
        /// Keeps a reference to the given array; the caller fixes its layout, which the tile code
        /// reads as rows of Width pixels.
        /// </summary>
        public ImageOriginData(int width, int height, byte[] data , PixelFormat pixelFormat = PixelFormat.Format24bppRgb)
        {
            this.Width = width;
            this.Height = height;
            this.PixelFormat = pixelFormat;
            this.Data = data;
        }
        /// <summary>
        /// 合成图形数据
        /// </summary>
        public ImageOriginData(ImageSplitData imageSplitData)
        {
            this.Width = imageSplitData.Width;
            this.Height = imageSplitData.Height;
            this.PixelFormat = imageSplitData.PixelFormat;
            byte[] data = new byte[Width * Height * 3];
            for (int i = 0; i < imageSplitData.Bitmaps.Count; i++)
            {
                Bitmap item = imageSplitData.Bitmaps[i];
                // Example: an X rate of 0.5 on Width 60000 gives x0 = 30000; the int cast
                // truncates any fraction.
                var x0 = (int)(imageSplitData.XRateList[i] * Width);
                var y0 = (int)(imageSplitData.YRateList[i] * Height);
                var w0 = (int)(imageSplitData.WRateList[i] * Width);
                var h0 = (int)(imageSplitData.HRateList[i] * Height);
                unsafe
                {
                    fixed (byte* ptr = data)
                    {
                        var addStart = item.LockBits(new Rectangle(0, 0, item.Width, item.Height), ImageLockMode.ReadOnly, this.PixelFormat);
                        byte* s = (byte*)(void*)addStart.Scan0;
                        // Rows of the locked tile are advanced by Stride, since a locked bitmap
                        // row may be padded beyond Width*3 bytes.
                        for (int j = 0; j < addStart.Height; j++)
                        {
                            for (int t = 0; t < addStart.Width; t++)
                            {
                                byte* end = s + t * 3;
                                // Destination is row j+y0, column t+x0 of the full image, 3 bytes
                                // per pixel.
                                byte* ss = ptr + ((j + y0) * Width + t + x0) * 3;
                                ss[0] = end[0];
                                ss[1] = end[1];
                                ss[2] = end[2];
                            }
                            s += addStart.Stride;
                        }
                        item.UnlockBits(addStart);
                    }
                }
            }
            this.Data = data;
        }
    }
}
