// Stand-in for DevExpress XtraGrid (not available here): GridControl hosts a WinForms DataGridView that
// shows the rows of its DataSource in the columns of its MainView (a GridView); bool columns are tick boxes
// the user can change (raising CellValueChanging); a count summary shows in a footer line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Imitates part of DevExpress XtraGrid on a virtual-mode WinForms DataGridView. GridControl
    /// copies the rows of its DataSource into a list and reads each cell by a dotted property path
    /// through reflection. Focus moves and edited tick-box values go to the GridView as
    /// FocusedRowChanged and CellValueChanging. Rows are shown as a flat list, with no sorting,
    /// grouping or filtering.
    /// </summary>
    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }
    }

    public class GridSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (var view in views)
                Add(view);
        }
    }

    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        private readonly System.Windows.Forms.DataGridView _grid;
        private readonly Label _footer;
        private readonly List<object> _rows = new List<object>();
        private List<GridColumn> _shown = new List<GridColumn>();
        private object _dataSource;
        private BaseView _mainView;
        private int _lastFocused = InvalidRowHandle;

        public GridControl()
        {
            ViewCollection = new ViewCollection();
            _grid = new System.Windows.Forms.DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                RowHeadersWidth = 20,
                BackgroundColor = System.Drawing.SystemColors.Window
            };
            _grid.RowTemplate.Height = 20;
            _grid.CellValueNeeded += Grid_CellValueNeeded;
            _grid.CellValuePushed += Grid_CellValuePushed;
            _grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (_grid.CurrentCell is DataGridViewCheckBoxCell)
                    _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            // Mono does not mark a clicked tick box dirty: the click itself writes the tick into the row.
            _grid.CellContentClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && _grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                    _grid.EndEdit();
            };
            _grid.CurrentCellChanged += (s, e) => OnFocusedRowChanged();
            _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) OnDoubleClick(EventArgs.Empty); };
            _grid.KeyDown += (s, e) => OnKeyDown(e);
            _footer = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = System.Drawing.ContentAlignment.MiddleLeft, Visible = false };
            Controls.Add(_grid);
            Controls.Add(_footer);
            _grid.BringToFront();
        }

        public ViewCollection ViewCollection { get; private set; }
        public IDXMenuManager MenuManager { get; set; }

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value != null && value.GridControl != this)
                    value.GridControl = this;
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; RefreshDataSource(); }
        }

        internal GridView GridView => _mainView as GridView;
        internal int RowCount => _rows.Count;
        internal object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < _rows.Count ? _rows[rowHandle] : null;

        internal int FocusedRowHandle
        {
            get { return _grid.CurrentCell != null && _grid.CurrentCell.RowIndex < _rows.Count ? _grid.CurrentCell.RowIndex : InvalidRowHandle; }
            set
            {
                if (value == FocusedRowHandle || _grid.Columns.Count == 0)
                    return;
                if (value >= 0 && value < _rows.Count)
                {
                    int column = _grid.CurrentCell?.ColumnIndex ?? 0;
                    _grid.CurrentCell = _grid.Rows[value].Cells[column];
                }
                else
                    _grid.CurrentCell = null;
            }
        }

        /// <summary>Re-reads the rows of the data source; the focused row object stays focused.</summary>
        public virtual void RefreshDataSource()
        {
            var focused = GetRow(FocusedRowHandle);
            // an edit still pending belongs to the rows read before
            _grid.CancelEdit();
            _rows.Clear();
            object source = _dataSource;
            if (source is BindingSource bindingSource)
                source = bindingSource.List;
            if (source is IListSource listSource)
                source = listSource.GetList();
            if (source is IEnumerable items)
                foreach (var item in items)
                    _rows.Add(item);
            BuildColumns();
            _grid.RowCount = 0;
            _grid.RowCount = _rows.Count;
            _grid.Invalidate();
            int index = focused == null ? -1 : _rows.IndexOf(focused);
            if (index >= 0)
                FocusedRowHandle = index;
            UpdateFooter();
            OnFocusedRowChanged();
        }

        /// <summary>Lays out the view's visible columns in the order of their VisibleIndex.</summary>
        internal void BuildColumns()
        {
            var view = GridView;
            if (view == null)
                return;
            var shown = view.Columns.Where(c => c.Visible)
                .OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();
            var rowType = _rows.Count > 0 ? _rows[0]?.GetType() : null;
            bool sameColumns = shown.SequenceEqual(_shown) && _grid.Columns.Count == shown.Count
                && shown.Select((c, i) => _grid.Columns[i] is DataGridViewCheckBoxColumn == IsBool(rowType, c.FieldName)).All(b => b);
            if (sameColumns)
                return;
            _shown = shown;
            _grid.Columns.Clear();
            foreach (var column in shown)
            {
                bool isBool = IsBool(rowType, column.FieldName);
                DataGridViewColumn gridColumn = isBool ? new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gridColumn.HeaderText = column.Caption;
                gridColumn.Width = column.Width;
                // Columns never sort here, whereas XtraGrid sorts rows when a header is clicked.
                // So a row handle is always the row's position in the data source.
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Only tick boxes are edited in the grid, when the view and the column allow it.
                gridColumn.ReadOnly = !(isBool && view.OptionsBehavior.Editable && !view.OptionsBehavior.ReadOnly
                    && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly);
                gridColumn.Tag = column;
                _grid.Columns.Add(gridColumn);
            }
            UpdateFooter();
        }

        private static bool IsBool(Type rowType, string path)
        {
            var type = rowType;
            foreach (var part in (path ?? "").Split('.'))
            {
                var property = type?.GetProperty(part);
                if (property == null)
                    return false;
                type = property.PropertyType;
            }
            return type == typeof(bool) || type == typeof(bool?);
        }

        internal static object GetValue(object row, string path)
        {
            object value = row;
            foreach (var part in (path ?? "").Split('.'))
            {
                if (value == null)
                    return null;
                var property = value.GetType().GetProperty(part);
                value = property?.GetValue(value, null);
            }
            return value;
        }

        private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var column = (GridColumn)_grid.Columns[e.ColumnIndex].Tag;
            var value = GetValue(GetRow(e.RowIndex), column.FieldName);
            if (_grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                e.Value = value is bool b && b;
            else if (value is DateTime date)
                e.Value = date.ToString(date.TimeOfDay == TimeSpan.Zero ? "dd.MM.yyyy" : "dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);
            else
                e.Value = value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            var column = (GridColumn)_grid.Columns[e.ColumnIndex].Tag;
            var row = GetRow(e.RowIndex);
            // CellValueChanging fires here only for tick boxes, just before the value is written.
            // There is no CellValueChanged event. XtraGrid also edits text, number and date cells
            // in place, and raises CellValueChanged once the value is posted.
            GridView?.RaiseCellValueChanging(new CellValueChangedEventArgs(e.RowIndex, column, e.Value));
            // Then the value goes into the row, as the grid's editor would write it.
            string path = column.FieldName ?? "";
            int dot = path.LastIndexOf('.');
            var owner = dot < 0 ? row : GetValue(row, path.Substring(0, dot));
            var property = owner?.GetType().GetProperty(path.Substring(dot + 1));
            if (property != null && property.CanWrite && e.Value != null && property.PropertyType.IsInstanceOfType(e.Value))
                property.SetValue(owner, e.Value, null);
            _grid.InvalidateRow(e.RowIndex);
        }

        private void OnFocusedRowChanged()
        {
            int focused = FocusedRowHandle;
            if (focused == _lastFocused)
                return;
            int previous = _lastFocused;
            _lastFocused = focused;
            GridView?.RaiseFocusedRowChanged(new FocusedRowChangedEventArgs(previous, focused));
        }

        private void UpdateFooter()
        {
            var view = GridView;
            var texts = new List<string>();
            // Only Count summaries appear, all joined in one footer line. XtraGrid also computes
            // Sum, Min, Max and Average, and shows each summary under its own column.
            if (view != null && view.OptionsView.ShowFooter)
                foreach (var column in _shown)
                    foreach (var item in column.Summary.Where(s => s.SummaryType == SummaryItemType.Count))
                        texts.Add(string.Format(item.DisplayFormat ?? "{0}", _rows.Count));
            _footer.Text = string.Join("    ", texts);
            _footer.Visible = texts.Count > 0;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshDataSource();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RefreshDataSource();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
        }

        public bool AllowEdit { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class GridColumn : Component
    {
        public GridColumn()
        {
            VisibleIndex = -1;
            Width = 75;
            OptionsColumn = new OptionsColumn();
            AppearanceCell = new AppearanceObject();
            Summary = new GridSummaryItemCollection();
        }

        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        /// <summary>
        /// Stored but never applied to cells here, whereas XtraGrid paints cells with these
        /// appearance settings.
        /// </summary>
        public AppearanceObject AppearanceCell { get; private set; }
        public GridSummaryItemCollection Summary { get; private set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns)
                Add(column);
        }

        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                _gridControl = value;
                if (value != null && value.MainView != this)
                    value.MainView = this;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode
    {
        Hidden,
        VisibleIfExpanded,
        VisibleAlways
    }

    public class GridOptionsBehavior
    {
        public GridOptionsBehavior()
        {
            Editable = true;
        }

        public bool Editable { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsView
    {
        public bool ShowFooter { get; set; }
    }

    public class GridView : BaseView
    {
        public GridView()
        {
            Columns = new GridColumnCollection();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsView = new GridOptionsView();
        }

        public GridColumnCollection Columns { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        /// <summary>
        /// Stored only, since this stub neither groups rows nor draws group footers.
        /// </summary>
        public GroupFooterShowMode GroupFooterShowMode { get; set; }

        public event CellValueChangedEventHandler CellValueChanging;
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public int RowCount => GridControl?.RowCount ?? 0;

        /// <summary>No filtering or sorting here: the visible index is the row handle.</summary>
        public int GetVisibleRowHandle(int rowVisibleIndex) => rowVisibleIndex < RowCount ? rowVisibleIndex : GridControl.InvalidRowHandle;

        public object GetRow(int rowHandle) => GridControl?.GetRow(rowHandle);

        public int FocusedRowHandle
        {
            get { return GridControl?.FocusedRowHandle ?? GridControl.InvalidRowHandle; }
            set { if (GridControl != null) GridControl.FocusedRowHandle = value; }
        }

        internal void RaiseCellValueChanging(CellValueChangedEventArgs e) => CellValueChanging?.Invoke(this, e);
        internal void RaiseFocusedRowChanged(FocusedRowChangedEventArgs e) => FocusedRowChanged?.Invoke(this, e);
    }
}
