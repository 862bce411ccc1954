// Stand-in for the DevExpress WinForms controls (not served by any registry): DevExpress.XtraTreeList and its
// sub-namespaces. A TreeList is a control that shows its nodes in a WinForms TreeView (a node's text is its
// first visible column's value; the other visible columns are drawn beside it, and F2, typing or a double-click
// edits a cell). Nodes come from AppendNode (unbound) or from the DataSource, linked by
// KeyFieldName / ParentFieldName; focus, checks and expansion follow the shown tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList
{
    public enum FilterMode { Default, Standard, Smart, Extended, Matches, ParentBranch, EntireBranch }
    public enum TreeListMultiSelectMode { RowSelect, CellSelect }
    public enum TreeListMenuType { Column, Footer, Row, User, Node }
    public enum TreeListState { Regular, Editing, ColumnDragging, ColumnSizing, NodePressed, NodeDragging, Design, IncrementalSearch, Selection, ColumnButtonPressed, ColumnFilterEdit, FilterPanelPressed }

    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowSummaryFooter { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowCheckBoxes { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowPreview { get; set; }
        public DefaultBoolean ShowTreeLines { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool AllowHtmlDrawHeaders { get; set; }
        public bool ShowRowFooterSummary { get; set; }
        public bool ShowBandsMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public TreeListFocusRectStyle FocusRectStyle { get; set; }
        public bool RootCheckBoxStyle { get; set; }
        public bool ShowFirstLines { get; set; }
    }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum TreeListFocusRectStyle { Default, None, Cell, Row, RowFullFocus }
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public bool AllowIndeterminateCheckState { get; set; }
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool ExpandNodesOnIncrementalSearch { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool PopulateServiceColumns { get; set; }
        public bool ShowToolTips { get; set; } = true;
        public bool CloseEditorOnLostFocus { get; set; } = true;
        public bool AllowCopyToClipboard { get; set; } = true;
        public bool AutoNodeHeight { get; set; } = true;
        public bool DragNodes { get; set; }
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool ResizeNodes { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AutoChangeParent { get; set; } = true;
        public bool SmartMouseHover { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool MoveOnEdit { get; set; } = true;
        public bool UseTabKey { get; set; }
        public bool EnterMovesNextColumn { get; set; }
    }
    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public TreeListMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
        public bool SelectNodesOnRightClick { get; set; }
    }
    public class TreeListOptionsFilter { public FilterMode FilterMode { get; set; } public bool AllowFilterEditor { get; set; } = true; public bool AllowColumnMRUFilterList { get; set; } = true; public bool AllowMRUFilterList { get; set; } = true; }
    public class TreeListOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; public bool EnableNodeMenu { get; set; } = true; public bool ShowAutoFilterRowItem { get; set; } = true; }
    public class TreeListOptionsCustomization { public bool AllowFilter { get; set; } = true; public bool AllowSort { get; set; } = true; public bool AllowColumnMoving { get; set; } = true; public bool AllowColumnResizing { get; set; } = true; public bool AllowQuickHideColumns { get; set; } = true; public bool AllowBandMoving { get; set; } = true; }
    public class TreeListOptionsPrint { public bool PrintTree { get; set; } = true; public bool PrintPageHeader { get; set; } = true; public bool PrintReportFooter { get; set; } = true; public bool PrintTreeButtons { get; set; } = true; public bool AutoWidth { get; set; } = true; }
    public class TreeListOptionsLayout : DevExpress.Utils.OptionsLayoutBase { public bool AddNewColumns { get; set; } = true; public bool RemoveOldColumns { get; set; } = true; public bool StoreAppearance { get; set; } }
    public class TreeListAppearanceCollection : BaseAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    /// <summary>The tree: columns, nodes (unbound or from the DataSource) and a TreeView that shows them.</summary>
    public class TreeList : DevExpress.XtraEditors.Container.EditorContainer, ISupportInitialize
    {
        readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
        object dataSource;
        int lockCount, nextId;
        bool syncing, onButton;
        TreeListNode editNode;
        TreeListColumn editColumn;
        TreeListNode focused;
        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            Controls.Add(view);
            view.AfterSelect += (s, e) => { if (!syncing) FocusedNode = e.Node?.Tag as TreeListNode; };
            view.AfterCheck += (s, e) => { if (syncing || !(e.Node.Tag is TreeListNode n)) return; n.SetCheckedCore(e.Node.Checked); AfterCheckNode?.Invoke(this, new NodeEventArgs(n)); };
            view.BeforeExpand += (s, e) => { if (syncing || !(e.Node.Tag is TreeListNode n)) return; var a = new BeforeExpandEventArgs(n); BeforeExpand?.Invoke(this, a); e.Cancel = !a.CanExpand; };
            view.AfterExpand += (s, e) => { if (!syncing && e.Node.Tag is TreeListNode n) { n.SetExpandedCore(true); AfterExpand?.Invoke(this, new NodeEventArgs(n)); } };
            view.AfterCollapse += (s, e) => { if (!syncing && e.Node.Tag is TreeListNode n) { n.SetExpandedCore(false); AfterCollapse?.Invoke(this, new NodeEventArgs(n)); } };
            view.NodeMouseClick += (s, e) => { if (e.Button == MouseButtons.Right) ShowMenu(e.Node?.Tag as TreeListNode, e.Location); };
            view.DoubleClick += (s, e) => { OnDoubleClick(e); ShowEditor(); };
            // a click on a node's +/- only expands or collapses it; a click elsewhere on a row focuses that row and the column under the mouse first
            // the mouse is let go before the click runs (as a native tree does): Mono holds it until the click's handlers return, so a click made while a node's screen opened went to the row at its height
            view.Click += (s, e) => { view.Capture = false; if (!onButton) OnClick(e); };
            view.MouseClick += (s, e) => { if (!onButton) OnMouseClick(e); };
            view.KeyDown += (s, e) => { OnKeyDown(e); if (e.KeyCode == Keys.F2 && !e.Handled) ShowEditorOfRow(null); };
            view.KeyPress += (s, e) => { if (!char.IsControl(e.KeyChar)) { ShowEditorOfRow(e.KeyChar.ToString()); e.Handled = ActiveEditor != null; } };
            view.DrawNode += (s, e) => DrawCells(e);
            view.MouseDown += (s, e) =>
            {
                var h = view.HitTest(e.Location);
                onButton = h.Location == TreeViewHitTestLocations.PlusMinus;
                if (!onButton && view.GetNodeAt(0, e.Y)?.Tag is TreeListNode n) { FocusedColumn = ColumnAt(e.X); FocusedNode = n; }
                OnMouseDown(e);
            };
            view.MouseUp += (s, e) => OnMouseUp(e);
        }
        public TreeListColumnCollection Columns { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public string PreviewFieldName { get; set; }
        public string ImageIndexFieldName { get; set; }
        public string CheckBoxFieldName { get; set; }
        public object RootValue { get; set; } = 0;
        public string DataMember { get; set; }
        // bound to a list that tells its changes (a BindingSource), the nodes are rebuilt when its rows change, as the real tree does
        public object DataSource { get { return dataSource; } set { if (dataSource is IBindingList old) old.ListChanged -= DataSource_ListChanged; dataSource = value; if (value is IBindingList bl) bl.ListChanged += DataSource_ListChanged; RefreshDataSource(); } }
        void DataSource_ListChanged(object sender, ListChangedEventArgs e) { if (e.ListChangedType != ListChangedType.ItemChanged) RefreshDataSource(); }
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public object SelectImageList { get; set; }
        public object StateImageList { get; set; }
        public object ColumnsImageList { get; set; }
        public int TreeLevelWidth { get; set; } = 18;
        public int RowHeight { get; set; } = -1;
        public int ColumnPanelRowHeight { get; set; } = -1;
        public bool BestFitVisibleOnly { get; set; }
        public int HorzScrollVisibility { get; set; }
        public int VertScrollVisibility { get; set; }
        public string ActiveFilterString { get; set; }
        public bool ActiveFilterEnabled { get; set; } = true;
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public TreeListFormatConditionCollection FormatConditions { get; } = new TreeListFormatConditionCollection();
        public TreeListColumn FocusedColumn { get; set; }
        public TreeListMultiSelection Selection { get; } = new TreeListMultiSelection();
        public TreeListNodesIterator NodesIterator { get { return new TreeListNodesIterator(this); } }
        public int AllNodesCount { get { return AllNodes().Count(); } }
        public bool IsUnboundMode { get { return dataSource == null; } }
        public TreeListState State { get { return TreeListState.Regular; } }
        public bool IsLoading { get { return lockCount > 0; } }
        public DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo ViewInfo { get { return new DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo(this); } }
        public int VisibleNodesCount { get { return AllNodes().Count(n => n.IsVisibleInTree()); } }
        public List<TreeListColumn> VisibleColumns { get { return Columns.Cast<TreeListColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); } }

        public TreeListNode FocusedNode
        {
            get { return focused; }
            set
            {
                if (focused == value) return;
                var args = new CanFocusNodeEventArgs(value);
                BeforeFocusNode?.Invoke(this, args);
                if (!args.CanFocus) return;
                var old = focused;
                focused = value;
                Selection.Set(value);
                if (dataSource is BindingSource source && value?.DataRow != null) source.Position = value.Id; // the focused record is the source's current one
                if (!syncing && value?.View != null) { syncing = true; try { view.SelectedNode = value.View; } finally { syncing = false; } }
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public void SetFocusedNode(TreeListNode node) { FocusedNode = node; }

        internal int NextId() { return nextId++; }
        internal IEnumerable<TreeListNode> AllNodes() { return Nodes.Descendants(); }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) { return AppendNode(nodeData, parentNode, null); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, FindNodeByID(parentNodeId)); }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var n = new TreeListNode(NextId(), parentNode == null ? Nodes : parentNode.Nodes) { Tag = tag };
            if (nodeData is object[] values) for (int i = 0; i < values.Length && i < Columns.Count; i++) n.SetValueCore(Columns[i], values[i]);
            else if (nodeData != null && Columns.Count > 0) n.DataRow = nodeData;
            (parentNode == null ? Nodes : parentNode.Nodes).AddCore(n);
            NodeChanged();
            return n;
        }
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex) { return AppendNode(nodeData, FindNodeByID(parentNodeId), imageIndex, selectImageIndex, stateImageIndex); }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, int imageIndex, int selectImageIndex, int stateImageIndex) { var n = AppendNode(nodeData, parentNode); n.ImageIndex = imageIndex; n.SelectImageIndex = selectImageIndex; n.StateImageIndex = stateImageIndex; return n; }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, CheckState checkState) { var n = AppendNode(nodeData, parentNode); n.CheckState = checkState; return n; }
        public void DeleteNode(TreeListNode node) { node.Owner.Remove(node); NodeChanged(); }
        public void DeleteSelectedNodes() { foreach (var n in Selection.Cast<TreeListNode>().ToList()) DeleteNode(n); }
        public void ClearNodes() { Nodes.Clear(); focused = null; NodeChanged(); }
        public void BeginUnboundLoad() { lockCount++; }
        public void EndUnboundLoad() { if (lockCount > 0) lockCount--; NodeChanged(); }
        public void BeginUpdate() { lockCount++; }
        public void EndUpdate() { if (lockCount > 0) lockCount--; NodeChanged(); }
        public void BeginInit() { lockCount++; }
        public void EndInit() { if (lockCount > 0) lockCount--; NodeChanged(); }
        public void BeginSort() { }
        public void EndSort() { }
        public void LockReloadNodes() { lockCount++; }
        public void UnlockReloadNodes() { EndUpdate(); }
        public void ExpandAll() { foreach (var n in AllNodes()) n.Expanded = true; }
        public void CollapseAll() { foreach (var n in AllNodes()) n.Expanded = false; }
        public void ExpandToLevel(int level) { foreach (var n in AllNodes()) n.Expanded = n.Level < level; }
        public void BestFitColumns() { }
        /// <summary>Writes the open editor's value to its cell (raising CellValueChanged) when it changed.</summary>
        public void PostEditor() { var ed = ActiveEditor; if (ed != null && !Equals(ed.EditValue, editNode.GetValue(editColumn))) editNode.SetValue(editColumn, ed.EditValue); }
        public void CloseEditor() { PostEditor(); HideEditor(); }
        public void HideEditor() { var ed = ActiveEditor; if (ed == null) return; ActiveEditor = null; Controls.Remove(ed); ed.Dispose(); view.Focus(); HiddenEditor?.Invoke(this, EventArgs.Empty); }
        /// <summary>Opens the editor of the focused cell (the column's ColumnEdit, or the one CustomNodeCellEdit gives) over it: Enter or leaving it posts the value, Escape drops it.</summary>
        public void ShowEditor()
        {
            var n = focused; var c = FocusedColumn;
            if (ActiveEditor != null || n?.View == null || !CanEdit(c)) return;
            var showing = new CancelEventArgs();
            ShowingEditor?.Invoke(this, showing);
            if (showing.Cancel) return;
            var a = new GetCustomNodeCellEditEventArgs(c, n, c.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, a);
            var editor = a.RepositoryItem != null ? a.RepositoryItem.CreateEditor() : new DevExpress.XtraEditors.TextEdit();
            editNode = n; editColumn = c;
            editor.EditValue = n.GetValue(c);
            editor.Bounds = CellBounds(n, c);
            editor.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) CloseEditor(); else if (e.KeyCode == Keys.Escape) HideEditor(); };
            editor.Leave += (s, e) => CloseEditor();
            ActiveEditor = editor;
            Controls.Add(editor);
            editor.BringToFront();
            editor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }
        bool CanEdit(TreeListColumn c) { return c != null && c.Visible && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly; }
        /// <summary>F2 or typing: edits the focused cell, else the row's first editable cell; a typed character starts the text.</summary>
        void ShowEditorOfRow(string typed)
        {
            if (!CanEdit(FocusedColumn)) FocusedColumn = VisibleColumns.FirstOrDefault(CanEdit) ?? FocusedColumn;
            ShowEditor();
            if (typed != null && ActiveEditor is DevExpress.XtraEditors.TextEdit t) { t.Text = typed; t.SelectionStart = typed.Length; }
        }
        /// <summary>The visible columns side by side (filling the width when AutoWidth): each column's left edge and width.</summary>
        IEnumerable<KeyValuePair<TreeListColumn, Rectangle>> ColumnSpans()
        {
            var cols = VisibleColumns; int total = cols.Sum(c => c.Width), left = 0;
            foreach (var c in cols)
            {
                int w = OptionsView.AutoWidth && total > 0 ? c.Width * view.ClientSize.Width / total : c.Width;
                yield return new KeyValuePair<TreeListColumn, Rectangle>(c, new Rectangle(left, 0, w, 0));
                left += w;
            }
        }
        TreeListColumn ColumnAt(int x) { return ColumnSpans().Where(p => x >= p.Value.Left).Select(p => p.Key).LastOrDefault(); }
        /// <summary>A cell's bounds in the tree: the node's row, the column's span (the first column from the node's indented text on).</summary>
        Rectangle CellBounds(TreeListNode n, TreeListColumn c)
        {
            var row = n.View.Bounds; var span = ColumnSpans().FirstOrDefault(p => p.Key == c).Value;
            return c == VisibleColumns.FirstOrDefault() ? new Rectangle(row.X, row.Y, Math.Max(span.Right - row.X, row.Width), row.Height) : new Rectangle(span.X, row.Y, span.Width, row.Height);
        }
        /// <summary>The node's text is its first column (drawn here: Mono leaves a selected node's text out of its default drawing); the other visible columns are drawn in their spans beside it.</summary>
        void DrawCells(DrawTreeNodeEventArgs e)
        {
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            var text = new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Max(0, ColumnSpans().First().Value.Right - e.Bounds.X), e.Bounds.Height); // the node's text ends at its column's edge
            if (selected) e.Graphics.FillRectangle(SystemBrushes.Highlight, text);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, view.Font, text, selected ? SystemColors.HighlightText : view.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (!(e.Node.Tag is TreeListNode n)) return;
            foreach (var c in VisibleColumns.Skip(1)) TextRenderer.DrawText(e.Graphics, n.GetDisplayText(c), view.Font, CellBounds(n, c), view.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
        public void RefreshNode(TreeListNode node) { NodeChanged(); }
        public void MoveFirst() { FocusedNode = Nodes.FirstNode; }
        public void MoveNext() { var l = AllNodes().ToList(); var i = l.IndexOf(focused); if (i + 1 < l.Count) FocusedNode = l[i + 1]; }
        public void MovePrev() { var l = AllNodes().ToList(); var i = l.IndexOf(focused); if (i > 0) FocusedNode = l[i - 1]; }
        public void MoveLast() { FocusedNode = AllNodes().LastOrDefault(); }
        public void SelectNode(TreeListNode node) { Selection.Add(node); }
        public void UnselectNode(TreeListNode node) { Selection.Remove(node); }
        public void SelectAll() { foreach (var n in AllNodes()) Selection.Add(n); }
        public void ClearSelection() { Selection.Clear(); }
        public void CheckAll() { foreach (var n in AllNodes()) n.Checked = true; }
        public void UncheckAll() { foreach (var n in AllNodes()) n.Checked = false; }
        public List<TreeListNode> GetAllCheckedNodes() { return AllNodes().Where(n => n.Checked).ToList(); }
        public TreeListNode FindNodeByID(int id) { return AllNodes().FirstOrDefault(n => n.Id == id); }
        public TreeListNode FindNodeByKeyID(object keyId) { return AllNodes().FirstOrDefault(n => Equals(n.GetValue(KeyFieldName), keyId)); }
        public TreeListNode FindNodeByFieldValue(string fieldName, object value) { return AllNodes().FirstOrDefault(n => Equals(n.GetValue(fieldName), value)); }
        public TreeListNode FindNode(Predicate<TreeListNode> match) { return AllNodes().FirstOrDefault(n => match(n)); }
        public TreeListNode GetNodeByVisibleIndex(int index) { return AllNodes().Where(n => n.IsVisibleInTree()).ElementAtOrDefault(index); }
        public int GetVisibleIndexByNode(TreeListNode node) { return AllNodes().Where(n => n.IsVisibleInTree()).ToList().IndexOf(node); }
        public object GetDataRecordByNode(TreeListNode node) { return node?.DataRow; }
        public object GetRow(int nodeId) { return FindNodeByID(nodeId)?.DataRow; }
        public object GetFocusedRow() { return focused?.DataRow; }
        public object GetFocusedRowCellValue(TreeListColumn column) { return focused?.GetValue(column); }
        public object GetFocusedRowCellValue(string fieldName) { return focused?.GetValue(fieldName); }
        public string GetFocusedDisplayText() { return FocusedColumn == null || focused == null ? string.Empty : focused.GetDisplayText(FocusedColumn); }
        public void SetFocusedRowCellValue(TreeListColumn column, object value) { focused?.SetValue(column, value); }
        public void SetFocusedValue(object value) { if (FocusedColumn != null) focused?.SetValue(FocusedColumn, value); }
        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            var h = view.HitTest(pt);
            var info = new TreeListHitInfo { Node = h.Node?.Tag as TreeListNode, MousePoint = pt };
            info.HitInfoType = h.Node == null ? HitInfoType.Empty : (h.Location == TreeViewHitTestLocations.StateImage ? HitInfoType.NodeCheckBox : h.Location == TreeViewHitTestLocations.PlusMinus ? HitInfoType.Button : HitInfoType.Cell);
            info.Column = VisibleColumns.FirstOrDefault();
            return info;
        }
        public void ForceInitialize() { NodeChanged(); }
        public void Print() { }
        public void ShowPrintPreview() { }
        public void ExportToXls(string path) { }
        public void ExportToXlsx(string path) { }
        public void ExportToPdf(string path) { }
        public void PopulateColumns()
        {
            Columns.Clear();
            var list = ResolveList();
            if (list == null) return;
            int i = 0;
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(list))
            {
                if (p.Name == KeyFieldName || p.Name == ParentFieldName) continue;
                var c = Columns.AddField(p.Name);
                c.VisibleIndex = i++;
            }
        }
        IList ResolveList()
        {
            var ds = dataSource;
            if (ds is System.Data.DataSet set) ds = !string.IsNullOrEmpty(DataMember) && set.Tables.Contains(DataMember) ? set.Tables[DataMember] : (set.Tables.Count > 0 ? set.Tables[0] : null);
            if (ds is IListSource ls) return ls.GetList();
            return ds as IList;
        }
        /// <summary>Builds the nodes from the DataSource rows: a row whose parent key matches no row's key is a root.</summary>
        public void RefreshDataSource()
        {
            var list = ResolveList();
            if (list == null) { if (dataSource != null) { Nodes.Clear(); NodeChanged(); } return; }
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns();
            var props = ListBindingHelper.GetListItemProperties(list);
            var key = props.Find(KeyFieldName, true); var parent = props.Find(ParentFieldName, true);
            lockCount++;
            try
            {
                // rebuilt, the rows keep their expanded state and the focused row stays focused
                var expanded = new HashSet<object>(AllNodes().Where(n => n.Expanded && n.DataRow != null).Select(n => n.DataRow));
                var focusedRow = focused?.DataRow;
                Nodes.Clear();
                focused = null;
                int index = 0;
                var byKey = new Dictionary<object, TreeListNode>();
                var pending = new List<KeyValuePair<TreeListNode, object>>();
                foreach (var row in list)
                {
                    var n = new TreeListNode(index++, null) { DataRow = row }; // a bound node's Id is its row's index in the list
                    if (expanded.Contains(row)) n.SetExpandedCore(true);
                    if (focusedRow != null && row == focusedRow) { focused = n; Selection.Set(n); }
                    var k = key?.GetValue(row);
                    if (k != null && !(k is DBNull) && !byKey.ContainsKey(k)) byKey[k] = n;
                    pending.Add(new KeyValuePair<TreeListNode, object>(n, parent?.GetValue(row)));
                }
                foreach (var p in pending)
                {
                    var owner = p.Value != null && !(p.Value is DBNull) && byKey.TryGetValue(p.Value, out var pn) && pn != p.Key ? pn.Nodes : Nodes;
                    p.Key.Owner = owner;
                    owner.AddCore(p.Key);
                }
            }
            finally { lockCount--; }
            NodeChanged();
        }
        /// <summary>Rebuilds the shown TreeView from the nodes.</summary>
        internal void NodeChanged()
        {
            if (lockCount > 0) return;
            syncing = true;
            try
            {
                view.BeginUpdate();
                view.Nodes.Clear();
                view.CheckBoxes = OptionsView.ShowCheckBoxes;
                view.DrawMode = VisibleColumns.Count > 1 ? TreeViewDrawMode.OwnerDrawText : TreeViewDrawMode.Normal;
                Fill(view.Nodes, Nodes);
                view.EndUpdate();
                if (focused != null && focused.TreeList == this && focused.View != null) view.SelectedNode = focused.View;
            }
            finally { syncing = false; }
            if (focused == null && Nodes.Count > 0) FocusedNode = Nodes[0];
            else if (focused != null && focused.TreeList != this) FocusedNode = Nodes.Count > 0 ? Nodes[0] : null;
        }
        void Fill(TreeNodeCollection target, TreeListNodes nodes)
        {
            var first = VisibleColumns.FirstOrDefault() ?? (Columns.Count > 0 ? Columns[0] : null);
            foreach (TreeListNode n in nodes)
            {
                if (!n.Visible) continue;
                var t = new TreeNode(first == null ? Convert.ToString(n.Tag) : n.GetDisplayText(first)) { Tag = n, Checked = n.Checked };
                n.View = t;
                Fill(t.Nodes, n.Nodes);
                target.Add(t);
                if (n.Expanded) t.Expand();
            }
        }
        void ShowMenu(TreeListNode node, Point pt)
        {
            var menu = new DevExpress.XtraTreeList.Menu.TreeListMenu(this);
            var e = new PopupMenuShowingEventArgs(menu, new TreeListHitInfo { Node = node, MousePoint = pt, HitInfoType = HitInfoType.Cell }, pt);
            PopupMenuShowing?.Invoke(this, e);
            var e2 = new TreeListMenuEventArgs(menu, pt, true);
            ShowTreeListMenu?.Invoke(this, e2);
            if (e.Allow && e2.Allow && menu.Items.Count > 0) menu.ShowPopup(view, pt);
        }
        internal void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value) { CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(column, node, value)); }
        internal void UpdateNode(TreeListNode n) { if (n.View != null && lockCount == 0) { var first = VisibleColumns.FirstOrDefault(); if (first != null) n.View.Text = n.GetDisplayText(first); view.Invalidate(); } }
        internal void UpdateCheck(TreeListNode n) { if (n.View != null && !syncing) { syncing = true; try { n.View.Checked = n.Checked; } finally { syncing = false; } } }
        internal void UpdateExpand(TreeListNode n) { if (n.View != null && !syncing) { syncing = true; try { if (n.Expanded) n.View.Expand(); else n.View.Collapse(); } finally { syncing = false; } } }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event CanFocusNodeEventHandler BeforeFocusNode;
        public event NodeEventHandler AfterCheckNode;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEditForEditing;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event GetSelectImageEventHandler GetSelectImage;
        public event GetStateImageEventHandler GetStateImage;
        public event TreeListMenuEventHandler ShowTreeListMenu;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event ValidateNodeEventHandler ValidateNode;
        public event FilterNodeEventHandler FilterNode;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event EventHandler SelectionChanged;
        public event ColumnChangedEventHandler ColumnChanged;
        public event ColumnWidthChangedEventHandler ColumnWidthChanged;
        public event EventHandler DataSourceChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event VirtualTreeGetChildNodesEventHandler VirtualTreeGetChildNodes;
        public event EventHandler CustomUnboundColumnData;
        public event EventHandler GetPreviewText;
    }

    public class TreeListMultiSelection : ReadOnlyCollectionBase
    {
        internal void Set(TreeListNode n) { InnerList.Clear(); if (n != null) InnerList.Add(n); }
        public TreeListNode this[int index] { get { return (TreeListNode)InnerList[index]; } }
        public void Add(TreeListNode n) { if (n != null && !InnerList.Contains(n)) InnerList.Add(n); }
        public void Remove(TreeListNode n) { InnerList.Remove(n); }
        public void Clear() { InnerList.Clear(); }
        public bool Contains(TreeListNode n) { return InnerList.Contains(n); }
        public void Set(IEnumerable<TreeListNode> nodes) { InnerList.Clear(); InnerList.AddRange(nodes.ToList()); }
        public void SelectAll() { }
    }
    public class TreeListFormatConditionCollection : CollectionBase
    {
        public DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition this[int index] { get { return (DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition)List[index]; } }
        public int Add(DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition c) { return List.Add(c); }
        public void AddRange(DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] cs) { foreach (var c in cs) List.Add(c); }
    }

    public enum HitInfoType { None, Empty, Cell, Button, Column, ColumnEdge, RowIndicator, NodeCheckBox, StateImage, SelectImage, Row, ColumnPanel, FilterPanel, Band, BandPanel, SummaryFooter, VScrollBar, HScrollBar, AutoFilterRow, ColumnButton, RowPreview, RowFooter, Caption, CustomizationForm, BehindColumn, ColumnFilterButton, RowIndent }
    public class TreeListHitInfo
    {
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public HitInfoType HitInfoType { get; set; }
        public Point MousePoint { get; set; }
        public bool InRow { get { return Node != null; } }
        public bool InRowCell { get { return Node != null && HitInfoType == HitInfoType.Cell; } }
        public bool InColumn { get { return HitInfoType == HitInfoType.Column; } }
        public bool InColumnPanel { get { return HitInfoType == HitInfoType.Column || HitInfoType == HitInfoType.ColumnPanel; } }
    }

    public class NodeEventArgs : EventArgs { public NodeEventArgs(TreeListNode node) { Node = node; } public TreeListNode Node { get; private set; } }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public class FocusedNodeChangedEventArgs : NodeEventArgs { public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; } public TreeListNode OldNode { get; private set; } }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public class CanFocusNodeEventArgs : NodeEventArgs { public CanFocusNodeEventArgs(TreeListNode node) : base(node) { } public bool CanFocus { get; set; } = true; }
    public delegate void CanFocusNodeEventHandler(object sender, CanFocusNodeEventArgs e);
    public class CheckNodeEventArgs : NodeEventArgs { public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node) { PrevState = prevState; State = state; } public CheckState PrevState { get; private set; } public CheckState State { get; set; } public bool CanCheck { get; set; } = true; }
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);
    public class BeforeExpandEventArgs : NodeEventArgs { public BeforeExpandEventArgs(TreeListNode node) : base(node) { } public bool CanExpand { get; set; } = true; }
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
    public class BeforeCollapseEventArgs : NodeEventArgs { public BeforeCollapseEventArgs(TreeListNode node) : base(node) { } public bool CanCollapse { get; set; } = true; }
    public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);
    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListColumn column, TreeListNode node, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);
    public class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListColumn column, TreeListNode node, RepositoryItem item) : base(node) { Column = column; RepositoryItem = item; }
        public TreeListColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, Graphics graphics, Rectangle bounds, string text) { Node = node; Column = column; Graphics = graphics; Bounds = bounds; CellText = text; }
        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public Graphics Graphics { get; private set; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get { return new DevExpress.Utils.Drawing.GraphicsCache(Graphics); } }
        public Rectangle Bounds { get; private set; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo EditViewInfo { get; set; }
        public string CellText { get; set; }
        public object CellValue { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool Handled { get; set; }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
    public class GetSelectImageEventArgs : NodeEventArgs { public GetSelectImageEventArgs(TreeListNode node, bool focused) : base(node) { FocusedNode = focused; } public bool FocusedNode { get; private set; } public int NodeImageIndex { get; set; } = -1; }
    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);
    public class GetStateImageEventArgs : NodeEventArgs { public GetStateImageEventArgs(TreeListNode node) : base(node) { } public int NodeImageIndex { get; set; } = -1; }
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
    public class TreeListMenuEventArgs : EventArgs
    {
        public TreeListMenuEventArgs(DevExpress.XtraTreeList.Menu.TreeListMenu menu, Point point, bool allow) { Menu = menu; Point = point; Allow = allow; }
        public DevExpress.XtraTreeList.Menu.TreeListMenu Menu { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
        public TreeListMenuType MenuType { get; set; } = TreeListMenuType.Node;
        public TreeListColumn Column { get; set; }
    }
    public delegate void TreeListMenuEventHandler(object sender, TreeListMenuEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DevExpress.XtraTreeList.Menu.TreeListMenu menu, TreeListHitInfo hitInfo, Point point) { Menu = menu; HitInfo = hitInfo; Point = point; }
        public DevExpress.XtraTreeList.Menu.TreeListMenu Menu { get; private set; }
        public TreeListHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; } = true;
        public TreeListMenuType MenuType { get; set; } = TreeListMenuType.Node;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class ValidateNodeEventArgs : NodeEventArgs { public ValidateNodeEventArgs(TreeListNode node) : base(node) { } public bool Valid { get; set; } = true; public string ErrorText { get; set; } }
    public delegate void ValidateNodeEventHandler(object sender, ValidateNodeEventArgs e);
    public class FilterNodeEventArgs : NodeEventArgs { public FilterNodeEventArgs(TreeListNode node) : base(node) { } public bool Handled { get; set; } }
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);
    public class ColumnChangedEventArgs : EventArgs { public ColumnChangedEventArgs(TreeListColumn column) { Column = column; } public TreeListColumn Column { get; private set; } }
    public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);
    public class ColumnWidthChangedEventArgs : ColumnChangedEventArgs { public ColumnWidthChangedEventArgs(TreeListColumn column) : base(column) { } }
    public delegate void ColumnWidthChangedEventHandler(object sender, ColumnWidthChangedEventArgs e);
    public class CustomColumnDisplayTextEventArgs : NodeEventArgs
    {
        public CustomColumnDisplayTextEventArgs(TreeListNode node, TreeListColumn column, object value, string text) : base(node) { Column = column; Value = value; DisplayText = text; }
        public TreeListColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public class CompareNodeValuesEventArgs : EventArgs { public TreeListNode Node1 { get; set; } public TreeListNode Node2 { get; set; } public TreeListColumn Column { get; set; } public int Result { get; set; } }
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);
    public class VirtualTreeGetChildNodesInfo : EventArgs { public object Node { get; set; } public IList Children { get; set; } }
    public delegate void VirtualTreeGetChildNodesEventHandler(object sender, VirtualTreeGetChildNodesInfo e);

    /// <summary>Walks every node of a tree and runs an operation on it.</summary>
    public class TreeListNodesIterator
    {
        readonly TreeList tree;
        public TreeListNodesIterator(TreeList tree) { this.tree = tree; }
        public void DoOperation(TreeListOperation operation) { DoOperation(tree.Nodes, operation); }
        public void DoOperation(TreeListNodes nodes, TreeListOperation operation)
        {
            foreach (TreeListNode n in nodes.Cast<TreeListNode>().ToList())
            {
                if (!operation.CanContinueIteration(n)) return;
                operation.Execute(n);
                if (operation.NeedsVisitChildren(n)) DoOperation(n.Nodes, operation);
            }
            operation.FinalizeOperation();
        }
        public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes) { foreach (TreeListNode n in nodes) operation.Execute(n); }
        public void DoVisibleNodesOperation(TreeListOperation operation) { foreach (var n in tree.AllNodes().Where(x => x.IsVisibleInTree())) operation.Execute(n); }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);
        public virtual bool NeedsVisitChildren(TreeListNode node) { return true; }
        public virtual bool CanContinueIteration(TreeListNode node) { return true; }
        public virtual void FinalizeOperation() { }
        public virtual bool NeedsFullIteration { get { return true; } }
    }
    public class TreeListOperationAccumulateNodes : TreeListOperation
    {
        public List<TreeListNode> Nodes { get; } = new List<TreeListNode>();
        public override void Execute(TreeListNode node) { Nodes.Add(node); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    using DevExpress.XtraTreeList;
    /// <summary>A node of a TreeList: its values (by column), children, check and expand state.</summary>
    public class TreeListNode
    {
        readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();
        bool expanded, isChecked, visible = true;
        CheckState checkState;
        public TreeListNode(int id, TreeListNodes owner) { Id = id; Owner = owner; Nodes = new TreeListNodes(null, this); }
        public int Id { get; private set; }
        public TreeListNodes Owner { get; internal set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListNode ParentNode { get { return Owner?.ParentNode; } }
        public TreeList TreeList { get { for (var o = Owner; o != null; o = o.ParentNode?.Owner) if (o.TreeList != null) return o.TreeList; return null; } }
        public object Tag { get; set; }
        public object DataRow { get; internal set; }
        public object Data { get; set; }
        internal TreeNode View { get; set; }
        public int Level { get { int l = 0; for (var p = ParentNode; p != null; p = p.ParentNode) l++; return l; } }
        public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public bool HasAsParent(TreeListNode node) { for (var p = ParentNode; p != null; p = p.ParentNode) if (p == node) return true; return false; }
        public TreeListNode FirstNode { get { return Nodes.FirstNode; } }
        public TreeListNode LastNode { get { return Nodes.LastNode; } }
        public TreeListNode NextNode { get { var i = Index; return Owner != null && i + 1 < Owner.Count ? Owner[i + 1] : null; } }
        public TreeListNode PrevNode { get { var i = Index; return Owner != null && i > 0 ? Owner[i - 1] : null; } }
        public TreeListNode RootNode { get { var n = this; while (n.ParentNode != null) n = n.ParentNode; return n; } }
        public bool Expanded { get { return expanded; } set { expanded = value; TreeList?.UpdateExpand(this); } }
        internal void SetExpandedCore(bool v) { expanded = v; }
        public bool Checked { get { return isChecked; } set { isChecked = value; checkState = value ? CheckState.Checked : CheckState.Unchecked; TreeList?.UpdateCheck(this); } }
        public CheckState CheckState { get { return checkState; } set { checkState = value; isChecked = value == CheckState.Checked; TreeList?.UpdateCheck(this); } }
        internal void SetCheckedCore(bool v) { isChecked = v; checkState = v ? CheckState.Checked : CheckState.Unchecked; }
        public bool Selected { get { return TreeList != null && TreeList.Selection.Contains(this); } set { if (value) TreeList?.Selection.Add(this); else TreeList?.Selection.Remove(this); } }
        public bool Focused { get { return TreeList != null && TreeList.FocusedNode == this; } }
        public bool Visible { get { return visible; } set { visible = value; TreeList?.NodeChanged(); } }
        public int ImageIndex { get; set; } = -1;
        public int SelectImageIndex { get; set; } = -1;
        public int StateImageIndex { get; set; } = -1;
        public bool IsVisibleInTree() { for (var p = ParentNode; p != null; p = p.ParentNode) if (!p.expanded || !p.visible) return false; return visible; }
        public object this[object columnIdOrField] { get { return columnIdOrField is TreeListColumn c ? GetValue(c) : columnIdOrField is int i ? GetValue(i) : GetValue(Convert.ToString(columnIdOrField)); } set { if (columnIdOrField is TreeListColumn c) SetValue(c, value); else SetValue(Convert.ToString(columnIdOrField), value); } }
        public object GetValue(TreeListColumn column)
        {
            if (column == null) return null;
            if (values.TryGetValue(column, out var v)) return v;
            if (DataRow != null && !string.IsNullOrEmpty(column.FieldName)) return FieldValue(column.FieldName);
            return null;
        }
        object FieldValue(string fieldName)
        {
            var p = TypeDescriptor.GetProperties(DataRow).Find(fieldName, true);
            return p?.GetValue(DataRow);
        }
        public object GetValue(int columnIndex) { var t = TreeList; return t == null || columnIndex < 0 || columnIndex >= t.Columns.Count ? null : GetValue(t.Columns[columnIndex]); }
        public object GetValue(string fieldName)
        {
            var c = TreeList?.Columns.ColumnByFieldName(fieldName);
            if (c != null) return GetValue(c);
            return DataRow == null ? null : FieldValue(fieldName);
        }
        public string GetDisplayText(TreeListColumn column)
        {
            var v = GetValue(column);
            return column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(v) : column.Format.GetDisplayText(v);
        }
        public string GetDisplayText(string fieldName) { var c = TreeList?.Columns.ColumnByFieldName(fieldName); return c == null ? Convert.ToString(GetValue(fieldName)) : GetDisplayText(c); }
        public string GetDisplayText(int columnIndex) { var t = TreeList; return t == null || columnIndex >= t.Columns.Count ? string.Empty : GetDisplayText(t.Columns[columnIndex]); }
        internal void SetValueCore(TreeListColumn column, object value) { values[column] = value; }
        public void SetValue(TreeListColumn column, object value)
        {
            if (column == null) return;
            if (DataRow != null && !string.IsNullOrEmpty(column.FieldName))
            {
                var p = TypeDescriptor.GetProperties(DataRow).Find(column.FieldName, true);
                if (p != null && !p.IsReadOnly) { p.SetValue(DataRow, value); values.Remove(column); }
                else values[column] = value;
            }
            else values[column] = value;
            TreeList?.UpdateNode(this);
            TreeList?.RaiseCellValueChanged(this, column, value);
        }
        public void SetValue(string fieldName, object value) { var c = TreeList?.Columns.ColumnByFieldName(fieldName); if (c != null) SetValue(c, value); }
        public void SetValue(int columnIndex, object value) { var t = TreeList; if (t != null && columnIndex >= 0 && columnIndex < t.Columns.Count) SetValue(t.Columns[columnIndex], value); }
        public void ExpandAll() { Expanded = true; foreach (TreeListNode n in Nodes) n.ExpandAll(); }
        public void CollapseAll() { Expanded = false; foreach (TreeListNode n in Nodes) n.CollapseAll(); }
        public void Remove() { Owner?.Remove(this); TreeList?.NodeChanged(); }
        public void UncheckAll() { Checked = false; foreach (TreeListNode n in Nodes) n.UncheckAll(); }
        public void CheckAll() { Checked = true; foreach (TreeListNode n in Nodes) n.CheckAll(); }
    }
    public class TreeListVirtualNode : TreeListNode { public TreeListVirtualNode(int id, TreeListNodes owner) : base(id, owner) { } }
    /// <summary>The child nodes of a tree or node.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>, IEnumerable
    {
        readonly List<TreeListNode> nodes = new List<TreeListNode>();
        public TreeListNodes(TreeList treeList) : this(treeList, null) { }
        internal TreeListNodes(TreeList treeList, TreeListNode parent) { TreeList = treeList; ParentNode = parent; }
        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return nodes.Count; } }
        public TreeListNode this[int index] { get { return nodes[index]; } }
        public TreeListNode FirstNode { get { return nodes.FirstOrDefault(); } }
        public TreeListNode LastNode { get { return nodes.LastOrDefault(); } }
        public bool HasChildren { get { return nodes.Count > 0; } }
        internal void AddCore(TreeListNode n) { n.Owner = this; nodes.Add(n); }
        TreeList Tree { get { return TreeList ?? ParentNode?.TreeList; } }
        public TreeListNode Add(object nodeData) { var t = Tree; return t == null ? null : t.AppendNode(nodeData, ParentNode); }
        public TreeListNode Add(params object[] nodeData) { var t = Tree; return t == null ? null : t.AppendNode(nodeData, ParentNode); }
        public void Add(TreeListNode node) { node.Owner?.nodes.Remove(node); AddCore(node); Tree?.NodeChanged(); }
        public void Remove(TreeListNode node) { node.Owner?.nodes.Remove(node); }
        public void Clear() { nodes.Clear(); }
        public int IndexOf(TreeListNode node) { return nodes.IndexOf(node); }
        public bool Contains(TreeListNode node) { return nodes.Contains(node); }
        public TreeListNode GetNodeByID(int id) { return Descendants().FirstOrDefault(n => n.Id == id); }
        internal IEnumerable<TreeListNode> Descendants() { foreach (var n in nodes.ToList()) { yield return n; foreach (var c in n.Nodes.Descendants()) yield return c; } }
        public IEnumerator<TreeListNode> GetEnumerator() { return nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return nodes.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public enum FixedStyle { None, Left, Right }
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public DefaultBoolean Printable { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
    }
    public class TreeListOptionsColumnFilter { public bool AllowFilter { get; set; } = true; public bool AllowAutoFilter { get; set; } = true; }
    /// <summary>A column of a TreeList: the field it shows.</summary>
    public class TreeListColumn
    {
        bool visible;
        int visibleIndex = -1;
        public TreeList TreeList { get; internal set; }
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get; set; }
        public string CustomizationCaption { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;
        public int ImageIndex { get; set; } = -1;
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } set { } }
        public bool Visible { get { return visible; } set { visible = value; if (value && visibleIndex < 0) visibleIndex = TreeList == null ? 0 : TreeList.Columns.Cast<TreeListColumn>().Count(c => c.visible && c != this); if (!value) visibleIndex = -1; TreeList?.NodeChanged(); } }
        public int VisibleIndex { get { return visible ? visibleIndex : -1; } set { visibleIndex = value; visible = value >= 0; TreeList?.NodeChanged(); } }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        public SortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
        public FixedStyle Fixed { get; set; }
        public DevExpress.Data.SummaryItemType RowFooterSummary { get; set; }
        public string ToolTip { get; set; }
        public Type ColumnType { get; set; } = typeof(object);
        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        public string GetTextCaption() { return GetCaption(); }
        public void BestFit() { }
        public override string ToString() { return GetCaption(); }
    }
    public class TreeListColumnCollection : CollectionBase, IEnumerable<TreeListColumn>
    {
        readonly TreeList tree;
        public TreeListColumnCollection(TreeList tree) { this.tree = tree; }
        public TreeListColumn this[int index] { get { return (TreeListColumn)List[index]; } }
        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }
        public TreeListColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); }
        public TreeListColumn ColumnByName(string name) { return this.FirstOrDefault(c => c.Name == name); }
        public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; }
        public int Add(TreeListColumn c) { return List.Add(c); }
        public TreeListColumn AddField(string fieldName) { var c = Add(); c.FieldName = fieldName; return c; }
        public TreeListColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public void AddRange(TreeListColumn[] cs) { foreach (var c in cs) Add(c); }
        public void Remove(TreeListColumn c) { List.Remove(c); }
        public int IndexOf(TreeListColumn c) { return List.IndexOf(c); }
        public bool Contains(TreeListColumn c) { return List.Contains(c); }
        protected override void OnInsertComplete(int index, object value) { ((TreeListColumn)value).TreeList = tree; }
        IEnumerator<TreeListColumn> IEnumerable<TreeListColumn>.GetEnumerator() { return InnerList.Cast<TreeListColumn>().GetEnumerator(); }
    }
}


namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListMenu : DevExpress.Utils.Menu.DXPopupMenu
    {
        public TreeListMenu(TreeList treeList) { TreeList = treeList; }
        public TreeList TreeList { get; private set; }
        public TreeListMenuType MenuType { get; set; } = TreeListMenuType.Node;
    }
    public class TreeListNodeMenu : TreeListMenu { public TreeListNodeMenu(TreeList treeList) : base(treeList) { } }
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    public class StyleFormatCondition
    {
        public StyleFormatCondition() { }
        public StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum condition, TreeListColumn column, object tag, object val1) { Condition = condition; Column = column; Tag = tag; Value1 = val1; }
        public DevExpress.XtraGrid.FormatConditionEnum Condition { get; set; }
        public TreeListColumn Column { get; set; }
        public object Tag { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public string Expression { get; set; }
        public bool ApplyToRow { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewInfo
    {
        public TreeListViewInfo(TreeList treeList) { TreeList = treeList; }
        public TreeList TreeList { get; private set; }
        public Rectangle Bounds { get { return TreeList.ClientRectangle; } }
        /// <summary>The shown rows, by node.</summary>
        public RowsInfo RowsInfo { get { return new RowsInfo(); } }
    }
    public class RowsInfo
    {
        public RowInfo this[DevExpress.XtraTreeList.Nodes.TreeListNode node] { get { return node == null ? null : new RowInfo(node); } }
    }
    /// <summary>A shown row: its cells, by column.</summary>
    public class RowInfo
    {
        public RowInfo(DevExpress.XtraTreeList.Nodes.TreeListNode node) { Node = node; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; private set; }
        public CellInfo this[DevExpress.XtraTreeList.Columns.TreeListColumn column] { get { return column == null ? null : new CellInfo(Node, column); } }
    }
    /// <summary>A shown cell: the view info of the editor (the column's ColumnEdit) that paints its value.</summary>
    public class CellInfo
    {
        public CellInfo(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            Column = column;
            object value = node.GetValue(column);
            var check = column.ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
            if (check != null)
                EditorViewInfo = new DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo(check) { EditValue = value, CheckState = value is bool && (bool)value ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked };
            else
                EditorViewInfo = new DevExpress.XtraEditors.ViewInfo.TextEditViewInfo(column.ColumnEdit) { EditValue = value, DisplayText = value == null ? string.Empty : value.ToString() };
        }
        public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; private set; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo EditorViewInfo { get; private set; }
    }
}
namespace DevExpress.XtraTreeList.Registrator { internal class TreeListRegistratorNamespace { } }
namespace DevExpress.XtraTreeList.Helpers { internal class TreeListHelpersNamespace { } }
