// Stand-in for DevExpress.XtraBars.Docking (not DevExpress code), written from the program's calls: dock panels are
// Panels docked to a side of the form, with a caption bar and a close button; a container panel shows its child
// panels as tabs (Tabbed) or side by side; a floating panel lives in a small tool window.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockPanelCancelEventArgs : CancelEventArgs { }

    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    /// <summary>The client area of a dock panel; it fills the panel below the caption.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    public class RootPanelCollection : List<DockPanel> { }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager(IContainer container) { container?.Add(this); }

        public ContainerControl Form { get; set; }
        public object MenuManager { get; set; }
        public RootPanelCollection RootPanels { get; } = new RootPanelCollection();
        public StringCollection TopZIndexControls { get; } = new StringCollection();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DockPanel : Panel
    {
        const int CaptionHeight = 20, TabHeight = 22;
        DockingStyle dock = DockingStyle.Left;
        DockVisibility visibility;
        DockPanel activeChild;
        bool tabbed;
        Form floatForm;

        public DockPanel() { DoubleBuffered = true; ResizeRedraw = true; Padding = new Padding(0, CaptionHeight, 0, 0); }

        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public double SavedSizeFactor { get; set; }
        public bool FloatVertical { get; set; }
        public Size FloatSize { get; set; } = new Size(200, 200);
        public Point FloatLocation { get; set; }
        public event DockPanelCancelEventHandler ClosingPanel;

        public new DockingStyle Dock
        {
            get => dock;
            set { dock = value; ApplyDock(); }
        }

        public DockVisibility Visibility
        {
            get => visibility;
            set { visibility = value; ApplyDock(); }
        }

        public bool Tabbed { get => tabbed; set { tabbed = value; Arrange(); } }

        public DockPanel ActiveChild
        {
            get => activeChild;
            set { activeChild = value; Arrange(); }
        }

        List<DockPanel> Children => Controls.OfType<DockPanel>().ToList();
        List<DockPanel> Shown => Children.Where(c => c.visibility != DockVisibility.Hidden).ToList();

        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); Parent?.Invalidate(); } }

        void ApplyDock()
        {
            // AutoHide panels stay fully shown in this stub, unlike DevExpress, which collapses
            // them to a tab at the edge of the form.
            bool shown = visibility != DockVisibility.Hidden;
            if (dock == DockingStyle.Float)
            {
                if (shown) ShowFloating(); else floatForm?.Hide();
                return;
            }
            if (floatForm != null && Parent == floatForm) { floatForm.Controls.Remove(this); floatForm.Hide(); }
            if (Parent is DockPanel p) { p.Arrange(); return; } // the container places and shows its children
            base.Dock = dock == DockingStyle.Top ? DockStyle.Top : dock == DockingStyle.Bottom ? DockStyle.Bottom
                : dock == DockingStyle.Left ? DockStyle.Left : dock == DockingStyle.Right ? DockStyle.Right : DockStyle.Fill;
            Visible = shown && (Children.Count == 0 || Shown.Count > 0);
        }

        void ShowFloating()
        {
            if (floatForm == null)
            {
                floatForm = new Form { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
                floatForm.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Close(); } };
            }
            var owner = FindForm();
            if (Parent != floatForm)
            {
                Parent?.Controls.Remove(this);
                floatForm.Controls.Add(this);
            }
            if (owner != null && owner != floatForm) floatForm.Owner = owner;
            floatForm.Text = Text;
            floatForm.Size = FloatSize;
            floatForm.Location = FloatLocation;
            base.Dock = DockStyle.Fill;
            Visible = true;
            if (floatForm.Owner == null || floatForm.Owner.Visible) floatForm.Show(); // not while the owner is still being built

        }

        /// <summary>Asks the ClosingPanel handlers, then hides the panel unless one of them cancelled.</summary>
        void Close()
        {
            var e = new DockPanelCancelEventArgs();
            ClosingPanel?.Invoke(this, e);
            if (!e.Cancel) Visibility = DockVisibility.Hidden;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockPanel) Arrange();
            else if (!(e.Control is ControlContainer)) e.Control.BringToFront(); // a control put straight on the panel shows above its container
        }
        protected override void OnControlRemoved(ControlEventArgs e) { base.OnControlRemoved(e); if (e.Control is DockPanel) Arrange(); }

        /// <summary>Lays out a container: one child at a time with tabs along the bottom, or all children side by side.</summary>
        void BaseDock(DockStyle style) => base.Dock = style;

        void Arrange()
        {
            var all = Children;
            if (all.Count == 0) return;
            var shown = Shown;
            if (tabbed)
            {
                if (activeChild == null || !shown.Contains(activeChild)) activeChild = shown.FirstOrDefault();
                Padding = new Padding(0, 0, 0, TabHeight);
                foreach (var c in all) { c.BaseDock(DockStyle.Fill); c.Visible = c == activeChild; }
            }
            else
            {
                Padding = Padding.Empty;
                foreach (var c in all) { c.BaseDock(DockStyle.None); c.Visible = shown.Contains(c); }
                PerformLayout();
            }
            if (!(Parent is DockPanel)) Visible = visibility != DockVisibility.Hidden && shown.Count > 0;
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (tabbed || Children.Count == 0) return;
            var shown = Shown;
            bool vertical = dock == DockingStyle.Left || dock == DockingStyle.Right;
            int n = shown.Count, total = vertical ? ClientSize.Height : ClientSize.Width;
            for (int i = 0; i < n; i++)
            {
                // Shown children split the length equally whatever their own sizes, unlike
                // DevExpress; for 100 px and three children they start at 0, 33 and 66, with
                // lengths 33, 33 and 34.
                int a = total * i / n, b = total * (i + 1) / n;
                shown[i].SetBounds(vertical ? 0 : a, vertical ? a : 0, vertical ? ClientSize.Width : b - a, vertical ? b - a : ClientSize.Height);
            }
        }

        Rectangle CloseBox => new Rectangle(ClientSize.Width - CaptionHeight, 0, CaptionHeight, CaptionHeight);

        List<KeyValuePair<DockPanel, Rectangle>> Tabs()
        {
            var tabs = new List<KeyValuePair<DockPanel, Rectangle>>();
            int x = 0;
            foreach (var c in Shown)
            {
                int w = TextRenderer.MeasureText(c.Text ?? "", Font).Width + 16;
                tabs.Add(new KeyValuePair<DockPanel, Rectangle>(c, new Rectangle(x, ClientSize.Height - TabHeight, w, TabHeight - 1)));
                x += w;
            }
            return tabs;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            if (Children.Count == 0)
            {
                var bar = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
                g.FillRectangle(SystemBrushes.ActiveCaption, bar);
                TextRenderer.DrawText(g, Text, Font, new Rectangle(4, 0, bar.Width - CaptionHeight - 4, CaptionHeight), SystemColors.ActiveCaptionText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                TextRenderer.DrawText(g, "×", Font, CloseBox, SystemColors.ActiveCaptionText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else if (tabbed)
            {
                foreach (var t in Tabs())
                {
                    g.FillRectangle(t.Key == activeChild ? SystemBrushes.Window : SystemBrushes.Control, t.Value);
                    g.DrawRectangle(SystemPens.ControlDark, t.Value);
                    TextRenderer.DrawText(g, t.Key.Text, Font, t.Value, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (Children.Count == 0)
            {
                if (CloseBox.Contains(e.Location)) Close();
                return;
            }
            if (tabbed)
                foreach (var t in Tabs())
                    if (t.Value.Contains(e.Location)) ActiveChild = t.Key;
        }
    }
}
