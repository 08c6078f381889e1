// Stand-in for DevExpress.XtraTab (not DevExpress code), written from the program's calls: a TabControl whose
// header font comes from AppearancePage.Header.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public PageAppearance AppearancePage { get; } = new PageAppearance();

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set => SelectedTab = value;
        }

        public int SelectedTabPageIndex
        {
            get => SelectedIndex;
            set => SelectedIndex = value;
        }

        public void BeginInit() { }

        /// <summary>Uses the header font for the tabs while the pages keep the form's font.</summary>
        public void EndInit()
        {
            var font = AppearancePage.Header.Font;
            if (font == null) return;
            var pageFont = Font;
            Font = font;
            foreach (TabPage p in base.TabPages) p.Font = pageFont;
        }
    }
}
