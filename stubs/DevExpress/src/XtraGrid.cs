// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraGrid and its
// Columns sub-namespace. A GridControl is a WinForms control that shows the rows of its main view in a
// read-only DataGridView: the view takes its rows from the grid's DataSource (a list, an IListSource such
// as a DataTable or DataSet, or a DataView), filters them by its filter criteria and sorts them by its
// sort columns; row handles are the indexes of the shown rows. Focus and selection follow the shown
// grid. Styling and the appearance settings are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode { Value, DisplayText }

    /// <summary>The grid control: hosts its views and shows the main view's rows.</summary>
    [ToolboxItem(true)]
    public class GridControl : EditorContainer, ISupportInitialize, ISupportLookAndFeel, DevExpress.XtraEditors.INavigatableControl
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        readonly DataGridView display;
        readonly ViewRepositoryCollection views;
        readonly InfoCollection availableViews = new InfoCollection();
        BaseView mainView;
        object dataSource;
        string dataMember = string.Empty;
        int initCount, updateCount;
        bool syncing;
        int filterRows; // 1 while the shown grid's first row is the view's auto-filter row
        int newRows; // 1 while the shown grid's last row is the view's new-item row
        bool staleDisplay; // a refill was asked for while the shown grid's selection was being read

        public GridControl()
        {
            views = new ViewRepositoryCollection(this);
            display = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false,
                AutoGenerateColumns = false, BackgroundColor = SystemColors.Window, BorderStyle = System.Windows.Forms.BorderStyle.None,
            };
            display.SelectionChanged += Display_SelectionChanged;
            display.CellClick += Display_CellClick;
            display.CellClick += (s, e) => { if (e.RowIndex >= filterRows && !(display.CurrentCell is DataGridViewCheckBoxCell)) (mainView as ColumnView)?.ShowEditor(); }; // a click on an editable cell opens its editor (a check cell's click toggled it)
            display.CellDoubleClick += (s, e) => { if (mainView != null && e.RowIndex >= filterRows) mainView.RaiseDoubleClick(); };
            display.CurrentCellChanged += (s, e) => { if (!syncing && mainView is ColumnView v && display.CurrentCell?.OwningColumn.Tag is GridColumn c) v.FocusedColumn = c; };
            display.Scroll += (s, e) => (mainView as ColumnView)?.CloseEditor();
            display.ColumnHeaderMouseClick += Display_ColumnHeaderMouseClick;
            display.MouseUp += Display_MouseUp;
            display.KeyDown += (s, e) =>
            {
                ProcessGridKey?.Invoke(this, e);
                if (e.Handled) return;
                OnKeyDown(e); mainView?.RaiseKeyDown(e);
                if (!e.Handled && e.KeyCode == Keys.F2) (mainView as ColumnView)?.ShowEditor();
                if (!e.Handled && mainView is ColumnView nv && nv.ProcessNewItemRowKey(e.KeyCode)) e.Handled = true;
            };
            // Enter and Escape in a row being added in the new-item row are the grid's keys (they end or cancel the row)
            display.PreviewKeyDown += (s, e) => e.IsInputKey |= (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) && mainView is ColumnView nv && nv.IsNewItemRow(nv.FocusedRowHandle) && nv.GetRow(nv.FocusedRowHandle) != null;
            display.KeyPress += (s, e) => { OnKeyPress(e); mainView?.RaiseKeyPress(e); if (!e.Handled && !char.IsControl(e.KeyChar)) e.Handled = StartEditor(e.KeyChar); };
            display.MouseDown += (s, e) => { OnMouseDown(e); mainView?.RaiseMouseDown(e); };
            display.Click += (s, e) => { OnClick(e); mainView?.RaiseClick(); };
            display.DoubleClick += (s, e) => OnDoubleClick(e);
            display.GotFocus += (s, e) => OnGotFocus(e);
            GotFocus += (s, e) => { if (!display.Focused) display.Focus(); }; // the grid's focus is its rows'
            Controls.Add(display);
            RegisterAvailableViewsCore(availableViews);
        }

        /// <summary>The DataGridView that shows the main view's rows.</summary>
        protected internal DataGridView Display { get { return display; } }

        [DefaultValue(null), AttributeProvider(typeof(IListSource))]
        public virtual object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource == value) return;
                dataSource = value;
                OnDataSourceChanged();
            }
        }
        [DefaultValue("")]
        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? string.Empty; OnDataSourceChanged(); }
        }
        void OnDataSourceChanged()
        {
            if (mainView != null) mainView.SetDataSource(dataSource, dataMember);
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }
        public event EventHandler DataSourceChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseView MainView
        {
            get
            {
                if (mainView == null && initCount == 0 && !IsDisposed) MainView = CreateDefaultView();
                return mainView;
            }
            set
            {
                if (mainView == value) return;
                var prev = mainView;
                mainView = value;
                if (value != null)
                {
                    if (!views.Contains(value)) views.Add(value);
                    value.SetGridControl(this);
                    value.SetDataSource(dataSource, dataMember);
                }
                ViewChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public BaseView DefaultView { get { return MainView; } }
        public BaseView FocusedView { get { return MainView; } set { } }
        public ViewRepositoryCollection ViewCollection { get { return views; } }
        public BaseViewCollection Views { get { return views; } }
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public InfoCollection AvailableViews { get { return availableViews; } }
        public IDXMenuManager MenuManager { get; set; }
        public bool ServerMode { get; set; }
        public bool UseEmbeddedNavigator { get; set; }
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public bool ShowOnlyPredefinedDetails { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public bool UseDisabledStatePainter { get; set; } = true;
        public bool IsPrintingAvailable { get { return false; } }
        public bool IsLoading { get { return initCount > 0; } }
        public bool IgnoreChildren { get { return false; } }
        public bool FormsUseDefaultLookAndFeel { get; set; }

        /// <summary>Makes the view the grid shows when none is set.</summary>
        protected virtual BaseView CreateDefaultView() { return CreateView("GridView"); }
        /// <summary>Registers the view kinds CreateView can make.</summary>
        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
            collection.Add(new DevExpress.XtraGrid.Registrator.BandedGridInfoRegistrator());
            collection.Add(new DevExpress.XtraGrid.Registrator.CardInfoRegistrator());
            collection.Add(new DevExpress.XtraGrid.Registrator.LayoutViewInfoRegistrator());
        }
        public BaseView CreateView(string name)
        {
            foreach (BaseInfoRegistrator r in availableViews)
                if (r.ViewName == name) { var v = r.CreateView(this); return v; }
            throw new ArgumentException("Unknown view: " + name);
        }

        public void BeginInit() { initCount++; }
        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0)
            {
                if (mainView == null) MainView = CreateDefaultView();
                else mainView.SetDataSource(dataSource, dataMember);
            }
        }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { if (updateCount > 0) updateCount--; if (updateCount == 0) RefreshDisplay(); }
        public void ForceInitialize() { if (mainView == null) MainView = CreateDefaultView(); }
        public void RefreshDataSource() { mainView?.RefreshData(); }
        public void ShowPrintPreview() { }
        public void ShowRibbonPrintPreview() { }
        public void Print() { }
        public void PrintDialog() { }
        public void ExportToXls(string path) { ExportText(path, "\t"); }
        public void ExportToXlsx(string path) { ExportText(path, "\t"); }
        public void ExportToCsv(string path) { ExportText(path, ","); }
        public void ExportToText(string path) { ExportText(path, "\t"); }
        public void ExportToHtml(string path) { ExportText(path, "\t"); }
        public void ExportToPdf(string path) { ExportText(path, "\t"); }
        public void ExportToRtf(string path) { ExportText(path, "\t"); }
        /// <summary>Writes the shown columns and rows as delimited text.</summary>
        void ExportText(string path, string sep)
        {
            var v = mainView as ColumnView;
            using (var w = new System.IO.StreamWriter(path))
            {
                if (v == null) return;
                var cols = v.VisibleColumnsInOrder();
                w.WriteLine(string.Join(sep, cols.Select(c => c.GetTextCaption())));
                for (int r = 0; r < v.RowCount; r++)
                    w.WriteLine(string.Join(sep, cols.Select(c => v.GetRowCellDisplayText(r, c))));
            }
        }

        public event EventHandler ViewChanged;
        public event KeyEventHandler ProcessGridKey;
        public event EventHandler EditorKeyDown;

        /// <summary>Refills the shown grid from the main view's columns and rows.</summary>
        protected internal void RefreshDisplay()
        {
            if (updateCount > 0 || syncing) { staleDisplay |= syncing; return; }
            var v = mainView as ColumnView;
            syncing = true;
            try
            {
                display.Rows.Clear();
                display.Columns.Clear();
                if (v == null) return;
                var cols = v.VisibleColumnsInOrder();
                display.ColumnHeadersVisible = !(v is GridView gv) || gv.OptionsView.ShowColumnHeaders;
                filterRows = v is GridView fv && fv.OptionsView.ShowAutoFilterRow ? 1 : 0;
                newRows = v is GridView nv && nv.OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom && (v.List as IBindingList)?.AllowNew == true ? 1 : 0;
                foreach (var c in cols)
                {
                    var dc = c.RealColumnEdit is RepositoryItemCheckEdit ? new DataGridViewCheckBoxColumn { ThreeState = true } : (DataGridViewColumn)new DataGridViewTextBoxColumn();   // a check column shows check boxes
                    dc.HeaderText = c.GetTextCaption(); dc.Name = c.Name ?? c.FieldName; dc.Tag = c; dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    if (c.Width > 0) dc.Width = c.Width;
                    if (c.SortOrder == ColumnSortOrder.Ascending) dc.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    else if (c.SortOrder == ColumnSortOrder.Descending) dc.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    display.Columns.Add(dc);
                }
                if (cols.Count == 0) return;
                var multi = v.OptionsSelection.MultiSelect;
                display.MultiSelect = multi;
                if (filterRows == 1)
                {
                    display.Rows.Add(cols.Select(c => (object)(c.FilterInfo.Type == ColumnFilterType.None ? string.Empty : Convert.ToString(v.GetAutoFilterValue(c)))).ToArray());
                    display.Rows[0].DefaultCellStyle.BackColor = SystemColors.Info;
                    display.Rows[0].Frozen = true;
                }
                foreach (var r in Enumerable.Range(0, v.RowCount).Concat(Enumerable.Repeat(NewItemRowHandle, newRows)))
                    display.Rows.Add(cols.Select(c => c.RealColumnEdit is RepositoryItemCheckEdit ck ? ck.GetStateByValue(v.GetRowCellValue(r, c)) : (object)v.GetRowCellDisplayText(r, c)).ToArray());
                display.ClearSelection();
                var focused = DisplayRowOf(v.FocusedRowHandle);
                if (focused >= 0 && focused < display.Rows.Count)
                {
                    display.CurrentCell = display.Rows[focused].Cells[Math.Max(0, cols.IndexOf(v.FocusedColumn))];
                    display.Rows[focused].Selected = true;
                }
                foreach (var h in v.GetSelectedRows()) if (h >= 0 && h + filterRows < display.Rows.Count) display.Rows[h + filterRows].Selected = true;
            }
            finally { syncing = false; staleDisplay = false; }
        }
        /// <summary>Moves the shown grid's current row to the view's focused row.</summary>
        internal void ShowFocusedRow(int handle)
        {
            var row = DisplayRowOf(handle);
            if (syncing || row < 0 || row >= display.Rows.Count || display.Columns.Count == 0) return;
            syncing = true;
            try
            {
                var v = mainView as ColumnView;
                if (v == null || !v.OptionsSelection.MultiSelect) display.ClearSelection();
                display.CurrentCell = display.Rows[row].Cells[0];
                display.Rows[row].Selected = true;
            }
            finally { syncing = false; }
        }
        internal void ShowSelection(ColumnView v)
        {
            if (syncing) return;
            syncing = true;
            try
            {
                var sel = new HashSet<int>(v.GetSelectedRows());
                for (int i = 0; i < display.Rows.Count; i++) display.Rows[i].Selected = sel.Contains(i - filterRows);
            }
            finally { syncing = false; }
        }
        void Display_SelectionChanged(object sender, EventArgs e)
        {
            if (syncing) return;
            var v = mainView as ColumnView;
            if (v == null) return;
            bool refused = false;
            syncing = true;
            try
            {
                if (display.CurrentRow != null) v.FocusedRowHandle = RowHandleOf(display.CurrentRow.Index);
                refused = display.CurrentRow != null && RowHandleOf(display.CurrentRow.Index) != v.FocusedRowHandle; // a row refused to be left keeps the focus and the selection
                if (v.OptionsSelection.MultiSelect && !refused)
                    v.SetSelection(display.SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index >= filterRows).Select(r => r.Index - filterRows));
            }
            finally { syncing = false; }
            if (staleDisplay && IsHandleCreated) BeginInvoke(new Action(RefreshDisplay)); // the rows changed as the focused row was left (a new row joined the list)
            else if (refused) ShowRefusedFocus(v);
        }
        /// <summary>A row refused to be left (its save refused) keeps the focus and the selection: the shown grid goes back to them.</summary>
        void ShowRefusedFocus(ColumnView v) { if (IsHandleCreated) BeginInvoke(new Action(() => { ShowSelection(v); ShowFocusedRow(v.FocusedRowHandle); })); }
        /// <summary>Mono's DataGridView moves its current cell to the first row when its binding context changes: the view keeps its focused row.</summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            bool was = syncing;
            syncing = true;
            try { base.OnBindingContextChanged(e); }
            finally { syncing = was; }
            if (mainView is ColumnView v) ShowFocusedRow(v.FocusedRowHandle);
        }
        /// <summary>The row handle of a row of the shown grid (its first row is the auto-filter row while one is shown, its last the new-item row).</summary>
        internal int RowHandleOf(int displayRow) { return displayRow < filterRows ? AutoFilterRowHandle : newRows == 1 && displayRow == display.Rows.Count - 1 ? NewItemRowHandle : displayRow - filterRows; }
        /// <summary>The row of the shown grid that shows a row handle; -1 for none.</summary>
        int DisplayRowOf(int handle) { return handle == AutoFilterRowHandle ? filterRows - 1 : handle == NewItemRowHandle ? (newRows == 1 ? display.Rows.Count - 1 : -1) : handle < 0 ? -1 : handle + filterRows; }
        void Display_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !(mainView is GridView g)) return;
            // the row the click selected is the view's selection too (its focusing hid it from Display_SelectionChanged)
            if (e.RowIndex >= filterRows) { g.RaiseRowCellClick(RowHandleOf(e.RowIndex), e.ColumnIndex); Display_SelectionChanged(display, EventArgs.Empty); if (g.FocusedRowHandle != RowHandleOf(e.RowIndex)) ShowRefusedFocus(g); return; }
            g.FocusedRowHandle = AutoFilterRowHandle;
            g.FocusedColumn = display.Columns[e.ColumnIndex].Tag as GridColumn;
            g.ShowEditor();
        }
        /// <summary>A key typed on a cell of an editable view opens the cell's editor, which takes the key.</summary>
        bool StartEditor(char key)
        {
            var v = mainView as ColumnView;
            if (v == null || v.ActiveEditor != null) return false;
            if (key == ' ' && display.CurrentCell is DataGridViewCheckBoxCell) return true; // the shown grid takes Space on a check cell as a click on it
            v.ShowEditor();
            if (!(v.ActiveEditor is TextEdit t)) return v.ActiveEditor != null;
            // the key reaches the editor after what ShownEditor's handlers post (a posted SelectAll would take it away)
            BeginInvoke(new Action(() => { if (v.ActiveEditor == t) { t.MaskBox.Text = key.ToString(); t.SelectionStart = t.Text.Length; } }));
            return true;
        }
        /// <summary>Puts a view's in-place editor over its cell of the shown grid and gives it the focus.</summary>
        internal bool ShowEditorAt(BaseEdit edit, int rowHandle, GridColumn column)
        {
            int row = DisplayRowOf(rowHandle);
            var col = display.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
            if (row < 0 || row >= display.Rows.Count || col == null) return false;
            edit.Bounds = display.GetCellDisplayRectangle(col.Index, row, false);
            display.Controls.Add(edit);
            edit.Leave += (s, e) => { if (mainView != null && mainView.ActiveEditor == edit) mainView.CloseEditor(); };
            // Enter and Escape are the editor's keys (the shown grid would take them and move its current cell); Tab moves the grid to the next cell, which closes the editor
            if (edit is TextEdit box) box.MaskBox.PreviewKeyDown += (s, e) => e.IsInputKey |= e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape;
            edit.KeyDown += (s, e) =>
            {
                // Up and Down keep the typed value and move to the row above or below
                if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && mainView is ColumnView v && v.ActiveEditor == edit) { v.CloseEditor(); v.MoveBy(e.KeyCode == Keys.Down ? 1 : -1); e.Handled = true; return; }
                // Enter keeps the typed value (in the new-item row's last cell it ends the row), Escape drops it
                if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Escape || mainView == null || mainView.ActiveEditor != edit) return;
                if (e.KeyCode == Keys.Enter) { mainView.CloseEditor(); (mainView as ColumnView)?.ProcessNewItemRowKey(Keys.Enter); } else mainView.HideEditor();
                e.Handled = true;
            };
            edit.Focus();
            return true;
        }
        void Display_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var v = mainView as ColumnView;
            var c = display.Columns[e.ColumnIndex].Tag as GridColumn;
            if (v == null || c == null || e.Button != MouseButtons.Left || !v.CanSortColumn(c)) return;
            var order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            v.SortInfo.ClearAndAddRange(new[] { new GridColumnSortInfo(c, order) });
        }
        void Display_MouseUp(object sender, MouseEventArgs e)
        {
            OnMouseUp(e);
            if (e.Button == MouseButtons.Right && mainView is GridView g) g.ShowMenuAt(display, e.Location);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (BaseView v in views.ToArray()) v.Dispose();
            base.Dispose(disposing);
        }
    }

    public class BaseViewCollection : CollectionBase
    {
        public BaseView this[int index] { get { return (BaseView)List[index]; } }
        public BaseView[] ToArray() { return InnerList.Cast<BaseView>().ToArray(); }
        public bool Contains(BaseView view) { return List.Contains(view); }
        public int IndexOf(BaseView view) { return List.IndexOf(view); }
    }
    /// <summary>The views a grid owns (main and detail level views).</summary>
    public class ViewRepositoryCollection : BaseViewCollection
    {
        readonly GridControl grid;
        public ViewRepositoryCollection(GridControl grid) { this.grid = grid; }
        public int Add(BaseView view) { if (List.Contains(view)) return List.IndexOf(view); view.SetGridControl(grid); return List.Add(view); }
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
        public void Remove(BaseView view) { List.Remove(view); }
    }

    /// <summary>A detail level of the grid: the relation name and the view it shows for it.</summary>
    public class GridLevelNode
    {
        public GridLevelNode() { Nodes = new GridLevelNodeCollection(this); }
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; private set; }
        public GridLevelNode Parent { get; internal set; }
        public bool IsRootLevel { get { return Parent == null; } }
        public bool HasChildren { get { return Nodes.Count > 0; } }
    }
    public class GridLevelNodeCollection : CollectionBase
    {
        readonly GridLevelNode owner;
        public GridLevelNodeCollection(GridLevelNode owner) { this.owner = owner; }
        public GridLevelNode this[int index] { get { return (GridLevelNode)List[index]; } }
        public GridLevelNode this[string relationName] { get { return InnerList.Cast<GridLevelNode>().FirstOrDefault(n => n.RelationName == relationName); } }
        public GridLevelNode Add(string relationName, BaseView template) { var n = new GridLevelNode { RelationName = relationName, LevelTemplate = template }; Add(n); return n; }
        public int Add(GridLevelNode node) { node.Parent = owner; return List.Add(node); }
        public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); }
        public void Remove(GridLevelNode node) { List.Remove(node); }
    }

    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        public object SummaryValue { get; internal set; }
        public GridColumn ShowInColumn { get; set; }
        public string ShowInGroupColumnFooterName { get; set; }
        public void Assign(GridSummaryItem source) { SummaryType = source.SummaryType; FieldName = source.FieldName; DisplayFormat = source.DisplayFormat; Tag = source.Tag; }
        public string GetDisplayText(object value, bool isPrinting) { return string.IsNullOrEmpty(DisplayFormat) ? Convert.ToString(value) : string.Format(DisplayFormat, value); }
    }
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
        public GridColumnSummaryItem(SummaryItemType summaryType) { SummaryType = summaryType; }
    }
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat) : base(summaryType, fieldName, displayFormat) { ShowInColumn = showInColumn; }
    }
    public class GridSummaryItemCollection : CollectionBase
    {
        public GridSummaryItem this[int index] { get { return (GridSummaryItem)List[index]; } }
        public int Add(GridSummaryItem item) { return List.Add(item); }
        public GridSummaryItem Add(SummaryItemType type, string fieldName) { var i = new GridGroupSummaryItem(type, fieldName, null, null); List.Add(i); return i; }
        public GridSummaryItem Add(SummaryItemType type, string fieldName, GridColumn showInColumn, string displayFormat) { var i = new GridGroupSummaryItem(type, fieldName, showInColumn, displayFormat); List.Add(i); return i; }
        public void AddRange(GridSummaryItem[] items) { foreach (var i in items) List.Add(i); }
        public void Remove(GridSummaryItem item) { List.Remove(item); }
    }
    public class GridGroupSummaryItemCollection : GridSummaryItemCollection { }
    public class GridColumnSummaryItemCollection : GridSummaryItemCollection { }

    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
    /// <summary>A conditional style; the stand-in keeps it and applies its appearance to matching cells.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition() { }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object val1) { Condition = condition; Column = column; Tag = tag; Value1 = val1; }
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object val1, object val2, bool applyToRow) : this(condition, column, tag, val1) { Value2 = val2; ApplyToRow = applyToRow; }
        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Tag { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public string Expression { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; } = true;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public class StyleFormatConditionCollection : CollectionBase
    {
        public StyleFormatCondition this[int index] { get { return (StyleFormatCondition)List[index]; } }
        public int Add(StyleFormatCondition c) { return List.Add(c); }
        public void AddRange(StyleFormatCondition[] c) { foreach (var i in c) List.Add(i); }
    }
    /// <summary>A format rule of a view (the rule object itself is a plain setting in the stand-in).</summary>
    public class GridFormatRule
    {
        public string Name { get; set; }
        public GridColumn Column { get; set; }
        public GridColumn ColumnApplyTo { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; } = true;
        public bool StopIfTrue { get; set; }
        public object Tag { get; set; }
        public DevExpress.XtraEditors.FormatConditionRuleBase Rule { get; set; }
    }
    public class GridFormatRuleCollection : CollectionBase
    {
        public GridFormatRule this[int index] { get { return (GridFormatRule)List[index]; } }
        public GridFormatRule this[string name] { get { return InnerList.Cast<GridFormatRule>().FirstOrDefault(r => r.Name == name); } }
        public int Add(GridFormatRule rule) { return List.Add(rule); }
        public void AddRange(GridFormatRule[] rules) { foreach (var r in rules) List.Add(r); }
        public void Remove(GridFormatRule rule) { List.Remove(rule); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }
}

namespace DevExpress.XtraEditors
{
    public enum FormatConditionValueType { Automatic, Number, Percent }
    public enum FormatCondition { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
    public abstract class FormatConditionRuleBase { }
    public class FormatConditionRuleValue : FormatConditionRuleBase
    {
        public FormatCondition Condition { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public class FormatConditionRuleExpression : FormatConditionRuleBase
    {
        public string Expression { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public class FormatConditionRuleMinMaxBase : FormatConditionRuleBase
    {
        public FormatConditionValueType MinimumType { get; set; }
        public FormatConditionValueType MaximumType { get; set; }
        public decimal Minimum { get; set; }
        public decimal Maximum { get; set; }
    }
    public class FormatConditionRule3ColorScale : FormatConditionRuleMinMaxBase
    {
        public Color MinimumColor { get; set; }
        public Color MiddleColor { get; set; }
        public Color MaximumColor { get; set; }
        public decimal Middle { get; set; }
        public FormatConditionValueType MiddleType { get; set; }
        public string PredefinedName { get; set; }
    }
    public class FormatConditionRule2ColorScale : FormatConditionRuleMinMaxBase
    {
        public Color MinimumColor { get; set; }
        public Color MaximumColor { get; set; }
        public string PredefinedName { get; set; }
    }
    public class FormatConditionRuleDataBar : FormatConditionRuleMinMaxBase { public string PredefinedName { get; set; } }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }
    public enum ColumnFilterType { None, Value, Custom, AutoFilter }
    public enum ColumnFilterPopupMode { Default, Classic, CheckedList, DateSmart, DateAlt, Excel }
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith, DoesNotContain, DoesNotEqual, Greater, GreaterOrEqual, Less, LessOrEqual }

    /// <summary>A column of a view: the field it shows and how.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class GridColumn : Component
    {
        ColumnSortOrder sortOrder;
        bool visible;
        int visibleIndex = -1;
        string caption;
        public GridColumn() { }
        public ColumnView View { get; internal set; }
        public string FieldName { get; set; } = string.Empty;
        public string FieldNameSortGroup { get; set; }
        public string Caption { get { return caption ?? string.Empty; } set { caption = value; } }
        public string CustomizationCaption { get; set; }
        public string Name { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public int ImageIndex { get; set; } = -1;
        public StringAlignment ImageAlignment { get; set; }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public int ColumnHandle { get { return AbsoluteIndex; } }
        public bool Visible
        {
            get { return visible; }
            set { if (visible == value) return; visible = value; if (value && visibleIndex < 0 && View != null) visibleIndex = View.Columns.Cast<GridColumn>().Count(c => c.visible && c != this); if (!value) visibleIndex = -1; View?.OnColumnsChanged(); }
        }
        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set { visibleIndex = value; visible = value >= 0; View?.OnColumnsChanged(); }
        }
        public RepositoryItem ColumnEdit { get; set; }
        RepositoryItemCheckEdit defaultCheckEdit;
        RepositoryItemTextEdit defaultTextEdit;
        /// <summary>The column's editor; a column with none shows and edits a default one of its own: a check box for a Boolean, else a text box.</summary>
        public RepositoryItem RealColumnEdit { get { return ColumnEdit ?? ((Nullable.GetUnderlyingType(ColumnType) ?? ColumnType) == typeof(bool) ? defaultCheckEdit = defaultCheckEdit ?? new RepositoryItemCheckEdit() : (RepositoryItem)(defaultTextEdit = defaultTextEdit ?? new RepositoryItemTextEdit())); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                if (View == null) { sortOrder = value; return; }
                if (value == ColumnSortOrder.None) View.SortInfo.Remove(this);
                else View.SortInfo.Add(this, value);
            }
        }
        internal void SetSortOrder(ColumnSortOrder value) { sortOrder = value; }
        public int SortIndex
        {
            get { return View == null ? -1 : View.SortInfo.IndexOf(this); }
            set { if (value < 0) SortOrder = ColumnSortOrder.None; else if (sortOrder == ColumnSortOrder.None) SortOrder = ColumnSortOrder.Ascending; }
        }
        public ColumnSortMode SortMode { get; set; }
        public int GroupIndex { get; set; } = -1;
        public DefaultBoolean AllowSummaryMenu { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public bool ShowUnboundExpressionMenu { get; set; }
        ColumnFilterInfo filterInfo = ColumnFilterInfo.Empty;
        public ColumnFilterInfo FilterInfo
        {
            get { return filterInfo; }
            set { filterInfo = value ?? ColumnFilterInfo.Empty; View?.OnColumnFilterChanged(); }
        }
        public ColumnFilterMode FilterMode { get; set; }
        public FixedStyle Fixed { get; set; }
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public Type ColumnType
        {
            get
            {
                if (UnboundType != UnboundColumnType.Bound) return UnboundTypeToType(UnboundType);
                var p = View?.GetPropertyDescriptor(FieldName);
                return p == null ? typeof(object) : p.PropertyType;
            }
        }
        static Type UnboundTypeToType(UnboundColumnType t)
        {
            switch (t)
            {
                case UnboundColumnType.Integer: return typeof(int);
                case UnboundColumnType.Decimal: return typeof(decimal);
                case UnboundColumnType.DateTime: return typeof(DateTime);
                case UnboundColumnType.String: return typeof(string);
                case UnboundColumnType.Boolean: return typeof(bool);
                default: return typeof(object);
            }
        }
        public bool IsUnbound { get { return UnboundType != UnboundColumnType.Bound; } }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public string GetTextCaption() { return string.IsNullOrEmpty(caption) ? SplitName(FieldName) : caption; }
        public string GetCaption() { return GetTextCaption(); }
        static string SplitName(string name)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1])) sb.Append(' ');
                sb.Append(name[i]);
            }
            return sb.ToString();
        }
        public void BestFit() { }
        public bool ReadOnly { get { return OptionsColumn.ReadOnly; } set { OptionsColumn.ReadOnly = value; } }
        public void Group() { GroupIndex = 0; }
        public void UnGroup() { GroupIndex = -1; }
        public void ClearFilter() { FilterInfo = ColumnFilterInfo.Empty; }
        public void Assign(GridColumn column)
        {
            FieldName = column.FieldName; caption = column.caption; Name = column.Name; Width = column.Width; visible = column.visible; visibleIndex = column.visibleIndex;
            ColumnEdit = column.ColumnEdit; UnboundType = column.UnboundType; Tag = column.Tag;
            DisplayFormat.FormatType = column.DisplayFormat.FormatType; DisplayFormat.FormatString = column.DisplayFormat.FormatString;
        }
        public override string ToString() { return GetTextCaption(); }
    }
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowInExpressionEditor { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool TabStop { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public bool ImmediateUpdateRowPosition { get; set; }
        public bool Printable { get; set; } = true;
        public bool ShowSummaryInGroupRow { get; set; }
    }
    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
        public bool AllowFilterModeChanging { get; set; }
        public bool ShowEmptyDateFilter { get; set; } = true;
        public bool ShowBlanksFilterItems { get; set; }
        public ColumnFilterPopupMode FilterPopupMode { get; set; }
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }
    /// <summary>The filter set on one column.</summary>
    public class ColumnFilterInfo
    {
        public static readonly ColumnFilterInfo Empty = new ColumnFilterInfo();
        public ColumnFilterInfo() { Type = ColumnFilterType.None; }
        public ColumnFilterInfo(string filterString) : this(ColumnFilterType.Custom, null, filterString, null) { }
        public ColumnFilterInfo(CriteriaOperator filterCriteria) { Type = ColumnFilterType.Custom; FilterCriteria = filterCriteria; }
        public ColumnFilterInfo(CriteriaOperator filterCriteria, string displayText) : this(filterCriteria) { DisplayText = displayText; }
        public ColumnFilterInfo(string filterString, string displayText) : this(filterString) { DisplayText = displayText; }
        public ColumnFilterInfo(ColumnFilterType type, object value, string filterString, string displayText)
        {
            Type = type; Value = value; DisplayText = displayText;
            if (!string.IsNullOrEmpty(filterString)) FilterCriteria = CriteriaOperator.Parse(filterString);
        }
        public ColumnFilterInfo(object value) { Type = ColumnFilterType.Value; Value = value; }
        public ColumnFilterInfo(GridColumn column, object value) { Type = ColumnFilterType.Value; Value = value; FilterCriteria = new BinaryOperator(column.FieldName, value); }
        public ColumnFilterType Type { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; private set; }
        public CriteriaOperator FilterCriteria { get; private set; }
        public string FilterString { get { return ReferenceEquals(FilterCriteria, null) ? string.Empty : FilterCriteria.ToString(); } }
        public void Clear() { }
    }
    public class ViewColumnFilterInfo
    {
        public ViewColumnFilterInfo(GridColumn column, ColumnFilterInfo filter) { Column = column; Filter = filter; }
        public GridColumn Column { get; private set; }
        public ColumnFilterInfo Filter { get; private set; }
        public bool IsEmpty { get { return Filter == null || Filter.Type == ColumnFilterType.None; } }
    }

    /// <summary>The columns of a view.</summary>
    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        readonly ColumnView view;
        public GridColumnCollection(ColumnView view) { this.view = view; }
        public ColumnView View { get { return view; } }
        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
        public GridColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)) ?? this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); }
        public GridColumn ColumnByName(string name) { return this.FirstOrDefault(c => c.Name == name); }
        public virtual GridColumn Add() { var c = view == null ? new GridColumn() : view.CreateColumn(); Add(c); return c; }
        public virtual void Add(GridColumn column) { if (List.Contains(column)) return; List.Add(column); }
        public GridColumn AddField(string fieldName) { var c = Add(); c.FieldName = fieldName; return c; }
        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { var c = AddVisible(fieldName); c.Caption = caption; return c; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        public void Insert(int index, GridColumn column) { List.Insert(index, column); }
        public GridColumn Insert(int index) { var c = view == null ? new GridColumn() : view.CreateColumn(); Insert(index, c); return c; }
        public void Remove(GridColumn column) { if (List.Contains(column)) List.Remove(column); }
        public bool Contains(GridColumn column) { return List.Contains(column); }
        public int IndexOf(GridColumn column) { return List.IndexOf(column); }
        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).View = view; view?.OnColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { var c = (GridColumn)value; view?.SortInfo.Remove(c); c.View = null; view?.OnColumnsChanged(); }
        protected override void OnClearComplete() { view?.SortInfo.Clear(); view?.OnColumnsChanged(); }
        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() { return InnerList.Cast<GridColumn>().GetEnumerator(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }
    /// <summary>The view's sort columns, in sort order; changing it re-sorts the rows.</summary>
    public class GridColumnSortInfoCollection : CollectionBase
    {
        readonly ColumnView view;
        int lockCount;
        public GridColumnSortInfoCollection(ColumnView view) { this.view = view; }
        public GridColumnSortInfo this[int index] { get { return (GridColumnSortInfo)List[index]; } }
        public GridColumnSortInfo this[GridColumn column] { get { return InnerList.Cast<GridColumnSortInfo>().FirstOrDefault(s => s.Column == column); } }
        public int GroupCount { get; set; }
        public int IndexOf(GridColumn column) { for (int i = 0; i < Count; i++) if (this[i].Column == column) return i; return -1; }
        public bool Contains(GridColumn column) { return IndexOf(column) >= 0; }
        public bool Contains(GridColumnSortInfo info) { var s = this[info.Column]; return s != null && s.SortOrder == info.SortOrder; }
        public GridColumnSortInfo Add(GridColumn column, ColumnSortOrder order)
        {
            var i = IndexOf(column);
            var s = new GridColumnSortInfo(column, order);
            if (i >= 0) InnerList[i] = s; else InnerList.Add(s);
            column.SetSortOrder(order);
            Changed();
            return s;
        }
        public int Add(GridColumnSortInfo info) { Add(info.Column, info.SortOrder); return IndexOf(info.Column); }
        public void AddRange(GridColumnSortInfo[] infos) { BeginUpdate(); foreach (var i in infos) Add(i); EndUpdate(); }
        public void ClearAndAddRange(GridColumnSortInfo[] infos) { BeginUpdate(); Clear(); foreach (var i in infos) Add(i); EndUpdate(); }
        public void ClearAndAddRange(GridColumnSortInfo[] infos, int groupCount) { ClearAndAddRange(infos); GroupCount = groupCount; }
        public void Remove(GridColumn column) { var i = IndexOf(column); if (i < 0) return; InnerList.RemoveAt(i); column.SetSortOrder(ColumnSortOrder.None); Changed(); }
        public new void Clear() { foreach (GridColumnSortInfo s in InnerList) s.Column.SetSortOrder(ColumnSortOrder.None); InnerList.Clear(); Changed(); }
        public void ClearSorting() { Clear(); }
        public void BeginUpdate() { lockCount++; }
        public void EndUpdate() { if (lockCount > 0) lockCount--; Changed(); }
        void Changed() { if (lockCount == 0) view?.OnSortChanged(); }
    }

    public class LayoutViewColumn : GridColumn
    {
        public DevExpress.XtraGrid.Views.Layout.LayoutViewField LayoutViewField { get; set; }
        public OptionsLayoutField OptionsField { get; } = new OptionsLayoutField();
    }
    public class OptionsLayoutField
    {
        public bool SortFilterButtonShowMode { get; set; }
    }
    public class TileViewColumn : GridColumn { }
    public class CardGridColumn : GridColumn { }
}
