/*
 * Hosts the controls for copying blanket PO items from one supplier and blanket PO to another,
 * bound to a single CopyBlanketPo manager object. PrebindControls creates the manager, seeds it
 * from a parent CopyBlanketPoForm, subscribes to its PropertyChanged and fills the checkable item
 * grid. Check changes in the grid are mirrored into the manager's SelectedBlanketPoItems, and a
 * supplier change clears the matching PO number and reloads that PO lookup. OK commits pending
 * edits, validates, saves and closes the parent form. GetTargetBlanketPO then reads the saved
 * result.
 */
using Csla.Core;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static ValviVik.CribMaster.UI.Util.GridCheckMarksSelection;

namespace ValviVik.CribMaster.UI.Controls
{
   public class CopyBlanketPoCtrl : DelayedBindingControl
   {
      #region Private Fields

      /// <summary>
      /// Stays null until PrebindControls runs outside design mode. It is replaced by the object
      /// that Save returns when OK succeeds.
      /// </summary>
      private CopyBlanketPo _copyBlanketPoMgr;
      private System.ComponentModel.IContainer components;
      private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
      private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
      private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
      private PopupGridEdit toSupplierPopupGridEdit;
      private DevExpress.XtraEditors.CheckEdit isNewBlanketPoCheckEdit;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
      private DevExpress.XtraEditors.CheckEdit copyMatchingDatesCheckEdit;
      private DevExpress.XtraEditors.DateEdit fromExpirationDateDateEdit;
      private PopupGridEdit fromSupplierPopupGridEdit;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
      private System.Windows.Forms.BindingSource copyBlanketPoBindingSource;
      private DevExpress.XtraEditors.CheckEdit newAsPrimaryCheckEdit;
      private PopupGridEdit toBlanketPoNumberPopupGridEdit;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
      private PopupGridEdit fromBlanketPoNumberPopupGridEdit;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
      private DevExpress.XtraEditors.TextEdit toSupplierTextEdit;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
      private DevExpress.XtraEditors.TextEdit fromSupplierDescTextEdit;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
      private DevExpress.XtraEditors.DateEdit toExpirationDateDateEdit;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
      private CheckGridControl itemsCheckGridControl;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
      private System.Windows.Forms.BindingSource blanketPoItemsBindingSource;
      private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
      private DevExpress.XtraEditors.SimpleButton simpleButtonDeselectAll;
      private DevExpress.XtraEditors.SimpleButton simpleButtonSelectAll;
      private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
      private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
      private Csla.Windows.BindingSourceRefresh bindingSourceRefresh1;
      private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
      private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;

      #endregion

      #region Constructor

      public CopyBlanketPoCtrl()
      {
         InitializeComponent();
      }

      #endregion

      #region Public Methods

      /// <summary>
      /// After OK succeeds this reads from the object returned by Save, not the one first bound.
      /// Called before PrebindControls has run, it dereferences a null field.
      /// </summary>
      public BlanketPO GetTargetBlanketPO()
      {
         return _copyBlanketPoMgr.ToBlanketPoObject;
      }

      #endregion

      #region Protected Methods

      protected override void PrebindControls()
      {
         if (!DesignMode)
         {
            _copyBlanketPoMgr = TransactionableObject<CopyBlanketPo>.Create();
            copyBlanketPoBindingSource.DataSource = _copyBlanketPoMgr;
            // Both suppliers start as the parent form's vendor, and the source PO is the form's
            // blanket number. The PropertyChanged handler is attached only afterwards, so these
            // assignments do not blank the PO numbers or force lookup reloads.
            if(Parent is CopyBlanketPoForm)
            {
               _copyBlanketPoMgr.ToSupplier = ((CopyBlanketPoForm)Parent).VendorNumber;
               _copyBlanketPoMgr.FromSupplier = ((CopyBlanketPoForm)Parent).VendorNumber;
               _copyBlanketPoMgr.FromBlanketPoNumber = ((CopyBlanketPoForm)Parent).BlanketNumber;
            }
            _copyBlanketPoMgr.PropertyChanged += CopyBlanketPO_PropertyChanged;
            UpdateBlanketPOItemsList(true);
         }
      }

      /// <summary>
      /// Rebinds the grid to the manager's current item list and then sets the checks on every row.
      /// Either each row is checked or unchecked by date match, or all rows are checked, so any
      /// earlier checks are overwritten either way.
      /// </summary>
      private void UpdateBlanketPOItemsList(bool bClearSelection = true)
      {
         itemsCheckGridControl.DataSource = _copyBlanketPoMgr.BlanketPoItems;
         if(bClearSelection)
         {
            itemsCheckGridControl.CheckHelper.ClearSelection();
         }

         if(copyMatchingDatesCheckEdit.Checked)
         {
            for(int row = 0; row < itemsCheckGridControl.GridControl.MainGridView.RowCount; ++row)
            {
                // The comparison is on nullable dates. Two nulls count as a match, and a null
                // against a date does not. For example, with row expirations A, B, A and a source
                // date of A, rows 0 and 2 are checked and row 1 is unchecked.
                DateTime? dt1 = ((VAltVendorWithBlanketPO)itemsCheckGridControl.GridControl.MainGridView.GetRow(row)).PriceExpiration;
               DateTime? dt2 = _copyBlanketPoMgr.FromExpirationDate;
               if(dt1 == dt2)
               {
                  itemsCheckGridControl.CheckHelper.SelectRow(row, true);
               }
               else
               {
                  itemsCheckGridControl.CheckHelper.SelectRow(row, false);
               }
            }
         }
         else
         {
            itemsCheckGridControl.CheckHelper.SelectAll();
         }
      }

      /// <summary>
      /// Saving happens in simpleButtonOK_Click through the manager's Save, not through this
      /// binding hook.
      /// </summary>
      protected override void UpdateBindingSource(BindingSource src)
      {
         // not used because there is nothing new to save, changes have all been saved...
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #endregion

      #region CriteriaChangedEventHandler

      /// <summary>
      /// Lists the blanket POs for the target popup, filtered to the current ToSupplier. When
      /// ToSupplier is null or empty no filter is appended, so every blanket PO is offered.
      /// </summary>
      void toBlanketPoNumberPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
      {
         SQLFilterBuilder filter = new SQLFilterBuilder();
         if (!string.IsNullOrEmpty(_copyBlanketPoMgr.ToSupplier))
         {
            filter.AppendFormat("vendorNumber = {0}", _copyBlanketPoMgr.ToSupplier);
         }

         args.DataSource = ObjectListFactory.GetLookupList(typeof(BlanketPO), filter);
      }
      /// <summary>
      /// Same as the target lookup, but filtered by FromSupplier. It runs again after FromSupplier
      /// changes because of the ForceReload in CopyBlanketPO_PropertyChanged.
      /// </summary>
      void fromBlanketPoNumberPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
      {
          SQLFilterBuilder filter = new SQLFilterBuilder();
          if (!string.IsNullOrEmpty(_copyBlanketPoMgr.FromSupplier))
          {
              filter.AppendFormat("vendorNumber = {0}", _copyBlanketPoMgr.FromSupplier);
          }

          args.DataSource = ObjectListFactory.GetLookupList(typeof(BlanketPO), filter);
      }

      #endregion

      #region Private Events

      private void simpleButtonSelectAll_Click(object sender, EventArgs e)
      {
         itemsCheckGridControl.CheckHelper.SelectAll();
      }

      private void simpleButtonDeselectAll_Click(object sender, EventArgs e)
      {
         itemsCheckGridControl.CheckHelper.ClearSelection(true);
      }

      /// <summary>
      /// Does nothing unless the control sits on a form. CancelEdit drops edits that have not been
      /// pushed to the manager before the dialog closes with Cancel.
      /// </summary>
      private void simpleButtonCancel_Click(object sender, EventArgs e)
      {
         if(ParentForm != null)
         {
            copyBlanketPoBindingSource.CancelEdit();
            ParentForm.DialogResult = DialogResult.Cancel;
            ParentForm.Close();
         }
      }

      /// <summary>
      /// A supplier change blanks the PO number that depends on it and reloads that popup, so its
      /// GetDataEvent rebuilds the list with the new supplier filter. A BlanketPoItems change only
      /// rebinds the grid and does not reapply the date-based checks.
      /// </summary>
      void CopyBlanketPO_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         if (String.Equals(e.PropertyName, "ToSupplier"))
         {
            _copyBlanketPoMgr.ToBlanketPoNumber = String.Empty;
            toBlanketPoNumberPopupGridEdit.ForceReload();
         }
         else if (string.Equals(e.PropertyName, "FromSupplier"))
         {
             _copyBlanketPoMgr.FromBlanketPoNumber = String.Empty;
             fromBlanketPoNumberPopupGridEdit.ForceReload();
         }
         else if (string.Equals(e.PropertyName, "BlanketPoItems"))
         {
            itemsCheckGridControl.DataSource = _copyBlanketPoMgr.BlanketPoItems;
         }
      }

      private void isNewBlanketPoCheckEdit_EditValueChanged(object sender, EventArgs e)
      {
         // Pushes the check box value into the manager first, so IsNewBlanketPo is current when it
         // is read below.
         BindingHelper.UpdateDataSource(sender, true);
         // A new blanket PO starts with an empty target expiration date that the user can edit.
         // For an existing PO the field is read-only.
         if (_copyBlanketPoMgr.IsNewBlanketPo)
         {
            toExpirationDateDateEdit.EditValue = null;
         }
         toExpirationDateDateEdit.Properties.ReadOnly = !_copyBlanketPoMgr.IsNewBlanketPo;
      }

      private void simpleButtonOK_Click(object sender, EventArgs e)
      {
         // EndEdit commits any field still being edited, so validation and Save see every value.
         // The dialog closes with OK only when ShowWarningsOrErrors returns true and Save has run.
         copyBlanketPoBindingSource.EndEdit();
         if (ExceptionHelper.ShowWarningsOrErrors(_copyBlanketPoMgr))
         {
            _copyBlanketPoMgr = _copyBlanketPoMgr.Save();

            if(ParentForm != null)
            {
               ParentForm.DialogResult = DialogResult.OK;
               ParentForm.Close();
            }
         }
      }

      private void copyMatchingDatesCheckEdit_CheckedChanged(object sender, EventArgs e)
      {
         // Passing false skips clearing the checks first. The loop or SelectAll inside still sets
         // every row.
         UpdateBlanketPOItemsList(false);
      }

      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      void itemsCheckGridControl_SelectionChanged(object sender, CheckEventArgs e)
      {
         if (_copyBlanketPoMgr != null)
         {
            switch (e.Type)
            {
               case SelectionType.DeselectAll:
                  _copyBlanketPoMgr.SelectedBlanketPoItems.Clear();
                  break;
               case SelectionType.SelectAll:
                  _copyBlanketPoMgr.SelectedBlanketPoItems.AddRange(_copyBlanketPoMgr.BlanketPoItems);
                  break;
               case SelectionType.Deselect:
                  _copyBlanketPoMgr.SelectedBlanketPoItems.Remove(e.Target as VAltVendorWithBlanketPO);
                  break;
               case SelectionType.Select:
                  _copyBlanketPoMgr.SelectedBlanketPoItems.Add(e.Target as VAltVendorWithBlanketPO);
                  break;
            }
         }
      }

      #endregion

      /// <summary>
      /// Designer layout. The supplier and PO popups bind DisplayText to manager properties.
      /// IsNewBlanketPo binds with OnPropertyChanged. The matching-dates check box is not bound to
      /// the manager. The source expiration date is read-only, and the grid shows a fixed column
      /// list under the COPYBLANKETPO view name.
      /// </summary>
      private void InitializeComponent()
         {
         this.components = new System.ComponentModel.Container();
         DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
         this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
         this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonDeselectAll = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonSelectAll = new DevExpress.XtraEditors.SimpleButton();
         this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
         this.toExpirationDateDateEdit = new DevExpress.XtraEditors.DateEdit();
         this.copyBlanketPoBindingSource = new System.Windows.Forms.BindingSource(this.components);
         this.fromSupplierDescTextEdit = new DevExpress.XtraEditors.TextEdit();
         this.toSupplierTextEdit = new DevExpress.XtraEditors.TextEdit();
         this.fromBlanketPoNumberPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
         this.itemsCheckGridControl = new ValviVik.CribMaster.UI.Controls.CheckGridControl();
         this.blanketPoItemsBindingSource = new System.Windows.Forms.BindingSource(this.components);
         this.toBlanketPoNumberPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
         this.newAsPrimaryCheckEdit = new DevExpress.XtraEditors.CheckEdit();
         this.copyMatchingDatesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
         this.fromExpirationDateDateEdit = new DevExpress.XtraEditors.DateEdit();
         this.fromSupplierPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
         this.toSupplierPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
         this.isNewBlanketPoCheckEdit = new DevExpress.XtraEditors.CheckEdit();
         this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
         this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
         this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
         this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
         this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
         this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
         this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
         this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
         this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
         this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
         this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
         this.bindingSourceRefresh1 = new Csla.Windows.BindingSourceRefresh(this.components);         
         ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
         this.mainLayoutControl.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.toExpirationDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.toExpirationDateDateEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.copyBlanketPoBindingSource)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromSupplierDescTextEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.toSupplierTextEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromBlanketPoNumberPopupGridEdit)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromBlanketPoNumberPopupGridEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.blanketPoItemsBindingSource)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.toBlanketPoNumberPopupGridEdit)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.toBlanketPoNumberPopupGridEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.newAsPrimaryCheckEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.copyMatchingDatesCheckEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromExpirationDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromExpirationDateDateEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromSupplierPopupGridEdit)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromSupplierPopupGridEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.toSupplierPopupGridEdit)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.toSupplierPopupGridEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.isNewBlanketPoCheckEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).BeginInit();
         this.SuspendLayout();
         // 
         // mainLayoutControl
         // 
         this.mainLayoutControl.Controls.Add(this.simpleButtonCancel);
         this.mainLayoutControl.Controls.Add(this.simpleButtonDeselectAll);
         this.mainLayoutControl.Controls.Add(this.simpleButtonSelectAll);
         this.mainLayoutControl.Controls.Add(this.simpleButtonOK);
         this.mainLayoutControl.Controls.Add(this.toExpirationDateDateEdit);
         this.mainLayoutControl.Controls.Add(this.fromSupplierDescTextEdit);
         this.mainLayoutControl.Controls.Add(this.toSupplierTextEdit);
         this.mainLayoutControl.Controls.Add(this.fromBlanketPoNumberPopupGridEdit);
         this.mainLayoutControl.Controls.Add(this.itemsCheckGridControl);
         this.mainLayoutControl.Controls.Add(this.toBlanketPoNumberPopupGridEdit);
         this.mainLayoutControl.Controls.Add(this.newAsPrimaryCheckEdit);
         this.mainLayoutControl.Controls.Add(this.copyMatchingDatesCheckEdit);
         this.mainLayoutControl.Controls.Add(this.fromExpirationDateDateEdit);
         this.mainLayoutControl.Controls.Add(this.fromSupplierPopupGridEdit);
         this.mainLayoutControl.Controls.Add(this.toSupplierPopupGridEdit);
         this.mainLayoutControl.Controls.Add(this.isNewBlanketPoCheckEdit);
         this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
         this.mainLayoutControl.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem18});
         this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
         this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.mainLayoutControl.Name = "mainLayoutControl";
         this.mainLayoutControl.Root = this.mainLayoutControlGroup;
         this.mainLayoutControl.Size = new System.Drawing.Size(629, 485);
         this.mainLayoutControl.TabIndex = 0;
         this.mainLayoutControl.Text = "layoutControl1";
         // 
         // simpleButtonCancel
         // 
         this.simpleButtonCancel.AutoWidthInLayoutControl = true;
         this.simpleButtonCancel.Location = new System.Drawing.Point(210, 450);
         this.simpleButtonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.simpleButtonCancel.Name = "simpleButtonCancel";
         this.simpleButtonCancel.Size = new System.Drawing.Size(49, 23);
         this.simpleButtonCancel.StyleController = this.mainLayoutControl;
         this.simpleButtonCancel.TabIndex = 27;
         this.simpleButtonCancel.Text = "Cancel";
         this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
         // 
         // simpleButtonDeselectAll
         // 
         this.simpleButtonDeselectAll.AutoWidthInLayoutControl = true;
         this.simpleButtonDeselectAll.Location = new System.Drawing.Point(120, 450);
         this.simpleButtonDeselectAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.simpleButtonDeselectAll.Name = "simpleButtonDeselectAll";
         this.simpleButtonDeselectAll.Size = new System.Drawing.Size(86, 23);
         this.simpleButtonDeselectAll.StyleController = this.mainLayoutControl;
         this.simpleButtonDeselectAll.TabIndex = 26;
         this.simpleButtonDeselectAll.Text = "&Deselect All";
         this.simpleButtonDeselectAll.Click += new System.EventHandler(this.simpleButtonDeselectAll_Click);
         // 
         // simpleButtonSelectAll
         // 
         this.simpleButtonSelectAll.AutoWidthInLayoutControl = true;
         this.simpleButtonSelectAll.Location = new System.Drawing.Point(43, 450);
         this.simpleButtonSelectAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.simpleButtonSelectAll.Name = "simpleButtonSelectAll";
         this.simpleButtonSelectAll.Size = new System.Drawing.Size(73, 23);
         this.simpleButtonSelectAll.StyleController = this.mainLayoutControl;
         this.simpleButtonSelectAll.TabIndex = 25;
         this.simpleButtonSelectAll.Text = "&Select All";
         this.simpleButtonSelectAll.Click += new System.EventHandler(this.simpleButtonSelectAll_Click);
         // 
         // simpleButtonOK
         // 
         this.simpleButtonOK.AutoWidthInLayoutControl = true;
         this.simpleButtonOK.Location = new System.Drawing.Point(12, 450);
         this.simpleButtonOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.simpleButtonOK.Name = "simpleButtonOK";
         this.simpleButtonOK.Size = new System.Drawing.Size(27, 23);
         this.simpleButtonOK.StyleController = this.mainLayoutControl;
         this.simpleButtonOK.TabIndex = 24;
         this.simpleButtonOK.Text = "OK";
         this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
         // 
         // toExpirationDateDateEdit
         // 
         this.toExpirationDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.copyBlanketPoBindingSource, "ToExpirationDate", true));
         this.toExpirationDateDateEdit.EditValue = null;
         this.toExpirationDateDateEdit.Location = new System.Drawing.Point(119, 104);
         this.toExpirationDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.toExpirationDateDateEdit.MaximumSize = new System.Drawing.Size(140, 20);
         this.toExpirationDateDateEdit.MinimumSize = new System.Drawing.Size(140, 20);
         this.toExpirationDateDateEdit.Name = "toExpirationDateDateEdit";
         this.toExpirationDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.toExpirationDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.toExpirationDateDateEdit.Size = new System.Drawing.Size(140, 22);
         this.toExpirationDateDateEdit.StyleController = this.mainLayoutControl;
         this.toExpirationDateDateEdit.TabIndex = 22;
         // 
         // copyBlanketPoBindingSource
         // 
         this.copyBlanketPoBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.CopyBlanketPo);
         this.bindingSourceRefresh1.SetReadValuesOnChange(this.copyBlanketPoBindingSource, false);
         // 
         // fromSupplierDescTextEdit
         // 
         this.fromSupplierDescTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.copyBlanketPoBindingSource, "FromSupplierName", true));
         this.fromSupplierDescTextEdit.Location = new System.Drawing.Point(263, 175);
         this.fromSupplierDescTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.fromSupplierDescTextEdit.Name = "fromSupplierDescTextEdit";
         this.fromSupplierDescTextEdit.Properties.ReadOnly = true;
         this.fromSupplierDescTextEdit.Size = new System.Drawing.Size(342, 22);
         this.fromSupplierDescTextEdit.StyleController = this.mainLayoutControl;
         this.fromSupplierDescTextEdit.TabIndex = 21;
         // 
         // toSupplierTextEdit
         // 
         this.toSupplierTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.copyBlanketPoBindingSource, "ToSupplierName", true));
         this.toSupplierTextEdit.Location = new System.Drawing.Point(263, 46);
         this.toSupplierTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.toSupplierTextEdit.Name = "toSupplierTextEdit";
         this.toSupplierTextEdit.Properties.ReadOnly = true;
         this.toSupplierTextEdit.Size = new System.Drawing.Size(342, 22);
         this.toSupplierTextEdit.StyleController = this.mainLayoutControl;
         this.toSupplierTextEdit.TabIndex = 20;
         // 
         // fromBlanketPoNumberPopupGridEdit
         // 
         this.fromBlanketPoNumberPopupGridEdit.AutoMinPopupSize = true;
         this.fromBlanketPoNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
         this.fromBlanketPoNumberPopupGridEdit.ColumnNames = null;
         this.fromBlanketPoNumberPopupGridEdit.ColumnProfileKey = null;
         this.fromBlanketPoNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.copyBlanketPoBindingSource, "FromBlanketPoNumber", true));
         this.fromBlanketPoNumberPopupGridEdit.DataSource = null;
         this.fromBlanketPoNumberPopupGridEdit.DisplayMember = null;
         this.fromBlanketPoNumberPopupGridEdit.DisplayText = null;
         this.fromBlanketPoNumberPopupGridEdit.EditValue = null;
         this.fromBlanketPoNumberPopupGridEdit.Filter = null;
         this.fromBlanketPoNumberPopupGridEdit.Location = new System.Drawing.Point(119, 204);
         this.fromBlanketPoNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
         this.fromBlanketPoNumberPopupGridEdit.Name = "fromBlanketPoNumberPopupGridEdit";
         this.fromBlanketPoNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.fromBlanketPoNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.fromBlanketPoNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
         this.fromBlanketPoNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
         this.fromBlanketPoNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
         this.fromBlanketPoNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
         this.fromBlanketPoNumberPopupGridEdit.Size = new System.Drawing.Size(140, 25);
         this.fromBlanketPoNumberPopupGridEdit.StyleController = null;
         this.fromBlanketPoNumberPopupGridEdit.TabIndex = 19;
         this.fromBlanketPoNumberPopupGridEdit.TableName = null;
         this.fromBlanketPoNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
         this.fromBlanketPoNumberPopupGridEdit.GetDataEvent += new ValviVik.CribMaster.UI.Controls.GetDataEventHandler(this.fromBlanketPoNumberPopupGridEdit_GetDataEvent);
         // 
         // itemsCheckGridControl
         // 
         this.itemsCheckGridControl.AllowEdit = false;
         this.itemsCheckGridControl.AssociationList = null;
         this.itemsCheckGridControl.ColumnNames = new string[] {
        "ItemNumber",
        "VendorItemNumber",
        "Description1",
        "Description2",
        "PriceExpiration",
        "MinOrder",
        "CaseSize",
        "BlanketPONo"};
         this.itemsCheckGridControl.ColumnViewName = "COPYBLANKETPO";
         this.itemsCheckGridControl.DataMember = "";
         this.itemsCheckGridControl.DataSource = null;
         this.itemsCheckGridControl.EnableCheckBoxes = true;
         this.itemsCheckGridControl.Location = new System.Drawing.Point(24, 258);
         this.itemsCheckGridControl.Margin = new System.Windows.Forms.Padding(2);
         this.itemsCheckGridControl.Name = "itemsCheckGridControl";
         this.itemsCheckGridControl.Size = new System.Drawing.Size(581, 176);
         this.itemsCheckGridControl.SortOrder = null;
         this.itemsCheckGridControl.TabIndex = 23;
         this.itemsCheckGridControl.SelectionChanged += new ValviVik.CribMaster.UI.Util.GridCheckMarksSelection.CheckEventHandler(this.itemsCheckGridControl_SelectionChanged);
         // 
         // blanketPoItemsBindingSource
         // 
         this.bindingSourceRefresh1.SetReadValuesOnChange(this.blanketPoItemsBindingSource, false);
         // 
         // toBlanketPoNumberPopupGridEdit
         // 
         this.toBlanketPoNumberPopupGridEdit.AutoMinPopupSize = true;
         this.toBlanketPoNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
         this.toBlanketPoNumberPopupGridEdit.ColumnNames = null;
         this.toBlanketPoNumberPopupGridEdit.ColumnProfileKey = null;
         this.toBlanketPoNumberPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.copyBlanketPoBindingSource, "ToBlanketPoNumber", true));
         this.toBlanketPoNumberPopupGridEdit.DataSource = null;
         this.toBlanketPoNumberPopupGridEdit.DisplayMember = null;
         this.toBlanketPoNumberPopupGridEdit.DisplayText = null;
         this.toBlanketPoNumberPopupGridEdit.EditValue = null;
         this.toBlanketPoNumberPopupGridEdit.Filter = null;
         this.toBlanketPoNumberPopupGridEdit.Location = new System.Drawing.Point(119, 75);
         this.toBlanketPoNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
         this.toBlanketPoNumberPopupGridEdit.Name = "toBlanketPoNumberPopupGridEdit";
         this.toBlanketPoNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.toBlanketPoNumberPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.toBlanketPoNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
         this.toBlanketPoNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
         this.toBlanketPoNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
         this.toBlanketPoNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
         this.toBlanketPoNumberPopupGridEdit.Size = new System.Drawing.Size(140, 25);
         this.toBlanketPoNumberPopupGridEdit.StyleController = null;
         this.toBlanketPoNumberPopupGridEdit.TabIndex = 18;
         this.toBlanketPoNumberPopupGridEdit.TableName = null;
         this.toBlanketPoNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
         this.toBlanketPoNumberPopupGridEdit.GetDataEvent += new ValviVik.CribMaster.UI.Controls.GetDataEventHandler(this.toBlanketPoNumberPopupGridEdit_GetDataEvent);
         // 
         // newAsPrimaryCheckEdit
         // 
         this.newAsPrimaryCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.copyBlanketPoBindingSource, "IsNewBlanketPrimary", true));
         this.newAsPrimaryCheckEdit.Location = new System.Drawing.Point(263, 75);
         this.newAsPrimaryCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.newAsPrimaryCheckEdit.Name = "newAsPrimaryCheckEdit";
         this.newAsPrimaryCheckEdit.Properties.Caption = "Set new blanket as primary for all items.";
         this.newAsPrimaryCheckEdit.Size = new System.Drawing.Size(342, 21);
         this.newAsPrimaryCheckEdit.StyleController = this.mainLayoutControl;
         this.newAsPrimaryCheckEdit.TabIndex = 17;
         // 
         // copyMatchingDatesCheckEdit
         // 
         this.copyMatchingDatesCheckEdit.Location = new System.Drawing.Point(263, 233);
         this.copyMatchingDatesCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.copyMatchingDatesCheckEdit.Name = "copyMatchingDatesCheckEdit";
         this.copyMatchingDatesCheckEdit.Properties.Caption = "Only copy items with matching expiration date";
         this.copyMatchingDatesCheckEdit.Size = new System.Drawing.Size(342, 21);
         this.copyMatchingDatesCheckEdit.StyleController = this.mainLayoutControl;
         this.copyMatchingDatesCheckEdit.CheckedChanged += new System.EventHandler(this.copyMatchingDatesCheckEdit_CheckedChanged);
         this.copyMatchingDatesCheckEdit.TabIndex = 15;
         // 
         // fromExpirationDateDateEdit
         // 
         this.fromExpirationDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.copyBlanketPoBindingSource, "FromExpirationDate", true));
         this.fromExpirationDateDateEdit.EditValue = null;
         this.fromExpirationDateDateEdit.Location = new System.Drawing.Point(119, 233);
         this.fromExpirationDateDateEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.fromExpirationDateDateEdit.MaximumSize = new System.Drawing.Size(140, 20);
         this.fromExpirationDateDateEdit.MinimumSize = new System.Drawing.Size(140, 20);
         this.fromExpirationDateDateEdit.Name = "fromExpirationDateDateEdit";
         this.fromExpirationDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
         this.fromExpirationDateDateEdit.Properties.ReadOnly = true;
         this.fromExpirationDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.fromExpirationDateDateEdit.Size = new System.Drawing.Size(140, 22);
         this.fromExpirationDateDateEdit.StyleController = this.mainLayoutControl;
         this.fromExpirationDateDateEdit.TabIndex = 10;
         // 
         // fromSupplierPopupGridEdit
         // 
         this.fromSupplierPopupGridEdit.AutoMinPopupSize = true;
         this.fromSupplierPopupGridEdit.AutoUpdateOnPopupClosed = false;
         this.fromSupplierPopupGridEdit.ColumnNames = null;
         this.fromSupplierPopupGridEdit.ColumnProfileKey = "VENDOR-POPUPGRIDEDIT";
         this.fromSupplierPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.copyBlanketPoBindingSource, "FromSupplier", true));
         this.fromSupplierPopupGridEdit.DataSource = null;
         this.fromSupplierPopupGridEdit.DisplayMember = null;
         this.fromSupplierPopupGridEdit.DisplayText = null;
         this.fromSupplierPopupGridEdit.EditValue = null;
         this.fromSupplierPopupGridEdit.Filter = null;
         this.fromSupplierPopupGridEdit.Location = new System.Drawing.Point(119, 175);
         this.fromSupplierPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
         this.fromSupplierPopupGridEdit.Name = "fromSupplierPopupGridEdit";
         this.fromSupplierPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.fromSupplierPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.fromSupplierPopupGridEdit.Properties.CloseOnLostFocus = false;
         this.fromSupplierPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
         this.fromSupplierPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
         this.fromSupplierPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
         this.fromSupplierPopupGridEdit.Size = new System.Drawing.Size(140, 25);
         this.fromSupplierPopupGridEdit.StyleController = null;
         this.fromSupplierPopupGridEdit.TabIndex = 8;
         this.fromSupplierPopupGridEdit.TableName = "VENDOR";
         this.fromSupplierPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
         // 
         // toSupplierPopupGridEdit
         // 
         this.toSupplierPopupGridEdit.AutoMinPopupSize = true;
         this.toSupplierPopupGridEdit.AutoUpdateOnPopupClosed = false;
         this.toSupplierPopupGridEdit.ColumnNames = null;
         this.toSupplierPopupGridEdit.ColumnProfileKey = "VENDOR-POPUPGRIDEDIT";
         this.toSupplierPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.copyBlanketPoBindingSource, "ToSupplier", true));
         this.toSupplierPopupGridEdit.DataSource = null;
         this.toSupplierPopupGridEdit.DisplayMember = null;
         this.toSupplierPopupGridEdit.DisplayText = null;
         this.toSupplierPopupGridEdit.EditValue = null;
         this.toSupplierPopupGridEdit.Filter = null;
         this.toSupplierPopupGridEdit.Location = new System.Drawing.Point(119, 46);
         this.toSupplierPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
         this.toSupplierPopupGridEdit.Name = "toSupplierPopupGridEdit";
         this.toSupplierPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
         this.toSupplierPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.toSupplierPopupGridEdit.Properties.CloseOnLostFocus = false;
         this.toSupplierPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
         this.toSupplierPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
         this.toSupplierPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
         this.toSupplierPopupGridEdit.Size = new System.Drawing.Size(140, 25);
         this.toSupplierPopupGridEdit.StyleController = null;
         this.toSupplierPopupGridEdit.TabIndex = 12;
         this.toSupplierPopupGridEdit.TableName = "VENDOR";
         this.toSupplierPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
         // 
         // isNewBlanketPoCheckEdit
         // 
         this.isNewBlanketPoCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.copyBlanketPoBindingSource, "IsNewBlanketPo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
         this.isNewBlanketPoCheckEdit.Location = new System.Drawing.Point(263, 104);
         this.isNewBlanketPoCheckEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
         this.isNewBlanketPoCheckEdit.Name = "isNewBlanketPoCheckEdit";
         this.isNewBlanketPoCheckEdit.Properties.Caption = "Create new blanket PO?";
         this.isNewBlanketPoCheckEdit.Size = new System.Drawing.Size(342, 21);
         this.isNewBlanketPoCheckEdit.StyleController = this.mainLayoutControl;
         this.isNewBlanketPoCheckEdit.TabIndex = 11;
         this.isNewBlanketPoCheckEdit.EditValueChanged += new System.EventHandler(this.isNewBlanketPoCheckEdit_EditValueChanged);
         // 
         // layoutControlItem18
         // 
         this.layoutControlItem18.CustomizationFormText = "layoutControlItem18";
         this.layoutControlItem18.Location = new System.Drawing.Point(0, 186);
         this.layoutControlItem18.Name = "layoutControlItem18";
         this.layoutControlItem18.Size = new System.Drawing.Size(537, 96);
         this.layoutControlItem18.Text = "layoutControlItem18";
         this.layoutControlItem18.TextSize = new System.Drawing.Size(50, 20);
         this.layoutControlItem18.TextToControlDistance = 5;
         // 
         // mainLayoutControlGroup
         // 
         this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
         this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.emptySpaceItem2,
            this.layoutControlGroup2,
            this.layoutControlGroup3});
         this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
         this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
         this.mainLayoutControlGroup.Size = new System.Drawing.Size(629, 485);
         this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
         this.mainLayoutControlGroup.TextVisible = false;
         // 
         // layoutControlItem20
         // 
         this.layoutControlItem20.Control = this.simpleButtonOK;
         this.layoutControlItem20.CustomizationFormText = "layoutControlItem20";
         this.layoutControlItem20.Location = new System.Drawing.Point(0, 438);
         this.layoutControlItem20.Name = "layoutControlItem20";
         this.layoutControlItem20.Size = new System.Drawing.Size(31, 27);
         this.layoutControlItem20.Text = "layoutControlItem20";
         this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem20.TextToControlDistance = 0;
         this.layoutControlItem20.TextVisible = false;
         // 
         // layoutControlItem21
         // 
         this.layoutControlItem21.Control = this.simpleButtonSelectAll;
         this.layoutControlItem21.CustomizationFormText = "layoutControlItem21";
         this.layoutControlItem21.Location = new System.Drawing.Point(31, 438);
         this.layoutControlItem21.Name = "layoutControlItem21";
         this.layoutControlItem21.Size = new System.Drawing.Size(77, 27);
         this.layoutControlItem21.Text = "layoutControlItem21";
         this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem21.TextToControlDistance = 0;
         this.layoutControlItem21.TextVisible = false;
         // 
         // layoutControlItem22
         // 
         this.layoutControlItem22.Control = this.simpleButtonDeselectAll;
         this.layoutControlItem22.CustomizationFormText = "layoutControlItem22";
         this.layoutControlItem22.Location = new System.Drawing.Point(108, 438);
         this.layoutControlItem22.Name = "layoutControlItem22";
         this.layoutControlItem22.Size = new System.Drawing.Size(90, 27);
         this.layoutControlItem22.Text = "layoutControlItem22";
         this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem22.TextToControlDistance = 0;
         this.layoutControlItem22.TextVisible = false;
         // 
         // layoutControlItem23
         // 
         this.layoutControlItem23.Control = this.simpleButtonCancel;
         this.layoutControlItem23.CustomizationFormText = "layoutControlItem23";
         this.layoutControlItem23.Location = new System.Drawing.Point(198, 438);
         this.layoutControlItem23.Name = "layoutControlItem23";
         this.layoutControlItem23.Size = new System.Drawing.Size(53, 27);
         this.layoutControlItem23.Text = "layoutControlItem23";
         this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem23.TextToControlDistance = 0;
         this.layoutControlItem23.TextVisible = false;
         // 
         // emptySpaceItem2
         // 
         this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
         this.emptySpaceItem2.Location = new System.Drawing.Point(251, 438);
         this.emptySpaceItem2.Name = "emptySpaceItem2";
         this.emptySpaceItem2.Size = new System.Drawing.Size(358, 27);
         this.emptySpaceItem2.Text = "emptySpaceItem2";
         this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
         // 
         // layoutControlGroup2
         // 
         this.layoutControlGroup2.CustomizationFormText = "To:";
         this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem14,
            this.layoutControlItem5,
            this.layoutControlItem4});
         this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
         this.layoutControlGroup2.Name = "layoutControlGroup2";
         this.layoutControlGroup2.Size = new System.Drawing.Size(609, 129);
         this.layoutControlGroup2.Text = "To:";
         // 
         // layoutControlItem1
         // 
         this.layoutControlItem1.Control = this.toSupplierPopupGridEdit;
         this.layoutControlItem1.CustomizationFormText = "To Supplier:";
         this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
         this.layoutControlItem1.Name = "layoutControlItem1";
         this.layoutControlItem1.Size = new System.Drawing.Size(239, 29);
         this.layoutControlItem1.Text = "Supplier:";
         this.layoutControlItem1.TextSize = new System.Drawing.Size(91, 16);
         // 
         // layoutControlItem2
         // 
         this.layoutControlItem2.Control = this.toBlanketPoNumberPopupGridEdit;
         this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
         this.layoutControlItem2.Location = new System.Drawing.Point(0, 29);
         this.layoutControlItem2.Name = "layoutControlItem2";
         this.layoutControlItem2.Size = new System.Drawing.Size(239, 29);
         this.layoutControlItem2.Text = "Blanket PO #:";
         this.layoutControlItem2.TextSize = new System.Drawing.Size(91, 16);
         // 
         // layoutControlItem3
         // 
         this.layoutControlItem3.Control = this.toExpirationDateDateEdit;
         this.layoutControlItem3.CustomizationFormText = "To Expiration Date:";
         this.layoutControlItem3.Location = new System.Drawing.Point(0, 58);
         this.layoutControlItem3.Name = "layoutControlItem3";
         this.layoutControlItem3.Size = new System.Drawing.Size(239, 25);
         this.layoutControlItem3.Text = "Expiration Date:";
         this.layoutControlItem3.TextSize = new System.Drawing.Size(91, 16);
         // 
         // layoutControlItem14
         // 
         this.layoutControlItem14.Control = this.toSupplierTextEdit;
         this.layoutControlItem14.CustomizationFormText = "layoutControlItem14";
         this.layoutControlItem14.Location = new System.Drawing.Point(239, 0);
         this.layoutControlItem14.Name = "layoutControlItem14";
         this.layoutControlItem14.Size = new System.Drawing.Size(346, 29);
         this.layoutControlItem14.Text = "layoutControlItem14";
         this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem14.TextToControlDistance = 0;
         this.layoutControlItem14.TextVisible = false;
         // 
         // layoutControlItem5
         // 
         this.layoutControlItem5.Control = this.newAsPrimaryCheckEdit;
         this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
         this.layoutControlItem5.Location = new System.Drawing.Point(239, 29);
         this.layoutControlItem5.Name = "layoutControlItem5";
         this.layoutControlItem5.Size = new System.Drawing.Size(346, 29);
         this.layoutControlItem5.Text = "layoutControlItem5";
         this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem5.TextToControlDistance = 0;
         this.layoutControlItem5.TextVisible = false;
         // 
         // layoutControlItem4
         // 
         this.layoutControlItem4.Control = this.isNewBlanketPoCheckEdit;
         this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
         this.layoutControlItem4.Location = new System.Drawing.Point(239, 58);
         this.layoutControlItem4.Name = "layoutControlItem4";
         this.layoutControlItem4.Size = new System.Drawing.Size(346, 25);
         this.layoutControlItem4.Text = "layoutControlItem4";
         this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem4.TextToControlDistance = 0;
         this.layoutControlItem4.TextVisible = false;
         // 
         // layoutControlGroup3
         // 
         this.layoutControlGroup3.CustomizationFormText = "From:";
         this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem17,
            this.layoutControlItem16,
            this.layoutControlItem15,
            this.layoutControlItem9,
            this.emptySpaceItem1,
            this.layoutControlItem19});
         this.layoutControlGroup3.Location = new System.Drawing.Point(0, 129);
         this.layoutControlGroup3.Name = "layoutControlGroup3";
         this.layoutControlGroup3.Size = new System.Drawing.Size(609, 309);
         this.layoutControlGroup3.Text = "From:";
         // 
         // layoutControlItem13
         // 
         this.layoutControlItem13.Control = this.fromSupplierPopupGridEdit;
         this.layoutControlItem13.CustomizationFormText = "From Supplier:";
         this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
         this.layoutControlItem13.Name = "layoutControlItem13";
         this.layoutControlItem13.Size = new System.Drawing.Size(239, 29);
         this.layoutControlItem13.Text = "Supplier:";
         this.layoutControlItem13.TextSize = new System.Drawing.Size(91, 16);
         // 
         // layoutControlItem17
         // 
         this.layoutControlItem17.Control = this.fromSupplierDescTextEdit;
         this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
         this.layoutControlItem17.Location = new System.Drawing.Point(239, 0);
         this.layoutControlItem17.Name = "layoutControlItem17";
         this.layoutControlItem17.Size = new System.Drawing.Size(346, 29);
         this.layoutControlItem17.Text = "layoutControlItem17";
         this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem17.TextToControlDistance = 0;
         this.layoutControlItem17.TextVisible = false;
         // 
         // layoutControlItem16
         // 
         this.layoutControlItem16.Control = this.fromBlanketPoNumberPopupGridEdit;
         this.layoutControlItem16.CustomizationFormText = "From Blanket PO Number:";
         this.layoutControlItem16.Location = new System.Drawing.Point(0, 29);
         this.layoutControlItem16.Name = "layoutControlItem16";
         this.layoutControlItem16.Size = new System.Drawing.Size(239, 29);
         this.layoutControlItem16.Text = "Blanket PO #:";
         this.layoutControlItem16.TextSize = new System.Drawing.Size(91, 16);
         // 
         // layoutControlItem15
         // 
         this.layoutControlItem15.Control = this.fromExpirationDateDateEdit;
         this.layoutControlItem15.CustomizationFormText = "Expiration Date:";
         this.layoutControlItem15.Location = new System.Drawing.Point(0, 58);
         this.layoutControlItem15.Name = "layoutControlItem15";
         this.layoutControlItem15.Size = new System.Drawing.Size(239, 25);
         this.layoutControlItem15.Text = "Expiration Date:";
         this.layoutControlItem15.TextSize = new System.Drawing.Size(91, 16);
         // 
         // layoutControlItem9
         // 
         this.layoutControlItem9.Control = this.copyMatchingDatesCheckEdit;
         this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
         this.layoutControlItem9.Location = new System.Drawing.Point(239, 58);
         this.layoutControlItem9.Name = "layoutControlItem9";
         this.layoutControlItem9.Size = new System.Drawing.Size(346, 25);
         this.layoutControlItem9.Text = "layoutControlItem9";
         this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem9.TextToControlDistance = 0;
         this.layoutControlItem9.TextVisible = false;
         // 
         // emptySpaceItem1
         // 
         this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
         this.emptySpaceItem1.Location = new System.Drawing.Point(239, 29);
         this.emptySpaceItem1.Name = "emptySpaceItem1";
         this.emptySpaceItem1.Size = new System.Drawing.Size(346, 29);
         this.emptySpaceItem1.Text = "emptySpaceItem1";
         this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
         // 
         // layoutControlItem19
         // 
         this.layoutControlItem19.Control = this.itemsCheckGridControl;
         this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
         this.layoutControlItem19.Location = new System.Drawing.Point(0, 83);
         this.layoutControlItem19.Name = "layoutControlItem19";
         this.layoutControlItem19.Size = new System.Drawing.Size(585, 180);
         this.layoutControlItem19.Text = "layoutControlItem19";
         this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
         this.layoutControlItem19.TextToControlDistance = 0;
         this.layoutControlItem19.TextVisible = false;
         // 
         // layoutControlGroup1
         // 
         this.layoutControlGroup1.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.layoutControlGroup1.AppearanceGroup.Options.UseFont = true;
         this.layoutControlGroup1.CustomizationFormText = "To";
         this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
         this.layoutControlGroup1.Name = "layoutControlGroup1";
         this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
         this.layoutControlGroup1.Size = new System.Drawing.Size(625, 116);
         this.layoutControlGroup1.Text = "To";
         // 
         // layoutControlItem6
         // 
         this.layoutControlItem6.CustomizationFormText = "From Expiration Date:";
         this.layoutControlItem6.Location = new System.Drawing.Point(0, 62);
         this.layoutControlItem6.Name = "layoutControlItem5";
         this.layoutControlItem6.Size = new System.Drawing.Size(309, 91);
         this.layoutControlItem6.Text = "From Expiration Date:";
         this.layoutControlItem6.TextSize = new System.Drawing.Size(123, 13);
         this.layoutControlItem6.TextToControlDistance = 5;
         // 
         // layoutControlItem7
         // 
         this.layoutControlItem7.CustomizationFormText = "From Supplier:";
         this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
         this.layoutControlItem7.Name = "layoutControlItem1";
         this.layoutControlItem7.Size = new System.Drawing.Size(619, 31);
         this.layoutControlItem7.Text = "From Supplier:";
         this.layoutControlItem7.TextSize = new System.Drawing.Size(123, 13);
         this.layoutControlItem7.TextToControlDistance = 5;
         // 
         // layoutControlItem8
         // 
         this.layoutControlItem8.CustomizationFormText = "From Blanket PO Number:";
         this.layoutControlItem8.Location = new System.Drawing.Point(0, 31);
         this.layoutControlItem8.Name = "layoutControlItem3";
         this.layoutControlItem8.Size = new System.Drawing.Size(619, 31);
         this.layoutControlItem8.Text = "From Blanket PO Number:";
         this.layoutControlItem8.TextSize = new System.Drawing.Size(123, 13);
         this.layoutControlItem8.TextToControlDistance = 5;
         // 
         // layoutControlItem10
         // 
         this.layoutControlItem10.CustomizationFormText = "From Supplier:";
         this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
         this.layoutControlItem10.Name = "layoutControlItem1";
         this.layoutControlItem10.Size = new System.Drawing.Size(619, 31);
         this.layoutControlItem10.Text = "From Supplier:";
         this.layoutControlItem10.TextSize = new System.Drawing.Size(123, 13);
         this.layoutControlItem10.TextToControlDistance = 5;
         // 
         // layoutControlItem11
         // 
         this.layoutControlItem11.CustomizationFormText = "From Blanket PO Number:";
         this.layoutControlItem11.Location = new System.Drawing.Point(0, 31);
         this.layoutControlItem11.Name = "layoutControlItem3";
         this.layoutControlItem11.Size = new System.Drawing.Size(619, 31);
         this.layoutControlItem11.Text = "From Blanket PO Number:";
         this.layoutControlItem11.TextSize = new System.Drawing.Size(123, 13);
         this.layoutControlItem11.TextToControlDistance = 5;
         // 
         // layoutControlItem12
         // 
         this.layoutControlItem12.CustomizationFormText = "From Expiration Date:";
         this.layoutControlItem12.Location = new System.Drawing.Point(0, 62);
         this.layoutControlItem12.Name = "layoutControlItem5";
         this.layoutControlItem12.Size = new System.Drawing.Size(309, 91);
         this.layoutControlItem12.Text = "From Expiration Date:";
         this.layoutControlItem12.TextSize = new System.Drawing.Size(123, 13);
         this.layoutControlItem12.TextToControlDistance = 5;
         // 
         // bindingSourceRefresh1
         // 
         this.bindingSourceRefresh1.Host = this;
         // 
         // CopyBlanketPoCtrl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.mainLayoutControl);
         this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
         this.Name = "CopyBlanketPoCtrl";
         this.Size = new System.Drawing.Size(629, 485);
         ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
         this.mainLayoutControl.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.toExpirationDateDateEdit.Properties.VistaTimeProperties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.toExpirationDateDateEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.copyBlanketPoBindingSource)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromSupplierDescTextEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.toSupplierTextEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromBlanketPoNumberPopupGridEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromBlanketPoNumberPopupGridEdit)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.blanketPoItemsBindingSource)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.toBlanketPoNumberPopupGridEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.toBlanketPoNumberPopupGridEdit)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.newAsPrimaryCheckEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.copyMatchingDatesCheckEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromExpirationDateDateEdit.Properties.VistaTimeProperties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromExpirationDateDateEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromSupplierPopupGridEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.fromSupplierPopupGridEdit)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.toSupplierPopupGridEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.toSupplierPopupGridEdit)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.isNewBlanketPoCheckEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.bindingSourceRefresh1)).EndInit();
         this.ResumeLayout(false);
      }
   }
}
