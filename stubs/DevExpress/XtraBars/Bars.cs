// Stand-in for DevExpress.XtraBars (not DevExpress code), written from the program's calls: a BarManager whose
// bars become a MenuStrip, ToolStrips and a StatusStrip hosted in the BarDockControls of the form.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItemImageOptions
    {
        internal Action Changed;
        Image image, largeImage;
        public Image Image { get => image; set { image = value; Changed?.Invoke(); } }
        public Image LargeImage { get => largeImage; set { largeImage = value; Changed?.Invoke(); } }
    }

    /// <summary>A command; every place it is linked gets its own ToolStripItem, kept in step with it.</summary>
    public class BarItem : Component
    {
        internal readonly List<ToolStripItem> views = new List<ToolStripItem>();
        string caption;
        bool enabled = true;
        BarItemVisibility visibility;

        public BarItem() { ImageOptions.Changed = Sync; }

        public string Name { get; set; }
        public int Id { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public string Caption { get => caption; set { caption = value; Sync(); } }
        public bool Enabled { get => enabled; set { enabled = value; Sync(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Sync(); } }
        public event ItemClickEventHandler ItemClick;

        internal virtual bool ShowCaption => true;

        internal ToolStripItem CreateView(bool inMenu)
        {
            var v = NewView(inMenu);
            v.Tag = this;
            v.Click += (s, e) => OnClick();
            views.Add(v);
            SyncView(v);
            return v;
        }

        protected virtual ToolStripItem NewView(bool inMenu)
        {
            if (inMenu) return new ToolStripMenuItem();
            return new ToolStripButton { TextImageRelation = TextImageRelation.ImageAboveText };
        }

        internal virtual void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        void Sync() { foreach (var v in views) SyncView(v); }

        protected virtual void SyncView(ToolStripItem v)
        {
            v.Text = caption;
            v.Enabled = enabled;
            // Only Never hides the item; OnlyInCustomizing and OnlyInRuntime both show it, whereas
            // DevExpress hides an OnlyInCustomizing item outside customization.
            v.Available = visibility != BarItemVisibility.Never;
            bool inMenu = v is ToolStripMenuItem;
            v.Image = inMenu ? ImageOptions.Image ?? ImageOptions.LargeImage : ImageOptions.LargeImage ?? ImageOptions.Image;
            if (!inMenu && !(v is ToolStripStatusLabel))
                v.DisplayStyle = v.Image == null ? ToolStripItemDisplayStyle.Text
                    : ShowCaption ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            v.ToolTipText = caption;
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarLargeButtonItem : BarButtonItem
    {
        bool showCaption = true;
        public bool ShowCaptionOnBar { get => showCaption; set { showCaption = value; foreach (var v in views) SyncView(v); } }
        internal override bool ShowCaption => showCaption;
    }

    /// <summary>
    /// Shows as a plain button with no on or off state, unlike DevExpress, whose toggle switch item
    /// draws a switch and keeps a Checked value.
    /// </summary>
    public class BarToggleSwitchItem : BarItem { }

    public class BarStaticItem : BarItem
    {
        protected override ToolStripItem NewView(bool inMenu) => new ToolStripStatusLabel();
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                foreach (var v in views) SyncView(v);
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }
        public event ItemClickEventHandler CheckedChanged;

        internal override void OnClick() { Checked = !Checked; base.OnClick(); }

        protected override void SyncView(ToolStripItem v)
        {
            base.SyncView(v);
            if (v is ToolStripMenuItem m) m.Checked = isChecked;
            else if (v is ToolStripButton b) b.Checked = isChecked;
        }
    }

    /// <summary>The items shown by a bar or a submenu, in order; any change rebuilds the strips that show them.</summary>
    public class BarItemLinkCollection : Collection<BarItem>
    {
        internal Action Changed;
        protected override void InsertItem(int index, BarItem item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void SetItem(int index, BarItem item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }

        /// <summary>Fills a strip or drop-down with fresh views of the linked items, dropping the old views.</summary>
        internal void Fill(ToolStripItemCollection target, bool inMenu)
        {
            foreach (ToolStripItem old in target)
                (old.Tag as BarItem)?.views.Remove(old);
            target.Clear();
            foreach (var item in this)
                target.Add(item.CreateView(inMenu));
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class LinksInfo
    {
        readonly BarItemLinkCollection links;
        internal LinksInfo(BarItemLinkCollection links) { this.links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) links.Add(i.Item); }
    }

    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinksInfo(ItemLinks);
            ItemLinks.Changed = () => { foreach (ToolStripDropDownItem v in views) ItemLinks.Fill(v.DropDownItems, true); };
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinksInfo LinksPersistInfo { get; }
        public void AddItem(BarItem item) => ItemLinks.Add(item);

        protected override ToolStripItem NewView(bool inMenu)
        {
            ToolStripDropDownItem v = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            ItemLinks.Fill(v.DropDownItems, true);
            return v;
        }

        internal override void OnClick() { }
    }

    /// <summary>
    /// These options are stored and never read here; DevExpress uses them for the customization
    /// button, the drag border and row layout.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        internal ToolStrip strip;

        public Bar()
        {
            LinksPersistInfo = new LinksInfo(ItemLinks);
            ItemLinks.Changed = () => { if (strip != null) ItemLinks.Fill(strip.Items, strip is MenuStrip); };
        }

        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; }
        internal BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class Bars : List<Bar> { }
    public class BarItems : List<BarItem> { }
    public class BarDockControls : List<BarDockControl> { }

    /// <summary>The strip area along one side of the form; it holds the bars docked to that side.</summary>
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container?.Add(this); }

        public Bars Bars { get; } = new Bars();
        public BarItems Items { get; } = new BarItems();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public Docking.DockManager DockManager { get; set; }
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        /// <summary>
        /// Does nothing; strips are built only in EndInit, so a bar added or redocked afterwards
        /// keeps its old place or none, unlike DevExpress, which lays bars out again when they
        /// change.
        /// </summary>
        public void BeginInit() { }

        /// <summary>Builds one strip per bar in the dock control of its side, rows from the top down.</summary>
        public void EndInit()
        {
            foreach (var dc in DockControls)
            {
                var side = dc.Dock == DockStyle.Top ? BarDockStyle.Top : dc.Dock == DockStyle.Bottom ? BarDockStyle.Bottom
                    : dc.Dock == DockStyle.Left ? BarDockStyle.Left : BarDockStyle.Right;
                // Each bar gets a whole row of its own, even bars sharing a DockRow, and bars with
                // DockStyle None or Standalone are never shown; DevExpress puts bars of one row
                // side by side by DockCol and shows floating bars at FloatLocation.
                var bars = Bars.Where(b => b.DockStyle == side).OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol).ToList();
                dc.SuspendLayout();
                dc.Controls.Clear();
                int height = 0, width = 0;
                foreach (var bar in bars)
                {
                    ToolStrip s = bar == MainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip() : new ToolStrip();
                    s.Text = bar.Text;
                    // Bars on the left or right side still become horizontal strips stacked
                    // downwards, the dock control as wide as their widths added up; DevExpress
                    // draws such bars vertically.
                    s.Dock = DockStyle.Top;
                    s.GripStyle = ToolStripGripStyle.Hidden;
                    bar.strip = s;
                    bar.ItemLinks.Fill(s.Items, s is MenuStrip);
                    dc.Controls.Add(s);
                    height += s.PreferredSize.Height;
                    width += s.PreferredSize.Width;
                }
                if (side == BarDockStyle.Top || side == BarDockStyle.Bottom) dc.Height = height; else dc.Width = width;
                dc.ResumeLayout();
            }
        }
    }
}
