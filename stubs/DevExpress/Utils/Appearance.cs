// Stand-in for DevExpress.Utils (not DevExpress code): the appearance objects and enums the program sets.
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum HorzAlignment { Default, Near, Center, Far }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        internal System.Action Changed;
        Color backColor;
        Font font;
        /// <summary>
        /// Assigning BackColor or Font leaves Options.UseBackColor and UseFont unchanged here;
        /// DevExpress sets them to true automatically.
        /// </summary>
        public Color BackColor { get => backColor; set { backColor = value; Changed?.Invoke(); } }
        public Font Font { get => font; set { font = value; Changed?.Invoke(); } }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }
}

namespace DevExpress.Utils.Animation
{
    public enum Transitions { Fade, Slide, Push, Shape, Comb }

    public class TransitionAnimationProperties
    {
        public int FrameInterval { get; set; }
    }
}
