using System.Drawing;
using System.IO;

namespace ImageSpec.Properties
{
    /// <summary>
    /// The program's images and cursors. The original art is not in the tree: the images are blank
    /// (transparent) placeholders of the named size, and the four tool cursors are one plain
    /// crosshair .cur (32x32, 1 bit, hot spot in the centre) that System.Windows.Forms.Cursor reads.
    /// </summary>
    public static class Resources
    {
        public static Bitmap closed { get { return new Bitmap(32, 32); } }
        public static Bitmap opened { get { return new Bitmap(32, 32); } }
        public static Bitmap open_16x161 { get { return new Bitmap(16, 16); } }
        public static Bitmap open_32x321 { get { return new Bitmap(32, 32); } }
        public static Bitmap save_16x16 { get { return new Bitmap(16, 16); } }
        public static Bitmap save_32x32 { get { return new Bitmap(32, 32); } }
        public static Bitmap pushpin1 { get { return new Bitmap(32, 32); } }

        public static byte[] MagicWandToolCursor { get { return Crosshair(); } }
        public static byte[] RectangleSelectToolCursor { get { return Crosshair(); } }
        public static byte[] PanToolCursor { get { return Crosshair(); } }
        public static byte[] ShapeToolCursor { get { return Crosshair(); } }

        private static byte[] Crosshair()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            // CURSORDIR: reserved, type 2 = cursor, one image
            w.Write((short)0); w.Write((short)2); w.Write((short)1);
            // entry: 32x32, 2 colours, hot spot (16,16), size, offset of the image (6 + 16)
            w.Write((byte)32); w.Write((byte)32); w.Write((byte)2); w.Write((byte)0);
            w.Write((short)16); w.Write((short)16); w.Write(40 + 8 + 128 + 128); w.Write(22);
            // BITMAPINFOHEADER: height is doubled (XOR mask then AND mask), 1 plane, 1 bit
            w.Write(40); w.Write(32); w.Write(64); w.Write((short)1); w.Write((short)1);
            w.Write(0); w.Write(128 + 128); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            // palette: black, white
            w.Write(0); w.Write(0x00FFFFFF);
            // XOR mask all 0 (black), AND mask 0 on the cross lines and 1 (transparent) elsewhere;
            // rows are stored bottom-up, 4 bytes each, most significant bit first
            w.Write(new byte[128]);
            for (int y = 31; y >= 0; y--)
            {
                uint bits = y == 16 ? 0 : ~(1u << (31 - 16));
                w.Write(new byte[] { (byte)(bits >> 24), (byte)(bits >> 16), (byte)(bits >> 8), (byte)bits });
            }
            return ms.ToArray();
        }
    }
}
