/*
 * Property-page panel that lists the serial records of an INVENTRY or STATION in a grid with a
 * toolbar, and is visible only when that object is serialized. PrebindControls adds a Transactions
 * button and hooks the grid's add, read-only-column and editor events. The button opens the
 * selected serial's property page by key and, once that form exists, switches it to the page
 * holding a transaction list grid. When the "RequireRenameConfirmation" setting is on and the user
 * may update serials, SerialID can be typed only on rows that are still new.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.BOL;
using Csla.Core;


using System.Drawing;
using ValviVik.CribMaster.UI.Properties;
using Dispatcher = ValviVik.CribMaster.UI.Commands.Dispatcher;
using WxUser = ValviVik.CribMaster.BOL.WxUser;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// Control to manage serialized items.
    /// This may be linked to a INVENTRY model or 
    /// a STATION model.
    /// </summary>
    public class SerializedItemsControl : DelayedBindingControl, IReadOnlyControl
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private GridWithToolbar gridWithToolbar1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        #endregion Fields

        #region Constructors

        public SerializedItemsControl()
        {
            InitializeComponent();
        } // ctor

        #endregion Constructors


        /// <summary>
        /// Stays null until PrebindControls creates it; UpdateBindingSource sets its Enabled state
        /// without a null check.
        /// </summary>
        private BarLargeButtonItem _transHistoryButton;

        private void barItemTransactions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing when no row is focused or the current row is not an ItemSerial.
            if (gridWithToolbar1.LazyChildrenGridControl.GridBindingSource.Current is ItemSerial currentItemSerial)
            {
                var args = new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), currentItemSerial.SerialID);
                // The handler is attached only for this one dispatch and removed in finally, even
                // if the command throws, so forms opened later are not redirected to their
                // transaction page.
                args.FormCreated += ItemSerial_FormCreated;
                try
                {
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                                              args);
                }
                finally
                {
                    args.FormCreated -= ItemSerial_FormCreated;
                }
            }
        }

        void ItemSerial_FormCreated(object sender, ObjectEventArgs<Form> args)
        {
            // Only the form's first child control is checked; if it is not a PropertyPageControl,
            // the form stays on its default page.
            if (args.EventObject.Controls[0] is Controls.PropertyPageControl showTransactionPage)
            {
                // Matches any grid whose list property ends in "TransactionList", rather than one
                // exact property name.
                Control c = showTransactionPage.Find(x => x is GridWithToolbar control && control.ListProperty.EndsWith("TransactionList"));
                if (c != null)
                {
                    showTransactionPage.SelectPageWithControl(c);
                }
            }
        }

        public override bool VisibilityRule(object currentDataObject)
        {
            bool result = false;
            // Any other object, including null, leaves the result false and hides the control.
            if (currentDataObject is INVENTRY inventry)
            {
                result = inventry.IsSerialized;
            }
            else if (currentDataObject is STATION station)
            {
                result = station.IsSerialized;
            }

            return result;
        }

        protected override void PrebindControls()
        {
            _transHistoryButton = gridWithToolbar1.AddToolBarLargeButtonItem("Transactions", Resources.invoice_zoom_24, true);

            _transHistoryButton.ItemClick += barItemTransactions_ItemClick;
            _transHistoryButton.Hint = "Transactions";

            gridWithToolbar1.OnAddCommand += GridWithToolbar1_OnAddCommand;
            gridWithToolbar1.GridControl.MainGridView.OnSetReadOnlyColumns += MainGridView_OnSetReadOnlyColumns;
            gridWithToolbar1.GridControl.MainGridView.ShowingEditor += MainGridView_ShowingEditor;
        }

        private void MainGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            WxGridView grid = sender as WxGridView;

            // The setting defaults to true when absent. If it is off or the user lacks update
            // permission, this handler blocks nothing.
            if (GlobalSettingsCache.Get("Advanced", "RequireRenameConfirmation", true)
                && SecurityMgrProxy.HasObjectPermission(typeof(ItemSerial), Csla.WORMapper.Util.PermissionType.Update)
                && grid.FocusedColumn.FieldName == "SerialID")
            {
                ItemSerial currentSerial = grid.GetRow(grid.FocusedRowHandle) as ItemSerial;
                // Existing serials, and a focused row that is not an ItemSerial, get their
                // SerialID editor cancelled; only an unsaved row may have its ID typed.
                e.Cancel = currentSerial == null || !currentSerial.IsNew;
            }
        }


        private void GridWithToolbar1_OnAddCommand(object sender, EditCommandEventArgs args)
        {
            // The row is added in place first; then SerialID is unlocked so the new row's ID can
            // be entered, while MainGridView_ShowingEditor still limits that to new rows.
            PropertyPageHelper.GridWithToolBar_InPlaceAdd(sender, args);
            if (GlobalSettingsCache.Get("Advanced", "RequireRenameConfirmation", true) && SecurityMgrProxy.HasObjectPermission(typeof(ItemSerial), Csla.WORMapper.Util.PermissionType.Update))
            {
                var col = gridWithToolbar1.GridControl.MainGridView.Columns.ColumnByFieldName("SerialID");
                if (col != null)
                {
                    col.OptionsColumn.AllowEdit = true;
                }
            }
        }

        private void MainGridView_OnSetReadOnlyColumns(object sender, WxGridView.WxGridViewEventArgs e)
        {
            // For an INVENTRY or STATION parent, ItemNumber is locked and SerialID is opened for
            // editing; the editor check above narrows SerialID further.
            if (gridWithToolbar1.CurrentObject is INVENTRY || gridWithToolbar1.CurrentObject is STATION)
            {
                var col = gridWithToolbar1.GridControl.MainGridView.Columns.ColumnByFieldName("ItemNumber");
                if (col != null)
                {
                    col.OptionsColumn.ReadOnly = true;
                }
                col = gridWithToolbar1.GridControl.MainGridView.Columns.ColumnByFieldName("SerialID");
                if (col != null)
                {
                    col.OptionsColumn.ReadOnly = false;
                    col.OptionsColumn.AllowEdit = true;
                }

            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            // Runs only for an INVENTRY; with a STATION the button keeps whatever Enabled state it
            // already had.
            if (src.Current is INVENTRY current)
            {
                // The prefix comes from whether the item is an inspected tool gauge that has a
                // gauge record of inspected type; ":Transaction History" is appended to form the
                // category checked for the current user.
                string transHistSecurityCategory =
                    InventryGauge.GetPermissionCategory(current.IsItemType(ItemTypes.InspectedToolGauge)
                                                        && current.InventoryGauge != null &&
                                                        current.InventoryGauge.IsInspectedToolGaugeType) +
                    ":Transaction History";
                _transHistoryButton.Enabled = WxUser.SecurityManager.Global.CurrentUserHasAccessTo(transHistSecurityCategory);
            }
        }

        private void SerializedItemsControl_Load(object sender, EventArgs e)
        {
            if (gridWithToolbar1 != null)
            {
                // Puts focus on the grid when the control loads.
                gridWithToolbar1.Select();
            }
        }

        #region IReadOnlyControl Members

        /// <summary>
        /// Empty body, so read-only requests do not change this grid.
        /// </summary>
        public void SetReadOnly(bool bReadOnly)
        {
        } // SetReadOnly

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases designer-held components only on an explicit dispose, not from a finalizer.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            gridWithToolbar1 = new ValviVik.CribMaster.UI.Controls.GridWithToolbar();
            mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).BeginInit();
            mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            SuspendLayout();
            // 
            // mainLayoutControl
            // 
            mainLayoutControl.Controls.Add(gridWithToolbar1);
            mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            mainLayoutControl.Margin = new System.Windows.Forms.Padding(4);
            mainLayoutControl.Name = "mainLayoutControl";
            mainLayoutControl.Root = mainLayoutControlGroup;
            mainLayoutControl.Size = new System.Drawing.Size(340, 286);
            mainLayoutControl.TabIndex = 0;
            mainLayoutControl.Text = "layoutControl1";
            // 
            // gridWithToolbar1
            // 
            gridWithToolbar1.AllowAdd = true;
            gridWithToolbar1.AllowDelete = true;
            gridWithToolbar1.AllowEdit = true;
            gridWithToolbar1.DeleteCommand = "DeleteChildObjectCommand";
            gridWithToolbar1.EditCommand = "PropertyPage";
            gridWithToolbar1.EditOnDoubleClick = true;
            gridWithToolbar1.ListProperty = "SerialIDCollection";
            gridWithToolbar1.Location = new System.Drawing.Point(7, 7);
            gridWithToolbar1.Margin = new System.Windows.Forms.Padding(5);
            gridWithToolbar1.MainLayoutControl = null;
            gridWithToolbar1.Name = "gridWithToolbar1";
            gridWithToolbar1.Size = new System.Drawing.Size(327, 273);
            gridWithToolbar1.TabIndex = 4;
            gridWithToolbar1.VisibilityIndex = 0;
            // 
            // mainLayoutControlGroup
            // 
            mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1 });
            mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            mainLayoutControlGroup.Size = new System.Drawing.Size(340, 286);
            mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = gridWithToolbar1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(338, 284);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // SerializedItemsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainLayoutControl);
            Margin = new System.Windows.Forms.Padding(5);
            Name = "SerializedItemsControl";
            Size = new System.Drawing.Size(340, 286);
            Load += SerializedItemsControl_Load;
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).EndInit();
            mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ResumeLayout(false);
        }
        #endregion

    }

} // ValviVik.CribMaster.UI.PropertyPage.InventoryControls
