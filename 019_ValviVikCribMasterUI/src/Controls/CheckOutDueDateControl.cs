/*
 * Shows one checkout record in a WinForms layout and lets the user change only its due date. Every
 * other editor is read-only. A host passes in a BindingSource through UpdateBindingSource, and
 * that source's Current item becomes the data source behind all the editors. Save, UndoChanges,
 * IsDirty, GetCurrentObject and IsValid all work on that same bound CHECKOUT instance. Save shows
 * the helper's warnings or errors first and applies the edit only when that check passes.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;
using Csla.Core;

namespace ValviVik.CribMaster.UI.Controls
{
    public class CheckOutDueDateControl : DelayedBindingControl, IBusinessObjectControl, ISavableControl
    {
        #region Constructors

        public CheckOutDueDateControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Shell Protected Methods

        protected override void PrebindControls()
        {
        }


        protected override void UpdateBindingSource(BindingSource src)
        {
            // When the incoming source has no current item, the old data source is kept, so the
            // control goes on showing the record bound before.
            if (src.Current != null)
            {
                // The editors are bound to cHECKOUTBindingSource rather than to src, so swapping
                // its DataSource here points every field at the new object.
                cHECKOUTBindingSource.DataSource = src.Current;
            }
        }

        #endregion

        #region ISavableControl Members

        public void Save()
        {
            var curCHECKOUT = cHECKOUTBindingSource.Current as CHECKOUT;
            // The object goes to the helper even when it is null. A false result returns early and
            // leaves the pending changes unapplied.
            if (!ExceptionHelper.ShowWarningsOrErrors(curCHECKOUT))
            {
                return;
            }
            if (curCHECKOUT != null)
            {
                // ApplyEdit accepts the CSLA edit in memory. No data portal save is called in this
                // method.
                curCHECKOUT.ApplyEdit();
            }
        }

        public void UndoChanges()
        {
            var curCHECKOUT = cHECKOUTBindingSource.Current as CHECKOUT;
            if (curCHECKOUT != null)
            {
                // CancelEdit reverts the object's properties to the state captured when its edit
                // level began.
                curCHECKOUT.CancelEdit();
            }
        }

        public bool IsDirty()
        {
            var curCHECKOUT = cHECKOUTBindingSource.Current as CHECKOUT;
            // Gives false both when nothing is bound and when the current item is not a CHECKOUT.
            return curCHECKOUT != null && curCHECKOUT.IsDirty;
        }

        public BusinessBase GetCurrentObject()
        {
            return cHECKOUTBindingSource.Current as CHECKOUT;
        }

        public bool IsValid()
        {
            // This needs a bound CHECKOUT. With none, GetCurrentObject returns null and reading
            // IsValid throws.
            return GetCurrentObject().IsValid;
        }

        #endregion

        #region Shell Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Generated Code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.TextEdit employeeTextEdit;
        private DevExpress.XtraEditors.TextEdit employeeNameTextEdit;
        private DevExpress.XtraEditors.TextEdit cribBinTextEdit;
        private DevExpress.XtraEditors.TextEdit serialIDTextEdit;
        private DevExpress.XtraEditors.DateEdit dateIssuedDateEdit;
        /// <summary>
        /// This is the only editor not set to ReadOnly, which makes the due date the one value a
        /// user can edit.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dATEDUEDateEdit;
        private DevExpress.XtraEditors.TextEdit itemTextEdit;
        private DevExpress.XtraEditors.TextEdit description1TextEdit;
        private DevExpress.XtraEditors.TextEdit description2TextEdit;
        private DevExpress.XtraEditors.CheckEdit checkoutFODControlCheckEdit;
        /// <summary>
        /// Starts with the CHECKOUT type as its DataSource, so the designer bindings resolve their
        /// property names before UpdateBindingSource supplies a real instance.
        /// </summary>
        private System.Windows.Forms.BindingSource cHECKOUTBindingSource;
        private DevExpress.XtraEditors.TextEdit idTextEdit;
        private DevExpress.XtraEditors.TextEdit quantityTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            quantityTextEdit = new DevExpress.XtraEditors.TextEdit();
            cHECKOUTBindingSource = new System.Windows.Forms.BindingSource(components);
            idTextEdit = new DevExpress.XtraEditors.TextEdit();
            checkoutFODControlCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            description2TextEdit = new DevExpress.XtraEditors.TextEdit();
            description1TextEdit = new DevExpress.XtraEditors.TextEdit();
            itemTextEdit = new DevExpress.XtraEditors.TextEdit();
            dATEDUEDateEdit = new DevExpress.XtraEditors.DateEdit();
            dateIssuedDateEdit = new DevExpress.XtraEditors.DateEdit();
            serialIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            cribBinTextEdit = new DevExpress.XtraEditors.TextEdit();
            employeeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            employeeTextEdit = new DevExpress.XtraEditors.TextEdit();
            mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).BeginInit();
            mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(quantityTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cHECKOUTBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(idTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkoutFODControlCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(description2TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(description1TextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(itemTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dATEDUEDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dATEDUEDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateIssuedDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateIssuedDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(serialIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cribBinTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(employeeNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(employeeTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem14)).BeginInit();
            SuspendLayout();
            // 
            // mainLayoutControl
            // 
            mainLayoutControl.Controls.Add(quantityTextEdit);
            mainLayoutControl.Controls.Add(idTextEdit);
            mainLayoutControl.Controls.Add(checkoutFODControlCheckEdit);
            mainLayoutControl.Controls.Add(description2TextEdit);
            mainLayoutControl.Controls.Add(description1TextEdit);
            mainLayoutControl.Controls.Add(itemTextEdit);
            mainLayoutControl.Controls.Add(dATEDUEDateEdit);
            mainLayoutControl.Controls.Add(dateIssuedDateEdit);
            mainLayoutControl.Controls.Add(serialIDTextEdit);
            mainLayoutControl.Controls.Add(cribBinTextEdit);
            mainLayoutControl.Controls.Add(employeeNameTextEdit);
            mainLayoutControl.Controls.Add(employeeTextEdit);
            mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            mainLayoutControl.Name = "mainLayoutControl";
            mainLayoutControl.Root = mainLayoutControlGroup;
            mainLayoutControl.Size = new System.Drawing.Size(607, 250);
            mainLayoutControl.TabIndex = 0;
            mainLayoutControl.Text = "layoutControl1";
            // 
            // quantityTextEdit
            // 
            quantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "Quantity", true));
            quantityTextEdit.Location = new System.Drawing.Point(78, 132);
            quantityTextEdit.Name = "quantityTextEdit";
            quantityTextEdit.Properties.ReadOnly = true;
            quantityTextEdit.Size = new System.Drawing.Size(68, 20);
            quantityTextEdit.StyleController = mainLayoutControl;
            quantityTextEdit.TabIndex = 17;
            // 
            // cHECKOUTBindingSource
            // 
            cHECKOUTBindingSource.DataSource = typeof(CHECKOUT);
            // 
            // idTextEdit
            // 
            idTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "Id", true));
            idTextEdit.Location = new System.Drawing.Point(527, 12);
            idTextEdit.Name = "idTextEdit";
            idTextEdit.Properties.ReadOnly = true;
            idTextEdit.Size = new System.Drawing.Size(68, 20);
            idTextEdit.StyleController = mainLayoutControl;
            idTextEdit.TabIndex = 16;
            // 
            // checkoutFODControlCheckEdit
            // 
            checkoutFODControlCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "CheckoutFODControl", true));
            checkoutFODControlCheckEdit.Location = new System.Drawing.Point(224, 36);
            checkoutFODControlCheckEdit.Name = "checkoutFODControlCheckEdit";
            checkoutFODControlCheckEdit.Properties.Caption = "F.O.D. Control ";
            checkoutFODControlCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            checkoutFODControlCheckEdit.Properties.ReadOnly = true;
            checkoutFODControlCheckEdit.Size = new System.Drawing.Size(371, 19);
            checkoutFODControlCheckEdit.StyleController = mainLayoutControl;
            checkoutFODControlCheckEdit.TabIndex = 15;
            // 
            // description2TextEdit
            // 
            description2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "Description2", true));
            description2TextEdit.Location = new System.Drawing.Point(78, 84);
            description2TextEdit.Name = "description2TextEdit";
            description2TextEdit.Properties.ReadOnly = true;
            description2TextEdit.Size = new System.Drawing.Size(517, 20);
            description2TextEdit.StyleController = mainLayoutControl;
            description2TextEdit.TabIndex = 14;
            // 
            // description1TextEdit
            // 
            description1TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "Description1", true));
            description1TextEdit.Location = new System.Drawing.Point(78, 60);
            description1TextEdit.Name = "description1TextEdit";
            description1TextEdit.Properties.ReadOnly = true;
            description1TextEdit.Size = new System.Drawing.Size(517, 20);
            description1TextEdit.StyleController = mainLayoutControl;
            description1TextEdit.TabIndex = 13;
            // 
            // itemTextEdit
            // 
            itemTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "Item", true));
            itemTextEdit.Location = new System.Drawing.Point(78, 36);
            itemTextEdit.Name = "itemTextEdit";
            itemTextEdit.Properties.ReadOnly = true;
            itemTextEdit.Size = new System.Drawing.Size(142, 20);
            itemTextEdit.StyleController = mainLayoutControl;
            itemTextEdit.TabIndex = 12;
            // 
            // dATEDUEDateEdit
            // 
            dATEDUEDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "DATEDUE", true));
            dATEDUEDateEdit.EditValue = null;
            dATEDUEDateEdit.Location = new System.Drawing.Point(78, 204);
            dATEDUEDateEdit.Name = "dATEDUEDateEdit";
            dATEDUEDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dATEDUEDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dATEDUEDateEdit.Size = new System.Drawing.Size(324, 20);
            dATEDUEDateEdit.StyleController = mainLayoutControl;
            dATEDUEDateEdit.TabIndex = 11;
            // 
            // dateIssuedDateEdit
            // 
            dateIssuedDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "DateIssued", true));
            dateIssuedDateEdit.EditValue = null;
            dateIssuedDateEdit.Location = new System.Drawing.Point(78, 180);
            dateIssuedDateEdit.Name = "dateIssuedDateEdit";
            dateIssuedDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateIssuedDateEdit.Properties.ReadOnly = true;
            dateIssuedDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dateIssuedDateEdit.Size = new System.Drawing.Size(324, 20);
            dateIssuedDateEdit.StyleController = mainLayoutControl;
            dateIssuedDateEdit.TabIndex = 10;
            // 
            // serialIDTextEdit
            // 
            serialIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "SerialID", true));
            serialIDTextEdit.Location = new System.Drawing.Point(78, 156);
            serialIDTextEdit.Name = "serialIDTextEdit";
            serialIDTextEdit.Properties.ReadOnly = true;
            serialIDTextEdit.Size = new System.Drawing.Size(200, 20);
            serialIDTextEdit.StyleController = mainLayoutControl;
            serialIDTextEdit.TabIndex = 9;
            // 
            // cribBinTextEdit
            // 
            cribBinTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "CribBin", true));
            cribBinTextEdit.Location = new System.Drawing.Point(78, 108);
            cribBinTextEdit.Name = "cribBinTextEdit";
            cribBinTextEdit.Properties.ReadOnly = true;
            cribBinTextEdit.Size = new System.Drawing.Size(174, 20);
            cribBinTextEdit.StyleController = mainLayoutControl;
            cribBinTextEdit.TabIndex = 7;
            // 
            // employeeNameTextEdit
            // 
            employeeNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "EmployeeName", true));
            employeeNameTextEdit.Location = new System.Drawing.Point(223, 12);
            employeeNameTextEdit.Name = "employeeNameTextEdit";
            employeeNameTextEdit.Properties.ReadOnly = true;
            employeeNameTextEdit.Size = new System.Drawing.Size(223, 20);
            employeeNameTextEdit.StyleController = mainLayoutControl;
            employeeNameTextEdit.TabIndex = 6;
            // 
            // employeeTextEdit
            // 
            employeeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", cHECKOUTBindingSource, "Employee", true));
            employeeTextEdit.Location = new System.Drawing.Point(78, 12);
            employeeTextEdit.Name = "employeeTextEdit";
            employeeTextEdit.Properties.ReadOnly = true;
            employeeTextEdit.Size = new System.Drawing.Size(141, 20);
            employeeTextEdit.StyleController = mainLayoutControl;
            employeeTextEdit.TabIndex = 5;
            // 
            // mainLayoutControlGroup
            // 
            mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem4, layoutControlItem6, layoutControlItem7, layoutControlItem8, emptySpaceItem1, layoutControlItem13, layoutControlItem2, layoutControlItem3, layoutControlItem9, layoutControlItem10, layoutControlItem11, emptySpaceItem3, emptySpaceItem4, emptySpaceItem5, emptySpaceItem6, emptySpaceItem7, layoutControlItem12, emptySpaceItem2, layoutControlItem14 });
            mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            mainLayoutControlGroup.Size = new System.Drawing.Size(607, 250);
            mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = cribBinTextEdit;
            layoutControlItem4.CustomizationFormText = "Crib Bin:";
            layoutControlItem4.Location = new System.Drawing.Point(0, 96);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(244, 24);
            layoutControlItem4.Text = "Crib Bin:";
            layoutControlItem4.TextSize = new System.Drawing.Size(63, 13);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = serialIDTextEdit;
            layoutControlItem6.CustomizationFormText = "Serial ID:";
            layoutControlItem6.Location = new System.Drawing.Point(0, 144);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(270, 24);
            layoutControlItem6.Text = "Serial ID:";
            layoutControlItem6.TextSize = new System.Drawing.Size(63, 13);
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = dateIssuedDateEdit;
            layoutControlItem7.CustomizationFormText = "Date Issued:";
            layoutControlItem7.Location = new System.Drawing.Point(0, 168);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(394, 24);
            layoutControlItem7.Text = "Date Issued:";
            layoutControlItem7.TextSize = new System.Drawing.Size(63, 13);
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = dATEDUEDateEdit;
            layoutControlItem8.CustomizationFormText = "Date Due:";
            layoutControlItem8.Location = new System.Drawing.Point(0, 192);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(394, 24);
            layoutControlItem8.Text = "Date Due:";
            layoutControlItem8.TextSize = new System.Drawing.Size(63, 13);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(438, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(11, 24);
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem13
            // 
            layoutControlItem13.Control = idTextEdit;
            layoutControlItem13.CustomizationFormText = "No.:";
            layoutControlItem13.Location = new System.Drawing.Point(449, 0);
            layoutControlItem13.Name = "layoutControlItem13";
            layoutControlItem13.Size = new System.Drawing.Size(138, 24);
            layoutControlItem13.Text = "No.:";
            layoutControlItem13.TextSize = new System.Drawing.Size(63, 13);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = employeeTextEdit;
            layoutControlItem2.CustomizationFormText = "Employee:";
            layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(211, 24);
            layoutControlItem2.Text = "Employee:";
            layoutControlItem2.TextSize = new System.Drawing.Size(63, 13);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = employeeNameTextEdit;
            layoutControlItem3.CustomizationFormText = "Employee Name:";
            layoutControlItem3.Location = new System.Drawing.Point(211, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(227, 24);
            layoutControlItem3.Text = "Employee Name:";
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextToControlDistance = 0;
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = itemTextEdit;
            layoutControlItem9.CustomizationFormText = "Item:";
            layoutControlItem9.Location = new System.Drawing.Point(0, 24);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new System.Drawing.Size(212, 24);
            layoutControlItem9.Text = "Item:";
            layoutControlItem9.TextSize = new System.Drawing.Size(63, 13);
            // 
            // layoutControlItem10
            // 
            layoutControlItem10.Control = description1TextEdit;
            layoutControlItem10.CustomizationFormText = "Description1:";
            layoutControlItem10.Location = new System.Drawing.Point(0, 48);
            layoutControlItem10.Name = "layoutControlItem10";
            layoutControlItem10.Size = new System.Drawing.Size(587, 24);
            layoutControlItem10.Text = "Description1:";
            layoutControlItem10.TextSize = new System.Drawing.Size(63, 13);
            // 
            // layoutControlItem11
            // 
            layoutControlItem11.Control = description2TextEdit;
            layoutControlItem11.CustomizationFormText = "Description2:";
            layoutControlItem11.Location = new System.Drawing.Point(0, 72);
            layoutControlItem11.Name = "layoutControlItem11";
            layoutControlItem11.Size = new System.Drawing.Size(587, 24);
            layoutControlItem11.Text = "Description2:";
            layoutControlItem11.TextSize = new System.Drawing.Size(63, 13);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            emptySpaceItem3.Location = new System.Drawing.Point(244, 96);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new System.Drawing.Size(343, 24);
            emptySpaceItem3.Text = "emptySpaceItem3";
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            emptySpaceItem4.Location = new System.Drawing.Point(270, 144);
            emptySpaceItem4.Name = "emptySpaceItem4";
            emptySpaceItem4.Size = new System.Drawing.Size(317, 24);
            emptySpaceItem4.Text = "emptySpaceItem4";
            emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            emptySpaceItem5.Location = new System.Drawing.Point(138, 120);
            emptySpaceItem5.Name = "emptySpaceItem5";
            emptySpaceItem5.Size = new System.Drawing.Size(449, 24);
            emptySpaceItem5.Text = "emptySpaceItem5";
            emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            emptySpaceItem6.Location = new System.Drawing.Point(394, 168);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new System.Drawing.Size(193, 24);
            emptySpaceItem6.Text = "emptySpaceItem6";
            emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            emptySpaceItem7.Location = new System.Drawing.Point(394, 192);
            emptySpaceItem7.Name = "emptySpaceItem7";
            emptySpaceItem7.Size = new System.Drawing.Size(193, 24);
            emptySpaceItem7.Text = "emptySpaceItem7";
            emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem12
            // 
            layoutControlItem12.Control = checkoutFODControlCheckEdit;
            layoutControlItem12.CustomizationFormText = "Checkout FODControl:";
            layoutControlItem12.Location = new System.Drawing.Point(212, 24);
            layoutControlItem12.Name = "layoutControlItem12";
            layoutControlItem12.Size = new System.Drawing.Size(375, 24);
            layoutControlItem12.Text = "Checkout FODControl:";
            layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem12.TextToControlDistance = 0;
            layoutControlItem12.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            emptySpaceItem2.Location = new System.Drawing.Point(0, 216);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(587, 14);
            emptySpaceItem2.Text = "emptySpaceItem2";
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem14
            // 
            layoutControlItem14.Control = quantityTextEdit;
            layoutControlItem14.CustomizationFormText = "Quantity:";
            layoutControlItem14.Location = new System.Drawing.Point(0, 120);
            layoutControlItem14.Name = "layoutControlItem14";
            layoutControlItem14.Size = new System.Drawing.Size(138, 24);
            layoutControlItem14.Text = "Quantity:";
            layoutControlItem14.TextSize = new System.Drawing.Size(63, 13);
            // 
            // CheckOutDueDateControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainLayoutControl);
            Name = "CheckOutDueDateControl";
            Size = new System.Drawing.Size(607, 250);
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).EndInit();
            mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(quantityTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cHECKOUTBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(idTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkoutFODControlCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(description2TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(description1TextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(itemTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dATEDUEDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dATEDUEDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateIssuedDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateIssuedDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(serialIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cribBinTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(employeeNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(employeeTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem14)).EndInit();
            ResumeLayout(false);
        }

        #endregion Designer Generated Code

    }
}
