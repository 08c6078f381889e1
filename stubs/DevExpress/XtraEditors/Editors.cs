// Stand-in for DevExpress.XtraEditors, .Controls and .Repository (not DevExpress code), written from the program's
// calls: a button with an appearance font, a text box, a track bar that clamps its value to its range, and a colour
// swatch that opens the colour dialog. Each editor's Properties object holds its settings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance.Changed = () => { if (Appearance.Font != null) Font = Appearance.Font; };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class TextEdit : TextBox
    {
        /// <summary>
        /// Nothing reads these settings here, so a change to Properties.Appearance does not alter
        /// the text box, unlike the DevExpress TextEdit, which draws with them.
        /// </summary>
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
    }

    public abstract class BaseEdit : Control
    {
        public abstract object EditValue { get; set; }
        public event EventHandler EditValueChanged;
        protected void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A TrackBar with value labels under it. While initialising, the value waits for the range.</summary>
    public class TrackBarControl : BaseEdit, ISupportInitialize
    {
        readonly TrackBar bar = new TrackBar { Dock = DockStyle.Top, AutoSize = false };
        bool initializing, syncing;
        int value;

        public TrackBarControl()
        {
            Properties = new RepositoryItemTrackBar { Changed = Apply };
            Controls.Add(bar);
            bar.ValueChanged += (s, e) => { if (!syncing) Value = bar.Value; };
            Apply();
        }

        public RepositoryItemTrackBar Properties { get; }
        public event EventHandler ValueChanged;

        public int Value
        {
            get => value;
            set
            {
                int v = initializing ? value : Clamp(value);
                if (v == this.value) { Sync(); return; }
                this.value = v;
                Sync();
                if (initializing) return;
                ValueChanged?.Invoke(this, EventArgs.Empty);
                OnEditValueChanged();
            }
        }

        public override object EditValue
        {
            get => value;
            set { if (value != null) Value = Convert.ToInt32(value); }
        }

        int Clamp(int v) => Math.Max(Properties.Minimum, Math.Min(Math.Max(Properties.Minimum, Properties.Maximum), v));

        void Sync()
        {
            syncing = true;
            bar.Value = Clamp(value);
            syncing = false;
        }

        void Apply()
        {
            syncing = true;
            bar.SetRange(Properties.Minimum, Math.Max(Properties.Minimum, Properties.Maximum));
            bar.SmallChange = Properties.SmallChange;
            bar.LargeChange = Properties.LargeChange;
            bar.TickFrequency = Math.Max(1, Properties.TickFrequency);
            syncing = false;
            if (!initializing) Value = value; // clamps to the new range
            Relayout();
            Invalidate();
        }

        void Relayout()
        {
            var font = Properties.LabelAppearance.Font ?? Font;
            bar.Height = Properties.Labels.Count == 0 ? Height : Math.Max(20, Height - font.Height);
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int min = Properties.Minimum, max = Math.Max(min + 1, Properties.Maximum), margin = 13;
            var font = Properties.LabelAppearance.Font ?? Font;
            foreach (var l in Properties.Labels)
            {
                int x = margin + (int)((long)(l.Value - min) * (Width - 2 * margin) / (max - min));
                var size = TextRenderer.MeasureText(l.Label ?? "", font);
                TextRenderer.DrawText(e.Graphics, l.Label, font, new Point(x - size.Width / 2, bar.Bottom), ForeColor);
            }
        }

        public void BeginInit() => initializing = true;

        public void EndInit()
        {
            initializing = false;
            Apply();
        }
    }

    /// <summary>A colour swatch; clicking it opens the colour dialog.</summary>
    public class ColorPickEdit : BaseEdit
    {
        Color color = Color.Empty;

        public ColorPickEdit() { SetStyle(ControlStyles.ResizeRedraw, true); Cursor = Cursors.Hand; }

        public RepositoryItemColorPickEdit Properties { get; } = new RepositoryItemColorPickEdit();

        public Color Color
        {
            get => color;
            set
            {
                if (color == value) return;
                color = value;
                Invalidate();
                OnEditValueChanged();
            }
        }

        public override object EditValue
        {
            get => color;
            set => Color = value is Color c ? c : Color.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var shown = color.IsEmpty ? Properties.AutomaticColor : color;
            var swatch = new Rectangle(2, 2, Height - 4, Height - 4);
            using (var b = new SolidBrush(shown)) e.Graphics.FillRectangle(b, swatch);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
            TextRenderer.DrawText(e.Graphics, $"{shown.R}, {shown.G}, {shown.B}", Font, new Point(swatch.Right + 4, (Height - Font.Height) / 2), ForeColor);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// A click opens the Windows colour dialog here; the DevExpress ColorPickEdit instead drops
        /// down its own palette popup from an editor button.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dlg = new ColorDialog { Color = color.IsEmpty ? Properties.AutomaticColor : color, FullOpen = true })
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK) Color = dlg.Color;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Combo, Ellipsis }

    public class EditorButton
    {
        /// <summary>
        /// The kind argument is ignored and not stored here, whereas the DevExpress EditorButton
        /// keeps it as its Kind.
        /// </summary>
        public EditorButton(ButtonPredefines kind) { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class EditorButtonCollection : List<EditorButton> { }

    public class RepositoryItemColorPickEdit : RepositoryItem
    {
        public Color AutomaticColor { get; set; } = Color.Black;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class TrackBarLabel
    {
        public string Label { get; set; }
        public int Value { get; set; }
    }

    public class TrackBarLabelCollection : List<TrackBarLabel>
    {
        internal Action Changed;
        /// <summary>
        /// Only AddRange raises Changed in this stub, so a label added with Add, Insert or an
        /// indexer neither resizes nor repaints the track bar; in DevExpress, any change to the
        /// labels reaches the control.
        /// </summary>
        public new void AddRange(IEnumerable<TrackBarLabel> labels) { base.AddRange(labels); Changed?.Invoke(); }
    }

    /// <summary>The settings of a TrackBarControl; any change is applied to it at once.</summary>
    public class RepositoryItemTrackBar : RepositoryItem
    {
        internal Action Changed;
        int maximum = 10, minimum, smallChange = 1, largeChange = 5, tickFrequency = 1;

        public RepositoryItemTrackBar() { Labels.Changed = () => Changed?.Invoke(); LabelAppearance.Changed = Labels.Changed; }

        public int Maximum { get => maximum; set { maximum = value; Changed?.Invoke(); } }
        public int Minimum { get => minimum; set { minimum = value; Changed?.Invoke(); } }
        public int SmallChange { get => smallChange; set { smallChange = value; Changed?.Invoke(); } }
        public int LargeChange { get => largeChange; set { largeChange = value; Changed?.Invoke(); } }
        public int TickFrequency { get => tickFrequency; set { tickFrequency = value; Changed?.Invoke(); } }
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
        public TrackBarLabelCollection Labels { get; } = new TrackBarLabelCollection();
    }
}
