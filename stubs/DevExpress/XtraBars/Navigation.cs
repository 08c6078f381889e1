// Stand-in for DevExpress.XtraBars.Navigation (not DevExpress code), written from the program's calls: a frame
// that shows exactly one of its pages, chosen by SelectedPage or SelectedPageIndex.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Animation;

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationPageBase : Panel { }

    public class NavigationPage : NavigationPageBase
    {
        public string Caption { get; set; }
    }

    public class NavigationPageCollection : List<NavigationPageBase>
    {
        readonly NavigationFrame frame;
        internal NavigationPageCollection(NavigationFrame frame) { this.frame = frame; }

        public new void AddRange(IEnumerable<NavigationPageBase> pages)
        {
            foreach (var p in pages)
            {
                Add(p);
                if (p.Parent != frame) frame.Controls.Add(p);
            }
            frame.ShowSelected();
        }
    }

    public class NavigationFrame : Panel, ISupportInitialize
    {
        NavigationPageBase selected;

        public NavigationFrame() { Pages = new NavigationPageCollection(this); }

        public NavigationPageCollection Pages { get; }
        public Transitions TransitionType { get; set; }
        public TransitionAnimationProperties TransitionAnimationProperties { get; } = new TransitionAnimationProperties();

        public NavigationPageBase SelectedPage
        {
            get => selected;
            set { selected = value; ShowSelected(); }
        }

        public int SelectedPageIndex
        {
            get => Pages.IndexOf(selected);
            set => SelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null;
        }

        internal void ShowSelected()
        {
            if (selected == null && Pages.Count > 0) selected = Pages[0];
            foreach (var p in Pages)
            {
                p.Dock = DockStyle.Fill;
                p.Visible = p == selected;
            }
        }

        public void BeginInit() { }
        public void EndInit() => ShowSelected();
    }
}
