// Stands in for DevExpress XtraGrid: a read-only DataGridView over a DataView of the bound table.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Holds the view options the designer sets; none of them changes the grid.
    /// </summary>
    public class GridOptions
    {
        public bool AllowIncrementalSearch { get; set; }
        public bool Editable { get; set; }
        public bool AllowGroup { get; set; }
        public bool EnableMasterViewMode { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool AllowEdit { get; set; }
    }

    /// <summary>
    /// Hosts the grid that MainView fills from DataSource (DataMember's table, else the first).
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        private object _dataSource;
        private string _dataMember = "";
        private BaseView _mainView;
        internal bool Initializing;
        internal readonly DataGridView Grid = new DataGridView();

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            // The grid is always read-only here, whatever the Editable or AllowEdit options say. A
            // DevExpress GridView lets cells be edited unless those options turn it off.
            Grid.ReadOnly = true;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToResizeRows = false;
            Grid.AutoGenerateColumns = false;
            Grid.MultiSelect = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Grid.BackgroundColor = System.Drawing.SystemColors.Window;
            Grid.CellFormatting += (s, e) => View?.FormatCell(e);
            Controls.Add(Grid);
        }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; View?.Sync(); }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value ?? ""; View?.Sync(); }
        }

        public BaseView MainView
        {
            get { return _mainView; }
            set { _mainView = value; View?.Sync(); }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        internal GridView View
        {
            get { return _mainView as GridView; }
        }

        internal DataTable Table
        {
            get
            {
                DataSet ds = _dataSource as DataSet;
                if (ds != null)
                {
                    return _dataMember.Length > 0 ? ds.Tables[_dataMember] : ds.Tables.Count > 0 ? ds.Tables[0] : null;
                }
                return _dataSource as DataTable;
            }
        }

        public void BeginInit()
        {
            Initializing = true;
        }

        public void EndInit()
        {
            Initializing = false;
            View?.Sync();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        /// <summary>
        /// A new column is shown at once here, while a DevExpress GridColumn made in code stays
        /// hidden until Visible or VisibleIndex is set.
        /// </summary>
        private bool _visible = true;
        private int _visibleIndex = -1;
        private string _caption;
        internal GridView View;

        public string FieldName { get; set; }
        public string Name { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridOptions OptionsColumn { get; } = new GridOptions();

        public string Caption
        {
            get { return _caption ?? FieldName; }
            set { _caption = value; View?.Sync(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; View?.Sync(); }
        }

        /// <summary>
        /// Shown columns go by this index; -1 hides the column, and a shown column without an
        /// index comes last.
        /// </summary>
        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set
            {
                _visibleIndex = value;
                _visible = value >= 0;
                View?.Sync();
            }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        private readonly GridView _view;

        internal GridColumnCollection(GridView view)
        {
            _view = view;
        }

        public GridColumn this[string fieldName]
        {
            get { return Find(c => c.FieldName == fieldName); }
        }

        public new void Add(GridColumn column)
        {
            AddRange(new[] { column });
        }

        public new void AddRange(IEnumerable<GridColumn> columns)
        {
            foreach (GridColumn c in columns)
            {
                c.View = _view;
                base.Add(c);
            }
            _view.Sync();
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    /// <summary>
    /// Raised for each shown cell; the DisplayText left in it is what the cell shows.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        /// <summary>
        /// These arguments carry no row handle, graphics, bounds, appearance or Handled flag,
        /// unlike the DevExpress ones. Only the shown text can be changed.
        /// </summary>
        public RowCellCustomDrawEventArgs(GridColumn column, object cellValue, string displayText)
        {
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
        }

        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
    }

    public abstract class BaseView : Component
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        RowFocus
    }

    /// <summary>
    /// The appearance holders the designer sets.
    /// </summary>
    public class GridViewAppearances
    {
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Shows its Columns over a DataView of the grid's table; row handles are the shown
    /// (sorted) row indexes.
    /// </summary>
    public class GridView : BaseView, ISupportInitialize
    {
        private bool _initializing;
        private DataView _data;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridColumnCollection Columns { get; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptions OptionsBehavior { get; } = new GridOptions();
        public GridOptions OptionsCustomization { get; } = new GridOptions();
        public GridOptions OptionsDetail { get; } = new GridOptions();
        public GridOptions OptionsMenu { get; } = new GridOptions();
        public GridOptions OptionsView { get; } = new GridOptions();
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public int FocusedRowHandle
        {
            get { return GridControl == null ? -1 : GridControl.Grid.CurrentCellAddress.Y; }
            set
            {
                DataGridView g = GridControl?.Grid;
                if (g != null && value >= 0 && value < g.Rows.Count && g.Columns.Count > 0)
                {
                    g.CurrentCell = g.Rows[value].Cells[0];
                }
            }
        }

        public int SelectedRowsCount
        {
            get { return GridControl == null ? 0 : GridControl.Grid.SelectedRows.Count; }
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return _data != null && rowHandle >= 0 && rowHandle < _data.Count ? _data[rowHandle].Row : null;
        }

        public void DeleteRow(int rowHandle)
        {
            GetDataRow(rowHandle)?.Delete();
        }

        public void RefreshData()
        {
            Sync();
            GridControl?.Grid.Invalidate();
        }

        /// <summary>
        /// Shows a window with a checked list of the columns that shows and hides them.
        /// </summary>
        public void ColumnsCustomization()
        {
            Form f = new Form();
            f.Text = "Customization";
            f.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            f.ShowInTaskbar = false;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.Size = new System.Drawing.Size(220, 260);
            CheckedListBox list = new CheckedListBox();
            list.Dock = DockStyle.Fill;
            list.CheckOnClick = true;
            foreach (GridColumn c in Columns)
            {
                list.Items.Add(c.Caption, c.Visible);
            }
            list.ItemCheck += (s, e) => Columns[e.Index].Visible = e.NewValue == CheckState.Checked;
            f.Controls.Add(list);
            f.Show(GridControl?.TopLevelControl as Form);
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            Sync();
        }

        /// <summary>
        /// Binds the grid to the table and rebuilds its columns, keeping the focused row.
        /// </summary>
        internal void Sync()
        {
            DataTable table = GridControl?.Table;
            if (_initializing || table == null || GridControl.Initializing || GridControl.MainView != this)
            {
                return;
            }
            DataGridView g = GridControl.Grid;
            int focused = FocusedRowHandle;
            if (_data == null || _data.Table != table)
            {
                _data = new DataView(table);
                // SortInfo is read only when a new DataView is made for a new table, so later
                // changes to it do not re-sort the rows. DevExpress re-sorts as SortInfo changes.
                _data.Sort = string.Join(", ", SortInfo.Where(s => s.SortOrder != ColumnSortOrder.None)
                    .Select(s => "[" + s.Column.FieldName + "]" + (s.SortOrder == ColumnSortOrder.Descending ? " DESC" : "")));
            }
            g.Columns.Clear();
            foreach (GridColumn c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex))
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.DataPropertyName = c.FieldName;
                col.HeaderText = c.Caption;
                col.Name = c.Name;
                col.Tag = c;
                g.Columns.Add(col);
            }
            if (g.DataSource != _data)
            {
                g.DataSource = _data;
                // As in the original grid, the first row is focused once there are rows.
                _data.ListChanged += (s, e) =>
                {
                    if (FocusedRowHandle < 0)
                    {
                        FocusedRowHandle = 0;
                    }
                };
            }
            FocusedRowHandle = focused;
        }

        /// <summary>
        /// Formats the value by the column's DisplayFormat, then lets CustomDrawCell change it.
        /// </summary>
        internal void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = GridControl.Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null || e.RowIndex < 0)
            {
                return;
            }
            string format = column.DisplayFormat.FormatString;
            IFormattable value = e.Value as IFormattable;
            string text = column.DisplayFormat.FormatType != FormatType.None && value != null && format.Length > 0
                ? (format.Contains("{") ? string.Format(format, value) : value.ToString(format, null))
                : Convert.ToString(e.Value);
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(column, e.Value, text);
            CustomDrawCell?.Invoke(this, args);
            e.Value = args.DisplayText;
            e.FormattingApplied = true;
        }
    }
}
