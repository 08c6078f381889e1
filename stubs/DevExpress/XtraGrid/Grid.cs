// Stand-in for DevExpress.XtraGrid (+ .Columns, .Views.Base, .Views.Grid) and DevExpress.Data (not DevExpress code),
// written from the program's calls: a GridControl hosting a DataGridView that its GridView drives. The columns are
// made from the data source's schema as soon as DataSource is set; row handles are the DataGridView row indexes
// (sorting is off).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : EventArgs { }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.XtraGrid
{
    public class ControlNavigator : Control { }

    public class ViewRepositoryCollection : List<BaseView> { }

    public class GridControl : Control, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText
        };
        object dataSource;
        BaseView mainView;

        public GridControl() { Controls.Add(Grid); }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null) value.GridControl = this; }
        }

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                (mainView as GridView)?.Bind(value);
            }
        }

        public void BeginInit() { }
        public void EndInit() => (mainView as GridView)?.ApplyOptions();
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        readonly DataGridViewColumn column;
        internal OptionsColumn(DataGridViewColumn column) { this.column = column; }
        public bool AllowEdit { get => !column.ReadOnly; set => column.ReadOnly = !value; }
    }

    public class GridColumn
    {
        internal readonly DataGridViewColumn Column;
        internal GridColumn(DataGridViewColumn column) { Column = column; OptionsColumn = new OptionsColumn(column); }
        public string FieldName => Column.DataPropertyName;
        public bool Visible { get => Column.Visible; set => Column.Visible = value; }
        public OptionsColumn OptionsColumn { get; }
    }

    public class GridColumnCollection : List<GridColumn> { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        GridControl grid;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => grid;
            set
            {
                if (grid == value) return;
                grid = value;
                if (value != null) { value.MainView = this; Attach(value.Grid); }
            }
        }

        internal virtual void Attach(DataGridView dgv) { }
        /// <summary>
        /// Only a repaint here: the rows are not read again from the data source, unlike the
        /// DevExpress RefreshData, which reloads the view from its source.
        /// </summary>
        public void RefreshData() => grid?.Grid.Invalidate();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs { }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, string displayText) { RowHandle = rowHandle; Column = column; DisplayText = displayText; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string DisplayText { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsBehavior { public bool Editable { get; set; } = true; }
    public class GridOptionsCustomization { public bool AllowFilter { get; set; } = true; public bool AllowSort { get; set; } = true; }
    public class GridOptionsSelection { public bool MultiSelect { get; set; } public GridMultiSelectMode MultiSelectMode { get; set; } }
    /// <summary>
    /// ShowGroupPanel is stored but never read, so no group panel appears, although DevExpress
    /// shows one by default. AllowFilter, MultiSelectMode and DetailHeight are likewise stored and
    /// unused.
    /// </summary>
    public class GridOptionsView { public bool ColumnAutoWidth { get; set; } = true; public bool ShowGroupPanel { get; set; } = true; }

    public class GridView : BaseView
    {
        const int InvalidRowHandle = int.MinValue;
        DataGridView dgv;
        int lastFocused = InvalidRowHandle;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public int DetailHeight { get; set; }

        public event Data.SelectionChangedEventHandler SelectionChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        internal override void Attach(DataGridView grid)
        {
            dgv = grid;
            dgv.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new Data.SelectionChangedEventArgs());
            dgv.CurrentCellChanged += (s, e) =>
            {
                int row = dgv.CurrentCell?.RowIndex ?? InvalidRowHandle;
                if (row == lastFocused) return;
                lastFocused = row;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
            };
            dgv.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, ColumnOf(e.ColumnIndex), dgv[e.ColumnIndex, e.RowIndex].Value));
            };
            // CustomDrawCell is raised from DataGridView cell formatting, not while the cell is
            // painted as in DevExpress. Only the handler's BackColor and its DisplayText are used,
            // and the text is left alone for check-box columns.
            dgv.CellFormatting += (s, e) =>
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0 || CustomDrawCell == null) return;
                string text = Convert.ToString(e.Value);
                var args = new RowCellCustomDrawEventArgs(e.RowIndex, ColumnOf(e.ColumnIndex), text);
                CustomDrawCell(this, args);
                if (!args.Appearance.BackColor.IsEmpty) { e.CellStyle.BackColor = args.Appearance.BackColor; e.CellStyle.SelectionBackColor = args.Appearance.BackColor; }
                if (args.DisplayText != text && !(dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)) { e.Value = args.DisplayText; e.FormattingApplied = true; }
            };
            ApplyOptions();
        }

        GridColumn ColumnOf(int index) => Columns.FirstOrDefault(c => c.Column.Index == index);

        /// <summary>Makes one column per field of the source, then binds the rows.</summary>
        internal void Bind(object source)
        {
            // Every column is dropped and rebuilt from the source's properties on each bind, so
            // columns set up beforehand are lost; the DevExpress grid keeps columns already
            // defined on the view.
            dgv.DataSource = null;
            dgv.Columns.Clear();
            Columns.Clear();
            if (source != null)
                foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(source))
                {
                    DataGridViewColumn c = p.PropertyType == typeof(bool) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                    c.Name = c.DataPropertyName = p.Name;
                    c.HeaderText = p.DisplayName;
                    c.ValueType = p.PropertyType;
                    c.ReadOnly = p.IsReadOnly;
                    dgv.Columns.Add(c);
                    Columns.Add(new GridColumn(c));
                }
            ApplyOptions();
            dgv.DataSource = source;
        }

        internal void ApplyOptions()
        {
            if (dgv == null) return;
            dgv.ReadOnly = !OptionsBehavior.Editable;
            dgv.MultiSelect = OptionsSelection.MultiSelect;
            dgv.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            // Sorting is switched off whatever OptionsCustomization.AllowSort says, so row handles
            // stay equal to DataGridView row indexes; the DevExpress grid sorts on a header click
            // by default.
            foreach (DataGridViewColumn c in dgv.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        public int RowCount => dgv?.Rows.Count ?? 0;

        public int FocusedRowHandle
        {
            get => dgv?.CurrentCell?.RowIndex ?? (RowCount > 0 ? 0 : InvalidRowHandle);
            set
            {
                if (dgv == null || value < 0 || value >= RowCount) return;
                var cell = dgv.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) dgv.CurrentCell = cell;
            }
        }

        public void MoveLast() => FocusedRowHandle = RowCount - 1;

        public int[] GetSelectedRows() =>
            dgv == null ? new int[0] : dgv.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();

        public void SelectRow(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < RowCount) dgv.Rows[rowHandle].Selected = true;
        }

        public void SelectRows(int startRowHandle, int endRowHandle)
        {
            for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++) SelectRow(i);
        }

        public void BestFitColumns()
        {
            if (dgv != null && !OptionsView.ColumnAutoWidth) dgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        public void CopyToClipboard()
        {
            var data = dgv?.GetClipboardContent();
            if (data != null) Clipboard.SetDataObject(data);
        }
    }
}
