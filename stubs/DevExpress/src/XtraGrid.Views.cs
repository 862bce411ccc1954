// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraGrid.Views
// (Base, Grid, BandedGrid, Card, Layout, Tile and their event, ViewInfo and drawing sub-namespaces).
// A ColumnView reads its rows from the data source its grid binds (through the list's property
// descriptors), keeps the rows that pass its filter (the column filters, ActiveFilterCriteria and
// CustomRowFilter) in the order of its sort columns; focus, selection and cell values work on those rows.
// Styling options are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum ScrollVisibility { Never, Always, Auto }

    /// <summary>Base of all grid views: its grid, its name, layout saving and the input events.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public abstract class BaseView : Component, ISupportInitialize, DevExpress.Skins.ISkinProvider
    {
        GridControl grid;
        int initCount, updateCount;
        protected BaseView() { }
        protected BaseView(GridControl grid) { SetGridControl(grid); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridControl GridControl { get { return grid; } set { SetGridControl(value); } }
        internal void SetGridControl(GridControl value)
        {
            if (grid == value) return;
            var prev = grid;
            grid = value;
            if (value != null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
            OnGridControlChanged(prev);
        }
        protected virtual void OnGridControlChanged(GridControl prevControl) { }
        protected virtual string ViewName { get { return "BaseView"; } }
        public string BaseInfoName { get { return ViewName; } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string ViewCaption { get; set; }
        public int ViewCaptionHeight { get; set; } = -1;
        public string LevelName { get; set; }
        public int SourceRowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public object SourceRow { get; internal set; }
        public BaseView ParentView { get; internal set; }
        public bool IsDetailView { get { return ParentView != null; } }
        public bool IsFocusedView { get { return grid != null && grid.FocusedView == this; } }
        public bool IsLoading { get { return initCount > 0; } }
        public bool IsDefaultState { get { return true; } }
        public bool IsLockUpdate { get { return updateCount > 0; } }
        public string PaintStyleName { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public ViewPrintOptionsBase OptionsPrint { get; } = new ViewPrintOptionsBase();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public DevExpress.Utils.ImageCollection Images { get; set; }
        public virtual object DataSource { get { return dataSource; } }
        public virtual int RowCount { get { return 0; } }
        public virtual object GetRow(int rowHandle) { return null; }
        public Rectangle ViewRect { get { return GridControl == null ? Rectangle.Empty : GridControl.ClientRectangle; } }
        public bool IsVisible { get { return GridControl != null && GridControl.Visible; } }
        public bool IsInitialized { get { return initCount == 0; } }
        public virtual bool IsServerMode { get { return GridControl != null && GridControl.ServerMode; } }
        public virtual int DataRowCount { get { return RowCount; } }
        public BaseEdit ActiveEditor { get; protected set; }
        public bool IsEditing { get { return ActiveEditor != null; } }
        public virtual bool Editable { get { return true; } }
        string DevExpress.Skins.ISkinProvider.SkinName { get { return grid == null ? "DevExpress Style" : grid.LookAndFeel.ActiveSkinName; } }

        object dataSource;
        internal IList List { get; private set; }
        internal PropertyDescriptorCollection Properties { get; private set; } = PropertyDescriptorCollection.Empty;
        /// <summary>Binds the view to a source itself (the binding context is not needed here).</summary>
        protected internal void SetDataSource(BindingContext context, object source, string member) { SetDataSource(source, member); }
        DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel;
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get { return lookAndFeel ?? (lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this)); } }
        /// <summary>Takes the grid's data source: resolves IListSource, DataSet+DataMember and DataTable to a list.</summary>
        internal virtual void SetDataSource(object source, string member)
        {
            dataSource = source;
            object resolved = source;
            if (source is DataSet ds) resolved = !string.IsNullOrEmpty(member) && ds.Tables.Contains(member) ? ds.Tables[member].DefaultView : (ds.Tables.Count > 0 ? ds.Tables[0].DefaultView : null);
            else if (source is DataTable dt) resolved = dt.DefaultView;
            else if (source is IListSource ls) resolved = ls.GetList();
            if (resolved is BindingSource bs && !string.IsNullOrEmpty(member)) resolved = ListBindingHelper.GetList(bs, member);
            List = resolved as IList;
            Properties = List == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(List);
            if (List is IBindingList bl) { bl.ListChanged -= List_ListChanged; bl.ListChanged += List_ListChanged; }
            OnDataSourceChanged();
            DataSourceChanged?.Invoke(this, EventArgs.Empty);
        }
        internal virtual void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (sender != List) { ((IBindingList)sender).ListChanged -= List_ListChanged; return; }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                Properties = ListBindingHelper.GetListItemProperties(List);
            if (updateCount == 0) RefreshData();
        }
        protected virtual void OnDataSourceChanged() { }
        internal PropertyDescriptor GetPropertyDescriptor(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return null;
            return Properties.Find(fieldName, false) ?? Properties.Find(fieldName, true);
        }

        public virtual void BeginInit() { initCount++; }
        public virtual void EndInit() { if (initCount > 0) initCount--; if (initCount == 0) OnEndInit(); }
        protected virtual void OnEndInit() { }
        public virtual void BeginUpdate() { updateCount++; }
        public virtual void EndUpdate() { if (updateCount > 0) updateCount--; if (updateCount == 0) LayoutChanged(); }
        public void CancelUpdate() { if (updateCount > 0) updateCount--; }
        public virtual void BeginDataUpdate() { updateCount++; }
        public virtual void EndDataUpdate() { if (updateCount > 0) updateCount--; if (updateCount == 0) EndDataUpdateCore(false); }
        protected virtual void EndDataUpdateCore(bool sortOnly) { RefreshData(); }
        public virtual void BeginSort() { updateCount++; }
        public virtual void EndSort() { if (updateCount > 0) updateCount--; if (updateCount == 0) EndDataUpdateCore(true); }
        public virtual void RefreshData() { }
        public virtual void LayoutChanged() { }
        public virtual void Invalidate() { GridControl?.Invalidate(); }
        public virtual void Refresh() { LayoutChanged(); }
        public virtual void SynchronizeVisual(BaseView viewSource) { }
        public virtual void SynchronizeData(BaseView viewSource) { }
        public virtual void Assign(BaseView v, bool copyEvents) { if (v == null) return; Name = v.Name; ViewCaption = v.ViewCaption; Tag = v.Tag; }
        public void Focus() { GridControl?.Display.Focus(); } // the shown grid takes the keys (F2, typing) for the view
        public virtual bool PostEditor() { return true; }
        public virtual void CloseEditor() { PostEditor(); HideEditor(); }
        public virtual void HideEditor() { ActiveEditor = null; }
        public virtual void ShowEditor() { }
        public virtual bool UpdateCurrentRow() { return true; }
        public virtual bool ValidateEditor() { return true; }
        public virtual void PopulateColumns() { }
        public void Print() { }
        public void ShowPrintPreview() { }
        public void ShowRibbonPrintPreview() { }
        public bool IsPrintingAvailable { get { return false; } }
        public virtual void ExportToXls(string path) { GridControl?.ExportToXls(path); }
        public virtual void ExportToXlsx(string path) { GridControl?.ExportToXlsx(path); }
        public virtual void ExportToPdf(string path) { GridControl?.ExportToPdf(path); }
        public virtual void ExportToText(string path) { GridControl?.ExportToText(path); }
        public virtual void ExportToCsv(string path) { GridControl?.ExportToCsv(path); }
        public virtual void ExportToHtml(string path) { GridControl?.ExportToHtml(path); }
        public virtual void ExportToRtf(string path) { GridControl?.ExportToRtf(path); }

        // layout
        public virtual void SaveLayoutToStream(Stream stream) { SaveLayoutToStream(stream, OptionsLayout); }
        public virtual void SaveLayoutToStream(Stream stream, DevExpress.Utils.OptionsLayoutBase options) { var w = new StreamWriter(stream); w.Write(SaveLayout()); w.Flush(); }
        public virtual void RestoreLayoutFromStream(Stream stream) { RestoreLayoutFromStream(stream, OptionsLayout); }
        public virtual void RestoreLayoutFromStream(Stream stream, DevExpress.Utils.OptionsLayoutBase options) { RestoreLayout(new StreamReader(stream).ReadToEnd()); }
        public virtual void SaveLayoutToXml(string path) { File.WriteAllText(path, SaveLayout()); }
        public virtual void SaveLayoutToXml(string path, DevExpress.Utils.OptionsLayoutBase options) { SaveLayoutToXml(path); }
        public virtual void RestoreLayoutFromXml(string path) { if (File.Exists(path)) RestoreLayout(File.ReadAllText(path)); }
        public virtual void RestoreLayoutFromXml(string path, DevExpress.Utils.OptionsLayoutBase options) { RestoreLayoutFromXml(path); }
        public virtual void SaveLayoutToRegistry(string path) { }
        public virtual void RestoreLayoutFromRegistry(string path) { }
        internal virtual string SaveLayout() { return string.Empty; }
        internal virtual void RestoreLayout(string layout) { }

        public event EventHandler DataSourceChanged;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event EventHandler Layout;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event EventHandler EditorKeyDown;
        internal void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }
        internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }
        internal void RaiseInvalidValueException(InvalidValueExceptionEventArgs e) { InvalidValueException?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseShownEditor() { ShownEditor?.Invoke(this, EventArgs.Empty); }
        internal void RaiseHiddenEditor() { HiddenEditor?.Invoke(this, EventArgs.Empty); }
        internal void RaiseValidatingEditor(BaseContainerValidateEditorEventArgs e) { ValidatingEditor?.Invoke(this, e); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && List is IBindingList bl) bl.ListChanged -= List_ListChanged;
            base.Dispose(disposing);
        }
    }

    public class ViewPrintOptionsBase
    {
        public bool AutoWidth { get; set; } = true;
        public bool PrintHeader { get; set; } = true;
        public bool PrintFooter { get; set; } = true;
        public bool PrintGroupFooter { get; set; } = true;
        public bool PrintDetails { get; set; }
        public bool ExpandAllDetails { get; set; }
        public bool PrintHorzLines { get; set; } = true;
        public bool PrintVertLines { get; set; } = true;
        public bool PrintFilterInfo { get; set; }
        public bool PrintPreview { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool UsePrintStyles { get; set; }
        public bool PrintSelectedRowsOnly { get; set; }
    }
    public class OptionsLayoutGrid : DevExpress.Utils.OptionsLayoutBase
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreDataSettings { get; set; } = true;
        public bool StoreVisualOptions { get; set; } = true;
        public bool StoreFormatRules { get; set; }
    }
    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreLayout { get; set; } = true;
    }
    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
        public bool AutoFocusNewRow { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public bool CacheValuesOnRowUpdating { get; set; }
        public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
        public bool AllowPartialGroups { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool AllowFixedGroups { get; set; }
        public bool SmartVertScrollBar { get; set; } = true;
        public bool AllowValidationErrors { get; set; }
        public bool AutoUpdateTotalSummary { get; set; } = true;
        public bool AllowSortAnimation { get; set; }
        public bool AllowPixelScrolling { get; set; }
        public bool KeepGroupExpandedOnSorting { get; set; }
        public DefaultBoolean AllowAddNewRow { get; set; }
    }
    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
        public DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode MultiSelectMode { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
        public int CheckBoxSelectorColumnWidth { get; set; }
        public string CheckBoxSelectorField { get; set; }
        public bool ResetSelectionClickOutsideCheckboxSelector { get; set; }
    }
    public class ColumnViewOptionsView
    {
        internal Action Changed; // a shown option changed: the view is drawn again
        public bool ShowViewCaption { get; set; }
        public bool ShowButtons { get; set; } = true;
        public bool ShowFilterPanel { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool AnimationType { get; set; }
    }
    public class ColumnViewOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public int ColumnFilterPopupMaxRecordsCount { get; set; } = -1;
        public int ColumnFilterPopupRowCount { get; set; } = 20;
        public DefaultBoolean ShowAllTableValuesInFilterPopup { get; set; }
        public bool UseNewCustomFilterDialog { get; set; }
        public int MaxCheckedListItemCount { get; set; }
        public bool AllowFilterIncrementalSearch { get; set; }
        public DevExpress.XtraEditors.FilterEditorViewMode DefaultFilterEditorView { get; set; }
        public DefaultBoolean ShowCustomFunctions { get; set; }
        public DefaultBoolean AllowAutoFilterConditionChange { get; set; }
        public DefaultBoolean FilterEditorAggregateEditing { get; set; }
        public DefaultBoolean ShowInHeaderSearchResults { get; set; }
        public DevExpress.XtraGrid.Columns.ColumnFilterPopupMode ColumnFilterPopupMode { get; set; }
        public DefaultBoolean ShowAllValuesInCheckedFilterPopup { get; set; }
        public DefaultBoolean ShowAllValuesInFilterPopup { get; set; }
    }
    public class ColumnViewOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public bool AllowFindPanel { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
        public bool ShowClearButton { get; set; } = true;
        public bool ClearFindOnClose { get; set; } = true;
        public bool HighlightFindResults { get; set; } = true;
        public int FindDelay { get; set; } = 1000;
        public string FindFilterColumns { get; set; } = "*";
        public string FindNullPrompt { get; set; }
        public FindMode FindMode { get; set; }
    }
    public enum FindMode { Default, Always, FindClick }

    /// <summary>A view with columns over the bound rows: the data, focus, selection, filter and sort.</summary>
    public abstract class ColumnView : BaseView
    {
        readonly GridColumnCollection columns;
        readonly GridColumnSortInfoCollection sortInfo;
        List<int> rows = new List<int>();
        readonly HashSet<int> selected = new HashSet<int>();
        int focusedRowHandle = GridControl.InvalidRowHandle;
        int newRowListIndex = -1; // the list row added by typing into the new-item row, until the row is left, ended (Enter) or cancelled (Escape)
        bool rowModified; // a value of the focused row was changed: leaving the row validates it
        bool leaveRefused; // the focused row refused to be left, until the messages queued then are handled
        GridColumn focusedColumn;
        CriteriaOperator activeFilterCriteria;
        bool activeFilterEnabled = true;
        readonly Dictionary<KeyValuePair<object, GridColumn>, object> unboundValues = new Dictionary<KeyValuePair<object, GridColumn>, object>();

        protected ColumnView() { columns = CreateColumnCollection(); sortInfo = new GridColumnSortInfoCollection(this); ActiveFilter = new ViewFilter(this); }
        protected ColumnView(GridControl grid) : this() { SetGridControl(grid); }
        protected virtual GridColumnCollection CreateColumnCollection() { return new GridColumnCollection(this); }
        protected internal virtual GridColumn CreateColumn() { return new GridColumn(); }

        public GridColumnCollection Columns { get { return columns; } }
        public GridColumnSortInfoCollection SortInfo { get { return sortInfo; } }
        public ColumnViewOptionsBehavior OptionsBehavior { get { return behavior ?? (behavior = CreateOptionsBehavior()); } }
        ColumnViewOptionsBehavior behavior;
        internal virtual ColumnViewOptionsBehavior CreateOptionsBehavior() { return new ColumnViewOptionsBehavior(); }
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public ColumnViewOptionsView OptionsView { get { return OptionsViewCore; } }
        internal ColumnViewOptionsView OptionsViewCore { get { if (optionsView == null) { optionsView = CreateOptionsView(); optionsView.Changed = LayoutChanged; } return optionsView; } }
        internal virtual ColumnViewOptionsView CreateOptionsView() { return new ColumnViewOptionsView(); }
        ColumnViewOptionsView optionsView;
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
        public GridFormatRuleCollection FormatRules { get; } = new GridFormatRuleCollection();
        public ViewFilter ActiveFilter { get; private set; }
        public GridColumn[] SortedColumns { get { return sortInfo.Cast<GridColumnSortInfo>().Select(s => s.Column).ToArray(); } }
        public override bool Editable { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }
        public string FindFilterText { get; set; }
        public object EditingValue { get { return ActiveEditor == null ? null : ActiveEditor.EditValue; } set { if (ActiveEditor != null) ActiveEditor.EditValue = value; } }
        public bool IsFindPanelVisible { get; private set; }
        public void ShowFindPanel() { IsFindPanelVisible = true; }
        public void HideFindPanel() { IsFindPanelVisible = false; }
        public void ApplyFindFilter(string text) { FindFilterText = text; RefreshData(); }

        // ---- rows
        public override int RowCount { get { return rows.Count; } }
        public override int DataRowCount { get { return rows.Count; } }
        public int RecordCount { get { return rows.Count; } }
        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < rows.Count; }
        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }
        public bool IsFilterRow(int rowHandle) { return rowHandle == GridControl.AutoFilterRowHandle; }
        public virtual bool IsGroupRow(int rowHandle) { return false; }
        public int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rows[rowHandle] : IsNewItemRow(rowHandle) ? newRowListIndex : -1; }
        public int GetRowHandle(int dataSourceIndex) { var i = rows.IndexOf(dataSourceIndex); return i < 0 ? GridControl.InvalidRowHandle : i; }
        public int GetVisibleRowHandle(int visibleIndex) { return visibleIndex >= 0 && visibleIndex < rows.Count ? visibleIndex : GridControl.InvalidRowHandle; }
        public int GetVisibleIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? rowHandle : -1; }
        public int GetNextVisibleRow(int rowVisibleIndex) { return rowVisibleIndex + 1 < rows.Count ? rowVisibleIndex + 1 : GridControl.InvalidRowHandle; }
        public int GetPrevVisibleRow(int rowVisibleIndex) { return rowVisibleIndex - 1 >= 0 && rowVisibleIndex - 1 < rows.Count ? rowVisibleIndex - 1 : GridControl.InvalidRowHandle; }
        public override object GetRow(int rowHandle) { var i = GetDataSourceRowIndex(rowHandle); return i < 0 || List == null || i >= List.Count ? null : List[i]; }
        public DataRow GetDataRow(int rowHandle) { return (GetRow(rowHandle) as DataRowView)?.Row; }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
        public int LocateByValue(string fieldName, object value) { return LocateByValue(0, columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value); }
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int r = Math.Max(0, startRowHandle); r < rows.Count; r++)
                if (ValuesEqual(GetRowCellValue(r, column), value)) return r;
            return GridControl.InvalidRowHandle;
        }
        public int LocateByDisplayText(int startRowHandle, GridColumn column, string text)
        {
            for (int r = Math.Max(0, startRowHandle); r < rows.Count; r++)
                if (GetRowCellDisplayText(r, column) == text) return r;
            return GridControl.InvalidRowHandle;
        }
        public int FindRow(object row) { for (int r = 0; r < rows.Count; r++) if (Equals(GetRow(r), row)) return r; return GridControl.InvalidRowHandle; }
        static bool ValuesEqual(object a, object b)
        {
            if (a is DBNull) a = null; if (b is DBNull) b = null;
            if (a == null || b == null) return a == null && b == null;
            if (Equals(a, b)) return true;
            try { return Equals(a, Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture)); } catch { return false; }
        }

        // ---- cell values
        public object GetRowCellValue(int rowHandle, string fieldName) { var c = columns.ColumnByFieldName(fieldName); return c != null ? GetRowCellValue(rowHandle, c) : GetListValue(GetDataSourceRowIndex(rowHandle), fieldName); }
        public object GetRowCellValueCore(int rowHandle, GridColumn column) { return GetRowCellValue(rowHandle, column); }
        public virtual object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            var i = GetDataSourceRowIndex(rowHandle);
            if (i < 0) return null;
            return GetListSourceValue(i, column);
        }
        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName) { var c = columns.ColumnByFieldName(fieldName); return c != null ? GetListSourceValue(listSourceRowIndex, c) : GetListValue(listSourceRowIndex, fieldName); }
        public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column) { return GetListSourceValue(listSourceRowIndex, column); }
        object GetListSourceValue(int listIndex, GridColumn column)
        {
            // a FieldName naming a member of the rows binds the column though UnboundType is set, as the real grid does
            if (GetPropertyDescriptor(column.FieldName) == null)
            {
                var row = List == null || listIndex >= List.Count ? null : List[listIndex];
                unboundValues.TryGetValue(new KeyValuePair<object, GridColumn>(row ?? listIndex, column), out var stored);
                var e = new CustomColumnDataEventArgs(column, listIndex, stored, true, row);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            return GetListValue(listIndex, column.FieldName);
        }
        object GetListValue(int listIndex, string fieldName)
        {
            if (List == null || listIndex < 0 || listIndex >= List.Count) return null;
            var p = GetPropertyDescriptor(fieldName);
            if (p != null) return p.GetValue(List[listIndex]);
            if (!string.IsNullOrEmpty(fieldName) && fieldName.Contains('.'))
            {
                object o = List[listIndex];
                foreach (var part in fieldName.Split('.')) { if (o == null) return null; var pd = TypeDescriptor.GetProperties(o).Find(part, true); if (pd == null) return null; o = pd.GetValue(o); }
                return o;
            }
            return null;
        }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object FocusedValue { get { return GetRowCellValue(FocusedRowHandle, focusedColumn); } }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { var c = columns.ColumnByFieldName(fieldName); return c == null ? Convert.ToString(GetRowCellValue(rowHandle, fieldName)) : GetRowCellDisplayText(rowHandle, c); }
        public virtual string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            var value = GetRowCellValue(rowHandle, column);
            return GetColumnDisplayText(rowHandle, column, value);
        }
        internal string GetColumnDisplayText(int rowHandle, GridColumn column, object value)
        {
            string text;
            if (column.ColumnEdit != null) text = column.ColumnEdit.GetDisplayText(column.DisplayFormat.FormatType != FormatType.None ? column.DisplayFormat : column.ColumnEdit.DisplayFormat, value);
            else text = column.DisplayFormat.GetDisplayText(value);
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs(column, value, text, rowHandle, GetDataSourceRowIndex(rowHandle));
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }
        public string GetFocusedRowCellDisplayText(string fieldName) { return GetRowCellDisplayText(FocusedRowHandle, fieldName); }
        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(FocusedRowHandle, column); }
        public string GetFocusedDisplayText() { return focusedColumn == null ? string.Empty : GetRowCellDisplayText(FocusedRowHandle, focusedColumn); }
        public virtual void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null) return;
            if (IsNewItemRow(rowHandle) && newRowListIndex < 0) AddNewItemRow();
            var i = GetDataSourceRowIndex(rowHandle);
            if (i < 0) return;
            if (rowHandle == focusedRowHandle) rowModified = true;
            var p = GetPropertyDescriptor(column.FieldName);
            if (p == null)
            {
                var row = List[i];
                unboundValues[new KeyValuePair<object, GridColumn>(row ?? i, column)] = value;
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, i, value, false, row));
            }
            else
            {
                if (value != null && !(value is DBNull) && !p.PropertyType.IsInstanceOfType(value))
                {
                    var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    try { value = Convert.ChangeType(value, t, CultureInfo.CurrentCulture); } catch (Exception) { }
                }
                if (value == null && List is DataView) value = DBNull.Value;
                p.SetValue(List[i], value);
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            GridControl?.RefreshDisplay();
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }
        public void SetFocusedValue(object value) { SetRowCellValue(FocusedRowHandle, focusedColumn, value); }

        // ---- in-place editing
        int editRowHandle = GridControl.InvalidRowHandle;
        /// <summary>
        /// Opens the focused cell's editor (the column's repository item, else a text edit) over the shown grid,
        /// unless the view, the column or its member is read-only or ShowingEditor cancels; an auto-filter row's cell always opens.
        /// </summary>
        public override void ShowEditor()
        {
            if (focusedColumn == null) FocusedColumn = VisibleColumnsInOrder().FirstOrDefault();
            var col = focusedColumn;
            bool filterRow = IsFilterRow(focusedRowHandle);
            if (ActiveEditor != null || GridControl == null || col == null || (!filterRow && !CanEditCell(focusedRowHandle, col))) return;
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            if (args.Cancel) return;
            var edit = ((filterRow ? col.ColumnEdit : GetRowCellEditForEditing(focusedRowHandle, col)) ?? new RepositoryItemTextEdit()).CreateEditor();
            edit.EditValue = filterRow ? GetAutoFilterValue(col) : GetRowCellValue(focusedRowHandle, col);
            if (!GridControl.ShowEditorAt(edit, focusedRowHandle, col)) { edit.Dispose(); return; }
            editRowHandle = focusedRowHandle;
            ActiveEditor = edit;
            if (filterRow) edit.EditValueChanged += (s, e) => SetAutoFilterValue(col, edit.EditValue);
            RaiseShownEditor();
        }
        bool CanEditCell(int rowHandle, GridColumn col)
        {
            var p = GetPropertyDescriptor(col.FieldName);
            return (IsValidRowHandle(rowHandle) || IsNewItemRow(rowHandle)) && Editable && col.OptionsColumn.AllowEdit && !col.OptionsColumn.ReadOnly && !(col.ColumnEdit?.ReadOnly ?? false)
                && (p == null ? col.UnboundType != UnboundColumnType.Bound : !p.IsReadOnly);
        }
        internal virtual RepositoryItem GetRowCellEditForEditing(int rowHandle, GridColumn column) { return column.RealColumnEdit; }
        internal virtual object GetAutoFilterValue(GridColumn column) { return null; }
        internal virtual void SetAutoFilterValue(GridColumn column, object value) { }
        /// <summary>Writes the value typed into the editor into its cell, as ValidatingEditor leaves it (an auto-filter row's value is applied as it is typed).</summary>
        public override bool PostEditor()
        {
            var edit = ActiveEditor;
            if (edit == null || !edit.IsModified || focusedColumn == null || IsFilterRow(editRowHandle)) return true;
            if (!edit.DoValidate()) return false; // the editor takes its typed text first (a spin edit's number)
            var e = new BaseContainerValidateEditorEventArgs(edit.EditValue);
            var p = GetPropertyDescriptor(focusedColumn.FieldName);
            if (p != null && e.Value is string text && p.PropertyType != typeof(string))
            {
                // the typed text as the member's type (empty as no value); text that is none is not valid
                try { e.Value = TypeDescriptor.GetConverter(p.PropertyType).ConvertFromString(null, CultureInfo.CurrentCulture, text); }
                catch (Exception ex) { e.Valid = false; e.ErrorText = ex.GetBaseException().Message; }
            }
            if (e.Valid) RaiseValidatingEditor(e);
            if (!e.Valid) return false;
            // a value the row refuses by an exception (a rule's query) is an invalid value, shown as the grid shows one; it doesn't leave the message loop
            try { if (!Equals(Convert.ToString(e.Value), Convert.ToString(GetRowCellValue(editRowHandle, focusedColumn)))) SetRowCellValue(editRowHandle, focusedColumn, e.Value); }
            catch (Exception ex)
            {
                var ie = new InvalidValueExceptionEventArgs(ex.GetBaseException().Message, ex, e.Value);
                RaiseInvalidValueException(ie);
                if (ie.ExceptionMode == ExceptionMode.DisplayError) XtraMessageBox.Show(ie.ErrorText, ie.WindowCaption);
                else if (ie.ExceptionMode == ExceptionMode.ThrowException) throw;
                return false;
            }
            return true;
        }
        public override void HideEditor()
        {
            var edit = ActiveEditor;
            if (edit == null) return;
            ActiveEditor = null;
            if (edit.ContainsFocus) GridControl?.Display.Focus();
            edit.Parent?.Controls.Remove(edit);
            edit.Dispose();
            RaiseHiddenEditor();
        }
        public virtual void AddNewRow()
        {
            if (List == null) return;
            object row = null;
            if (List is IBindingList bl && bl.AllowNew) row = bl.AddNew();
            else if (List is DataView dv) row = dv.AddNew();
            RefreshData();
            var h = row == null ? rows.Count - 1 : FindRow(row);
            FocusedRowHandle = h;
            InitNewRow?.Invoke(this, new DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs(h));
        }
        /// <summary>A value typed into the new-item row adds a row to the list (InitNewRow); it keeps the new-item row's handle until it is left.</summary>
        void AddNewItemRow()
        {
            newRowListIndex = List.Count;
            try { ((IBindingList)List).AddNew(); }
            catch { newRowListIndex = -1; throw; } // a refused add leaves no row being added
            if (DataSource is BindingSource source) source.Position = newRowListIndex;
            InitNewRow?.Invoke(this, new DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs(GridControl.NewItemRowHandle));
        }
        public virtual void DeleteRow(int rowHandle)
        {
            var i = GetDataSourceRowIndex(rowHandle);
            if (i < 0) return;
            List.RemoveAt(i);
            RefreshData();
        }
        public void DeleteSelectedRows()
        {
            foreach (var i in GetSelectedRows().Select(GetDataSourceRowIndex).Where(i => i >= 0).OrderByDescending(i => i).ToList()) List.RemoveAt(i);
            RefreshData();
        }

        // ---- column errors (kept per row and column)
        readonly Dictionary<KeyValuePair<int, GridColumn>, KeyValuePair<string, DevExpress.XtraEditors.DXErrorProvider.ErrorType>> columnErrors = new Dictionary<KeyValuePair<int, GridColumn>, KeyValuePair<string, DevExpress.XtraEditors.DXErrorProvider.ErrorType>>();
        public void SetColumnError(GridColumn column, string errorText) { SetColumnError(column, errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default); }
        public void SetColumnError(GridColumn column, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType errorType)
        {
            var key = new KeyValuePair<int, GridColumn>(FocusedRowHandle, column);
            if (string.IsNullOrEmpty(errorText)) columnErrors.Remove(key); else columnErrors[key] = new KeyValuePair<string, DevExpress.XtraEditors.DXErrorProvider.ErrorType>(errorText, errorType);
        }
        public string GetColumnError(GridColumn column) { return columnErrors.TryGetValue(new KeyValuePair<int, GridColumn>(FocusedRowHandle, column), out var e) ? e.Key : string.Empty; }
        public DevExpress.XtraEditors.DXErrorProvider.ErrorType GetColumnErrorType(GridColumn column) { return columnErrors.TryGetValue(new KeyValuePair<int, GridColumn>(FocusedRowHandle, column), out var e) ? e.Value : DevExpress.XtraEditors.DXErrorProvider.ErrorType.None; }
        public bool HasColumnErrors { get { return columnErrors.Keys.Any(k => k.Key == FocusedRowHandle); } }
        public void ClearColumnErrors() { columnErrors.Clear(); }
        public DevExpress.Data.DataController DataController { get { return dataController ?? (dataController = new DevExpress.Data.DataController(this)); } }
        DevExpress.Data.DataController dataController;
        protected void SelectFocusedRowCore() { if (IsValidRowHandle(FocusedRowHandle)) SelectRow(FocusedRowHandle); }
        protected virtual void OnColumnPopulate(GridColumn column, int visibleIndex) { }
        protected void RefreshVisibleColumnsList() { GridControl?.RefreshDisplay(); }
        /// <summary>The first focusable visible column from the given one, searching in the direction of delta (forward when 0).</summary>
        protected GridColumn GetNearestCanFocusedColumn(GridColumn column, int delta)
        {
            var cols = VisibleColumnsInOrder();
            int start = column == null ? 0 : Math.Max(0, cols.IndexOf(column));
            int step = delta < 0 ? -1 : 1;
            for (int i = start; i >= 0 && i < cols.Count; i += step) if (cols[i].OptionsColumn.AllowFocus) return cols[i];
            return null;
        }
        protected virtual DevExpress.XtraEditors.Filtering.FilterColumnCollection CreateFilterColumnCollection() { return new DevExpress.XtraEditors.Filtering.FilterColumnCollection(); }
        protected virtual void OnFilterEditorCreated(FilterControlEventArgs e) { FilterEditorCreated?.Invoke(this, e); }
        public virtual void UpdateTotalSummary() { }
        public virtual void UpdateSummary() { }
        public void InvalidateRows() { GridControl?.RefreshDisplay(); }

        // ---- focus
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                if (value != GridControl.InvalidRowHandle && value != GridControl.NewItemRowHandle && value != GridControl.AutoFilterRowHandle)
                    value = rows.Count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(value, rows.Count - 1));
                if (focusedRowHandle == value || leaveRefused) return; // the shown grid's further moves of a click whose leave was refused ask no more
                CloseEditor();
                if (rowModified && !ValidateFocusedRow()) return; // an edited row is validated when it is left
                var prev = focusedRowHandle;
                var args = new RowAllowEventArgs(prev, true);
                BeforeLeaveRow?.Invoke(this, args);
                if (!args.Allow) { if (GridControl != null && GridControl.IsHandleCreated) { leaveRefused = true; GridControl.BeginInvoke(new Action(() => leaveRefused = false)); } return; }
                // the row typed into the new-item row, left, is a row of the list
                if (newRowListIndex >= 0) EndNewItemRow();
                focusedRowHandle = value;
                // as the grid does, the focused row is the current row of a binding source it shows
                if (DataSource is BindingSource source && IsValidRowHandle(value)) source.Position = GetDataSourceRowIndex(value);
                if (!OptionsSelection.MultiSelect) { selected.Clear(); if (IsValidRowHandle(value)) selected.Add(value); }
                GridControl?.ShowFocusedRow(value);
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, value));
                if (!OptionsSelection.MultiSelect) SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, value));
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set { if (focusedColumn == value) return; CloseEditor(); var prev = focusedColumn; focusedColumn = value; FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, value)); }
        }
        public bool IsFirstRow { get { return focusedRowHandle == 0; } }
        public bool IsLastRow { get { return focusedRowHandle == rows.Count - 1; } }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = rows.Count - 1; }
        public void MoveNext() { FocusedRowHandle = focusedRowHandle + 1; }
        public void MovePrev() { FocusedRowHandle = Math.Max(0, focusedRowHandle - 1); }
        public void MoveBy(int delta) { FocusedRowHandle = (IsNewItemRow(focusedRowHandle) ? rows.Count : focusedRowHandle) + delta; }
        public void MoveNextPage() { MoveBy(20); }
        public void MovePrevPage() { MoveBy(-20); }
        public virtual void MakeRowVisible(int rowHandle) { }
        public virtual void MakeRowVisible(int rowHandle, bool invalidate) { }
        public virtual void MakeColumnVisible(GridColumn column) { }

        // ---- selection
        public int SelectedRowsCount { get { return OptionsSelection.MultiSelect ? selected.Count : (IsValidRowHandle(focusedRowHandle) ? 1 : 0); } }
        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect) return IsValidRowHandle(focusedRowHandle) ? new[] { focusedRowHandle } : new int[0];
            return selected.Where(IsValidRowHandle).OrderBy(h => h).ToArray();
        }
        public bool IsRowSelected(int rowHandle) { return GetSelectedRows().Contains(rowHandle); }
        public void SelectRow(int rowHandle) { if (!IsValidRowHandle(rowHandle)) return; if (!OptionsSelection.MultiSelect) { FocusedRowHandle = rowHandle; return; } if (selected.Add(rowHandle)) SelectionDone(CollectionChangeAction.Add, rowHandle); }
        public void UnselectRow(int rowHandle) { if (selected.Remove(rowHandle)) SelectionDone(CollectionChangeAction.Remove, rowHandle); }
        public void SelectRange(int startRowHandle, int endRowHandle) { for (int h = Math.Min(startRowHandle, endRowHandle); h <= Math.Max(startRowHandle, endRowHandle); h++) if (IsValidRowHandle(h)) selected.Add(h); SelectionDone(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle); }
        public void SelectRows(int startRowHandle, int endRowHandle) { SelectRange(startRowHandle, endRowHandle); }
        public void SelectAll() { if (!OptionsSelection.MultiSelect) return; for (int h = 0; h < rows.Count; h++) selected.Add(h); SelectionDone(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle); }
        public void ClearSelection() { if (selected.Count == 0) return; selected.Clear(); SelectionDone(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle); }
        public void InvertRowSelection(int rowHandle) { if (IsRowSelected(rowHandle)) UnselectRow(rowHandle); else SelectRow(rowHandle); }
        internal void SetSelection(IEnumerable<int> handles)
        {
            var n = new HashSet<int>(handles);
            if (n.SetEquals(selected)) return;
            selected.Clear(); selected.UnionWith(n);
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
        }
        void SelectionDone(CollectionChangeAction action, int handle)
        {
            GridControl?.ShowSelection(this);
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, handle));
        }

        // ---- filter
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CriteriaOperator ActiveFilterCriteria
        {
            get { return activeFilterCriteria; }
            set { activeFilterCriteria = value; OnColumnFilterChanged(); }
        }
        public string ActiveFilterString
        {
            get { return ReferenceEquals(activeFilterCriteria, null) ? string.Empty : activeFilterCriteria.ToString(); }
            set { ActiveFilterCriteria = string.IsNullOrEmpty(value) ? null : CriteriaOperator.Parse(value); }
        }
        public bool ActiveFilterEnabled { get { return activeFilterEnabled; } set { activeFilterEnabled = value; OnColumnFilterChanged(); } }
        public string FilterPanelText { get { return ActiveFilterString; } }
        public void ClearColumnsFilter() { foreach (GridColumn c in columns) c.FilterInfo = ColumnFilterInfo.Empty; activeFilterCriteria = null; OnColumnFilterChanged(); }
        public void ClearSorting() { sortInfo.Clear(); }
        public virtual void ShowFilterEditor(GridColumn defaultColumn) { }
        public void ShowFilterPopup(GridColumn column) { }
        protected virtual Form CreateFilterBuilderDialog(DevExpress.XtraEditors.Filtering.FilterColumnCollection filterColumns, DevExpress.XtraEditors.Filtering.FilterColumn defaultFilterColumn) { return new Form(); }
        protected virtual void RaiseColumnFilterChanged() { ColumnFilterChanged?.Invoke(this, EventArgs.Empty); }
        internal void OnColumnFilterChanged() { if (IsLoading) return; RefreshData(); RaiseColumnFilterChanged(); }
        internal bool CanSortColumn(GridColumn c) { return c.OptionsColumn.AllowSort != DefaultBoolean.False; }
        internal void OnSortChanged() { if (IsLoading) return; RefreshData(); OnAfterSorting(); EndSorting?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnAfterSorting() { }
        internal virtual void OnColumnsChanged() { if (!IsLoading) GridControl?.RefreshDisplay(); }

        /// <summary>The criteria that decide the shown rows: every column filter and the view filter, joined with And.</summary>
        CriteriaOperator CombinedFilter()
        {
            if (!activeFilterEnabled) return null;
            var parts = new List<CriteriaOperator>();
            foreach (GridColumn c in columns)
            {
                var f = c.FilterInfo;
                if (f == null || f.Type == ColumnFilterType.None) continue;
                if (!ReferenceEquals(f.FilterCriteria, null)) parts.Add(f.FilterCriteria);
                else if (f.Type == ColumnFilterType.Value) parts.Add(new BinaryOperator(c.FieldName, f.Value));
            }
            if (!ReferenceEquals(activeFilterCriteria, null)) parts.Add(activeFilterCriteria);
            if (parts.Count == 0) return null;
            return parts.Count == 1 ? parts[0] : new GroupOperator(GroupOperatorType.And, parts.ToArray());
        }

        /// <summary>Rebuilds the shown rows: filter, find text, sort; keeps the focused data row where it can.</summary>
        public override void RefreshData()
        {
            if (IsLockUpdate) return;
            var focusedListIndex = GetDataSourceRowIndex(focusedRowHandle);
            var selectedListIndexes = new HashSet<int>(selected.Select(GetDataSourceRowIndex));
            var n = new List<int>();
            var filter = CombinedFilter();
            int count = List == null ? 0 : List.Count;
            if (newRowListIndex >= count) newRowListIndex = -1;
            for (int i = 0; i < count; i++)
            {
                if (i == newRowListIndex) continue; // shown in the new-item row
                var args = new RowFilterEventArgs(i);
                CustomRowFilter?.Invoke(this, args);
                bool visible = args.Handled ? args.Visible : (ReferenceEquals(filter, null) || CriteriaEvaluator.Fit(filter, f => GetListSourceRowCellValue(i, f)));
                if (visible && !string.IsNullOrEmpty(FindFilterText)) visible = MatchesFind(i);
                if (visible) n.Add(i);
            }
            if (sortInfo.Count > 0)
            {
                var keys = sortInfo.Cast<GridColumnSortInfo>().ToList();
                n.Sort((a, b) =>
                {
                    foreach (var k in keys)
                    {
                        int r;
                        if (CustomColumnSort != null && k.Column.SortMode == ColumnSortMode.Custom)
                        {
                            var e = new CustomColumnSortEventArgs(k.Column, GetListSourceValue(a, k.Column), GetListSourceValue(b, k.Column), a, b, k.SortOrder);
                            CustomColumnSort(this, e);
                            r = e.Handled ? e.Result : CompareValues(e.Value1, e.Value2);
                        }
                        else r = CompareValues(GetListSourceValue(a, k.Column), GetListSourceValue(b, k.Column));
                        if (r != 0) return k.SortOrder == ColumnSortOrder.Descending ? -r : r;
                    }
                    return a.CompareTo(b);
                });
            }
            var oldCount = rows.Count;
            rows = n;
            selected.Clear();
            foreach (var li in selectedListIndexes) { var h = rows.IndexOf(li); if (h >= 0) selected.Add(h); }
            var newFocus = focusedListIndex >= 0 ? rows.IndexOf(focusedListIndex) : -1;
            // the focused row gone, the focus follows the current row of the binding source the grid shows
            if (newFocus < 0 && DataSource is BindingSource current && current.Position >= 0) newFocus = rows.IndexOf(current.Position);
            if (newFocus < 0) newFocus = rows.Count > 0 ? 0 : GridControl.InvalidRowHandle;
            if (IsFilterRow(focusedRowHandle) || IsNewItemRow(focusedRowHandle)) newFocus = focusedRowHandle; // typing in the auto-filter or new-item row keeps it focused
            var prev = focusedRowHandle;
            focusedRowHandle = newFocus;
            if (!OptionsSelection.MultiSelect) { selected.Clear(); if (IsValidRowHandle(newFocus)) selected.Add(newFocus); }
            GridControl?.RefreshDisplay();
            if (n.Count != oldCount) RowCountChanged?.Invoke(this, EventArgs.Empty);
            if (prev != newFocus || focusedListIndex != GetDataSourceRowIndex(newFocus)) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, newFocus));
        }
        bool MatchesFind(int listIndex)
        {
            var words = FindFilterText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var texts = columns.Cast<GridColumn>().Where(c => c.Visible).Select(c => Convert.ToString(GetListSourceValue(listIndex, c)) ?? string.Empty).ToList();
            return words.All(w => texts.Any(t => t.IndexOf(w, StringComparison.CurrentCultureIgnoreCase) >= 0));
        }
        internal static int CompareValues(object a, object b)
        {
            if (a is DBNull) a = null; if (b is DBNull) b = null;
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a is string sa && b is string sb) return string.Compare(sa, sb, StringComparison.CurrentCultureIgnoreCase);
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
        static bool IsNumber(object o) { return o is int || o is long || o is short || o is byte || o is decimal || o is double || o is float || o is uint || o is ulong || o is ushort || o is sbyte; }

        internal List<GridColumn> VisibleColumnsInOrder() { return columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => columns.IndexOf(c)).ToList(); }
        public GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(VisibleColumnsInOrder()); } }
        public GridColumn GetVisibleColumn(int visibleIndex) { var l = VisibleColumnsInOrder(); return visibleIndex >= 0 && visibleIndex < l.Count ? l[visibleIndex] : null; }

        internal override void SetDataSource(object source, string member)
        {
            newRowListIndex = -1; // a new source has no row being added
            if (IsNewItemRow(focusedRowHandle)) focusedRowHandle = GridControl.InvalidRowHandle;
            base.SetDataSource(source, member);
            if (columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && List != null && !IsLoading) PopulateColumns();
            RefreshData();
        }
        /// <summary>A source whose list comes later (a BindingSource given its DataSource) makes the columns on its reset.</summary>
        internal override void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (sender == List && e.ListChangedType == ListChangedType.Reset && columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && !IsLoading) PopulateColumns();
            base.List_ListChanged(sender, e);
        }
        public override void PopulateColumns()
        {
            BeginUpdate();
            try
            {
                columns.Clear();
                int i = 0;
                foreach (PropertyDescriptor p in Properties)
                {
                    if (!p.IsBrowsable) continue;
                    var c = CreateColumn();
                    c.FieldName = p.Name; c.Caption = p.DisplayName == p.Name ? null : p.DisplayName;
                    columns.Add(c);
                    c.VisibleIndex = i++;
                }
                OnPopulateColumns();
            }
            finally { EndUpdate(); }
        }
        public void PopulateColumns(object list) { PopulateColumns(); }
        protected virtual void OnPopulateColumns() { }
        protected override void OnEndInit() { base.OnEndInit(); if (List != null && columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns(); RefreshData(); }
        public override void EndUpdate() { base.EndUpdate(); if (!IsLockUpdate) RefreshData(); }
        public override void LayoutChanged() { GridControl?.RefreshDisplay(); }
        public void RefreshRow(int rowHandle) { GridControl?.RefreshDisplay(); }
        public void InvalidateRow(int rowHandle) { }
        public void InvalidateRowCell(int rowHandle, GridColumn column) { }
        public virtual void BestFitColumns() { }
        public void BestFitColumns(bool applyAutoWidth) { }
        public void ShowCustomization() { }
        public void HideCustomization() { }
        public virtual void CopyToClipboard()
        {
            var cols = VisibleColumnsInOrder();
            var lines = GetSelectedRows().Select(r => string.Join("\t", cols.Select(c => GetRowCellDisplayText(r, c))));
            var text = string.Join(Environment.NewLine, lines);
            if (text.Length > 0) Clipboard.SetText(text);
        }
        public bool IsRowVisible(int rowHandle) { return IsValidRowHandle(rowHandle); }

        internal override string SaveLayout()
        {
            var lines = columns.Cast<GridColumn>().Select(c => string.Join("|", c.FieldName, c.Visible ? c.VisibleIndex : -1, c.Width, (int)c.SortOrder, c.SortIndex));
            return string.Join("\n", lines) + "\nFILTER|" + ActiveFilterString;
        }
        internal override void RestoreLayout(string layout)
        {
            if (string.IsNullOrEmpty(layout)) return;
            BeginUpdate();
            try
            {
                var sorts = new List<Tuple<int, GridColumn, ColumnSortOrder>>();
                foreach (var line in layout.Split('\n'))
                {
                    var p = line.Split('|');
                    if (p[0] == "FILTER") { ActiveFilterString = string.Join("|", p.Skip(1)); continue; }
                    if (p.Length < 5) continue;
                    var c = columns.ColumnByFieldName(p[0]);
                    if (c == null) continue;
                    int vi = int.Parse(p[1], CultureInfo.InvariantCulture);
                    if (vi < 0) c.Visible = false; else c.VisibleIndex = vi;
                    c.Width = int.Parse(p[2], CultureInfo.InvariantCulture);
                    var so = (ColumnSortOrder)int.Parse(p[3], CultureInfo.InvariantCulture);
                    if (so != ColumnSortOrder.None) sorts.Add(Tuple.Create(int.Parse(p[4], CultureInfo.InvariantCulture), c, so));
                }
                sortInfo.ClearAndAddRange(sorts.OrderBy(s => s.Item1).Select(s => new GridColumnSortInfo(s.Item2, s.Item3)).ToArray());
            }
            finally { EndUpdate(); }
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler ColumnFilterChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event RowFilterEventHandler CustomRowFilter;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler InitNewRow;
        public event RowObjectEventHandler RowUpdated;
        public event RowAllowEventHandler BeforeLeaveRow;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler EndSorting;
        public event EventHandler StartSorting;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CustomColumnDataEventHandler CustomColumnGroup;
        public event FilterControlEventHandler FilterEditorCreated;
        public event CustomFilterDialogEventHandler CustomFilterDialog;
        public event ConvertEditValueEventHandler CustomFilterDisplayText;
        public event RowEventHandler FocusedRowObjectChanged;
        public event EventHandler AsyncCompleted;
        public event EventHandler RowCountChanged;
        public event DevExpress.Data.CustomSummaryExistEventHandler CustomSummaryExists;

        /// <summary>Raises ValidateRow for the focused row; returns whether it is valid.</summary>
        internal bool ValidateFocusedRow()
        {
            if (ValidateRow == null || GetDataSourceRowIndex(focusedRowHandle) < 0) { rowModified = false; return true; }
            var e = new ValidateRowEventArgs(focusedRowHandle, GetFocusedRow());
            ValidateRow(this, e);
            if (e.Valid) { rowModified = false; RowUpdated?.Invoke(this, new RowObjectEventArgs(focusedRowHandle, e.Row)); return true; }
            var ie = new InvalidRowExceptionEventArgs(e.ErrorText, e.Row);
            InvalidRowException?.Invoke(this, ie);
            if (ie.ExceptionMode == ExceptionMode.DisplayError) XtraMessageBox.Show(ie.ErrorText, ie.WindowCaption);
            return false;
        }
        public override bool UpdateCurrentRow() { return ValidateFocusedRow(); }
        void EndNewItemRow() { (List as ICancelAddNew)?.EndNew(newRowListIndex); newRowListIndex = -1; RefreshData(); }
        /// <summary>
        /// In the new-item row with no editor open, Enter in its last cell ends the row being added (validated, EndNew) and Escape
        /// cancels it as the currency manager does (the row's CancelEdit, then the list's CancelNew); a fresh new-item row follows.
        /// </summary>
        internal bool ProcessNewItemRowKey(Keys key)
        {
            if (!IsNewItemRow(focusedRowHandle) || ActiveEditor != null || newRowListIndex < 0) return false;
            if (key == Keys.Enter && focusedColumn == VisibleColumnsInOrder().LastOrDefault()) { if (!rowModified || ValidateFocusedRow()) EndNewItemRow(); return true; }
            if (key != Keys.Escape) return false;
            var row = GetFocusedRow();
            int i = newRowListIndex;
            newRowListIndex = -1; rowModified = false;
            (row as IEditableObject)?.CancelEdit();
            if (i < List.Count && ReferenceEquals(List[i], row)) (List as ICancelAddNew)?.CancelNew(i);
            if (i < List.Count && ReferenceEquals(List[i], row)) List.RemoveAt(i); // its add was already ended (its binding source's EndEdit)
            RefreshData();
            return true;
        }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase, IEnumerable<GridColumn>
    {
        public GridColumnReadOnlyCollection(IEnumerable<GridColumn> columns) { InnerList.AddRange(columns.ToList()); }
        public GridColumn this[int index] { get { return (GridColumn)InnerList[index]; } }
        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() { return InnerList.Cast<GridColumn>().GetEnumerator(); }
    }

    /// <summary>The view's filter (by column) as the filter panel shows it.</summary>
    public class ViewFilter : IEnumerable
    {
        readonly ColumnView view;
        readonly CriteriaOperator criteria;
        readonly bool hasOwnCriteria;
        public ViewFilter(ColumnView view) { this.view = view; }
        /// <summary>A filter that holds the given criteria (applied when set as the view's filter).</summary>
        public ViewFilter(ColumnView view, CriteriaOperator criteria) { this.view = view; this.criteria = criteria; hasOwnCriteria = true; }
        IEnumerable<ViewColumnFilterInfo> Items() { return view.Columns.Cast<GridColumn>().Where(c => c.FilterInfo.Type != ColumnFilterType.None).Select(c => new ViewColumnFilterInfo(c, c.FilterInfo)); }
        public int Count { get { return Items().Count(); } }
        public ViewColumnFilterInfo this[int index] { get { return Items().ElementAt(index); } }
        public ViewColumnFilterInfo this[GridColumn column] { get { return Items().FirstOrDefault(i => i.Column == column); } }
        public string Expression { get { return view.ActiveFilterString; } }
        public CriteriaOperator Criteria { get { return hasOwnCriteria ? criteria : view.ActiveFilterCriteria; } }
        public bool IsEmpty { get { return ReferenceEquals(Criteria, null) && Count == 0; } }
        public void Add(GridColumn column, ColumnFilterInfo filter) { column.FilterInfo = filter; }
        public void Add(ViewColumnFilterInfo info) { info.Column.FilterInfo = info.Filter; }
        public void Remove(GridColumn column) { column.FilterInfo = ColumnFilterInfo.Empty; }
        public void Clear() { view.ClearColumnsFilter(); }
        public void NonColumnFilter(string filter) { view.ActiveFilterString = filter; }
        public string NonColumnFilter() { return view.ActiveFilterString; }
        public void BeginUpdate() { view.BeginDataUpdate(); }
        public void EndUpdate() { view.EndDataUpdate(); }
        public event EventHandler Changed;
        public IEnumerator GetEnumerator() { return Items().GetEnumerator(); }
    }

    /// <summary>Evaluates filter criteria against a row (the operators the grids' filters produce).</summary>
    internal static class CriteriaEvaluator
    {
        public static bool Fit(CriteriaOperator c, Func<string, object> value) { var r = Eval(c, value); return r is bool b ? b : r != null; }
        static object Eval(CriteriaOperator c, Func<string, object> value)
        {
            switch (c)
            {
                case null: return null;
                case OperandProperty p: { var v = value(p.PropertyName); return v is DBNull ? null : v; }
                case OperandValue v: return v.Value;
                case GroupOperator g:
                    if (g.OperatorType == GroupOperatorType.And) return g.Operands.All(o => ReferenceEquals(o, null) || Truth(Eval(o, value)));
                    return g.Operands.Count == 0 || g.Operands.Any(o => !ReferenceEquals(o, null) && Truth(Eval(o, value)));
                case UnaryOperator u:
                    {
                        var v = Eval(u.Operand, value);
                        switch (u.OperatorType)
                        {
                            case UnaryOperatorType.Not: return !Truth(v);
                            case UnaryOperatorType.IsNull: return v == null;
                            case UnaryOperatorType.Minus: return v == null ? null : (object)(-Convert.ToDecimal(v));
                            default: return v;
                        }
                    }
                case BinaryOperator b:
                    {
                        var l = Eval(b.LeftOperand, value); var r = Eval(b.RightOperand, value);
                        switch (b.OperatorType)
                        {
                            case BinaryOperatorType.Equal: return Eq(l, r);
                            case BinaryOperatorType.NotEqual: return !Eq(l, r);
                            case BinaryOperatorType.Greater: return l != null && r != null && Cmp(l, r) > 0;
                            case BinaryOperatorType.GreaterOrEqual: return l != null && r != null && Cmp(l, r) >= 0;
                            case BinaryOperatorType.Less: return l != null && r != null && Cmp(l, r) < 0;
                            case BinaryOperatorType.LessOrEqual: return l != null && r != null && Cmp(l, r) <= 0;
                            case BinaryOperatorType.Like: return l != null && Like(Convert.ToString(l, CultureInfo.InvariantCulture), Convert.ToString(r, CultureInfo.InvariantCulture));
                            default: return null;
                        }
                    }
                case InOperator i: { var l = Eval(i.LeftOperand, value); return i.Operands.Any(o => Eq(l, Eval(o, value))); }
                case BetweenOperator bt: { var t = Eval(bt.TestExpression, value); var lo = Eval(bt.BeginExpression, value); var hi = Eval(bt.EndExpression, value); return t != null && Cmp(t, lo) >= 0 && Cmp(t, hi) <= 0; }
                case FunctionOperator f:
                    {
                        var a = f.Operands.Select(o => Eval(o, value)).ToList();
                        string S(int k) { return k < a.Count ? Convert.ToString(a[k], CultureInfo.CurrentCulture) ?? string.Empty : string.Empty; }
                        switch (f.OperatorType)
                        {
                            case FunctionOperatorType.Contains: return a[0] != null && S(0).IndexOf(S(1), StringComparison.CurrentCultureIgnoreCase) >= 0;
                            case FunctionOperatorType.StartsWith: return a[0] != null && S(0).StartsWith(S(1), StringComparison.CurrentCultureIgnoreCase);
                            case FunctionOperatorType.EndsWith: return a[0] != null && S(0).EndsWith(S(1), StringComparison.CurrentCultureIgnoreCase);
                            case FunctionOperatorType.IsNullOrEmpty: return a[0] == null || S(0).Length == 0;
                            case FunctionOperatorType.Upper: return S(0).ToUpper();
                            case FunctionOperatorType.Lower: return S(0).ToLower();
                            case FunctionOperatorType.Trim: return S(0).Trim();
                            case FunctionOperatorType.Len: return S(0).Length;
                            case FunctionOperatorType.Iif: return Truth(a[0]) ? (a.Count > 1 ? a[1] : null) : (a.Count > 2 ? a[2] : null);
                            case FunctionOperatorType.IsNull: return a.Count > 1 ? (a[0] ?? a[1]) : (object)(a[0] == null);
                            default: return null;
                        }
                    }
                default: return null;
            }
        }
        static bool Truth(object v) { return v is bool b ? b : v != null; }
        static bool Eq(object l, object r) { if (l == null || r == null) return l == null && r == null; return Cmp(l, r) == 0; }
        static int Cmp(object l, object r)
        {
            if (l == null || r == null) return ColumnView.CompareValues(l, r);
            if (l.GetType() != r.GetType())
            {
                try
                {
                    if (l is DateTime) r = Convert.ToDateTime(r, CultureInfo.InvariantCulture);
                    else if (l is bool) r = Convert.ToBoolean(r, CultureInfo.InvariantCulture);
                    else if (l is string) r = Convert.ToString(r, CultureInfo.InvariantCulture);
                    else if (l is Enum) r = Enum.ToObject(l.GetType(), r);
                    else if (l is IConvertible && r is IConvertible && !(r is string)) { l = Convert.ToDecimal(l); r = Convert.ToDecimal(r); }
                    else r = Convert.ChangeType(r, l.GetType(), CultureInfo.InvariantCulture);
                }
                catch (Exception) { return string.Compare(l.ToString(), r.ToString(), StringComparison.CurrentCultureIgnoreCase); }
            }
            return ColumnView.CompareValues(l, r);
        }
        static bool Like(string s, string pattern)
        {
            var re = "^" + System.Text.RegularExpressions.Regex.Escape(pattern ?? string.Empty).Replace("%", ".*").Replace("_", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(s ?? string.Empty, re, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        }
    }

    // ---- event arguments
    public class RowEventArgs : EventArgs { public RowEventArgs(int rowHandle) { RowHandle = rowHandle; } public int RowHandle { get; private set; } }
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public class RowObjectEventArgs : RowEventArgs { public RowObjectEventArgs(int rowHandle, object row) : base(rowHandle) { Row = row; } public object Row { get; private set; } }
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
    public class InvalidRowExceptionEventArgs : ExceptionEventArgs
    {
        public InvalidRowExceptionEventArgs(string errorText, object row) : base(errorText, null) { Row = row; }
        public object Row { get; private set; }
        public int RowHandle { get; set; }
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn; }
        public GridColumn PrevFocusedColumn { get; private set; }
        public GridColumn FocusedColumn { get; private set; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetAction) : this(column, listSourceRowIndex, value, isGetAction, null) { }
        internal CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetAction, object row) { Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; IsGetData = isGetAction; Row = row; }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Row { get; private set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int rowHandle, int listSourceRowIndex) { Column = column; Value = value; DisplayText = displayText; RowHandle = rowHandle; ListSourceRowIndex = listSourceRowIndex; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public int RowHandle { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public bool IsForGroupRow { get { return false; } }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1, int listSourceRowIndex2, ColumnSortOrder sortOrder) { Column = column; Value1 = value1; Value2 = value2; ListSourceRowIndex1 = listSourceRowIndex1; ListSourceRowIndex2 = listSourceRowIndex2; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow) { ListSourceRow = listSourceRow; }
        public int ListSourceRow { get; private set; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);
    public class RowAllowEventArgs : RowEventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow) : base(rowHandle) { Allow = allow; }
        public bool Allow { get; set; }
    }
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, int rowHandle, GridColumn column, object cellValue, string displayText, Rectangle bounds)
            : base(cache, bounds, new AppearanceObject()) { RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public object Cell { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache == null ? null : Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
        public void DefaultDraw() { }
    }
    public class FilterControlEventArgs : EventArgs
    {
        public FilterControlEventArgs(DevExpress.XtraEditors.Filtering.FilterControl filterControl) { FilterControl = filterControl; }
        public FilterControlEventArgs(DevExpress.XtraEditors.FilterBuilder filterBuilder, DevExpress.XtraEditors.Filtering.FilterControl filterControl) { FilterBuilder = filterBuilder; FilterControl = filterControl; }
        public DevExpress.XtraEditors.Filtering.FilterControl FilterControl { get; private set; }
        public DevExpress.XtraEditors.FilterBuilder FilterBuilder { get; private set; }
        public bool ShowFilterEditor { get; set; } = true;
    }
    public delegate void FilterControlEventHandler(object sender, FilterControlEventArgs e);
    public class CustomFilterDialogEventArgs : EventArgs
    {
        public CustomFilterDialogEventArgs(GridColumn column, ColumnFilterInfo filter) { Column = column; FilterInfo = filter; }
        public GridColumn Column { get; private set; }
        public ColumnFilterInfo FilterInfo { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomFilterDialogEventHandler(object sender, CustomFilterDialogEventArgs e);
}

namespace DevExpress.XtraEditors
{
    public enum FilterEditorViewMode { Visual, Text, VisualAndText, TextAndVisual }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The editor value being validated in a grid cell or container.</summary>
    public class BaseContainerValidateEditorEventArgs : CancelEventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; Valid = true; }
        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.Utils
{
    public class OptionsLayoutBase
    {
        public string LayoutVersion { get; set; }
        public static OptionsLayoutBase FullLayout { get { return new OptionsLayoutBase(); } }
    }
}
