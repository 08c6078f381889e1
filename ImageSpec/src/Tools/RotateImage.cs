/*
 * Rotates a Bitmap about its centre by a given number of degrees and returns a new Bitmap sized to
 * the rotated bounding box, leaving the source unchanged. RotationImage copies 0°, ±90° and ±180°
 * exactly, using index arithmetic over locked 24-bit pixel data. For any other angle it maps each
 * destination pixel back into the source and blends four neighbours. The other three methods are
 * independent alternatives: rotateImageDis pushes each source pixel forward with
 * GetPixel/SetPixel, RotateImageDoubleLinear pulls each destination pixel back and blends through
 * GetPixel, and RotateImageLinear pulls back with nearest-neighbour sampling over locked data. The
 * methods share no state.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;


namespace ImageSpec.Tools
{
    /// <summary>
    /// Holds only static methods; each call allocates and returns its own destination Bitmap, which
    /// the caller then owns and must dispose.
    /// </summary>
    class RotateImage
    {
        //旋转图像
        //degree: 旋转角度
        //dstBmp: 返回经过为裁剪的图像（可能需要扩展或者可能需要裁剪）
        public static bool RotationImage(Bitmap srcBmp, double degree, out Bitmap dstBmp)
        {
            // A null source is the only case that returns false, and dstBmp is then null; every
            // other path ends by returning true.
            if (srcBmp == null)
            {
                dstBmp = null;
                return false;
            }
            dstBmp = null;
            BitmapData srcData = null;
            BitmapData dstData = null;

            // Angles are compared exactly, so only these literal values take the lossless paths
            // below; 270 or 90.0001 falls through to the interpolating branch at the end.
            if (degree == 0)
            {
                // Returns a new Bitmap copy rather than the source itself, so disposing the result
                // leaves srcBmp intact.
                dstBmp = new Bitmap(srcBmp);
            }
            else if (degree == (double)-90)
            {
                // A quarter turn swaps the dimensions: a 640×480 source yields a 480×640
                // destination.
                dstBmp = new Bitmap(srcBmp.Height, srcBmp.Width);
                // Both bitmaps are locked as Format24bppRgb, so every pixel is read and written as
                // three bytes in B, G, R order whatever format the bitmap stores. Rows are
                // addressed through Stride because each row is padded to a multiple of four bytes;
                // for example, a 5-pixel row holds 15 bytes but has a Stride of 16.
                srcData = srcBmp.LockBits(new Rectangle(0, 0, srcBmp.Width, srcBmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                dstData = dstBmp.LockBits(new Rectangle(0, 0, dstBmp.Width, dstBmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                unsafe
                {
                    byte* psrc = (byte*)srcData.Scan0;
                    byte* pdst = (byte*)dstData.Scan0;
                    for (var y = 0; y < srcBmp.Height; ++y)//将图像旋转
                    {
                        // Source pixel (x, y) goes to destination row x, column Height-1-y. The
                        // source's top-left corner therefore lands at the destination's top-right,
                        // and the source's top row becomes the rightmost column.
                        for (var x = 0; x < srcBmp.Width; ++x)
                        {
                            ///pdst : B
                            pdst[x * dstData.Stride + (dstBmp.Width - y - 1) * 3] = psrc[y * srcData.Stride + x * 3];
                            ///pdst : G
                            pdst[x * dstData.Stride + (dstBmp.Width - y - 1) * 3 + 1] = psrc[y * srcData.Stride + x * 3 + 1];
                            ///pdst : R
                            pdst[x * dstData.Stride + (dstBmp.Width - y - 1) * 3 + 2] = psrc[y * srcData.Stride + x * 3 + 2];
                        }
                    }
                }
                // Unlocking the destination writes the edited 24-bit buffer back into the bitmap,
                // so both locks must be released before either bitmap is used again.
                srcBmp.UnlockBits(srcData);
                dstBmp.UnlockBits(dstData);
            }
            else if (degree == (double)90)
            {
                dstBmp = new Bitmap(srcBmp.Height, srcBmp.Width);
                srcData = srcBmp.LockBits(new Rectangle(0, 0, srcBmp.Width, srcBmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                dstData = dstBmp.LockBits(new Rectangle(0, 0, dstBmp.Width, dstBmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                unsafe
                {
                    byte* psrc = (byte*)srcData.Scan0;
                    byte* pdst = (byte*)dstData.Scan0;
                    for (var y = 0; y < srcBmp.Height; ++y)//将图像旋转
                    {
                        // Here source pixel (x, y) goes to row Width-1-x, column y. The source's
                        // top-right corner lands at the destination's top-left and the top row
                        // becomes the leftmost column, which is the opposite turn to the -90
                        // branch.
                        for (var x = 0; x < srcBmp.Width; ++x)
                        {
                            ///pdst : B
                            pdst[(srcBmp.Width - x - 1) * dstData.Stride + y * 3] = psrc[y * srcData.Stride + x * 3];
                            ///pdst : G
                            pdst[(srcBmp.Width - x - 1) * dstData.Stride + y * 3 + 1] = psrc[y * srcData.Stride + x * 3 + 1];
                            ///pdst : R
                            pdst[(srcBmp.Width - x - 1) * dstData.Stride + y * 3 + 2] = psrc[y * srcData.Stride + x * 3 + 2];
                        }
                    }
                }
                srcBmp.UnlockBits(srcData);
                dstBmp.UnlockBits(dstData);
            }
            else if (degree == (double)-180 || degree == (double)180)
            {
                // Both signs of a half turn give the same image, so the dimensions stay as they
                // are.
                dstBmp = new Bitmap(srcBmp.Width, srcBmp.Height);
                srcData = srcBmp.LockBits(new Rectangle(0, 0, srcBmp.Width, srcBmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                dstData = dstBmp.LockBits(new Rectangle(0, 0, dstBmp.Width, dstBmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                unsafe
                {
                    byte* psrc = (byte*)srcData.Scan0;
                    byte* pdst = (byte*)dstData.Scan0;
                    for (var y = 0; y < srcBmp.Height; ++y)//将图像旋转
                    {
                        // Source (x, y) goes to (Width-1-x, Height-1-y), mirroring both axes; in a
                        // 4×3 image, for example, (0, 0) lands on (3, 2).
                        for (var x = 0; x < srcBmp.Width; ++x)
                        {
                            ///pdst : B
                            pdst[(dstBmp.Height - y - 1) * dstData.Stride + (dstBmp.Width - x - 1) * 3] = psrc[y * srcData.Stride + x * 3];
                            ///pdst : G
                            pdst[(dstBmp.Height - y - 1) * dstData.Stride + (dstBmp.Width - x - 1) * 3 + 1] = psrc[y * srcData.Stride + x * 3 + 1];
                            ///pdst : R
                            pdst[(dstBmp.Height - y - 1) * dstData.Stride + (dstBmp.Width - x - 1) * 3 + 2] = psrc[y * srcData.Stride + x * 3 + 2];
                        }
                    }
                }
                srcBmp.UnlockBits(srcData);
                dstBmp.UnlockBits(dstData);
            }
            else
            {
                //计算出旋转后图像的大小
                double radian = (double)(degree * Math.PI / 180);
                double sin = Math.Sin(radian);
                double cos = Math.Cos(radian);

                //为新位图分配内存  
                int newWidth = (int)(srcBmp.Height * Math.Abs(sin) + srcBmp.Width * Math.Abs(cos));
                int newHeight = (int)(srcBmp.Width * Math.Abs(sin) + srcBmp.Height * Math.Abs(cos));
                dstBmp = new Bitmap(newWidth, newHeight);



                //计算原始位图中的任一一点P(x,y)，对应在目的位图中P'(x',y)的位置，存储到*dst中 
                //相应的公式为：
                //x' = (x - srcBmp.Width/2)cos(degree) + (y - srcBmp.Height/2)sin(degree) + dstBmp.Width/2 
                //y' = -(x - srcBmp.Width/2)sin(degree) + (y - srcBmp.Height/2)cos(degree) + dstBmp.Height/2 

                int dstX0 = (int)(((srcBmp.Width >> 1) * (1 - cos)) + ((srcBmp.Height >> 1) * sin));
                // dstX0 and dstY0 only feed x0 and y0 below; they are truncated to int before use.
                int dstY0 = (int)(((srcBmp.Width >> 1) * (0 - sin)) + ((srcBmp.Height >> 1) * (1 - cos)));

                //计算出目的位图中与原始位图中的(0,0) 对应的点的位置，并存到(x0,y0)中
                double x0 = (((srcBmp.Width >> 1) - (newWidth >> 1)) * cos) - (((srcBmp.Height >> 1) - (newHeight >> 1)) * sin) + dstX0;
                // With dstX0 and dstY0 substituted, x0 works out to W/2 - (newW/2)·cos +
                // (newH/2)·sin and y0 to H/2 - (newW/2)·sin - (newH/2)·cos, up to integer halving
                // and truncation. So (x0, y0) is the source position of destination pixel (0, 0),
                // and the destination centre maps onto the source centre.
                double y0 = (((srcBmp.Width >> 1) - (newWidth >> 1)) * sin) + (((srcBmp.Height >> 1) - (newHeight >> 1)) * cos) + dstY0;

                // sRatio and cRatio are plain copies of sin and cos used as the per-pixel step.
                // Moving one destination column advances the source point by (cos, sin), and
                // moving one row advances it by (-sin, cos).
                double sRatio = sin;
                double cRatio = cos;
                double xoffinternal;
                double yoffinternal;

                srcData = srcBmp.LockBits(new Rectangle(0, 0, srcBmp.Width, srcBmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                dstData = dstBmp.LockBits(new Rectangle(0, 0, dstBmp.Width, dstBmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                unsafe
                {
                    byte* psrc = (byte*)srcData.Scan0;
                    byte* pdst = (byte*)dstData.Scan0;
                    for (int i = 0; i < newHeight; i++) //注意是行扫描 
                    {
                        for (int j = 0; j < newWidth; j++) //每行扫描width个象素 
                        {
                            //取得当前点在原始图像中的对应点
                            //通过矩阵变换可以得到以下公式
                            int posX;
                            int posY;
                            double xDbl;
                            double yDbl;
                            double minusX1;
                            double minusX1R;
                            double minusY1;
                            double minusY1B;
                            xDbl = ((j) * cRatio) - ((i) * sRatio) + x0;
                            yDbl = ((j) * sRatio) + ((i) * cRatio) + y0;
                            // Points within one pixel of any source edge count as outside and are
                            // painted white. This keeps posX+1 and posY+1 inside the source for
                            // the four-pixel read below; in a 100-pixel-wide source, for example,
                            // only xDbl in [1, 99) is sampled.
                            if ((yDbl < 1) || (yDbl >= srcBmp.Height - 1) || (xDbl < 1) || (xDbl >= srcBmp.Width - 1))
                            {
                                //源图中不存在的象素用白色的象素来进行填补
                                pdst[j * 3 + i * dstData.Stride] = 255;
                                pdst[j * 3 + i * dstData.Stride + 1] = 255;
                                pdst[j * 3 + i * dstData.Stride + 2] = 255;
                                continue;
                            }
                            // Both coordinates are at least 1 here, so the int cast equals floor;
                            // minusX1 and minusY1 are the fractional parts that serve as blend
                            // weights.
                            posX = (int)xDbl;
                            posY = (int)yDbl;
                            minusX1 = xDbl - posX;
                            minusX1R = 1 - minusX1;
                            minusY1 = yDbl - posY;
                            minusY1B = 1 - minusY1;
                            // For each channel, xoffinternal blends rows posY and posY+1 in column
                            // posX, and yoffinternal does the same in column posX+1. The two
                            // columns are then blended by the horizontal fraction; at xDbl =
                            // 10.25, column 10 weighs 0.75 and column 11 weighs 0.25. The byte
                            // cast truncates rather than rounds.
                            xoffinternal = minusY1B * (psrc + posY * srcData.Stride + posX * 3)[0] + minusY1 * (psrc + (posY + 1) * srcData.Stride + posX * 3)[0];
                            yoffinternal = minusY1B * (psrc + posY * srcData.Stride + (posX + 1) * 3)[0] + minusY1 * (psrc + (posY + 1) * srcData.Stride + (posX + 1) * 3)[0];
                            (pdst + i * dstData.Stride + j * 3)[0] = (byte)(minusX1R * xoffinternal + minusX1 * yoffinternal);

                            xoffinternal = minusY1B * (psrc + posY * srcData.Stride + posX * 3)[1] + minusY1 * (psrc + (posY + 1) * srcData.Stride + posX * 3)[1];
                            yoffinternal = minusY1B * (psrc + posY * srcData.Stride + (posX + 1) * 3)[1] + minusY1 * (psrc + (posY + 1) * srcData.Stride + (posX + 1) * 3)[1];
                            (pdst + i * dstData.Stride + j * 3)[1] = (byte)(minusX1R * xoffinternal + minusX1 * yoffinternal);

                            xoffinternal = minusY1B * (psrc + posY * srcData.Stride + posX * 3)[2] + minusY1 * (psrc + (posY + 1) * srcData.Stride + posX * 3)[2];
                            yoffinternal = minusY1B * (psrc + posY * srcData.Stride + (posX + 1) * 3)[2] + minusY1 * (psrc + (posY + 1) * srcData.Stride + (posX + 1) * 3)[2];
                            (pdst + i * dstData.Stride + j * 3)[2] = (byte)(minusX1R * xoffinternal + minusX1 * yoffinternal);
                        }
                    }
                }
                srcBmp.UnlockBits(srcData);
                dstBmp.UnlockBits(dstData);
            }
            return true;
        }

        /// <summary>    
        /// 图片旋转     
        /// 如果Image是8位的图像，会出现错误的结果     
        /// </summary>    
        /// <param name="Image">要旋转的Bitmap.</param>    
        /// <param name="degree">旋转的角度（正顺负逆）.</param>     
        /// <returns>返回旋转后的Bitmap.</returns>    
        public static Bitmap rotateImageDis(Bitmap Image, double degree)
        {
            int width = Image.Width;
            int height = Image.Height;

            // The new size is the rotated bounding box, rounded to nearest by adding 0.5 before
            // truncating: 100×50 at 30° gives 86.6 + 25 + 0.5, so 112 wide, and 50 + 43.3 + 0.5,
            // so 93 high.
            double width_new = (int)(Math.Abs(width * Math.Cos(Math.PI * (degree / 180.0))) + Math.Abs(height * Math.Sin(Math.PI * (degree / 180.0))) + 0.5);
            double height_new = (int)(Math.Abs(width * Math.Sin(Math.PI * (degree / 180.0))) + Math.Abs(height * Math.Cos(Math.PI * (degree / 180.0))) + 0.5);

            Bitmap image_new = new Bitmap((int)width_new, (int)height_new, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // The canvas is painted white first because pixels are pushed forward from the source
            // below; any destination pixel that no source pixel lands on keeps this fill.
            Graphics g = Graphics.FromImage(image_new);
            g.FillRectangle(Brushes.White, 0, 0, image_new.Width, image_new.Height);//颜色为白色   


            // Each source pixel (j, i) is rotated about the source centre ((width-1)/2,
            // (height-1)/2), shifted to the destination centre and rounded to the nearest pixel;
            // the source centre itself lands exactly on ((width_new-1)/2, (height_new-1)/2). When
            // rounding sends two source pixels to the same target, the later SetPixel overwrites
            // the earlier one.
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    //取得当前点在原始图像中的对应点
                    //通过矩阵变换可以得到以下公式
                    int x = (int)Math.Round(j * Math.Cos(Math.PI * (degree / 180.0)) - i * Math.Sin(Math.PI * (degree / 180.0)) - (width - 1) / 2.0 * Math.Cos(Math.PI * (degree / 180.0)) + (height - 1) / 2.0 * Math.Sin(Math.PI * (degree / 180.0)) + (width_new - 1) / 2.0);

                    int y = (int)Math.Round(j * Math.Sin(Math.PI * (degree / 180.0)) + i * Math.Cos(Math.PI * (degree / 180.0)) - (width - 1) / 2.0 * Math.Sin(Math.PI * (degree / 180.0)) - (height - 1) / 2.0 * Math.Cos(Math.PI * (degree / 180.0)) + (height_new - 1) / 2.0);

                    image_new.SetPixel(x, y, Image.GetPixel(j, i));
                }
            }
            return image_new;
        }

        /// <summary>    
        /// 图片双线性旋转     
        /// 如果Image是8位的图像，会出现错误的结果     
        /// </summary>    
        /// <param name="Image">要旋转的Bitmap.</param>    
        /// <param name="degree">旋转的角度（正顺负逆）.</param>     
        /// <returns>返回旋转后的Bitmap.</returns>    
        public static Bitmap RotateImageDoubleLinear(Bitmap Image, double degree)
        {
            int width = Image.Width;
            int height = Image.Height;  //原图的宽和高 

            double width_new = (int)(Math.Abs(width * Math.Cos(Math.PI * (degree / 180.0))) + Math.Abs(height * Math.Sin(Math.PI * (degree / 180.0))) + 0.5); //旋转之后的新宽度 
            double height_new = (int)(Math.Abs(width * Math.Sin(Math.PI * (degree / 180.0))) + Math.Abs(height * Math.Cos(Math.PI * (degree / 180.0))) + 0.5);　//旋转之后的新高度


            // Unlike the other methods, this canvas is not pre-filled, so pixels whose source
            // point falls outside the image are left as the new bitmap was created.
            Bitmap image_new = new Bitmap((int)width_new, (int)height_new, System.Drawing.Imaging.PixelFormat.Format24bppRgb/*3 * 8*/); //产生一副空白的图像


            // Inverse mapping: each destination pixel (j, i) is rotated about the destination
            // centre by the inverse of rotateImageDis's forward formula and shifted to the source
            // centre. Every destination pixel is therefore visited exactly once, and none inside
            // the source's footprint is missed.
            for (int i = 0; i < height_new; i++)
            {//new iamge 
                for (int j = 0; j < width_new; j++)
                {
                    double x = j * Math.Cos(Math.PI * (degree / 180.0)) + i * Math.Sin(Math.PI * (degree / 180.0)) - (width_new - 1) / 2.0 * Math.Cos(Math.PI * (degree / 180)) - (height_new - 1) / 2.0 * Math.Sin(Math.PI * (degree / 180.0)) + (width - 1) / 2.0;

                    double y = -j * Math.Sin(Math.PI * (degree / 180.0)) + i * Math.Cos(Math.PI * (degree / 180.0)) + (width_new - 1) / 2.0 * Math.Sin(Math.PI * (degree / 180.0)) - (height_new - 1) / 2 * Math.Cos(Math.PI * (degree / 180.0)) + (height - 1) / 2.0;
                    //以上是矩阵变换，x,y是原图中的点 

                    if (((-0.001 <= x && x <= width - 1) && (-0.001 <= y && y <= height - 1))) //如果在原图像素范围内，返回对应点的像素值，否则，像素点
                    {
                        // The -0.001 lower bound admits coordinates a hair below zero; for those,
                        // both truncation and Math.Ceiling give index 0.
                        Color pixel;
                        pixel = new Color();
                        int m;
                        int n;
                        int p;
                        int q;
                        int s;
                        int t;
                        // (m, n) is the upper-left neighbour, (p, q) the upper-right, (s, t) the
                        // lower-left and (s1, t1) the lower-right. ux and uy are the distances
                        // from the left and top neighbours, and ux1 and uy1 the distances from the
                        // right and bottom ones, so each pair sums to 1 when the coordinate is
                        // fractional.
                        m = (int)x;
                        n = (int)y;
                        p = (int)Math.Ceiling(x);
                        q = (int)y;
                        s = (int)x;
                        t = (int)Math.Ceiling(y);
                        int s1 = (int)Math.Ceiling(x);
                        int t1 = (int)Math.Ceiling(y);
                        double ux;
                        double uy;
                        double ux1;
                        double uy1;
                        ux = x - m;
                        ux1 = p - x;
                        uy = y - n;
                        uy1 = t - y;
                        if (((ux != 0) && (ux1 != 0) && (uy != 0) && (uy1 != 0)))  //相邻点都不相同时，由相邻的4个点进行双线性变换所得到近似的结果。 
                        {
                            byte r1;
                            byte g1;
                            byte b1;
                            byte r2;
                            byte g2;
                            byte b2;
                            byte r3;
                            byte g3;
                            byte b3;
                            byte r4;
                            byte g4;
                            byte b4;
                            byte r;
                            byte g;
                            byte b;
                            r1 = Image.GetPixel(m, n).R; //由相邻的4个点进行双线性变换所得到近似的结果
                            g1 = Image.GetPixel(m, n).G;
                            b1 = Image.GetPixel(m, n).B;
                            r2 = Image.GetPixel(p, q).R;
                            g2 = Image.GetPixel(p, q).G;
                            b2 = Image.GetPixel(p, q).B;
                            r3 = Image.GetPixel(s, t).R;
                            g3 = Image.GetPixel(s, t).G;
                            b3 = Image.GetPixel(s, t).B;
                            r4 = Image.GetPixel(s1, t1).R;
                            g4 = Image.GetPixel(s1, t1).G;
                            b4 = Image.GetPixel(s1, t1).B;
                            // At x = 3.25, y = 7.5, for example, the weights are 0.75/0.25 across
                            // and 0.5/0.5 down, giving r = (r1·0.75 + r2·0.25)·0.5 + (r3·0.75 +
                            // r4·0.25)·0.5; the byte cast truncates.
                            r = (byte)((r1 * ux1 + r2 * ux) * uy1 + (r3 * ux1 + r4 * ux) * uy);  //进行双线性变换
                            g = (byte)((g1 * ux1 + g2 * ux) * uy1 + (g3 * ux1 + g4 * ux) * uy);
                            b = (byte)((b1 * ux1 + b2 * ux) * uy1 + (b3 * ux1 + b4 * ux) * uy);
                            pixel = Color.FromArgb(r, g, b);
                        }

                        else
                        {
                            // This branch also takes points where only one coordinate is whole: x
                            // = 3, y = 7.5 returns pixel (3, 7) without a vertical blend.
                            pixel = Image.GetPixel(m, n);   //四个点里至少有两个点相同时，最近邻插值
                        }

                        image_new.SetPixel(j, i, pixel);
                    }
                }
            }
            return image_new;
        }




        //该函数还是操纵非安全代码，c#代码的优化不熟
        public static Bitmap RotateImageLinear(Bitmap srcBmp, double degree)
        {
            int width = srcBmp.Width;
            int height = srcBmp.Height;//原图的宽和高 

            double width_new = 0;
            double height_new = 0;

            //计算出旋转后图像的大小
            double radian = (double)(degree * Math.PI / 180);
            double sin = Math.Sin(radian);
            double cos = Math.Cos(radian);
            width_new = (int)(Math.Abs(width * cos) + Math.Abs(height * sin) + 0.5); //旋转之后的新宽度  犹豫有的像素点被计算了两次，导致两次不等有的被删除，所以加0.5可以起到驳回的作用
            height_new = (int)(Math.Abs(width * sin) + Math.Abs(height * cos) + 0.5);　//旋转之后的新高度

            // dx and dy place the destination centre (width_new/2, height_new/2) on the source
            // centre (width/2, height/2). Substituting that centre into the xSrc and ySrc formulas
            // below cancels every term except width/2 and height/2.
            double dx = -width_new / 2 * cos + height_new / 2 * sin + width / 2.0;
            double dy = -width_new / 2 * sin - height_new / 2 * cos + height / 2.0;

            //为新位图分配内存  
            Bitmap dstBmp = new Bitmap((int)width_new, (int)height_new, System.Drawing.Imaging.PixelFormat.Format24bppRgb/*3 * 8*/); //产生一副空白的图像

            //计算原始位图中的任一一点P(x,y)，对应在目的位图中P'(x',y')的位置，存储到*dst中 
            //相应的公式为：
            //x' = x0 + xcos(degree) - ysin(degree)

            //x' = (x - srcBmp.Width/2)cos(degree) + (y - srcBmp.Height/2)sin(degree) + dstBmp.Width/2 
            //y' = y0 + xsin(degree) + ycos(degree)

            //y' = -(x - srcBmp.Width/2)sin(degree) + (y - srcBmp.Height/2)cos(degree) + dstBmp.Height/2 


            BitmapData srcData = srcBmp.LockBits(new Rectangle(0, 0, srcBmp.Width, srcBmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BitmapData dstData = dstBmp.LockBits(new Rectangle(0, 0, dstBmp.Width, dstBmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            //图像一行的字节数     
            int lineByteOfSrc = srcData.Stride;
            int lineByteOfDst = dstData.Stride;
            // widthOfDstByte is the number of bytes actually written per row; the gap between it
            // and Stride is padding that is skipped at each row's end.
            int widthOfDstByte = dstData.Width * 3;

            unsafe
            {
                byte* src = (byte*)srcData.Scan0;
                // dst walks the destination sequentially instead of being indexed, so it must
                // advance exactly three bytes per pixel plus the padding at each row's end.
                byte* dst = (byte*)dstData.Scan0;

                // width_new and height_new hold whole numbers, so these double comparisons run
                // exactly that many rows and columns.
                for (int yDst = 0; yDst < height_new; yDst++)
                {
                    for (int xDst = 0; xDst < width_new; xDst++)
                    {
                        //取得当前点在原始图像中的对应点,+0.5是为了四舍五入，不知这样有没有用
                        int xSrc = (int)(xDst * cos - yDst * sin + dx + 0.5);
                        int ySrc = (int)(xDst * sin + yDst * cos + dy + 0.5);
                        // The +0.5 followed by the int cast rounds non-negative coordinates to
                        // nearest, e.g. 3.6 + 0.5 = 4.1 gives 4. The range test sends every point
                        // outside the source to white, so each read stays within the source rows.
                        if ((xSrc >= 0 && xSrc < width && ySrc >= 0 && ySrc < height))
                        {
                            dst[0] = src[ySrc * lineByteOfSrc + xSrc * 3];
                            dst[1] = src[ySrc * lineByteOfSrc + xSrc * 3 + 1];
                            dst[2] = src[ySrc * lineByteOfSrc + xSrc * 3 + 2];
                        }
                        else
                        {
                            dst[0] = 255;
                            dst[1] = 255;
                            dst[2] = 255;
                        }
                        dst += 3; //移动到下一个像素
                    }
                    // A 5-pixel row, for example, writes 15 bytes; with a Stride of 16 this skips
                    // 1 padding byte.
                    dst += lineByteOfDst - widthOfDstByte;  //移动到下一行起始位置
                }
            }

            srcBmp.UnlockBits(srcData);
            dstBmp.UnlockBits(dstData);

            return dstBmp;
        }

    }
}
