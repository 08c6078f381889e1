/*
 * Nested value type holding a rectangle, a PictureTool value and an optional name, whose text form
 * is the name or else the rectangle's top-left corner.
 */
using LorvaTix.Models;
using System.Windows.Forms;

namespace ImageSpec

{
    public partial class FormUserControl : Form, IMessageFilter
    {
        public struct MyRegion
        {
            public System.Drawing.Rectangle rect;
            public PictureTool toolType;
            public string name;

            public override string ToString()
            {
                // A null or empty name falls back to coordinates, e.g. rect at (10,20) gives
                // "X=10,Y=20"; size is left out.
                if (!string.IsNullOrEmpty(name))
                {
                    return name;
                }
                return string.Format("X={0},Y={1}",
                    rect.X, rect.Y);
            }
        }
    }
}
