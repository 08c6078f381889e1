// Stand-in for DevExpress.XtraTreeList, .Columns and DevExpress.XtraSplashScreen (not DevExpress code), written from
// the program's calls: the tree's settings and columns (the program's only use of it is never called), and the
// splash screen manager the program only declares.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior { public bool AllowExpandOnDblClick { get; set; } = true; }

    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndentAsRowStyle { get; set; }
    }

    /// <summary>
    /// The columns, field names and options here are only stored: this is a plain TreeView that
    /// binds no data and shows no columns, unlike the DevExpress TreeList.
    /// </summary>
    public class TreeList : TreeView
    {
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
    }

    public class TreeListColumnCollection : List<TreeListColumn> { }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component { }
}
