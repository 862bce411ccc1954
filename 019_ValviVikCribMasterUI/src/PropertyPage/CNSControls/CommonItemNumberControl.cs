/*
 * A Windows Forms control for the common numbering system that pairs a tree of class definitions
 * with two grids. The tree holds major classes, with minor classes as their children. One grid
 * shows the attribute definitions of the active class. The other grid shows either inventory items
 * or common item numbers, depending on the view type. PrebindControls reads the persisted view and
 * search modes, loads the classes, builds the item view and hooks the events. Focusing a tree node
 * then goes through SetCurrentClass, which reloads the attributes and, under the class filter, the
 * item grid. The item grid gets its rows from a generator delegate set in SetItemView, so mode
 * changes apply on the next reload. _focusedControl, set by the Enter handlers, decides which list
 * the delete and properties commands act on. A ClassDef update through the data portal flags the
 * class list for a reload the next time the control is entered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Columns;

using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.UI.Controls.CNSControls;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.CNSControls
{
    public partial class CommonItemNumberControl : DelayedBindingControl
    {
        private enum viewType
        {
            VT_ALL = 0,
            VT_ASSIGNED = 1,
            VT_UNASSIGNED = 2,
            VT_NUMBER = 3
        };

        private enum searchMode
        {
            SM_ALL = 0,
            SM_BYCLASS = 1
        }

        private enum viewSource
        {
            INVENTRY = 0,
            CommonItem = 1
        };

        private DevExpress.Utils.AppearanceObject _readOnlyCellAppearance;
        /// <summary>
        /// Created lazily from wxGridView1 and cached. LookAndFeel_StyleChanged clears the field,
        /// so the next read rebuilds it for the new skin.
        /// </summary>
        public DevExpress.Utils.AppearanceObject ReadOnlyCellAppearance
        {
            get
            {
                if (_readOnlyCellAppearance == null)
                {
                    _readOnlyCellAppearance = WxGridView.CreateReadOnlyCellAppearance(wxGridView1);
                }
                return _readOnlyCellAppearance;
            }
            internal set
            {
                _readOnlyCellAppearance = value;
            }
        }

        /// <summary>
        /// Values held in _nViewType. barLargeButtonItem5_ItemClick cycles them by incrementing, so
        /// the numeric order 0 to 3 is the cycling order.
        /// </summary>
        const int VT_ALL = 0;
        const int VT_ASSIGNED = 1;
        const int VT_UNASSIGNED = 2;
        const int VT_NUMBERS = 3;

        /// <summary>
        /// Values held in _nSearchMode. EnableButtons tests _nSearchMode &gt; 0 to press the filter
        /// button, so SM_BYCLASS must stay non-zero.
        /// </summary>
        const int SM_ALL = 0;
        const int SM_BYCLASS = 1;

        #region member variables
        /// <summary>
        /// One of the VT_ constants, persisted under Options/CNSViewMode. It picks the item grid's
        /// entity type and, through GetItemListFilter, its assigned or unassigned filter.
        /// </summary>
        private int _nViewType;
        /// <summary>
        /// One of the SM_ constants, persisted under Options/CNSSearchMode. PrebindControls and the
        /// two filter methods set _filterByClass alongside it.
        /// </summary>
        private int _nSearchMode;
        private DevExpress.Utils.AppearanceObject _boldAppearance;
        /// <summary>
        /// Indexed by tree node Id, which the class selection properties treat as the node's
        /// position in this list.
        /// </summary>
        private IList<ClassDef> _classList;
        /// <summary>
        /// Attributes of the class last passed to SetCurrentClass. The AddingNew handler reads it
        /// to compute the next attribute sequence.
        /// </summary>
        private IList<AttributeDef> _attributeList;
        /// <summary>
        /// Set by the data portal handler and consumed once in OnEnter.
        /// </summary>
        private bool _resetOnEnter;
        /// <summary>
        /// Whichever of treeList1, wxGrid1 or wxGrid2 last received focus; null until one of them
        /// does.
        /// </summary>
        private Control _focusedControl;
        bool _filterByClass;
        /// <summary>
        /// Entity type of the last plain SetItemView call, reused when the finder applies a filter.
        /// </summary>
        Type _viewObjectType;
        /// <summary>
        /// Single updater window; its FormClosed handler resets this field to null.
        /// </summary>
        private CNSUpdateItemControl _updaterControl;
        #endregion

        public CommonItemNumberControl()
        {
            InitializeComponent();
        }

        #region Class Selection
        /// <summary>
        /// The class that attributes and new rows belong to. A focused child node gives its own
        /// class, and a focused top-level node gives its first child. A top-level node with no
        /// children, or no focus, gives null. For example, focusing a major class with minors A and
        /// B yields A.
        /// </summary>
        private ClassDef ActiveMinorClass
        {
            get
            {
                TreeListNode node = treeList1.FocusedNode;
                if (node != null)
                {
                    if (node.ParentNode != null)
                        return _classList[node.Id];
                    if (node.FirstNode != null)
                        return _classList[node.FirstNode.Id];
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// The focused node's class, major or minor, with no substitution of a child.
        /// </summary>
        private ClassDef CurrentClass
        {
            get
            {
                TreeListNode node = treeList1.FocusedNode;
                if (node != null)
                    return _classList[node.Id];
                return null;
            }
        }
        #endregion

        #region Disposal
        protected override void UnbindControls()
        {
            // HasCINumber is added to the columns by hand in SetItemView, so it is taken off again
            // before the base unbinding runs.
            this.wxGridView2.Columns.Remove(HasCINumber);
            base.UnbindControls();
        }
        #endregion

        #region Initialization
        /// <summary>
        /// The order matters here. The modes must be read before SetViewState, because that call
        /// picks the entity type from _nViewType, and the data generator reads the filter modes.
        /// </summary>
        protected override void PrebindControls()
        {
            if (this.DesignMode)
                return;

            // initialize treelist based on defaults

            // column profiles
            TreeListManager.RegisterTreeList(this.treeList1, "CNS_ClassView");
            // Keeps the class name column from being hidden; see treeList1_ColumnChanged.
            this.treeList1.ColumnChanged += treeList1_ColumnChanged;

            // get view
            _nViewType = LocalSettingsCache.Get("Options", "CNSViewMode", 0);
            _nSearchMode = LocalSettingsCache.Get("Options", "CNSSearchMode", 0);
            _filterByClass = (_nSearchMode == SM_BYCLASS);

            // Subscribes to a static event; OnHandleDestroyed removes the handler again.
            DataPortal.DataPortalInvokeComplete += DataPortal_DataPortalInvokeComplete;

            // Items for the lookup editor column, loaded once here.
            this.repositoryItemLookUpEdit1.DataSource =
                (ItemTypeList.GetList());

            // load data into our tree and grid views
            LoadClassList();
            SetViewState();

            EditManager.Register(this.treeList1, this.classDefBindingSource);
            EditManager.Register(this.wxGrid1);
            // SetViewState has already registered wxGrid2 in SetItemView's finally block, so it is
            // registered again only if that did not happen.
            if (!EditManager.IsRegistered(this.wxGrid2))
                EditManager.Register(this.wxGrid2);

            treeList1.ExpandAll();
            this.EnableButtons();
            // Editing starts off until the bGridEditMode toggle turns it on; SetSecurityStates may
            // then disable that toggle.
            this.EnableGridEditing(false);
            this.SetSecurityStates();

            attributeDefBindingSource.AddingNew += attributeDefBindingSource_AddingNew;
            commonItemBindingSource.AddingNew += commonItemBindingSource_AddingNew;

            // A copy of the row appearance with a bold font, combined into cells by
            // treeList1_NodeCellStyle.
            _boldAppearance = new DevExpress.Utils.AppearanceObject(treeList1.Appearance.Row);
            _boldAppearance.Font = new Font(_boldAppearance.Font, FontStyle.Bold);

            treeList1.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(treeList1_NodeCellStyle);
            // Forces the tree to build its nodes so that Nodes.FirstNode exists for the focus
            // assignment below.
            this.treeList1.ForceInitialize();

            treeList1.FocusedNode = treeList1.Nodes.FirstNode;
            // Subscribed after the initial focus is set, so that assignment does not fire the
            // handler; the explicit SetCurrentClass call below covers it.
            treeList1.FocusedNodeChanged += treeList1_FocusedNodeChanged;

            this.LookAndFeel.StyleChanged += new EventHandler(LookAndFeel_StyleChanged);

            SetCurrentClass(ActiveMinorClass);
        }

        void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            this._readOnlyCellAppearance = null;
        }

        void treeList1_ColumnChanged(object sender, DevExpress.XtraTreeList.ColumnChangedEventArgs e)
        {
            // If the user hides the name column, it is put back at index 0 with the width it had,
            // so the tree always shows the class names.
            if (e.Column == treeListColumn1)
            {
                int width = treeListColumn1.Width;
                if (treeListColumn1.Visible == false)
                {
                    treeListColumn1.VisibleIndex = 0;
                    treeListColumn1.Width = width;
                }
            }
        }

        /// <summary>
        /// Gives a new common item row the ClassNo of the active minor class. With no such class,
        /// NewObject is left unset and the binding source creates the row itself.
        /// </summary>
        void commonItemBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            var parent = ActiveMinorClass;
            if (parent != null && parent.IsMinorClass)
            {
                var newItem = WORMapperBusinessBase<CommonItem>.Create();
                newItem.ClassNo = parent.ClassNo;
                e.NewObject = newItem;
            }
        }

        void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            SetCurrentClass(ActiveMinorClass);
        }

        /// <summary>
        /// Bold marks the class the rest of the control works with. That is the focused node, the
        /// first child of a focused major node (matching ActiveMinorClass), and the parent of a
        /// focused minor node. For example, with minor B focused under major M, both B and M are
        /// bold.
        /// </summary>
        void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Column == treeListColumn1)
            {
                if (e.Node == treeList1.FocusedNode)
                {
                    e.Appearance.Combine(_boldAppearance);
                }
                else if (e.Node.ParentNode != null)
                {
                    if (e.Node.ParentNode.Focused && e.Node.ParentNode.FirstNode == e.Node)
                    {
                        e.Appearance.Combine(_boldAppearance);
                    }
                }
                else if (e.Node.ParentNode == null)
                {
                    // top-level node
                    if (e.Node.Focused)
                    {
                        e.Appearance.Combine(_boldAppearance);
                    }
                    else if (treeList1.FocusedNode != null && treeList1.FocusedNode.ParentNode == e.Node)
                    {
                        e.Appearance.Combine(_boldAppearance);
                    }
                }
            }
            // While the tree is not editable, unselected nodes get the read-only appearance.
            // EnableGridEditing invalidates the tree so this is repainted when the mode changes.
            if (treeList1.OptionsBehavior.Editable == false)
            {
                if (treeList1.Selection.Contains(e.Node) == false)
                {
                    e.Appearance.Combine(this.ReadOnlyCellAppearance);
                }
            }
        }

        /// <summary>
        /// Gives a new attribute row the active minor class and the next sequence number after the
        /// largest in _attributeList.
        /// </summary>
        void attributeDefBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            var parent = ActiveMinorClass;

            if (parent != null && parent.IsMinorClass)
            {
                var newItem = WORMapperBusinessBase<AttributeDef>.Create();
                newItem.AttributeClassNo = parent.ClassNo;
                // A null sequence counts as 0, and an empty list yields 0 through DefaultIfEmpty.
                // Sequences 1, 2 and 5 give 6, and no attributes gives 1. The sum is an int, so a
                // maximum of 255 gives 256, which the unchecked byte cast turns into 0.
                newItem.AttributeSequence = (byte)(_attributeList.Select(x => x.AttributeSequence.GetValueOrDefault(0x00)).DefaultIfEmpty().Max() + 1);
                e.NewObject = newItem;
            }
        }
        #endregion

        #region View Control, Search Modes and Attribute manipulation

        /// <summary>
        /// VT_NUMBERS shows common item numbers; each other view type shows inventory items.
        /// </summary>
        private void SetViewState()
        {
            if (_nViewType == VT_NUMBERS)
            {
                SetItemView(typeof(CommonItem));
            }
            else
            {
                SetItemView(typeof(INVENTRY));
            }
        }

        /// <summary>
        /// Grid edit mode is only switched off when the user can create none of the three types.
        /// Each view is then made read-only by its own create permission. The class add buttons
        /// depend on the create permission for ClassDef.
        /// </summary>
        private void SetSecurityStates()
        {
            if (SecurityMgrProxy.HasObjectPermission(typeof(AttributeDef), PermissionType.Create) == false &&
                SecurityMgrProxy.HasObjectPermission(typeof(ClassDef), PermissionType.Create) == false &&
                SecurityMgrProxy.HasObjectPermission(typeof(CommonItem), PermissionType.Create) == false)
            {
                this.bGridEditMode.Enabled = false;
            }
            // Each view's read-only state follows its own create permission. For the item grid,
            // SetItemView sets this per entity type.
            if (SecurityMgrProxy.HasObjectPermission(typeof(AttributeDef), PermissionType.Create) == false)
                this.wxGridView1.OptionsBehavior.ReadOnly = true;

            if (SecurityMgrProxy.HasObjectPermission(typeof(ClassDef), PermissionType.Create) == false)
                this.treeList1.OptionsBehavior.Editable = false;

            if (SecurityMgrProxy.HasObjectPermission(typeof(ClassDef), PermissionType.Create) == false)
            {
                this.barItemAddMajor.Enabled =
                this.barItemAddMinor.Enabled = false;
            }

            // also disable the 'update multiple' button if the user doesn't have permissions
            if (SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo("Common Numbering System:Update Multiple Numbers") == false)
                this.barUpdateMultipleItems.Enabled = false;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            // The event is static, so the handler must be removed here or the event would keep
            // this control reachable after its handle is gone.
            DataPortal.DataPortalInvokeComplete -= new Action<DataPortalEventArgs>(DataPortal_DataPortalInvokeComplete);
        }

        #endregion

        #region Class Property Button
        /// <summary>
        /// When a handler is attached, the properties button and the double-click handlers hand it
        /// the sender instead of opening a property page themselves.
        /// </summary>
        public event Action<object> PropertiesButtonClicked;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BarLargeButtonItem PropertyButton
        {
            get
            {
                return this.barItemProperties;
            }
        }

        private void barItemProperties_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowProperties();
        }

        /// <summary>
        /// Without a PropertiesButtonClicked handler, it opens a property page. The page shows the
        /// tree's current ClassDef when the tree has focus, and otherwise the selected row of the
        /// focused grid.
        /// </summary>
        private void ShowProperties()
        {
            if (PropertiesButtonClicked != null)
            {
                PropertiesButtonClicked(this);
                return;
            }
            object objectForm = null;
            if (_focusedControl == this.treeList1)
            {
                objectForm = this.classDefBindingSource.Current;
            }
            else
            {
                objectForm = ((WxGrid)_focusedControl).MainGridView.GetSelectedObject();
            }
            Dispatcher.ExecuteCommand("PropertyPage", this, objectForm);
        }
        #endregion

        #region Major and Minor Class Command Buttons
        private void barItemAddMajor_ItemClick(object sender, ItemClickEventArgs e)
        {
            Dispatcher.ExecuteCommand("NewObject:ClassDef", this);
        }

        private void barItemAddMinor_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The new class is not saved here; it is handed to the property page as a new object
            // with only its parent set.
            if (CurrentClass != null)
            {
                var newMinorClass = WORMapperBusinessBase<ClassDef>.Create();
                // ParentClassNo of null or 0 marks a major class. For example, with minor 12 under
                // major 3 focused, the new class gets parent 3; with major 3 focused, it also gets
                // parent 3.
                if (CurrentClass.ParentClassNo.GetValueOrDefault() != 0)
                {
                    // a minor class is active, so the new class shares its parent
                    newMinorClass.ParentClassNo = CurrentClass.ParentClassNo;
                }
                else
                {
                    newMinorClass.ParentClassNo = CurrentClass.ClassNo;
                }
                Dispatcher.ExecuteCommand("PropertyPage", this, newMinorClass);
            }
        }

        #endregion

        #region LoadingRoutines
        
        /// <summary>
        /// Any ClassDef update through the data portal, from any form, marks the class list for a
        /// reload when this control is next entered.
        /// </summary>
        void DataPortal_DataPortalInvokeComplete(DataPortalEventArgs obj)
        {
            if (obj.Operation == DataPortalOperations.Update)
            {
                if (obj.ObjectType == typeof(ClassDef))
                    _resetOnEnter = true;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            // The reload is deferred until the control is entered, rather than done inside the
            // data portal callback.
            base.OnEnter(e);

            if (_resetOnEnter)
            {
                _resetOnEnter = false;
                Reset();
            }
        }

        private void Reset()
        {
            // Rebinds the tree to a freshly loaded list and expands every node again, as
            // PrebindControls does.
            LoadClassList();
            treeList1.ExpandAll();
        }

        private void LoadClassList()
        {
            // An empty filter loads every class. The list order defines the indexes that the class
            // selection properties read by node Id.
            _classList = WORMapperBusinessBase<ClassDef>.GetEditableRootList(String.Empty);
            this.classDefBindingSource.DataSource = _classList;
        }

        private void classDefBindingSource_CurrentChanged(object sender, EventArgs e)
        { }

        /// <summary>
        /// Receives ActiveMinorClass, so a focused major class shows its first minor's attributes.
        /// A null class disables the attribute grid and hides the item grid's new row.
        /// </summary>
        private void SetCurrentClass(ClassDef current)
        {
            if (current != null)
            {
                this.wxGrid1.Enabled = true;
                // Attributes of this class only, ordered by AttributeSequence, with ClassNo
                // filling the {0} placeholder.
                _attributeList = WORMapperBusinessBase<AttributeDef>.GetEditableRootList("ATTRIBUTECLASSNO={0}", "AttributeSequence", current.ClassNo);
                this.attributeDefBindingSource.DataSource = _attributeList;
                // The binding source is attached to the grid once; later calls only swap its data
                // source.
                if (this.wxGrid1.DataSource == null)
                    this.wxGrid1.DataSource = attributeDefBindingSource;
                // GetItemListFilter reads the tree's current class, so a class change must reload
                // the items when the class filter is on.
                if (_filterByClass)
                    this.wxGridView2.ReloadDataSource();
                ShowNewItemRow(this.wxGrid2.MainGridView, true);
            }
            else
            {
                this.wxGrid1.Enabled = false;
                ShowNewItemRow(this.wxGrid2.MainGridView, false);
                return;
            }
        }

        #endregion

        #region Events
        public event EventHandler ControlRefocused;
        public event EventHandler ViewChanged;
        private void RaiseViewChanged()
        {
            if (this.ViewChanged != null)
                ViewChanged(this, EventArgs.Empty);
        }
        #endregion

        #region GenericControlHandlers

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control FocusedGrid
        {
            get
            {
                return _focusedControl;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeList ClassTree
        {
            get
            {
                return this.treeList1;
            }
        }

        private void treeList1_Enter(object sender, EventArgs e)
        {
            FocusedControl(this.treeList1);
        }

        private void wxGrid1_Enter(object sender, EventArgs e)
        {
            FocusedControl(this.wxGrid1);
            SetAttributeButtons(true);
        }

        private void wxGrid2_Enter(object sender, EventArgs e)
        {
            FocusedControl(this.wxGrid2);
        }

        /// <summary>
        /// ControlRefocused fires only when focus moves to a different control, not on re-entry
        /// into the same one.
        /// </summary>
        private void FocusedControl(Control control)
        {
            if (_focusedControl == control)
                return;
            _focusedControl = control;
            if (this.ControlRefocused != null)
                ControlRefocused(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns the binding source behind the focused control, or null when none of the three
        /// has had focus.
        /// </summary>
        public BindingSource GetFocusedBindingSource()
        {
            BindingSource bs = null;
            if (_focusedControl == treeList1)
                bs = classDefBindingSource;
            else if (_focusedControl == wxGrid1)
                bs = attributeDefBindingSource;
            else if (_focusedControl == wxGrid2)
                bs = wxGrid2.BindingSource;
            return bs;
        }

        private void treeList1_DoubleClick(object sender, EventArgs e)
        {
            if (PropertiesButtonClicked != null)
                PropertiesButtonClicked(this.treeList1);
        }

        private void wxGrid1_DoubleClick(object sender, EventArgs e)
        {
            if (PropertiesButtonClicked != null)
                PropertiesButtonClicked(this.wxGrid1);
        }

        private void wxGrid2_DoubleClick(object sender, EventArgs e)
        {
            if (PropertiesButtonClicked != null)
                PropertiesButtonClicked(this.wxGrid2);
        }

        /// <summary>
        /// When the grid resets its columns, the current view is rebuilt, which also re-adds
        /// HasCINumber for inventory.
        /// </summary>
        private void wxGridView2_ResetColumns(object sender, EventArgs e)
        {
            SetViewState();
        }

        #endregion

        #region Contols
        /// <summary>
        /// With the tree focused, the current ClassDef is deleted. Otherwise the focused grid's
        /// selected row is passed on only when its exact runtime type is AttributeDef or
        /// CommonItem, so inventory rows and subclasses are ignored.
        /// </summary>
        private void barItemDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_focusedControl == treeList1)
            {
                var objectToDelete = this.classDefBindingSource.Current as ClassDef;
                Dispatcher.ExecuteCommand("DeleteObjectRecord", this, objectToDelete);
            }
            else
            {
                object selObject = null;
                selObject = ((WxGrid)_focusedControl).MainGridView.GetSelectedObject();
                if (selObject == null)
                    return;
                if (selObject.GetType() == typeof(AttributeDef))
                {
                    var objectToDelete = (AttributeDef)selObject;
                    Dispatcher.ExecuteCommand("DeleteObjectRecord", this, selObject);
                }
                if (selObject.GetType() == typeof(CommonItem))
                {
                    var objectToDelete = (CommonItem)selObject;
                    Dispatcher.ExecuteCommand("DeleteObjectRecord", this, selObject);
                }
            }
        }
        #endregion

        #region Search

        /// <summary>
        /// Creates a new inventory item with a fresh common item attached. A minor class supplies
        /// its ClassNo and a major class sets 0. With no focused class, ClassNo keeps whatever
        /// Create gave it.
        /// </summary>
        private void barLargeButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Get the currently selected class from the class tree

            var newItem = WORMapperBusinessBase<INVENTRY>.Create();
            var cin = WORMapperBusinessBase<CommonItem>.Create();
            newItem.CommonItemObject = cin;

            var cls = this.CurrentClass;

            if (cls != null)
            {
                if (cls.IsMinorClass)
                {
                    cin.ClassNo = cls.ClassNo;
                }
                else /* is major class */
                {
                    cin.ClassNo = 0;
                }
            }

            Dispatcher.ExecuteCommand("PropertyPage", this, newItem);
        }

        /// <summary>
        /// With a class focused, a prefilled common item goes to the property page. Without one,
        /// the generic new object command is used instead.
        /// </summary>
        private void barLargeButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            var cls = this.CurrentClass;
            if (cls != null)
            {
                var cin = WORMapperBusinessBase<CommonItem>.Create();
                if (cls.IsMinorClass)
                {
                    cin.ClassNo = cls.ClassNo;
                }
                else /* is major class */
                {
                    cin.ClassNo = 0;
                }

                Dispatcher.ExecuteCommand("PropertyPage", this, cin);
            }
            else
            {
                Dispatcher.ExecuteCommand("NewObject:CommonItem", this);
            }
        }

        private void barLargeButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_filterByClass)
                EnableClassFilter();
            else
                DisableClassFilter();
        }

        private void EnableClassFilter()
        {
            // The mode is applied and the grid reloaded before persisting, so a failed settings
            // write is swallowed without undoing the filter.
            _nSearchMode = SM_BYCLASS;
            _filterByClass = true;
            this.wxGridView2.ReloadDataSource();
            try
            {
                LocalSettingsCache.Write("Options", "CNSSearchMode", _nSearchMode);
            }
            catch { }
        }

        private void DisableClassFilter()
        {
            _nSearchMode = SM_ALL;
            _filterByClass = false;
            this.wxGridView2.ReloadDataSource();
            try
            {
                LocalSettingsCache.Write("Options", "CNSSearchMode", _nSearchMode);
            }
            catch { }
        }

        /// <summary>
        /// Steps the view 0, 1, 2, 3 and back to 0. ViewChanged is raised before the grid is
        /// rebuilt. The all and unassigned views reset the search mode to SM_ALL, while the
        /// assigned and numbers views keep it.
        /// </summary>
        private void barLargeButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_nViewType == VT_NUMBERS)
                _nViewType = VT_ALL;
            else
                _nViewType++;

            RaiseViewChanged();

            switch (_nViewType)
            {
                //Show All
                case VT_ALL:
                    _nViewType = VT_ALL;
                    _nSearchMode = SM_ALL;
                    this.SetItemView(typeof(INVENTRY));
                    this.EnableButtons();
                    break;

                // Only Assigned
                case VT_ASSIGNED:
                    _nViewType = VT_ASSIGNED;
                    this.SetItemView(typeof(INVENTRY));
                    this.EnableButtons();
                    break;

                // Only Unassigned
                case VT_UNASSIGNED:
                    _nViewType = VT_UNASSIGNED;
                    _nSearchMode = SM_ALL;
                    this.SetItemView(typeof(INVENTRY));
                    this.EnableButtons();
                    break;

                // All Common Item Numbers
                case VT_NUMBERS:
                    _nViewType = VT_NUMBERS;
                    this.SetItemView(typeof(CommonItem));
                    this.EnableButtons();
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Derives the button states from wxGrid2.EntityType and the modes, so it must run after
        /// SetItemView. It also persists the view mode, outside any try block.
        /// </summary>
        private void EnableButtons()
        {
            if (this.wxGrid2.EntityType == typeof(CommonItem))
                this.barNewCommonItem.Enabled = true;
            else
                this.barNewCommonItem.Enabled = false;

            // disable 'new item' button when we are in CommonItem mode.
            if (this.wxGrid2.EntityType == typeof(CommonItem))
                this.barNewItemNumber.Enabled = false;
            else
                this.barNewItemNumber.Enabled = Dispatcher.IsEnabled("NewObject:INVENTRY", this);

            // enable/disable the classFilter button based on the current viewtype
            if (_nViewType == VT_ALL || _nViewType == VT_UNASSIGNED)
                this.barFilterByClass.Enabled = false;
            else
            {
                this.barFilterByClass.Enabled = true;
                this.barFilterByClass.Down = (_nSearchMode > 0);
            }

            this.barButtonAllItems.Down = (_nViewType == VT_ALL) ? true : false;
            this.barButtonAssignedItems.Down = (_nViewType == VT_ASSIGNED) ? true : false;
            this.barButtonCommonItemOnly.Down = (_nViewType == VT_NUMBERS) ? true : false;
            this.barButtonUnassigned.Down = (_nViewType == VT_UNASSIGNED) ? true : false;

            if (this.wxGrid2.EntityType == typeof(CommonItem))
                this.barFindCommonItem.Enabled = true;
            else
                this.barFindCommonItem.Enabled = false;

            SetAttributeButtons(false);


            // save settings
            LocalSettingsCache.Write("Options", "CNSViewMode", _nViewType);
        }

        /// <summary>
        /// The class filter takes precedence, so while filtering by class the assigned and
        /// unassigned conditions are not added. For example, with major 5 current you get "ClassNo
        /// IN (SELECT ClassNo FROM CLASSDEF WHERE ParentClassNo=5)", and with minor 12 current you
        /// get "ClassNo=12". With no current class, or in the all and numbers views, the builder
        /// stays empty.
        /// </summary>
        private SQLFilterBuilder GetItemListFilter()
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();

            if (_nSearchMode == SM_BYCLASS)
            {
                // add classNo filter
                var current = classDefBindingSource.Current as ClassDef;
                // Uses the tree's current row itself, not ActiveMinorClass, so a major class
                // covers all of its minors.
                if (current != null)
                {
                    if (current.ParentClassNo.GetValueOrDefault() == 0)
                    {
                        // its a major class
                        filter.AppendFormat("ClassNo IN (SELECT ClassNo FROM CLASSDEF WHERE ParentClassNo={0})", current.ClassNo);
                    }
                    else
                    {
                        // its a minor class
                        filter.AppendFormat("ClassNo={0}", current.ClassNo);
                    }
                }
            }
            else if (_nViewType == VT_ASSIGNED)
            {
                // add filter to show only _assigned items
                filter = (SQLFilterBuilder)"CINo <> 0";
            }
            else if (_nViewType == VT_UNASSIGNED)
            {
                // add filter to show only _unassigned items
                filter = (SQLFilterBuilder)"CINo IS NULL OR CINo = 0";
            }

            return filter;
        }

        bool _SearchFilterEnabled;
        /// <summary>
        /// Tracks whether a finder filter is driving the item grid; the setter mirrors the state on
        /// the find button.
        /// </summary>
        private bool SearchFilterEnabled
        {
            get
            {
                return _SearchFilterEnabled;
            }
            set
            {
                _SearchFilterEnabled = value;
                _filterEnabled(value);
            }
        }

        void _filterEnabled(bool state)
        {
            this.barFindCommonItem.Down = state;
        }

        private event PropertyChangedEventHandler _SearchFilterChanged;

        private FindCNSControl _findCNS;

        /// <summary>
        /// Records the type for later finder filters. The generator calls GetItemListFilter each
        /// time it runs, so the current modes are read at load time.
        /// </summary>
        private void SetItemView(Type listObjectType)
        {
            _viewObjectType = listObjectType;
            SetItemView(listObjectType, new DataGeneratorHandler(() => { return GetItemViewList(listObjectType); }));
        }

        /// <summary>
        /// Points wxGrid2 at a new generator and entity type. The grid is unregistered from
        /// EditManager while it changes, and the finally block re-registers it even if a step
        /// throws.
        /// </summary>
        private void SetItemView(Type listObjectType, DataGeneratorHandler handler)
        {
            try
            {
                EditManager.Unregister(wxGrid2, true);

                wxGrid2.DataGenerator = handler;
                wxGrid2.EntityType = listObjectType;


                if (listObjectType == typeof(INVENTRY))
                {
                    // The profile key must be set before GridViewManager.SetColumns, which lays
                    // out the columns for it.
                    this.wxGridView2.ColumnProfileKey = "CNS-INVENTRY";
                    wxGrid2.BindingSource = this.iNVENTRYBindingSource;
                }
                else if (listObjectType == typeof(CommonItem))
                {
                    this.wxGridView2.ColumnProfileKey = "CNS-COMMONITEM";
                    wxGrid2.BindingSource = this.commonItemBindingSource;
                }
                GridViewManager.SetColumns(this.wxGridView2);

                wxGridView2.ResetDefaultColumns();

                wxGridView2.ReloadDataSource();

                if (listObjectType.Name == "INVENTRY")
                {
                    // ColumnByName guards against adding the same column twice on repeated calls.
                    if (wxGridView2.Columns.ColumnByName("HasCINumber") == null)
                        this.wxGridView2.Columns.Add(this.HasCINumber);
                    this.wxGridView2.Columns.ColumnByName("HasCINumber").Width = 20;
                    this.wxGridView2.Columns.ColumnByName("HasCINumber").OptionsColumn.FixedWidth = true;
                    this.wxGridView2.Columns.ColumnByName("HasCINumber").OptionsColumn.AllowSize = false;
                }

                if (SecurityMgrProxy.HasObjectPermission(listObjectType, PermissionType.Create) == true)
                {
                    this.wxGridView2.OptionsBehavior.ReadOnly = false;
                }
                else
                {
                    this.wxGridView2.OptionsBehavior.ReadOnly = true;
                }
                // Handlers are removed before any are added, so repeated calls never stack
                // subscriptions. They are added back only for inventory.
                this.wxGridView2.ShowingEditor -= this.wxGridView2.HandleShowingEditorForReadOnlyCells;
                this.wxGridView2.RowCellReadOnly -= this.wxGridView2_RowCellReadOnly;
                if (listObjectType == typeof(INVENTRY))
                {
                    this.wxGridView2.ShowingEditor += this.wxGridView2.HandleShowingEditorForReadOnlyCells;
                    this.wxGridView2.RowCellReadOnly += wxGridView2_RowCellReadOnly;
                }
            }
            finally
            {
                EditManager.Register(wxGrid2);
            }
        }

        /// <summary>
        /// Makes ItemNumber, Description1 and Description2 read-only on inventory rows whose
        /// matching Link flag is true, with a null flag counted as false. Other columns and
        /// non-inventory rows are left as they were.
        /// </summary>
        void wxGridView2_RowCellReadOnly(object sender, WxGridView.RowCellReadOnlyEventArgs args2)
        {
            if (!(this.wxGrid2.MainGridView.GetRow(args2.RowHandle) is INVENTRY))
                return;

            INVENTRY iNVENTRY = (INVENTRY)this.wxGrid2.MainGridView.GetRow(args2.RowHandle);

            if (iNVENTRY == null)
                return;

            if (args2.Column.FieldName == "ItemNumber")
            {
                bool bLinked = iNVENTRY.LinkCINumber == null ? false : (bool)iNVENTRY.LinkCINumber;

                if (bLinked == false)
                {
                    args2.ReadOnly = false;
                }
                else
                {
                    args2.ReadOnly = true;
                }

            }
            if (args2.Column.FieldName == "Description1")
            {
                bool bLinked = iNVENTRY.LinkCIDescription1 == null ? false : (bool)iNVENTRY.LinkCIDescription1;

                if (bLinked == false)
                {
                    args2.ReadOnly = false;
                }
                else
                {
                    args2.ReadOnly = true;
                }

            }
            if (args2.Column.FieldName == "Description2")
            {
                bool bLinked = iNVENTRY.LinkCIDescription2 == null ? false : (bool)iNVENTRY.LinkCIDescription2;

                if (bLinked == false)
                {
                    args2.ReadOnly = false;
                }
                else
                {
                    args2.ReadOnly = true;
                }

            }

        }
        private IList GetItemViewList(Type listObjectType)
        {
            SQLFilterBuilder whereClause = GetItemListFilter();
            
            return GetItemViewList(listObjectType, whereClause);
        }

        /// <summary>
        /// Loads a paged list when the factory recommends server mode for this filter and its
        /// parameters, and a full list otherwise; both use no sort.
        /// </summary>
        private static IList GetItemViewList(Type listObjectType, SQLFilterBuilder whereClause)
        {
            IList filteredList;
            if (ObjectListFactory.ServerModeRecommended(listObjectType, whereClause.GetFilterString(), ObjectListFactory.ServerModeThreshold, whereClause.Parameters))
                filteredList = ObjectListFactory.GetPagedEditableRootList(listObjectType, whereClause.GetFilterString(), string.Empty, whereClause.Parameters);
            else
                filteredList = ObjectListFactory.GetEditableRootList(listObjectType, whereClause.GetFilterString(), string.Empty, whereClause.Parameters);
            return filteredList;
        }

        /// <summary>
        /// Each view button sets the modes and rebuilds the view, then updates the buttons, which
        /// read the new entity type, then notifies listeners.
        /// </summary>
        private void barButtonAllItems_ItemClick(object sender, ItemClickEventArgs e)
        {
            _nViewType = VT_ALL;
            _nSearchMode = SM_ALL;
            SetItemView(typeof(INVENTRY));
            EnableButtons();
            RaiseViewChanged();
        }

        private void barButtonAssignedItems_ItemClick(object sender, ItemClickEventArgs e)
        {
            _nViewType = VT_ASSIGNED;
            SetItemView(typeof(INVENTRY));
            EnableButtons();
            RaiseViewChanged();
        }

        private void barButtonCommonItemOnly_ItemClick(object sender, ItemClickEventArgs e)
        {
            _nViewType = VT_NUMBERS;
            SetItemView(typeof(CommonItem));
            EnableButtons();
            RaiseViewChanged();
        }

        private void barButtonUnassigned_ItemClick(object sender, ItemClickEventArgs e)
        {
            _nViewType = VT_UNASSIGNED;
            _nSearchMode = SM_ALL;
            SetItemView(typeof(INVENTRY));
            EnableButtons();
            RaiseViewChanged();
        }

        private void barFindCommonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The button's pressed state is reset here; the SearchFilterEnabled setter presses it
            // again only when a finder filter is applied.
            this.barFindCommonItem.Down = false;
            if (SearchFilterEnabled)
            {
                // Clearing a search always returns to the unfiltered common item view.
                SetItemView(typeof(CommonItem));
                SearchFilterEnabled = false;
            }
            else
            {
                var commonItemRecord = this.commonItemBindingSource.Current as CommonItem;

                // keep only one instance of the finder window
                if (_findCNS == null)
                {
                    _findCNS = new FindCNSControl();
                    // Closing the finder unsubscribes it and clears the field, so the next click
                    // creates a new one.
                    _findCNS.FormClosed += (s, args) =>
                    {
                        _findCNS.FilterChanged -= _findCNS_FilterChanged;
                        _findCNS = null;
                    };
                    _findCNS.FilterChanged += _findCNS_FilterChanged;
                }

                // update search pane control
                _findCNS.SetBindingSources(this.CurrentClass);
                if (!_findCNS.Visible)
                    _findCNS.Show(this);
            }
        }

        /// <summary>
        /// Replaces the generator with one that uses only the finder's filter, ignoring the view
        /// and class filters. _viewObjectType is left as it was, so a later search keeps the same
        /// type.
        /// </summary>
        void _findCNS_FilterChanged(object sender, FindCNSControl.FilterChangedEventArgs args)
        {
            SetItemView(_viewObjectType, new DataGeneratorHandler(() => { return GetItemViewList(_viewObjectType, args.Filter); }));
            this.SearchFilterEnabled = true;
        }

        private void barUpdateMultipleItems_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this._updaterControl == null)
            {
                this._updaterControl = new CNSUpdateItemControl();
                this._updaterControl.FormClosed += (s, args) =>
                {
                    this._updaterControl = null;
                };
            }

           
            // Refreshed with the focused class on every click, whether the window is new or
            // already open.
            this._updaterControl.SetBindingSources(this.CurrentClass);

            if (!this._updaterControl.Visible)
                this._updaterControl.Show();
            else
                this._updaterControl.Focus();
        }

        #endregion

        #region Custom Search

        private void barLargeButtonItem2_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            Dispatcher.ExecuteCommand("CribMasterHelp", this);
        }

        private void barLargeButtonItem3_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            // Acts on the focused grid; with the tree focused, nothing happens.
            if (this.FocusedGrid == wxGrid1)
                this.wxGrid1.MainGridView.ShowFilterEditor(this.wxGrid1.MainGridView.FocusedColumn);
            if (this.FocusedGrid == wxGrid2)
                this.wxGrid2.MainGridView.ShowFilterEditor(this.wxGrid2.MainGridView.FocusedColumn);
        }

        private void barLargeButtonItem4_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            if (this.FocusedGrid == wxGrid1)
                this.wxGrid1.MainGridView.ClearSearch();
            if (this.FocusedGrid == wxGrid2)
                this.wxGrid2.MainGridView.ClearSearch();
        }

        /// <summary>
        /// Switches editing on both grids, using the entity type that matches the view type for the
        /// item grid. The tree becomes editable only when ClassDef create permission is also
        /// granted, and is then invalidated so the read-only cell appearance repaints.
        /// </summary>
        private void EnableGridEditing(bool bEnable)
        {
            this.wxGridView1.EnableGridEditing(bEnable, typeof(AttributeDef));
            if (_nViewType == VT_NUMBERS)
            {
                this.wxGridView2.EnableGridEditing(bEnable, typeof(CommonItem));
            }
            else
            {
                this.wxGridView2.EnableGridEditing(bEnable, typeof(INVENTRY));
            }
            this.treeList1.OptionsBehavior.Editable = bEnable && SecurityMgrProxy.HasObjectPermission(typeof(ClassDef), PermissionType.Create);
            this.repositoryItemLookUpEdit1.Buttons[0].Visible = bEnable;
            this.treeList1.Invalidate();
        }

        private void bGridEditMode_DownChanged(object sender, ItemClickEventArgs e)
        {
            this.EnableGridEditing(this.bGridEditMode.Down);
        }

        /// <summary>
        /// The new item row appears at the bottom only when the view is editable and bShow is true;
        /// otherwise it is hidden.
        /// </summary>
        private static void ShowNewItemRow(WxGridView view, bool bShow)
        {
            if (view.OptionsBehavior.Editable == true && (bool)bShow)
                view.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            else
                view.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
        }
        #endregion
    }
}
