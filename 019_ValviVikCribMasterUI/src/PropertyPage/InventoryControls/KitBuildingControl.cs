/*
 * Shows the components of a kit inventory item in a lazily loaded grid, with a toolbar to add,
 * remove, reorder, assemble, print and lock them. When the host supplies a binding source,
 * UpdateBindingSource stores the current INVENTRY and ApplyPermissions sets the toolbar's enabled
 * state from user rights and the kit lock flag. Toolbar handlers act either on that stored item or
 * on the grid's current KIT row, mostly by dispatching named commands. Reordering changes sequence
 * values through ResequenceHelper and then re-sorts the grid by KitSequence. The lock button flips
 * the item's LockKitBOM flag and reruns ApplyPermissions, so button states follow the new flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

using Csla;
using Csla.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.PropertyPage.CommonControls;
using ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    public partial class KitBuildingControl : ValviVik.CribMaster.UI.Controls.DelayedBindingControl
    {
        /// <summary>
        /// The bound object cast to INVENTRY. It is null before UpdateBindingSource runs, or when
        /// the current object is of another type; the remove and lock handlers check for null
        /// before using it.
        /// </summary>
        private INVENTRY _currentItem;
        private STATION _assemblyStation;
        private DevExpress.XtraEditors.XtraForm itemSerialForm;
        /// <summary>
        /// Created by CreateNewItemSerialControl from _currentItem. DataNavigator_ButtonClick later
        /// saves it or cancels it.
        /// </summary>
        private ItemSerial newItemSerial;

        public KitBuildingControl()
        {
            InitializeComponent();

            // Names the list on the bound object that the grid shows. The move and remove handlers
            // edit _currentItem.KitDetails, which is that same list.
            this.lazyChildrenGridControl1.ListProperty = "KitDetails";
            this.lazyChildrenGridControl1.GridControl.MainGridView.StartSorting += MainGridView_StartSorting;
            // Double-clicking a row opens the same page as the Properties button.
            this.lazyChildrenGridControl1.GridControl.MainGridView.DoubleClick += MainGridView_DoubleClick;
        }

        private void MainGridView_DoubleClick(object sender, EventArgs e)
        {
            ShowCurrentKitItemProperties();
        }

        private void MainGridView_StartSorting(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs whenever the host binds or rebinds the page. Rights and lock state are therefore
        /// re-evaluated for each new current item.
        /// </summary>
        protected override void UpdateBindingSource(System.Windows.Forms.BindingSource src)
        {
            _currentItem = src.Current as INVENTRY;
            ApplyPermissions();
        }

        private void SortGridBySequence()
        {
            // The grid does not reorder by itself when KitSequence values change, so the move
            // handlers call this to show the new order.
            this.lazyChildrenGridControl1.GridControl.MainGridView.SortByField("KitSequence", ColumnSortOrder.Ascending);
        }

        /// <summary>
        /// The tab is visible only when the base rule passes and the object is an INVENTRY of kit
        /// type. A null object or any other type hides it.
        /// </summary>
        public override bool VisibilityRule(object currentDataObject)
        {
            INVENTRY currentItem = currentDataObject as INVENTRY;
            return base.VisibilityRule(currentDataObject) &&
                   currentItem != null &&
                   currentItem.IsItemType(ItemTypes.Kit);
        }

        #region EXTENDED DATA
        void extendedDataButton_Click(object sender, EventArgs e)
        {
            object obj = lazyChildrenGridControl1.GridControl.DataSource;
        }

        /// <summary>
        /// On EndEdit, ApplyEdit runs before Save, because CSLA will not save an object whose edit
        /// is still open. On CancelEdit, the edit is reverted and the reference is dropped before
        /// the form closes.
        /// </summary>
        private void DataNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == NavigatorButtonType.EndEdit)
            {
                this.newItemSerial.ApplyEdit();
                this.newItemSerial.Save();
                this.itemSerialForm.Close();
            }
            else if (e.Button.ButtonType == NavigatorButtonType.CancelEdit)
            {
                this.newItemSerial.CancelEdit();
                newItemSerial = null;
                this.itemSerialForm.Close();
            }
        }
        #endregion

        /// <summary>
        /// Rows whose KitEssence has an empty BinQuantities list are drawn in red text.
        /// CombineAppearance merges this with the row's existing style instead of replacing it.
        /// Rows of other types keep the default style.
        /// </summary>
        private void view2_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var row = (sender as GridView).GetRow(e.RowHandle) as KitManager.KitEssence;
            if (row != null)
            {
                if (row.BinQuantities.Count == 0)
                {
                    var appearanceObject = new AppearanceObject();
                    appearanceObject.ForeColor = System.Drawing.Color.Red;
                    e.CombineAppearance(appearanceObject);
                }
            }
        }

        /// <summary>
        /// Builds a four-tab page and binds all the tabs, through one BindingSource, to a new
        /// ItemSerial created from the current item. Every tab therefore edits the same object that
        /// newItemSerial holds.
        /// </summary>
        private PropertyPageControl CreateNewItemSerialControl()
        {
            var itemSerialControl = new PropertyPageControl();

            itemSerialControl.AddControlTabPage(new SerialInformation(), "Serial Information");
            itemSerialControl.AddControlTabPage(new LazyChildrenGridControl("Links"), "Links");
            itemSerialControl.AddControlTabPage(new SerialAdvanced(), "Advanced");
            itemSerialControl.AddControlTabPage(new AuditCntrl(), "Audit");
            
            this.newItemSerial = ItemSerial.CreateFromItem(_currentItem);
            var bindingSource = new BindingSource(this.newItemSerial, null);
            ControlFactory.SetBindingSource(itemSerialControl, bindingSource);

            return itemSerialControl;
        }

        private void barItemProperties_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowCurrentKitItemProperties();
        }

        /// <summary>
        /// Opens the component's inventory record, looked up by its ItemNumber. Nothing happens
        /// when no row is current or the row is not a KIT.
        /// </summary>
        private void ShowCurrentKitItemProperties()
        {            
            var kit = lazyChildrenGridControl1.CurrentListObject as KIT;
            if (kit != null)
            {
                Dispatcher.ExecuteCommand(
                                "PropertyPageByKey",
                                this,
                                new PropertyPageViewByKeyCommand.CommandArgs(
                                    typeof(INVENTRY),
                                    kit.ItemNumber));
            }
        }

        /// <summary>
        /// Unlike the Properties button, this opens the KIT detail row itself. The row is obtained
        /// through SaveIfNewAndGetCurrentListObject, as in the assemble and extended-data handlers.
        /// </summary>
        private void barItemComponentProperties_ItemClick(object sender, ItemClickEventArgs e)
        {
            var kitDetail = lazyChildrenGridControl1.SaveIfNewAndGetCurrentListObject() as KIT;

            if (kitDetail != null)
            {
                Dispatcher.ExecuteCommand(
                                "PropertyPage",
                                this,
                                kitDetail);
            }
        }

        private void barItemAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
            // AddItemToKit returns the new detail object, and focusing it moves the grid's
            // selection to the added row.
            lazyChildrenGridControl1.GridControl.MainGridView.SetFocusedObject(_currentItem.AddItemToKit(), true);
        }

        private void barItemAssemble_ItemClick(object sender, ItemClickEventArgs e)
        {
            var kitDetail = lazyChildrenGridControl1.SaveIfNewAndGetCurrentListObject() as KIT;

            if (kitDetail != null)
            {
                Dispatcher.ExecuteCommand(
                                "AssembleKit",
                                this,
                                kitDetail.KitNumber);
            }
        }

        private void barItemMoveDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            var currentKit = this.lazyChildrenGridControl1.CurrentListObject as KIT;

            if (currentKit != null)
            {
                // Moves the row one step within KitDetails, then re-sorts so the grid shows the
                // changed sequence.
                ResequenceHelper<KIT>.MoveDown(_currentItem.KitDetails, currentKit, 1);
                this.SortGridBySequence();
            }
        }

        private void barItemMoveUp_ItemClick(object sender, ItemClickEventArgs e)
        {
            var currentKit = this.lazyChildrenGridControl1.CurrentListObject as KIT;

            if (currentKit != null)
            {
                ResequenceHelper<KIT>.MoveUp(_currentItem.KitDetails, currentKit, 1);
                this.SortGridBySequence();
            }
        }

        private void barItemRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Focus();
            if (_currentItem != null && this.lazyChildrenGridControl1.CurrentListObject != null)
            {
                this.lazyChildrenGridControl1.GridBindingSource.RemoveCurrent();
                // Called on the owning item after the focused row has been removed through the
                // grid's binding source.
                _currentItem.FixKitSequence();
            }
        }

        private void barItemExtendedData_ItemClick(object sender, ItemClickEventArgs e)
        {
            var kitDetail = lazyChildrenGridControl1.SaveIfNewAndGetCurrentListObject() as KIT;
            if (kitDetail != null)
            {
                // Opens the KIT row by its Id. The FormCreated handler switches the new form to
                // the extended data tab. It is removed in finally, so args holds no handler
                // afterwards, even if the command throws.
                var args = new PropertyPageViewByKeyCommand.CommandArgs(typeof(KIT), kitDetail.Id);
                args.FormCreated += KitComponentProperties_FormCreated;
                try
                {
                    Dispatcher.ExecuteCommand(
                                    "PropertyPageByKey",
                                    this,
                                    args);
                }
                finally
                {
                    args.FormCreated -= KitComponentProperties_FormCreated;
                }
                
            }
        }

        private void KitComponentProperties_FormCreated(object sender, ObjectEventArgs<Form> args)
        {
            PropertyPageControl.SelectPageWithControlType(args.EventObject, typeof(KitExtendedDataControl));
        }


        private void barItemPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Prints for the whole current kit item, not for the selected row.
            Dispatcher.ExecuteCommand("PrintKitSetupReport", this, this._currentItem);

        }

        private void barItemAddMultiple_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Focus();
            // Modal lookup attached to the current item. Items are added only when the dialog
            // returns OK; closing it any other way adds nothing.
            var kitLookupForm = new KitItemLookupForm();
            kitLookupForm.StartPosition = FormStartPosition.CenterParent;
            kitLookupForm.Attach(_currentItem);
            if (kitLookupForm.ShowDialog(this) == DialogResult.OK)
            {
                kitLookupForm.AddKitItems();
            }
        }

        /// <summary>
        /// Rights set the base state of each button. If the AllowLockKitBOM option is on and the
        /// item is locked, add, add multiple, remove, grid editing and both move buttons are turned
        /// off whatever the user's rights; Assemble still depends on rights alone. For example, a
        /// user with every right who opens a locked kit gets only Assemble and the lock button. If
        /// the option is off, the lock button is hidden and the move buttons keep their current
        /// state.
        /// </summary>
        void ApplyPermissions()
        {
            barItemAdd.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Kit:Add Kit Item");
            barItemAddMultiple.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Kit:Add Kit Item");
            barItemRemove.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Kit:Delete Kit Item");
            barItemAssemble.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Kit:Assemble Kit");
            this.lazyChildrenGridControl1.ReadOnly = !SecurityManager.Global.CurrentUserHasAccessTo("Kit:Edit Kit");

            // The option reads as false when it has no stored value.
            if (GlobalSettingsCache.Get("Options", "AllowLockKitBOM", false) == true)
            {
                // Without this right the lock button is disabled, so the user can neither lock nor
                // unlock the kit.
                barLockKitBOM.Enabled = SecurityManager.Global.CurrentUserHasAccessTo("Kit:Lock/Unlock KitBOM");
                barItemMoveUp.Enabled = true;
                barItemMoveDown.Enabled = true;
                if (_currentItem != null)
                {
                    if (_currentItem.LockKitBOM == true)
                    {
                        barItemAdd.Enabled = false;
                        barItemAddMultiple.Enabled = false;
                        barItemRemove.Enabled = false;
                        this.lazyChildrenGridControl1.ReadOnly = true;
                        barItemMoveUp.Enabled = false;
                        barItemMoveDown.Enabled = false;
                    }
                }
                RefreshLockDownState();
            }
            else
            {
                barLockKitBOM.Visibility = BarItemVisibility.Never;
            }
        }

        void RefreshLockDownState()
        {
            // Resets to the unlocked look first, so a null item or an unlocked item both show
            // "Unlocked".
            barLockKitBOM.Down = false;
            barLockKitBOM.Caption = "Unlocked";
            if (_currentItem != null)
            {
                if (_currentItem.LockKitBOM == true)
                {
                    barLockKitBOM.Down = true;
                    barLockKitBOM.Caption = "Locked";
                }
            }
        }

        /// <summary>
        /// The != true test treats every value other than true as unlocked, so the first click
        /// locks the kit. ApplyPermissions then refreshes the buttons, the grid's read-only state
        /// and the lock caption.
        /// </summary>
        private void barLockKitBOM_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_currentItem != null)
            {
                if (_currentItem.LockKitBOM != true)
                {
                    _currentItem.LockKitBOM = true;
                }
                else
                {
                    _currentItem.LockKitBOM = false;
                }
                ApplyPermissions();
            }
        }
    }
}
