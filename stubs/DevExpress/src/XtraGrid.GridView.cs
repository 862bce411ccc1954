// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraGrid.Views.Grid
// (GridView and its options, events, ViewInfo, hit info, handler, drawing and customization form), the
// grid menus, registrators and localizer, and the banded, card, layout and tile views built on GridView /
// ColumnView. Row and cell clicks and the context menu come from the grid's shown DataGridView; master-
// detail, painting and animation settings are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Menu;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DetailExpandButtonMode { Default, AlwaysEnabled, CheckDefaultDetail, CheckAllDetails, CheckBoxHidden }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GridMenuType { Column, Group, Summary, User, Row, AutoFilter }
    public enum DetailMode { Default, Classic, Embedded }

    public class GridOptionsView : ColumnViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        bool showAutoFilterRow;
        public bool ShowAutoFilterRow { get { return showAutoFilterRow; } set { if (showAutoFilterRow == value) return; showAutoFilterRow = value; Changed?.Invoke(); } }
        public bool ShowFooter { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowHorizontalLines { get; set; } = true;
        public bool ShowVerticalLines { get; set; } = true;
        public DefaultBoolean ShowHorzLines { get; set; }
        public DefaultBoolean ShowVertLines { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowChildrenInGroupPanel { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowPreviewRowLines { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool AllowCellMerge { get; set; }
        public bool AllowHtmlDrawHeaders { get; set; }
        public bool AllowHtmlDrawGroups { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool ShowPreviewLines { get; set; } = true;
        public int BestFitMaxRowCount { get; set; } = -1;
        public bool HeaderFilterButtonShowMode { get; set; }
        NewItemRowPosition newItemRowPosition;
        public NewItemRowPosition NewItemRowPosition { get { return newItemRowPosition; } set { if (newItemRowPosition == value) return; newItemRowPosition = value; Changed?.Invoke(); } }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        public int GroupDrawMode { get; set; }
        public bool BestFitMode { get; set; }
        public DefaultBoolean WaitAnimationOptions { get; set; }
    }
    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool AllowExpandEmptyDetails { get; set; }
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
        public bool AllowZoomDetail { get; set; } = true;
        public bool AutoZoomDetail { get; set; }
        public bool SmartDetailExpand { get; set; } = true;
        public bool SmartDetailHeight { get; set; }
        public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
        public DetailMode DetailMode { get; set; }
        public DefaultBoolean ShowEmbeddedDetailIndent { get; set; }
    }
    public class GridOptionsHint
    {
        public bool ShowCellHints { get; set; } = true;
        public bool ShowColumnHeaderHints { get; set; } = true;
        public bool ShowFooterHints { get; set; } = true;
    }
    public class GridOptionsBehavior : ColumnViewOptionsBehavior
    {
        public bool AllowDeleteRowsOnDelete { get; set; }
    }
    public class GridOptionsSelection : ColumnViewOptionsSelection { }
    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
        public bool AllowChangeColumnParent { get; set; }
        public bool AllowChangeBandParent { get; set; }
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool ShowBandsInCustomizationForm { get; set; } = true;
        public int CustomizationFormSearchBoxVisible { get; set; }
    }
    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowAddNewSummaryItem { get; set; }
        public bool ShowSplitItem { get; set; }
        public bool DialogFormBorderEffect { get; set; }
        public bool ShowConditionalFormattingItem { get; set; }
    }
    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
        public bool AutoMoveRowFocus { get; set; } = true;
        public bool EnterMoveNextColumn { get; set; }
        public bool UseTabKey { get; set; } = true;
        public bool UseOfficePageNavigation { get; set; } = true;
    }
    public class GridOptionsPrint : ViewPrintOptionsBase { }
    public class GridOptionsClipboard { public DefaultBoolean CopyColumnHeaders { get; set; } }
    public class GridOptionsEditForm { public int FormCaptionFormat { get; set; } }

    /// <summary>The appearance settings of a grid view (plain settings in the stand-in).</summary>
    public class GridViewAppearances : BaseAppearanceCollection
    {
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
        public AppearanceObject CustomizationFormHint { get; } = new AppearanceObject();
        public AppearanceObject DetailTip { get; } = new AppearanceObject();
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
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanelBackground { get; } = new AppearanceObject();
        public AppearanceObject Card { get; } = new AppearanceObject();
        public AppearanceObject FieldCaption { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FocusedCardCaption { get; } = new AppearanceObject();
        public AppearanceObject CardCaption { get; } = new AppearanceObject();
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();
        public AppearanceObject ItemFocused { get; } = new AppearanceObject();
        public AppearanceObject ItemSelected { get; } = new AppearanceObject();
        public AppearanceObject ItemHovered { get; } = new AppearanceObject();
    }

    /// <summary>The table view: a ColumnView shown as rows and columns, with row/cell click events and a context menu.</summary>
    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) : base(grid) { }
        protected override string ViewName { get { return "GridView"; } }
        public new GridOptionsView OptionsView { get { return (GridOptionsView)OptionsViewCore; } }
        internal override ColumnViewOptionsView CreateOptionsView() { return new GridOptionsView(); }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get { return OptionsView.GroupFooterShowMode; } set { OptionsView.GroupFooterShowMode = value; } }
        public int VisualClientTopRowIndex { get { return TopRowIndex; } }
        public int VisualClientPageRowCount { get { return RowCount; } }
        public int DefaultRelationIndex { get; set; }
        public void CollapseGroupRow(int rowHandle) { }
        public GridViewInfo GetViewInfo() { return ViewInfo; }
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public new GridOptionsBehavior OptionsBehavior { get { return (GridOptionsBehavior)base.OptionsBehavior; } }
        internal override ColumnViewOptionsBehavior CreateOptionsBehavior() { return new GridOptionsBehavior(); }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public new GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public string GroupPanelText { get; set; }
        public string NewItemRowText { get; set; }
        public string PreviewFieldName { get; set; }
        public int PreviewIndent { get; set; } = -1;
        public int PreviewLineCount { get; set; } = -1;
        public int BestFitMaxRowCount { get; set; } = -1;
        public int DetailHeight { get; set; } = 350;
        public int DetailTabHeaderLocation { get; set; }
        public int IndicatorWidth { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public int RowSeparatorHeight { get; set; }
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int FooterPanelHeight { get; set; } = -1;
        public int GroupRowHeight { get; set; } = -1;
        public int FixedLineWidth { get; set; } = 2;
        public int LevelIndent { get; set; } = -1;
        public int HorzScrollStep { get; set; }
        public int TopRowIndex { get; set; }
        public int LeftCoord { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public int ScrollStyle { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public bool ActiveFilterEnabledInPanel { get; set; }
        public int GroupCount { get { return 0; } }
        public GridColumnReadOnlyCollection GroupedColumns { get { return new GridColumnReadOnlyCollection(new GridColumn[0]); } }
        public bool IsDetailViewVisible { get { return false; } }
        public CustomizationForm CustomizationForm { get; private set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public GridViewInfo ViewInfo { get { return viewInfo ?? (GridControl == null ? new GridViewInfo(this) : (viewInfo = CreateViewInfo())); } }
        GridViewInfo viewInfo;
        /// <summary>The view info its registrator makes (so a custom registrator's view info is used), else a GridViewInfo.</summary>
        protected virtual GridViewInfo CreateViewInfo()
        {
            var r = GridControl?.AvailableViews[ViewName];
            return (r?.CreateViewInfo(this) as GridViewInfo) ?? new GridViewInfo(this);
        }
        public override bool IsGroupRow(int rowHandle) { return rowHandle < 0 && rowHandle > GridControl.AutoFilterRowHandle; }
        public bool IsMultiSelect { get { return OptionsSelection.MultiSelect; } }
        public int GetChildRowCount(int rowHandle) { return 0; }
        public int GetChildRowHandle(int rowHandle, int childIndex) { return GridControl.InvalidRowHandle; }
        public int GetParentRowHandle(int rowHandle) { return GridControl.InvalidRowHandle; }
        public int GetRowLevel(int rowHandle) { return 0; }
        public bool GetRowExpanded(int rowHandle) { return false; }
        public void SetRowExpanded(int rowHandle, bool expanded) { }
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        public void ExpandGroupRow(int rowHandle) { }
        public void ClearGrouping() { }
        public void SelectCell(int rowHandle, GridColumn column) { SelectRow(rowHandle); }
        public void UnselectCell(int rowHandle, GridColumn column) { UnselectRow(rowHandle); }
        public GridCell[] GetSelectedCells() { return GetSelectedRows().SelectMany(r => VisibleColumnsInOrder().Select(c => new GridCell(r, c))).ToArray(); }
        public bool IsCellSelected(int rowHandle, GridColumn column) { return IsRowSelected(rowHandle); }

        // master-detail
        public bool GetMasterRowExpanded(int rowHandle) { return expanded.Contains(rowHandle); }
        public void SetMasterRowExpanded(int rowHandle, bool expand) { SetMasterRowExpandedEx(rowHandle, -1, expand); }
        public void SetMasterRowExpandedEx(int rowHandle, int relationIndex, bool expand)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            var args = new CustomMasterRowEventArgs(rowHandle, relationIndex);
            if (expand) { if (expanded.Add(rowHandle)) MasterRowExpanded?.Invoke(this, args); }
            else if (expanded.Remove(rowHandle)) MasterRowCollapsed?.Invoke(this, args);
        }
        readonly HashSet<int> expanded = new HashSet<int>();
        public void ExpandMasterRow(int rowHandle) { SetMasterRowExpanded(rowHandle, true); }
        public void ExpandMasterRow(int rowHandle, int relationIndex) { SetMasterRowExpandedEx(rowHandle, relationIndex, true); }
        public void CollapseMasterRow(int rowHandle) { SetMasterRowExpanded(rowHandle, false); }
        public void CollapseAllDetails() { foreach (var h in expanded.ToList()) CollapseMasterRow(h); }
        public BaseView GetDetailView(int rowHandle, int relationIndex) { return null; }
        public BaseView GetVisibleDetailView(int rowHandle) { return null; }
        public int GetVisibleDetailRelationIndex(int rowHandle) { return -1; }
        public int GetRelationIndex(int rowHandle, string relationName) { return -1; }
        public string GetRelationName(int rowHandle, int relationIndex) { return null; }
        public string GetRelationDisplayName(int rowHandle, int relationIndex) { return null; }
        public int GetRelationCount(int rowHandle) { return 0; }
        public bool IsMasterRowEmpty(int rowHandle) { return true; }
        public bool IsMasterRowEmptyEx(int rowHandle, int relationIndex) { return true; }
        protected virtual void ApplyLevelDefaults(BaseView newGV, BaseView defaultView, DevExpress.Data.Details.DetailInfo di, string levelName) { }
        protected virtual void OnDetailInitialized() { }

        // editing and layout hooks
        protected virtual void UpdateEditorProperties(BaseEdit editor) { }
        protected virtual void OnColumnWidthChanged(GridColumn column) { ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(column)); }
        protected virtual void OnFilterRowValueChanging(GridColumn column, object value)
        {
            var condition = column.OptionsFilter.AutoFilterCondition;
            var text = Convert.ToString(value);
            if (value == null || text.Length == 0) { column.FilterInfo = ColumnFilterInfo.Empty; return; }
            column.FilterInfo = new ColumnFilterInfo(CreateAutoFilterCriterion(column, condition, value, text));
        }
        /// <summary>The criteria for an auto-filter row entry: Like/BeginsWith (text%), Contains (%text%), Equals.</summary>
        protected virtual CriteriaOperator CreateAutoFilterCriterion(GridColumn column, AutoFilterCondition condition, object value, string strVal)
        {
            var prop = new OperandProperty(column.FieldName);
            switch (condition)
            {
                case AutoFilterCondition.Equals: return new BinaryOperator(prop, new OperandValue(value), BinaryOperatorType.Equal);
                case AutoFilterCondition.DoesNotEqual: return new BinaryOperator(prop, new OperandValue(value), BinaryOperatorType.NotEqual);
                case AutoFilterCondition.Contains: return new FunctionOperator(FunctionOperatorType.Contains, prop, new OperandValue(strVal));
                case AutoFilterCondition.EndsWith: return new FunctionOperator(FunctionOperatorType.EndsWith, prop, new OperandValue(strVal));
                case AutoFilterCondition.Greater: return new BinaryOperator(prop, new OperandValue(value), BinaryOperatorType.Greater);
                case AutoFilterCondition.Less: return new BinaryOperator(prop, new OperandValue(value), BinaryOperatorType.Less);
                default:
                    if (column.ColumnType != typeof(string) && column.ColumnType != typeof(object)) return new BinaryOperator(prop, new OperandValue(value), BinaryOperatorType.Equal);
                    return new BinaryOperator(prop, new OperandValue(strVal.Contains("%") || strVal.Contains("_") ? strVal : strVal + "%"), BinaryOperatorType.Like);
            }
        }
        protected virtual CustomizationForm CreateCustomizationForm() { return CustomizationForm = new CustomizationForm(this); }
        public override void ShowFilterEditor(GridColumn defaultColumn)
        {
            using (var f = CreateFilterBuilderDialog(new DevExpress.XtraEditors.Filtering.FilterColumnCollection(), null)) f.ShowDialog(GridControl);
        }
        public void ShowCustomization(Point location) { ShowCustomization(); }
        public override void BestFitColumns() { foreach (GridColumn c in VisibleColumnsInOrder()) c.Width = ViewInfo.CalcColumnBestWidth(c); LayoutChanged(); }
        public GridHitInfo CalcHitInfo(Point pt) { return ViewInfo.CalcHitInfo(pt); }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }
        public void FocusInvalidRow() { FocusedRowHandle = GridControl.InvalidRowHandle; }
        public void ShowPopupMenu() { }

        readonly Dictionary<GridColumn, object> autoFilterValues = new Dictionary<GridColumn, object>();
        internal override object GetAutoFilterValue(GridColumn column) { return autoFilterValues.TryGetValue(column, out var v) ? v : null; }
        /// <summary>A value typed into the auto-filter row filters its column (OnFilterRowValueChanging).</summary>
        internal override void SetAutoFilterValue(GridColumn column, object value) { autoFilterValues[column] = value; OnFilterRowValueChanging(column, value); }
        internal override RepositoryItem GetRowCellEditForEditing(int rowHandle, GridColumn column)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.RealColumnEdit);
            CustomRowCellEditForEditing?.Invoke(this, e);
            return e.RepositoryItem;
        }

        /// <summary>Raises PopupMenuShowing for a right click on the shown grid and shows the menu it fills.</summary>
        internal void ShowMenuAt(Control display, Point pt)
        {
            var hit = CalcHitInfo(pt);
            var menuType = hit.InColumnPanel ? GridMenuType.Column : GridMenuType.Row;
            var menu = menuType == GridMenuType.Column ? new GridViewColumnMenu(this) : new GridViewMenu(this);
            (menu as GridViewColumnMenu)?.Init(hit.Column);
            var e = new PopupMenuShowingEventArgs(menuType, menu, hit, pt, true);
            PopupMenuShowing?.Invoke(this, e);
            ShowGridMenu?.Invoke(this, new GridMenuEventArgs(e));
            if (!e.Allow || e.Menu == null || e.Menu.Items.Count == 0) return;
            if (GridControl?.MenuManager != null) GridControl.MenuManager.ShowPopupMenu(e.Menu, display, pt);
            else e.Menu.ShowPopup(display, pt);
        }
        internal void RaiseRowCellClick(int rowHandle, int displayColumn)
        {
            FocusedRowHandle = rowHandle;
            var cols = VisibleColumnsInOrder();
            var col = displayColumn >= 0 && displayColumn < cols.Count ? cols[displayColumn] : null;
            if (col != null) FocusedColumn = col;
            // a click (or Space) on an editable check cell toggles its editor as the user's input, raising the editor's and its item's EditValueChanged
            bool check = col?.RealColumnEdit is RepositoryItemCheckEdit;
            if (check) { ShowEditor(); if (ActiveEditor is CheckEdit ck) { ck.IsModified = true; ck.Toggle(); } }
            var mouse = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            RowClick?.Invoke(this, new RowClickEventArgs(mouse, new GridHitInfo { RowHandle = rowHandle, Column = col, HitTest = GridHitTest.RowCell }));
            if (col != null) RowCellClick?.Invoke(this, new RowCellClickEventArgs(mouse, rowHandle, col, GetRowCellValue(rowHandle, col)));
            if (check) CloseEditor();
        }

        public event RowClickEventHandler RowClick;
        public event RowCellClickEventHandler RowCellClick;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event GridMenuEventHandler ShowGridMenu;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event CustomMasterRowEventHandler MasterRowCollapsed;
        public event MasterRowCanExpandEventHandler MasterRowExpanding;
        public event MasterRowCanExpandEventHandler MasterRowCollapsing;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;
        public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationDisplayCaption;
        public event MasterRowEmptyEventHandler MasterRowEmpty;
        public event MasterRowGetLevelDefaultViewEventHandler MasterRowGetLevelDefaultView;
        public event RowCellCustomDrawEventHandler CustomDrawRowIndicator;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event CustomDrawEventHandler CustomDrawEmptyForeground;
        public event RowHeightEventHandler CalcRowHeight;
        public event EventHandler TopRowChanged;
        public event EventHandler EndGrouping;
        public event ColumnEventHandler ColumnWidthChanged;
        public event EventHandler ColumnPositionChanged;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event RowEventHandler FocusedRowLoaded;
        public event RowEventHandler GroupRowExpanded;
        public event RowEventHandler GroupRowCollapsed;
        public event CellMergeEventHandler CellMerge;
        public event EventHandler ShowCustomizationForm;
        public event EventHandler HideCustomizationForm;
    }

    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
    }

    /// <summary>The form that lists a view's hidden columns (an empty tool window in the stand-in).</summary>
    public class CustomizationForm : Form
    {
        public CustomizationForm(GridView view) { View = view; Text = "Customization"; FormBorderStyle = FormBorderStyle.SizableToolWindow; }
        public GridView View { get; private set; }
    }

    public class ColumnEventArgs : EventArgs { public ColumnEventArgs(GridColumn column) { Column = column; } public GridColumn Column { get; private set; } }
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
    public class InitNewRowEventArgs : RowEventArgs { public InitNewRowEventArgs(int rowHandle) : base(rowHandle) { } }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
    public class RowClickEventArgs : DevExpress.Utils.DXMouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs me, GridHitInfo hitInfo) : base(me.Button, me.Clicks, me.X, me.Y, me.Delta) { HitInfo = hitInfo; }
        public GridHitInfo HitInfo { get; private set; }
        public int RowHandle { get { return HitInfo.RowHandle; } }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
    public class RowCellClickEventArgs : DevExpress.Utils.DXMouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs me, int rowHandle, GridColumn column, object cellValue) : base(me.Button, me.Clicks, me.X, me.Y, me.Delta) { RowHandle = rowHandle; Column = column; CellValue = cellValue; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public GridHitInfo HitInfo { get { return new GridHitInfo { RowHandle = RowHandle, Column = Column, HitTest = GridHitTest.RowCell }; } }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance, GridRowCellState state) { RowHandle = rowHandle; Appearance = appearance; State = state; }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public GridRowCellState State { get; private set; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, GridRowCellState state, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; State = state; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public GridRowCellState State { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public object CellValue { get; internal set; }
        public void CombineAppearance(AppearanceObject appearance) { Appearance.Combine(appearance); }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    [Flags] public enum GridRowCellState { Default = 0, Focused = 1, Selected = 2, FocusedCell = 4, GridFocused = 8, Dirty = 16, FocusedAndGridFocused = 9, Even = 32, Odd = 64 }
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, Point point, bool allow) { MenuType = menuType; Menu = menu; HitInfo = hitInfo; Point = point; Allow = allow; }
        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
        public bool ShowCustomMenu { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class GridMenuEventArgs : PopupMenuShowingEventArgs
    {
        public GridMenuEventArgs(PopupMenuShowingEventArgs e) : base(e.MenuType, e.Menu, e.HitInfo, e.Point, e.Allow) { }
        public GridMenuEventArgs(GridMenuType menuType, GridViewMenu menu, Point point, bool allow) : base(menuType, menu, null, point, allow) { }
    }
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);
    public class CustomMasterRowEventArgs : RowEventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex) : base(rowHandle) { RelationIndex = relationIndex; }
        public int RelationIndex { get; private set; }
    }
    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);
    public class MasterRowCanExpandEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowCanExpandEventArgs(int rowHandle, int relationIndex, bool allow) : base(rowHandle, relationIndex) { Allow = allow; }
        public bool Allow { get; set; }
    }
    public delegate void MasterRowCanExpandEventHandler(object sender, MasterRowCanExpandEventArgs e);
    public class MasterRowGetChildListEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }
        public IList ChildList { get; set; }
    }
    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);
    public class MasterRowGetRelationCountEventArgs : RowEventArgs
    {
        public MasterRowGetRelationCountEventArgs(int rowHandle) : base(rowHandle) { }
        public int RelationCount { get; set; }
    }
    public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);
    public class MasterRowGetRelationNameEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }
        public string RelationName { get; set; }
    }
    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);
    public class MasterRowEmptyEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowEmptyEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }
        public bool IsEmpty { get; set; }
    }
    public delegate void MasterRowEmptyEventHandler(object sender, MasterRowEmptyEventArgs e);
    public class MasterRowGetLevelDefaultViewEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetLevelDefaultViewEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }
        public BaseView DefaultView { get; set; }
    }
    public delegate void MasterRowGetLevelDefaultViewEventHandler(object sender, MasterRowGetLevelDefaultViewEventArgs e);
    public class ColumnHeaderCustomDrawEventArgs : CustomDrawEventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, GridColumn column, Rectangle bounds) : base(cache, bounds, new AppearanceObject()) { Column = column; }
        public GridColumn Column { get; private set; }
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
    public class FooterCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public FooterCellCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, int rowHandle, GridColumn column, Rectangle bounds) : base(cache, bounds, new AppearanceObject()) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
    }
    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);
    public class RowObjectCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowObjectCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, int rowHandle, Rectangle bounds) : base(cache, bounds, new AppearanceObject()) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);
    public class RowHeightEventArgs : RowEventArgs { public RowHeightEventArgs(int rowHandle, int rowHeight) : base(rowHandle) { RowHeight = rowHeight; } public int RowHeight { get; set; } }
    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);
    public class GetPreviewTextEventArgs : RowEventArgs { public GetPreviewTextEventArgs(int rowHandle) : base(rowHandle) { } public string PreviewText { get; set; } }
    public delegate void GetPreviewTextEventHandler(object sender, GetPreviewTextEventArgs e);
    public class CellMergeEventArgs : EventArgs
    {
        public CellMergeEventArgs(int rowHandle1, int rowHandle2, GridColumn column) { RowHandle1 = rowHandle1; RowHandle2 = rowHandle2; Column = column; }
        public int RowHandle1 { get; private set; }
        public int RowHandle2 { get; private set; }
        public GridColumn Column { get; private set; }
        public bool Merge { get; set; }
        public bool Handled { get; set; }
        public object CellValue1 { get; set; }
        public object CellValue2 { get; set; }
    }
    public delegate void CellMergeEventHandler(object sender, CellMergeEventArgs e);

}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Border, ClientArea, EmptyRow, Column, ColumnEdge, ColumnButton, ColumnFilterButton, ColumnPanel, Row, RowCell, RowIndicator, RowEdge, RowDetail, RowPreview, RowFooter, RowGroupButton, RowGroupCheckSelector, GroupPanel, GroupPanelColumn, GroupPanelColumnFilterButton, Footer, FooterPanel, FilterPanel, FilterPanelCloseButton, FilterPanelActiveButton, FilterPanelText, FilterPanelMRUButton, FilterPanelCustomizeButton, MasterTabPageHeader, VScrollBar, HScrollBar, FixedLeftDiv, FixedRightDiv, ViewCaption, CellButton, RowDetailIndicator, ColumnPanelBackground, RowGroupCell, RowDetailSelect }

    /// <summary>What lies under a point of the grid.</summary>
    public class GridHitInfo
    {
        public GridHitInfo() { RowHandle = GridControl.InvalidRowHandle; }
        public GridHitTest HitTest { get; set; }
        public int RowHandle { get; set; }
        public GridColumn Column { get; set; }
        public Point HitPoint { get; set; }
        public GridView View { get; set; }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.RowDetail; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InDataRow { get { return InRow && RowHandle >= 0; } }
        public bool InGroupRow { get { return InRow && RowHandle < 0 && RowHandle > GridControl.AutoFilterRowHandle; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnEdge || HitTest == GridHitTest.ColumnFilterButton; } }
        public bool InColumnPanel { get { return InColumn || HitTest == GridHitTest.ColumnPanel; } }
        public bool InGroupPanel { get { return HitTest == GridHitTest.GroupPanel || HitTest == GridHitTest.GroupPanelColumn; } }
        public bool InGroupColumn { get { return HitTest == GridHitTest.GroupPanelColumn; } }
        public bool InFilterPanel { get { return HitTest >= GridHitTest.FilterPanel && HitTest <= GridHitTest.FilterPanelCustomizeButton; } }
        public bool InFooter { get { return HitTest == GridHitTest.Footer || HitTest == GridHitTest.FooterPanel; } }
        public bool InDetailExpandButton { get { return HitTest == GridHitTest.CellButton; } }
        public bool InRowIndicator { get { return HitTest == GridHitTest.RowIndicator; } }
    }

    /// <summary>Layout facts of a grid view, worked out from the grid's shown DataGridView.</summary>
    public class GridViewInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.ColumnViewInfo
    {
        public GridViewInfo(GridView view) : base(view) { View = view; }
        public new GridView View { get; private set; }
        public Rectangle Bounds { get { return View.GridControl == null ? Rectangle.Empty : View.GridControl.ClientRectangle; } }
        public GridViewRects ViewRects { get { return new GridViewRects(Bounds); } }
        public GridRowInfoCollection RowsInfo { get; } = new GridRowInfoCollection();
        public virtual int CalcColumnBestWidth(GridColumn column)
        {
            var font = Control.DefaultFont;
            int w = TextRenderer.MeasureText(column.GetTextCaption(), font).Width + 16;
            int rows = View.BestFitMaxRowCount < 0 ? View.RowCount : Math.Min(View.RowCount, View.BestFitMaxRowCount);
            for (int r = 0; r < rows; r++) w = Math.Max(w, TextRenderer.MeasureText(View.GetRowCellDisplayText(r, column), font).Width + 8);
            return w;
        }
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var info = new GridHitInfo { HitPoint = pt, View = View };
            var dgv = View.GridControl?.Display;
            if (dgv == null) return info;
            var h = dgv.HitTest(pt.X, pt.Y);
            var cols = dgv.Columns;
            if (h.ColumnIndex >= 0 && h.ColumnIndex < cols.Count) info.Column = cols[h.ColumnIndex].Tag as GridColumn;
            switch (h.Type)
            {
                case DataGridViewHitTestType.Cell: info.HitTest = GridHitTest.RowCell; info.RowHandle = View.GridControl.RowHandleOf(h.RowIndex); break;
                case DataGridViewHitTestType.ColumnHeader: info.HitTest = GridHitTest.Column; break;
                case DataGridViewHitTestType.RowHeader: info.HitTest = GridHitTest.RowIndicator; info.RowHandle = h.RowIndex; break;
                default: info.HitTest = GridHitTest.EmptyRow; break;
            }
            return info;
        }
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column) { return new GridCellInfo(rowHandle, column); }
        public GridCellInfo GetGridCellInfo(GridHitInfo hit) { return new GridCellInfo(hit.RowHandle, hit.Column); }
        public GridRowInfo GetGridRowInfo(int rowHandle) { return new GridDataRowInfo(rowHandle); }
        public int ColumnRowHeight { get { return Control.DefaultFont.Height + 8; } }
        public int CalcRowHeight() { return Control.DefaultFont.Height + 6; }
        public void Calc(Graphics g, Rectangle bounds) { }
        public bool IsReady { get { return true; } }
    }
    public class GridViewRects
    {
        public GridViewRects(Rectangle bounds) { Bounds = bounds; Rows = bounds; Client = bounds; }
        public Rectangle Bounds { get; private set; }
        public Rectangle Rows { get; private set; }
        public Rectangle Client { get; private set; }
        public Rectangle ColumnPanel { get; set; }
        public Rectangle IndicatorBounds { get; set; }
    }
    public class GridCellInfo
    {
        public GridCellInfo(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public Rectangle Bounds { get; set; }
        public Rectangle CellValueRect { get; set; }
        public Rectangle CellButtonRect { get; set; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public object CellValue { get; set; }
    }
    public class GridRowInfo
    {
        public GridRowInfo(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; set; }
        public Rectangle DataBounds { get; set; }
        public bool IsDataRow { get { return RowHandle >= 0; } }
    }
    public class GridDataRowInfo : GridRowInfo { public GridDataRowInfo(int rowHandle) : base(rowHandle) { } }
    public class GridGroupRowInfo : GridRowInfo { public GridGroupRowInfo(int rowHandle) : base(rowHandle) { } public string GroupText { get; set; } }
    public class GridRowInfoCollection : CollectionBase { public GridRowInfo this[int index] { get { return (GridRowInfo)List[index]; } } }
}

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    /// <summary>The input handler of a grid view (mouse and keys come through the grid's shown DataGridView).</summary>
    public class GridHandler : DevExpress.XtraGrid.Views.Base.Handler.ColumnViewHandler
    {
        public GridHandler(GridView view) : base(view) { View = view; }
        public new GridView View { get; private set; }
        public GridViewInfo ViewInfo { get { return View.ViewInfo; } }
        public virtual bool OnMouseDown(MouseEventArgs e) { return false; }
        public virtual bool OnMouseUp(MouseEventArgs e) { return false; }
        public virtual bool OnKeyDown(KeyEventArgs e) { return false; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class GridPainter : DevExpress.XtraGrid.Views.Base.BaseViewPainter
    {
        public GridPainter(GridView view) : base(view) { View = view; }
        public GridView View { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Customization { internal class GridCustomizationNamespace { } }

namespace DevExpress.XtraGrid.Drawing { internal class GridDrawingNamespace { } }

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>The grid's context menu: a DXPopupMenu bound to its view.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(DevExpress.XtraGrid.Views.Grid.GridView view) { View = view; }
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; private set; }
        public virtual void Init(object info) { }
        public void Show(Point pt) { if (View?.GridControl != null) ShowPopup(View.GridControl, pt); }
        public bool IsEmpty { get { return Items.Count == 0; } }
    }
    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(DevExpress.XtraGrid.Views.Grid.GridView view) : base(view) { }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; set; }
        /// <summary>The grid's own items for a column: sort ascending, sort descending, clear sorting, best fit.</summary>
        public void Init(DevExpress.XtraGrid.Columns.GridColumn column)
        {
            Column = column;
            Items.Clear();
            var v = View;
            bool sortable = column != null && v.CanSortColumn(column);
            Items.Add(new DXMenuItem("Sort Ascending", (s, e) => v.SortInfo.ClearAndAddRange(new[] { new GridColumnSortInfo(column, DevExpress.Data.ColumnSortOrder.Ascending) })) { Tag = DevExpress.XtraGrid.Localization.GridStringId.MenuColumnSortAscending, Enabled = sortable });
            Items.Add(new DXMenuItem("Sort Descending", (s, e) => v.SortInfo.ClearAndAddRange(new[] { new GridColumnSortInfo(column, DevExpress.Data.ColumnSortOrder.Descending) })) { Tag = DevExpress.XtraGrid.Localization.GridStringId.MenuColumnSortDescending, Enabled = sortable });
            Items.Add(new DXMenuItem("Clear Sorting", (s, e) => v.ClearSorting()) { Tag = DevExpress.XtraGrid.Localization.GridStringId.MenuColumnClearSorting, Enabled = v.SortInfo.Count > 0 });
            Items.Add(new DXMenuItem("Best Fit", (s, e) => { column.Width = v.ViewInfo.CalcColumnBestWidth(column); v.LayoutChanged(); }) { Tag = DevExpress.XtraGrid.Localization.GridStringId.MenuColumnBestFit, BeginGroup = true, Enabled = column != null });
        }
    }
    public class GridViewFooterMenu : GridViewMenu { public GridViewFooterMenu(DevExpress.XtraGrid.Views.Grid.GridView view) : base(view) { } }
    public class GridViewGroupPanelMenu : GridViewMenu { public GridViewGroupPanelMenu(DevExpress.XtraGrid.Views.Grid.GridView view) : base(view) { } }
}

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Knows one kind of view by name and makes it.</summary>
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }
        public abstract BaseView CreateView(GridControl grid);
        public virtual DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo CreateViewInfo(BaseView view) { return view is GridView g ? new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo(g) : null; }
        public virtual DevExpress.XtraGrid.Views.Base.Handler.BaseViewHandler CreateHandler(BaseView view) { return view is GridView g ? new DevExpress.XtraGrid.Views.Grid.Handler.GridHandler(g) : null; }
        public virtual DevExpress.XtraGrid.Views.Base.BaseViewPainter CreatePainter(BaseView view) { return view is GridView g ? new DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter(g) : new DevExpress.XtraGrid.Views.Base.BaseViewPainter(view); }
        public virtual bool IsNeededDefaultView { get { return false; } }
    }
    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "GridView"; } }
        public override BaseView CreateView(GridControl grid) { return new GridView(grid); }
    }
    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName { get { return "BandedGridView"; } }
        public override BaseView CreateView(GridControl grid) { return new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView(grid); }
    }
    public class AdvBandedGridInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName { get { return "AdvBandedGridView"; } }
        public override BaseView CreateView(GridControl grid) { return new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView(grid); }
    }
    public class CardInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "CardView"; } }
        public override BaseView CreateView(GridControl grid) { return new DevExpress.XtraGrid.Views.Card.CardView(grid); }
    }
    public class LayoutViewInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName { get { return "LayoutView"; } }
        public override BaseView CreateView(GridControl grid) { return new DevExpress.XtraGrid.Views.Layout.LayoutView(grid); }
    }
    public class InfoCollection : CollectionBase
    {
        public BaseInfoRegistrator this[int index] { get { return (BaseInfoRegistrator)List[index]; } }
        public BaseInfoRegistrator this[string viewName] { get { return InnerList.Cast<BaseInfoRegistrator>().FirstOrDefault(r => r.ViewName == viewName); } }
        public int Add(BaseInfoRegistrator registrator) { return List.Add(registrator); }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting, MenuColumnGroup, MenuColumnUnGroup, MenuColumnColumnCustomization, MenuColumnBestFit, MenuColumnFilter, MenuColumnFilterEditor, MenuColumnClearFilter, MenuColumnBestFitAllColumns, MenuColumnAutoFilterRowShow, MenuColumnAutoFilterRowHide, MenuColumnShowColumn, MenuColumnRemoveColumn, MenuColumnFindFilterShow, MenuColumnFindFilterHide, MenuGroupPanelShow, MenuGroupPanelHide, MenuFooterSum, MenuFooterNone, FindControlFindButton, FindControlClearButton, GridNewRowText, FilterPanelCustomizeButton, CustomizationCaption, PopupFilterAll, PopupFilterBlanks, PopupFilterNonBlanks, PopupFilterCustom }
    /// <summary>Gives the grid's built-in strings; a derived localizer replaces them.</summary>
    public class GridLocalizer
    {
        static GridLocalizer active = new GridLocalizer();
        public static GridLocalizer Active { get { return active; } set { active = value ?? new GridLocalizer(); } }
        public virtual string Language { get { return "English"; } }
        public virtual string GetLocalizedString(GridStringId id) { return id.ToString(); }
    }
    public class GridResLocalizer : GridLocalizer { }
}

namespace DevExpress.XtraGrid.Repository { internal class GridRepositoryNamespace { } }

namespace DevExpress.XtraGrid.FilterEditor
{
    /// <summary>The grid's filter editor: the filter control over the view's columns.</summary>
    public class GridFilterControl : DevExpress.XtraEditors.Filtering.FilterControl { }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBand
    {
        public GridBand() { Columns = new BandedGridColumnCollection(this); Children = new GridBandCollection(); }
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int RowCount { get; set; } = 1;
        public object Tag { get; set; }
        public DevExpress.XtraGrid.Columns.FixedStyle Fixed { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsBand OptionsBand { get; } = new OptionsBand();
        public BandedGridColumnCollection Columns { get; private set; }
        public GridBandCollection Children { get; private set; }
    }
    public class OptionsBand { public bool AllowMove { get; set; } = true; public bool AllowSize { get; set; } = true; public bool ShowCaption { get; set; } = true; public bool FixedWidth { get; set; } public bool AllowHotTrack { get; set; } = true; public bool AllowPress { get; set; } = true; }
    public class GridBandCollection : CollectionBase
    {
        public GridBand this[int index] { get { return (GridBand)List[index]; } }
        public GridBand this[string name] { get { return InnerList.Cast<GridBand>().FirstOrDefault(b => b.Name == name); } }
        public GridBand Add() { var b = new GridBand(); List.Add(b); return b; }
        public int Add(GridBand band) { return List.Add(band); }
        public void AddRange(GridBand[] bands) { foreach (var b in bands) List.Add(b); }
    }
    public class BandedGridColumnCollection : CollectionBase
    {
        readonly GridBand band;
        public BandedGridColumnCollection(GridBand band) { this.band = band; }
        public BandedGridColumn this[int index] { get { return (BandedGridColumn)List[index]; } }
        public int Add(BandedGridColumn column) { column.OwnerBand = band; return List.Add(column); }
        public void AddRange(BandedGridColumn[] columns) { foreach (var c in columns) Add(c); }
    }
    public class BandedGridColumn : GridColumn
    {
        public GridBand OwnerBand { get; set; }
        public int RowIndex { get; set; }
        public int RowCount { get; set; } = 1;
        public bool AutoFillDown { get; set; }
        public int ColVIndex { get; set; }
        public int ColIndex { get; set; }
    }
    public class BandedGridView : GridView
    {
        public BandedGridView() { }
        public BandedGridView(GridControl grid) : base(grid) { }
        protected override string ViewName { get { return "BandedGridView"; } }
        protected internal override GridColumn CreateColumn() { return new BandedGridColumn(); }
        public GridBandCollection Bands { get; } = new GridBandCollection();
        public int BandPanelRowHeight { get; set; } = -1;
        public int MinBandPanelRowCount { get; set; }
        public new BandedGridOptionsView OptionsView { get { return (BandedGridOptionsView)OptionsViewCore; } }
        internal override ColumnViewOptionsView CreateOptionsView() { return new BandedGridOptionsView(); }
        public bool ShowBands { get { return OptionsView.ShowBands; } set { OptionsView.ShowBands = value; } }
    }
    public class BandedGridOptionsView : GridOptionsView { public bool ShowBands { get; set; } = true; }
    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView() { }
        public AdvBandedGridView(GridControl grid) : base(grid) { }
        protected override string ViewName { get { return "AdvBandedGridView"; } }
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardOptionsView
    {
        public bool ShowCardCaption { get; set; } = true;
        public bool ShowEmptyFields { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public bool ShowQuickCustomizeButton { get; set; } = true;
        public bool ShowFieldCaptions { get; set; } = true;
        public bool ShowHorzScrollBar { get; set; } = true;
        public bool ShowLineForEmptyCards { get; set; }
    }
    /// <summary>A view that shows each row as a card; the stand-in shows it as a table.</summary>
    public class CardView : ColumnView
    {
        public CardView() { }
        public CardView(GridControl grid) : base(grid) { }
        protected override string ViewName { get { return "CardView"; } }
        public new CardOptionsView OptionsView { get; } = new CardOptionsView();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public string CardCaptionFormat { get; set; }
        public int CardWidth { get; set; } = 200;
        public int CardInterval { get; set; } = 10;
        public int MaximumCardColumns { get; set; } = -1;
        public int MaximumCardRows { get; set; } = -1;
        public ScrollVisibility VertScrollVisibility { get; set; }
        public event CardCaptionCustomDrawEventHandler CustomDrawCardCaption;
        public event RowCellCustomDrawEventHandler CustomDrawCardField;
    }
    public class CardCaptionCustomDrawEventArgs : CustomDrawEventArgs
    {
        public CardCaptionCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, int rowHandle, Rectangle bounds) : base(cache, bounds, new AppearanceObject()) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public string CardCaption { get; set; }
    }
    public delegate void CardCaptionCustomDrawEventHandler(object sender, CardCaptionCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }
    public enum LayoutCardArrangeRule { ShowWholeCards, AllowPartialCards }
    public class LayoutViewField : DevExpress.XtraLayout.LayoutControlItem
    {
        public LayoutViewColumn Column { get; set; }
        public string EditorPreferredWidth { get; set; }
    }
    public class LayoutViewCard : DevExpress.XtraLayout.LayoutControlGroup
    {
    }
    public class LayoutViewOptionsView
    {
        public LayoutViewMode ViewMode { get; set; }
        public bool ShowCardCaption { get; set; } = true;
        public bool ShowCardExpandButton { get; set; } = true;
        public bool ShowCardLines { get; set; }
        public bool ShowCardFieldBorders { get; set; }
        public bool ShowHeaderPanel { get; set; } = true;
        public bool ShowFieldHints { get; set; } = true;
        public bool ShowFieldCaptions { get; set; } = true;
        public LayoutCardArrangeRule CardArrangeRule { get; set; }
        public int CardsAlignment { get; set; }
        public bool ShowViewCaption { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public DefaultBoolean AllowHotTrackFields { get; set; }
        public bool AllowBorderColorBlending { get; set; }
        public bool ShowEmptyFields { get; set; } = true;
        public bool AllowCellMerge { get; set; }
        public bool PartialCardWrapThreshold { get; set; }
        public DefaultBoolean FocusRectStyle { get; set; }
    }
    public class LayoutViewOptionsItemText { public int TextToControlDistance { get; set; } = 5; public DevExpress.XtraLayout.TextAlignModeItem AlignMode { get; set; } }
    public class LayoutViewOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ShowGroupCardCaptions { get; set; } = true;
        public bool ShowGroupCards { get; set; } = true;
        public bool ShowGroupFields { get; set; } = true;
        public bool ShowGroupHiddenItems { get; set; } = true;
        public bool ShowGroupLayout { get; set; } = true;
        public bool ShowGroupLayoutTreeView { get; set; } = true;
        public bool ShowGroupView { get; set; } = true;
        public bool ShowResetShrinkButtons { get; set; } = true;
        public bool ShowSaveLoadLayoutButtons { get; set; } = true;
        public bool ShowGroupCardIndents { get; set; } = true;
        public bool UseAdvancedRuntimeCustomization { get; set; }
    }
    public class LayoutViewOptionsBehavior : ColumnViewOptionsBehavior { public bool AllowExpandCollapse { get; set; } = true; public bool AllowRuntimeCustomization { get; set; } = true; public bool AllowSwitchViewModes { get; set; } = true; public bool ScrollVisibility { get; set; } }
    public class LayoutViewOptionsCarouselMode { public int CardCount { get; set; } = 10; public float BottomCardScale { get; set; } }
    public class LayoutViewOptionsMultiRecordMode { public int MaxCardColumns { get; set; } = -1; public int MaxCardRows { get; set; } = -1; public int MultiColumnScrollBarOrientation { get; set; } }
    public class LayoutViewOptionsSingleRecordMode { public bool StretchCardToViewHeight { get; set; } public bool StretchCardToViewWidth { get; set; } public int CardAlignment { get; set; } }
    /// <summary>A view that lays each row out as a card of fields; the stand-in shows it as a table.</summary>
    public class LayoutView : ColumnView
    {
        public LayoutView() { }
        public LayoutView(GridControl grid) : base(grid) { }
        protected override string ViewName { get { return "LayoutView"; } }
        protected internal override GridColumn CreateColumn() { return new LayoutViewColumn(); }
        public new LayoutViewOptionsView OptionsView { get; } = new LayoutViewOptionsView();
        public LayoutViewOptionsItemText OptionsItemText { get; } = new LayoutViewOptionsItemText();
        public LayoutViewOptionsCustomization OptionsCustomization { get; } = new LayoutViewOptionsCustomization();
        public new LayoutViewOptionsBehavior OptionsBehavior { get { return (LayoutViewOptionsBehavior)base.OptionsBehavior; } }
        internal override ColumnViewOptionsBehavior CreateOptionsBehavior() { return new LayoutViewOptionsBehavior(); }
        public LayoutViewOptionsCarouselMode OptionsCarouselMode { get; } = new LayoutViewOptionsCarouselMode();
        public LayoutViewOptionsMultiRecordMode OptionsMultiRecordMode { get; } = new LayoutViewOptionsMultiRecordMode();
        public LayoutViewOptionsSingleRecordMode OptionsSingleRecordMode { get; } = new LayoutViewOptionsSingleRecordMode();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public LayoutViewCard TemplateCard { get; set; }
        public string CardCaptionFormat { get; set; }
        public Size CardMinSize { get; set; }
        public int CardHorzInterval { get; set; }
        public int CardVertInterval { get; set; }
        public DevExpress.XtraLayout.LayoutControlGroup HiddenItems { get; } = new DevExpress.XtraLayout.LayoutControlGroup();
        public event DevExpress.XtraGrid.Views.Layout.Events.LayoutViewCustomDrawCardBackgroundEventHandler CustomDrawCardBackground;
        public event DevExpress.XtraGrid.Views.Layout.Events.LayoutViewCellMergeEventHandler CellMerge;
        public event EventHandler CustomCardCaptionImage;
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public class LayoutViewHitInfo
    {
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public bool InCard { get; set; }
        public bool InField { get; set; }
        public bool InFieldValue { get; set; }
        public bool InCardCaption { get; set; }
    }
    public class LayoutViewInfo { public LayoutViewInfo(DevExpress.XtraGrid.Views.Layout.LayoutView view) { View = view; } public DevExpress.XtraGrid.Views.Layout.LayoutView View { get; private set; } }
}

namespace DevExpress.XtraGrid.Views.Layout.Events
{
    public class LayoutViewCustomDrawCardBackgroundEventArgs : CustomDrawEventArgs
    {
        public LayoutViewCustomDrawCardBackgroundEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, int rowHandle, Rectangle bounds) : base(cache, bounds, new AppearanceObject()) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public DevExpress.XtraGrid.Views.Layout.LayoutViewCard Card { get; set; }
    }
    public delegate void LayoutViewCustomDrawCardBackgroundEventHandler(object sender, LayoutViewCustomDrawCardBackgroundEventArgs e);
    public class LayoutViewCellMergeEventArgs : EventArgs
    {
        public LayoutViewCellMergeEventArgs(int rowHandle1, int rowHandle2, GridColumn column) { RowHandle1 = rowHandle1; RowHandle2 = rowHandle2; Column = column; }
        public int RowHandle1 { get; private set; }
        public int RowHandle2 { get; private set; }
        public string FieldName { get { return Column?.FieldName; } }
        public GridColumn Column { get; private set; }
        public bool Merge { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void LayoutViewCellMergeEventHandler(object sender, LayoutViewCellMergeEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Tile
{
    public class TileViewItemElement : DevExpress.XtraEditors.TileItemElement
    {
        public int MaxWidth { get; set; }
        public GridColumn Column { get; set; }
    }
    public class TileViewItemOptions
    {
        public Size ItemSize { get; set; }
        public Padding ItemPadding { get; set; }
        public int IndentBetweenItems { get; set; }
        public int IndentBetweenGroups { get; set; }
        public Orientation Orientation { get; set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public DevExpress.XtraEditors.TileItemContentAlignment ContentAlignment { get; set; }
        public bool ShowGroupText { get; set; }
        public DefaultBoolean ItemBorderVisibility { get; set; }
        public TileViewLayoutMode LayoutMode { get; set; }
        public int ScrollMode { get; set; }
        public DefaultBoolean StretchItems { get; set; }
    }
    public enum TileViewLayoutMode { Default, Kanban, List }
    public enum TileViewItemsAlignment { Default, Center, Near, Far }
    public class TileViewAppearances : BaseAppearanceCollection
    {
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();
        public AppearanceObject ItemFocused { get; } = new AppearanceObject();
        public AppearanceObject ItemSelected { get; } = new AppearanceObject();
        public AppearanceObject ItemHovered { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject();
        public AppearanceObject GroupText { get; } = new AppearanceObject();
        public AppearanceObject EmptySpace { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }
    public class TileViewItemElementCollection : List<TileViewItemElement> { }
    public class TileViewItem
    {
        public TileViewItem(int rowHandle) { RowHandle = rowHandle; }
        public bool Enabled { get; set; } = true;
        public StateAppearances AppearanceItem { get; } = new StateAppearances();
        public int RowHandle { get; private set; }
        public object Tag { get; set; }
        public bool Checked { get; set; }
        public TileViewItemElementCollection Elements { get; } = new TileViewItemElementCollection();
    }
    public class TileViewItemClickEventArgs : EventArgs
    {
        public TileViewItemClickEventArgs(TileViewItem item) { Item = item; }
        public TileViewItem Item { get; private set; }
    }
    public delegate void TileViewItemClickEventHandler(object sender, TileViewItemClickEventArgs e);
    public class TileViewItemCustomizeEventArgs : EventArgs
    {
        public TileViewItemCustomizeEventArgs(int rowHandle, TileViewItem item) { RowHandle = rowHandle; Item = item; }
        public int RowHandle { get; private set; }
        public TileViewItem Item { get; private set; }
    }
    public delegate void TileViewItemCustomizeEventHandler(object sender, TileViewItemCustomizeEventArgs e);
    public class TileViewOptionsTiles : TileViewItemOptions { }
    public class TileViewOptionsBehavior : ColumnViewOptionsBehavior { public bool AllowSmoothScrolling { get; set; } }
    public class TileViewColumns : DevExpress.XtraGrid.Views.Tile.TileViewItemOptions { }
    /// <summary>A view that shows each row as a tile; the stand-in shows it as a table and raises ItemClick for a clicked row.</summary>
    public class TileView : ColumnView
    {
        public TileView() { DoubleClick += (s, e) => { }; }
        public TileView(GridControl grid) : base(grid) { }
        protected override string ViewName { get { return "TileView"; } }
        protected internal override GridColumn CreateColumn() { return new TileViewColumn(); }
        public TileViewItemOptions OptionsTiles { get; } = new TileViewItemOptions();
        public new TileViewOptionsBehavior OptionsBehavior { get { return (TileViewOptionsBehavior)base.OptionsBehavior; } }
        internal override ColumnViewOptionsBehavior CreateOptionsBehavior() { return new TileViewOptionsBehavior(); }
        public TileViewAppearances Appearance { get; } = new TileViewAppearances();
        public TileViewItemElementCollection TileTemplate { get; } = new TileViewItemElementCollection();
        public TileViewColumnSet ColumnSet { get; } = new TileViewColumnSet();
        public event TileViewItemClickEventHandler ItemClick;
        public event TileViewItemClickEventHandler ItemDoubleClick;
        public event TileViewItemCustomizeEventHandler ItemCustomize;
        /// <summary>Asks for the picture of a tile's image column; not raised here (tiles show the bound image).</summary>
        public event DevExpress.Utils.ThumbnailImageEventHandler GetThumbnailImage;
        public Color FocusBorderColor { get; set; }
        public void FocusInvalidRow() { FocusedRowHandle = GridControl.InvalidRowHandle; }
        /// <summary>The tile (shown row) under a point of the grid.</summary>
        public DevExpress.XtraGrid.Views.Tile.ViewInfo.TileViewHitInfo CalcHitInfo(Point pt)
        {
            var info = new DevExpress.XtraGrid.Views.Tile.ViewInfo.TileViewHitInfo();
            var dgv = GridControl?.Display;
            var h = dgv?.HitTest(pt.X, pt.Y);
            if (h == null || h.RowIndex < 0) return info;
            info.RowHandle = h.RowIndex; info.InItem = true;
            info.Item = new TileViewItem(h.RowIndex);
            info.ItemInfo = new DevExpress.XtraGrid.Views.Tile.ViewInfo.TileViewItemInfo(dgv.GetRowDisplayRectangle(h.RowIndex, false));
            return info;
        }
        internal void RaiseItemClick(int rowHandle) { ItemClick?.Invoke(this, new TileViewItemClickEventArgs(new TileViewItem(rowHandle))); }
    }
    public class TileViewColumnSet
    {
        public GridColumn BackgroundImageColumn { get; set; }
        public GridColumn CheckedColumn { get; set; }
        public GridColumn EnabledColumn { get; set; }
        public GridColumn GroupColumn { get; set; }
        public GridColumn ExtraSmallImageColumn { get; set; }
        public GridColumn LargeImageColumn { get; set; }
        public GridColumn MediumImageColumn { get; set; }
        public GridColumn SmallImageColumn { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Tile.ViewInfo
{
    public class TileViewHitInfo
    {
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public bool InItem { get; set; }
        public DevExpress.XtraGrid.Views.Tile.TileViewItem Item { get; set; }
        public TileViewItemInfo ItemInfo { get; set; }
    }
    /// <summary>Where a tile is shown.</summary>
    public class TileViewItemInfo
    {
        public TileViewItemInfo(Rectangle bounds) { Bounds = bounds; ContentBounds = bounds; }
        public Rectangle Bounds { get; private set; }
        public Rectangle ContentBounds { get; private set; }
    }
}
namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseHitInfo { public Point HitPoint { get; set; } }
    public class BaseViewInfo
    {
        public BaseViewInfo(BaseView view) { View = view; }
        public BaseView View { get; private set; }
    }
    public class ColumnViewInfo : BaseViewInfo { public ColumnViewInfo(ColumnView view) : base(view) { } }
}
namespace DevExpress.XtraGrid.Views.Base.Handler
{
    public class BaseViewHandler
    {
        public BaseViewHandler(BaseView view) { View = view; }
        public BaseView View { get; private set; }
    }
    public class ColumnViewHandler : BaseViewHandler { public ColumnViewHandler(ColumnView view) : base(view) { } }
}
namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseViewPainter
    {
        public BaseViewPainter(BaseView view) { View = view; }
        public BaseView View { get; private set; }
    }
}
namespace DevExpress.XtraGrid.Layout { internal class GridLayoutNamespace { } }
namespace DevExpress.XtraGrid.Layout.ViewInfo { internal class GridLayoutViewInfoNamespace { } }
namespace DevExpress.XtraGrid.Services { internal class GridServicesNamespace { } }
namespace DevExpress.XtraGrid.Design { internal class GridDesignNamespace { } }
namespace DevExpress.XtraGrid.Controls { internal class GridControlsNamespace { } }
namespace DevExpress.XtraGrid.Views { internal class GridViewsNamespace { } }
