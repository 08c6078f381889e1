/*
 * Draws a flat button whose fill color is picked at paint time from the Enabled flag and two
 * mouse-state flags, with the text centered on top. The mouse handlers only set hover or pressed
 * and call Invalidate, so all of the look is decided in OnPaint. Setting Text or TextColor also
 * repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ImageSpec
{
    /// <summary>
    /// 扁平按钮：背景色填充、文字居中；鼠标悬停变亮，按下变暗，禁用时变灰
    /// </summary>
    public class UserControlButton : UserControl
    {
        private Color textColor = Color.White;
        private bool hover, pressed;

        public UserControlButton()
        {
            // UserPaint together with AllPaintingInWmPaint means OnPaint draws the whole control
            // and the separate background erase is skipped. Double buffering keeps the fill and
            // text from flickering, and ResizeRedraw repaints the full area after a resize so the
            // centered text moves with it.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Cursor = Cursors.Hand;
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The checks run in priority order: disabled beats pressed, and pressed beats hover.
            // For example, an enabled button that is both hovered and pressed gets BackColor
            // darkened by 0.1, not lightened.
            Color back = !Enabled ? Color.Silver : pressed ? ControlPaint.Dark(BackColor, 0.1f) : hover ? ControlPaint.Light(BackColor, 0.3f) : BackColor;
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, textColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving also clears pressed, so dragging off the button with the button held does
            // not leave it drawn dark.
            hover = pressed = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button counts as a press; pressing any other button clears pressed.
            pressed = e.Button == MouseButtons.Left;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // The disabled state is drawn as a silver fill, so the look changes with Enabled.
            Invalidate();
            base.OnEnabledChanged(e);
        }
    }
}
