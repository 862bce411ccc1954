/*
 * The designer half of CancelTransactionControl builds one DevExpress layout, about 824 by 623
 * pixels, that shows a transaction being cancelled. Most editors are read-only and bound to
 * transactionCancellerBindingSource. A Comments group is bound to TransDetailBindingSource. The
 * editors left open for input are the quantity spin box, the two reason-code lookups, the comment
 * memo and the two check boxes. The lookup lists and the runtime data objects are not set in this
 * file.
 */
using System.Windows.Forms;
using System;
using DevExpress.XtraEditors.Controls;

namespace ValviVik.CribMaster.UI.Controls
{
	partial class CancelTransactionControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		/// <summary>
		/// The DataSource is the TransactionCanceller type, so each binding resolves against that
		/// type's properties until an instance is assigned.
		/// </summary>
		private System.Windows.Forms.BindingSource transactionCancellerBindingSource;
		private DevExpress.XtraEditors.TextEdit itemNumberTextEdit;
		private DevExpress.XtraEditors.TextEdit cribBinTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraEditors.TextEdit transEmployeeNameTextEdit;
		private DevExpress.XtraEditors.TextEdit transEmployeeTextEdit;
		private DevExpress.XtraEditors.TextEdit issuedToNameTextEdit;
		private DevExpress.XtraEditors.TextEdit issuedToTextEdit;
		private DevExpress.XtraEditors.TextEdit currentPriceTextEdit;
		/// <summary>
		/// This editor is bound to Quantity and starts at 0. Its EditValueChanged event calls
		/// quantitySpinEdit1_EditValueChanged, so every value change, including one made by
		/// binding, runs that handler.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit quantitySpinEdit1;
		private DevExpress.XtraEditors.TextEdit originalPriceTextEdit;
		private DevExpress.XtraEditors.TextEdit originalQuantityTextEdit;
		private DevExpress.XtraEditors.TextEdit transnumberTextEdit;
		private DevExpress.XtraEditors.TextEdit itemDescriptionTextEdit;
		private DevExpress.XtraEditors.TextEdit typeDescriptionTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
		private DevExpress.XtraEditors.DateEdit transDateDateEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		/// <summary>
		/// Its minimum and maximum heights are both 123, which fixes its height. It uses the
		/// TRANSDETAILLABELS context with index 3, and its DataSource is null here.
		/// </summary>
		private UserFieldsControl userFieldsControl1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraEditors.TextEdit nameTextEdit;
		private DevExpress.XtraEditors.TextEdit idTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
		/// <summary>
		/// Typed as TRANSDETAIL, it feeds the Comments group: employee id, employee name, detail
		/// date and comment text.
		/// </summary>
		private System.Windows.Forms.BindingSource TransDetailBindingSource;
		private DevExpress.XtraEditors.DateEdit transDateDateEdit1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
		/// <summary>
		/// It is bound to ReasonCode and has TransReasonCode columns and a ValueMember, but no
		/// DataSource or DisplayMember. It shows "(none)" until a list is supplied.
		/// </summary>
		private DevExpress.XtraEditors.LookUpEdit transReasonCodeLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
		/// <summary>
		/// Neither check box has a data binding, so its state must be read from the control itself.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit consignmentCheckEdit;
		private DevExpress.XtraEditors.CheckEdit checkEditUseCurrentPrice;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
		/// <summary>
		/// It shows the Cost property under the label "Total Cost:".
		/// </summary>
		private DevExpress.XtraEditors.TextEdit newCostTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
		/// <summary>
		/// It shows NewPrice under the label "Unit price:".
		/// </summary>
		private DevExpress.XtraEditors.TextEdit newPriceTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
		/// <summary>
		/// It shows RepairCalCycle under the label "Repair/Cal No:".
		/// </summary>
		private DevExpress.XtraEditors.TextEdit textEdit1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		/// <summary>
		/// It is bound to TransComment, the only writable binding on TransDetailBindingSource.
		/// </summary>
		private DevExpress.XtraEditors.MemoEdit memoEdit1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemComments;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.TextEdit transUsageTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		/// <summary>
		/// AllowNullInput is false, so the user can't clear it. Its display and value are both
		/// StatusReasonCode, taken from statusReasonCodeBindingSource.
		/// </summary>
		private DevExpress.XtraEditors.LookUpEdit statusReasonCodeLookUpEdit;
		private DevExpress.XtraEditors.TextEdit serialIDTextEdit;
		private DevExpress.XtraLayout.LayoutControlGroup layoutGroupControlSerialID;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		/// <summary>
		/// No DataSource is set for it here, so the status lookup has no rows until one is given.
		/// </summary>
		private System.Windows.Forms.BindingSource statusReasonCodeBindingSource;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// The three binding sources were created with this container, so disposing it releases
			// them. This happens only when disposing is true.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// The base call disposes child controls, including mainLayoutControl and every editor
			// inside it.
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.statusReasonCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.transactionCancellerBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.statusReasonCodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.serialIDTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.transUsageTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
			this.TransDetailBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.newPriceTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.newCostTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.consignmentCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditUseCurrentPrice = new DevExpress.XtraEditors.CheckEdit();
			this.transReasonCodeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.transDateDateEdit1 = new DevExpress.XtraEditors.DateEdit();
			this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.idTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.userFieldsControl1 = new ValviVik.CribMaster.UI.Controls.UserFieldsControl();
			this.transDateDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.transEmployeeNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.transEmployeeTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.issuedToNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.issuedToTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.currentPriceTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.quantitySpinEdit1 = new DevExpress.XtraEditors.SpinEdit();
			this.originalPriceTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.originalQuantityTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.transnumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.itemDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.typeDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.itemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.cribBinTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemComments = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutGroupControlSerialID = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusReasonCodeLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transactionCancellerBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusReasonCodeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIDTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transUsageTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TransDetailBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.newPriceTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.newCostTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consignmentCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseCurrentPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transReasonCodeLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transDateDateEdit1.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transDateDateEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.idTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transDateDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transEmployeeNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transEmployeeTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.issuedToNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.issuedToTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.currentPriceTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.quantitySpinEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.originalPriceTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.originalQuantityTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.transnumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.typeDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemNumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemComments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutGroupControlSerialID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.statusReasonCodeLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.serialIDTextEdit);
			this.mainLayoutControl.Controls.Add(this.transUsageTextEdit);
			this.mainLayoutControl.Controls.Add(this.memoEdit1);
			this.mainLayoutControl.Controls.Add(this.textEdit1);
			this.mainLayoutControl.Controls.Add(this.newPriceTextEdit);
			this.mainLayoutControl.Controls.Add(this.newCostTextEdit);
			this.mainLayoutControl.Controls.Add(this.consignmentCheckEdit);
			this.mainLayoutControl.Controls.Add(this.checkEditUseCurrentPrice);
			this.mainLayoutControl.Controls.Add(this.transReasonCodeLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.transDateDateEdit1);
			this.mainLayoutControl.Controls.Add(this.nameTextEdit);
			this.mainLayoutControl.Controls.Add(this.idTextEdit);
			this.mainLayoutControl.Controls.Add(this.userFieldsControl1);
			this.mainLayoutControl.Controls.Add(this.transDateDateEdit);
			this.mainLayoutControl.Controls.Add(this.transEmployeeNameTextEdit);
			this.mainLayoutControl.Controls.Add(this.transEmployeeTextEdit);
			this.mainLayoutControl.Controls.Add(this.issuedToNameTextEdit);
			this.mainLayoutControl.Controls.Add(this.issuedToTextEdit);
			this.mainLayoutControl.Controls.Add(this.currentPriceTextEdit);
			this.mainLayoutControl.Controls.Add(this.quantitySpinEdit1);
			this.mainLayoutControl.Controls.Add(this.originalPriceTextEdit);
			this.mainLayoutControl.Controls.Add(this.originalQuantityTextEdit);
			this.mainLayoutControl.Controls.Add(this.transnumberTextEdit);
			this.mainLayoutControl.Controls.Add(this.itemDescriptionTextEdit);
			this.mainLayoutControl.Controls.Add(this.typeDescriptionTextEdit);
			this.mainLayoutControl.Controls.Add(this.itemNumberTextEdit);
			this.mainLayoutControl.Controls.Add(this.cribBinTextEdit);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(824, 623);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// statusReasonCodeLookUpEdit
			// 
			this.statusReasonCodeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "StatusReasonCode", true));
			this.statusReasonCodeLookUpEdit.Location = new System.Drawing.Point(374, 236);
			this.statusReasonCodeLookUpEdit.Name = "statusReasonCodeLookUpEdit";
			this.statusReasonCodeLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.statusReasonCodeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.statusReasonCodeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("StatusReasonCode", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("StatusReasonDescription", "Description")});
			this.statusReasonCodeLookUpEdit.Properties.DataSource = this.statusReasonCodeBindingSource;
			this.statusReasonCodeLookUpEdit.Properties.DisplayMember = "StatusReasonCode";
			this.statusReasonCodeLookUpEdit.Properties.NullText = "";
			this.statusReasonCodeLookUpEdit.Properties.ValueMember = "StatusReasonCode";
			this.statusReasonCodeLookUpEdit.Size = new System.Drawing.Size(174, 20);
			this.statusReasonCodeLookUpEdit.StyleController = this.mainLayoutControl;
			this.statusReasonCodeLookUpEdit.TabIndex = 39;
			// 
			// transactionCancellerBindingSource
			// 
			this.transactionCancellerBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.IssueManager.TransactionCanceller);
			// 
			// serialIDTextEdit
			// 
			this.serialIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "SerialID", true));
			this.serialIDTextEdit.Location = new System.Drawing.Point(112, 236);
			this.serialIDTextEdit.Name = "serialIDTextEdit";
			this.serialIDTextEdit.Properties.ReadOnly = true;
			this.serialIDTextEdit.Size = new System.Drawing.Size(170, 20);
			this.serialIDTextEdit.StyleController = this.mainLayoutControl;
			this.serialIDTextEdit.TabIndex = 38;
			// 
			// transUsageTextEdit
			// 
			this.transUsageTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "TransUsage", true));
			this.transUsageTextEdit.Location = new System.Drawing.Point(499, 60);
			this.transUsageTextEdit.Name = "transUsageTextEdit";
			this.transUsageTextEdit.Properties.ReadOnly = true;
			this.transUsageTextEdit.Size = new System.Drawing.Size(110, 20);
			this.transUsageTextEdit.StyleController = this.mainLayoutControl;
			this.transUsageTextEdit.TabIndex = 37;
			// 
			// memoEdit1
			// 
			this.memoEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.TransDetailBindingSource, "TransComment", true));
			this.memoEdit1.Location = new System.Drawing.Point(414, 499);
			this.memoEdit1.Name = "memoEdit1";
			this.memoEdit1.Size = new System.Drawing.Size(386, 100);
			this.memoEdit1.StyleController = this.mainLayoutControl;
			this.memoEdit1.TabIndex = 36;
			// 
			// TransDetailBindingSource
			// 
			this.TransDetailBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.TRANSDETAIL);
			// 
			// textEdit1
			// 
			this.textEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "RepairCalCycle", true));
			this.textEdit1.Location = new System.Drawing.Point(701, 60);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Properties.ReadOnly = true;
			this.textEdit1.Size = new System.Drawing.Size(111, 20);
			this.textEdit1.StyleController = this.mainLayoutControl;
			this.textEdit1.TabIndex = 35;
			// 
			// newPriceTextEdit
			// 
			this.newPriceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "NewPrice", true));
			this.newPriceTextEdit.Location = new System.Drawing.Point(100, 132);
			this.newPriceTextEdit.Name = "newPriceTextEdit";
			this.newPriceTextEdit.Properties.ReadOnly = true;
			this.newPriceTextEdit.Size = new System.Drawing.Size(307, 20);
			this.newPriceTextEdit.StyleController = this.mainLayoutControl;
			this.newPriceTextEdit.TabIndex = 34;
			// 
			// newCostTextEdit
			// 
			this.newCostTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "Cost", true));
			this.newCostTextEdit.Location = new System.Drawing.Point(499, 132);
			this.newCostTextEdit.Name = "newCostTextEdit";
			this.newCostTextEdit.Properties.ReadOnly = true;
			this.newCostTextEdit.Size = new System.Drawing.Size(110, 20);
			this.newCostTextEdit.StyleController = this.mainLayoutControl;
			this.newCostTextEdit.TabIndex = 33;
			// 
			// consignmentCheckEdit
			// 
			this.consignmentCheckEdit.Location = new System.Drawing.Point(613, 132);
			this.consignmentCheckEdit.Name = "consignmentCheckEdit";
			this.consignmentCheckEdit.Properties.Caption = "Consignment Transaction";
			this.consignmentCheckEdit.Size = new System.Drawing.Size(199, 19);
			this.consignmentCheckEdit.StyleController = this.mainLayoutControl;
			this.consignmentCheckEdit.TabIndex = 31;
			// 
			// checkEditUseCurrentPrice
			// 
			this.checkEditUseCurrentPrice.Location = new System.Drawing.Point(614, 108);
			this.checkEditUseCurrentPrice.Name = "checkEditUseCurrentPrice";
			this.checkEditUseCurrentPrice.Properties.Caption = "Use current price";
			this.checkEditUseCurrentPrice.Size = new System.Drawing.Size(198, 19);
			this.checkEditUseCurrentPrice.StyleController = this.mainLayoutControl;
			this.checkEditUseCurrentPrice.TabIndex = 30;
			// 
			// transReasonCodeLookUpEdit
			// 
			this.transReasonCodeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "ReasonCode", true));
			this.transReasonCodeLookUpEdit.Location = new System.Drawing.Point(112, 523);
			this.transReasonCodeLookUpEdit.Name = "transReasonCodeLookUpEdit";
			this.transReasonCodeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.transReasonCodeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransReasonCode", "Code"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TransReasonDescription", "Description")});
			this.transReasonCodeLookUpEdit.Properties.NullText = "(none)";
			this.transReasonCodeLookUpEdit.Properties.ValueMember = "TransReasonCode";
			this.transReasonCodeLookUpEdit.Size = new System.Drawing.Size(298, 20);
			this.transReasonCodeLookUpEdit.StyleController = this.mainLayoutControl;
			this.transReasonCodeLookUpEdit.TabIndex = 29;
			// 
			// transDateDateEdit1
			// 
			this.transDateDateEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.TransDetailBindingSource, "TransDetailDate", true));
			this.transDateDateEdit1.EditValue = null;
			this.transDateDateEdit1.Location = new System.Drawing.Point(112, 499);
			this.transDateDateEdit1.Name = "transDateDateEdit1";
			this.transDateDateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.transDateDateEdit1.Properties.ReadOnly = true;
			this.transDateDateEdit1.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.transDateDateEdit1.Size = new System.Drawing.Size(298, 20);
			this.transDateDateEdit1.StyleController = this.mainLayoutControl;
			this.transDateDateEdit1.TabIndex = 26;
			// 
			// nameTextEdit
			// 
			this.nameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.TransDetailBindingSource, "EmployeeName", true));
			this.nameTextEdit.Location = new System.Drawing.Point(412, 475);
			this.nameTextEdit.Name = "nameTextEdit";
			this.nameTextEdit.Properties.ReadOnly = true;
			this.nameTextEdit.Size = new System.Drawing.Size(388, 20);
			this.nameTextEdit.StyleController = this.mainLayoutControl;
			this.nameTextEdit.TabIndex = 25;
			// 
			// idTextEdit
			// 
			this.idTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.TransDetailBindingSource, "TransDetailEmployeeID", true));
			this.idTextEdit.Location = new System.Drawing.Point(112, 475);
			this.idTextEdit.Name = "idTextEdit";
			this.idTextEdit.Properties.ReadOnly = true;
			this.idTextEdit.Size = new System.Drawing.Size(296, 20);
			this.idTextEdit.StyleController = this.mainLayoutControl;
			this.idTextEdit.TabIndex = 24;
			// 
			// userFieldsControl1
			// 
			this.userFieldsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.userFieldsControl1.DataSource = null;
			this.userFieldsControl1.EnableDynamicFilter = false;
			this.userFieldsControl1.EnablePropertyEdit = false;
			this.userFieldsControl1.Location = new System.Drawing.Point(24, 304);
			this.userFieldsControl1.MainLayoutControl = null;
			this.userFieldsControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.userFieldsControl1.MaximumSize = new System.Drawing.Size(0, 123);
			this.userFieldsControl1.MinimumSize = new System.Drawing.Size(0, 123);
			this.userFieldsControl1.Name = "userFieldsControl1";
			this.userFieldsControl1.ShowInactiveEntries = false;
			this.userFieldsControl1.Size = new System.Drawing.Size(776, 123);
			this.userFieldsControl1.TabIndex = 23;
			this.userFieldsControl1.UserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.TRANSDETAILLABELS;
			this.userFieldsControl1.UserTableContextIndex = 3;
			this.userFieldsControl1.VisibilityIndex = 0;
			// 
			// transDateDateEdit
			// 
			this.transDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "TransDate", true));
			this.transDateDateEdit.EditValue = null;
			this.transDateDateEdit.Location = new System.Drawing.Point(292, 12);
			this.transDateDateEdit.Name = "transDateDateEdit";
			this.transDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.transDateDateEdit.Properties.ReadOnly = true;
			this.transDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.transDateDateEdit.Size = new System.Drawing.Size(262, 20);
			this.transDateDateEdit.StyleController = this.mainLayoutControl;
			this.transDateDateEdit.TabIndex = 22;
			// 
			// transEmployeeNameTextEdit
			// 
			this.transEmployeeNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "TransEmployeeName", true));
			this.transEmployeeNameTextEdit.Location = new System.Drawing.Point(411, 180);
			this.transEmployeeNameTextEdit.Name = "transEmployeeNameTextEdit";
			this.transEmployeeNameTextEdit.Properties.ReadOnly = true;
			this.transEmployeeNameTextEdit.Size = new System.Drawing.Size(401, 20);
			this.transEmployeeNameTextEdit.StyleController = this.mainLayoutControl;
			this.transEmployeeNameTextEdit.TabIndex = 21;
			// 
			// transEmployeeTextEdit
			// 
			this.transEmployeeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "TransEmployee", true));
			this.transEmployeeTextEdit.Location = new System.Drawing.Point(100, 180);
			this.transEmployeeTextEdit.Name = "transEmployeeTextEdit";
			this.transEmployeeTextEdit.Properties.ReadOnly = true;
			this.transEmployeeTextEdit.Size = new System.Drawing.Size(307, 20);
			this.transEmployeeTextEdit.StyleController = this.mainLayoutControl;
			this.transEmployeeTextEdit.TabIndex = 20;
			// 
			// issuedToNameTextEdit
			// 
			this.issuedToNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "IssuedToName", true));
			this.issuedToNameTextEdit.Location = new System.Drawing.Point(411, 156);
			this.issuedToNameTextEdit.Name = "issuedToNameTextEdit";
			this.issuedToNameTextEdit.Properties.ReadOnly = true;
			this.issuedToNameTextEdit.Size = new System.Drawing.Size(401, 20);
			this.issuedToNameTextEdit.StyleController = this.mainLayoutControl;
			this.issuedToNameTextEdit.TabIndex = 19;
			// 
			// issuedToTextEdit
			// 
			this.issuedToTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "IssuedTo", true));
			this.issuedToTextEdit.Location = new System.Drawing.Point(100, 156);
			this.issuedToTextEdit.Name = "issuedToTextEdit";
			this.issuedToTextEdit.Properties.ReadOnly = true;
			this.issuedToTextEdit.Size = new System.Drawing.Size(307, 20);
			this.issuedToTextEdit.StyleController = this.mainLayoutControl;
			this.issuedToTextEdit.TabIndex = 18;
			// 
			// currentPriceTextEdit
			// 
			this.currentPriceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "CurrentPrice", true));
			this.currentPriceTextEdit.Location = new System.Drawing.Point(499, 108);
			this.currentPriceTextEdit.Name = "currentPriceTextEdit";
			this.currentPriceTextEdit.Properties.ReadOnly = true;
			this.currentPriceTextEdit.Size = new System.Drawing.Size(111, 20);
			this.currentPriceTextEdit.StyleController = this.mainLayoutControl;
			this.currentPriceTextEdit.TabIndex = 17;
			// 
			// quantitySpinEdit1
			// 
			this.quantitySpinEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "Quantity", true));
			this.quantitySpinEdit1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.quantitySpinEdit1.Location = new System.Drawing.Point(100, 108);
			this.quantitySpinEdit1.Name = "quantitySpinEdit1";
			this.quantitySpinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.quantitySpinEdit1.Size = new System.Drawing.Size(307, 20);
			this.quantitySpinEdit1.StyleController = this.mainLayoutControl;
			this.quantitySpinEdit1.TabIndex = 16;
			this.quantitySpinEdit1.EditValueChanged += new System.EventHandler(this.quantitySpinEdit1_EditValueChanged);
			// 
			// originalPriceTextEdit
			// 
			this.originalPriceTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "OriginalPrice", true));
			this.originalPriceTextEdit.Location = new System.Drawing.Point(499, 84);
			this.originalPriceTextEdit.Name = "originalPriceTextEdit";
			this.originalPriceTextEdit.Properties.ReadOnly = true;
			this.originalPriceTextEdit.Size = new System.Drawing.Size(110, 20);
			this.originalPriceTextEdit.StyleController = this.mainLayoutControl;
			this.originalPriceTextEdit.TabIndex = 15;
			// 
			// originalQuantityTextEdit
			// 
			this.originalQuantityTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "OriginalQuantity", true));
			this.originalQuantityTextEdit.Location = new System.Drawing.Point(100, 84);
			this.originalQuantityTextEdit.Name = "originalQuantityTextEdit";
			this.originalQuantityTextEdit.Properties.ReadOnly = true;
			this.originalQuantityTextEdit.Size = new System.Drawing.Size(307, 20);
			this.originalQuantityTextEdit.StyleController = this.mainLayoutControl;
			this.originalQuantityTextEdit.TabIndex = 14;
			// 
			// transnumberTextEdit
			// 
			this.transnumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "Transnumber", true));
			this.transnumberTextEdit.Location = new System.Drawing.Point(100, 12);
			this.transnumberTextEdit.Name = "transnumberTextEdit";
			this.transnumberTextEdit.Properties.ReadOnly = true;
			this.transnumberTextEdit.Size = new System.Drawing.Size(100, 20);
			this.transnumberTextEdit.StyleController = this.mainLayoutControl;
			this.transnumberTextEdit.TabIndex = 11;
			// 
			// itemDescriptionTextEdit
			// 
			this.itemDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "ItemDescription", true));
			this.itemDescriptionTextEdit.Location = new System.Drawing.Point(411, 36);
			this.itemDescriptionTextEdit.Name = "itemDescriptionTextEdit";
			this.itemDescriptionTextEdit.Properties.ReadOnly = true;
			this.itemDescriptionTextEdit.Size = new System.Drawing.Size(401, 20);
			this.itemDescriptionTextEdit.StyleController = this.mainLayoutControl;
			this.itemDescriptionTextEdit.TabIndex = 9;
			// 
			// typeDescriptionTextEdit
			// 
			this.typeDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "TypeDescription", true));
			this.typeDescriptionTextEdit.Location = new System.Drawing.Point(646, 12);
			this.typeDescriptionTextEdit.Name = "typeDescriptionTextEdit";
			this.typeDescriptionTextEdit.Properties.ReadOnly = true;
			this.typeDescriptionTextEdit.Size = new System.Drawing.Size(166, 20);
			this.typeDescriptionTextEdit.StyleController = this.mainLayoutControl;
			this.typeDescriptionTextEdit.TabIndex = 8;
			// 
			// itemNumberTextEdit
			// 
			this.itemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "ItemNumber", true));
			this.itemNumberTextEdit.Location = new System.Drawing.Point(100, 36);
			this.itemNumberTextEdit.Name = "itemNumberTextEdit";
			this.itemNumberTextEdit.Properties.ReadOnly = true;
			this.itemNumberTextEdit.Size = new System.Drawing.Size(307, 20);
			this.itemNumberTextEdit.StyleController = this.mainLayoutControl;
			this.itemNumberTextEdit.TabIndex = 7;
			// 
			// cribBinTextEdit
			// 
			this.cribBinTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transactionCancellerBindingSource, "CribBin", true));
			this.cribBinTextEdit.Location = new System.Drawing.Point(100, 60);
			this.cribBinTextEdit.Name = "cribBinTextEdit";
			this.cribBinTextEdit.Properties.ReadOnly = true;
			this.cribBinTextEdit.Size = new System.Drawing.Size(307, 20);
			this.cribBinTextEdit.StyleController = this.mainLayoutControl;
			this.cribBinTextEdit.TabIndex = 6;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem11,
            this.layoutControlItem13,
            this.layoutControlItem15,
            this.layoutControlItem17,
            this.layoutControlItem8,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem12,
            this.layoutControlItem14,
            this.layoutControlItem16,
            this.layoutControlItem18,
            this.layoutControlItem7,
            this.layoutControlGroup1,
            this.layoutControlItem27,
            this.layoutControlItem25,
            this.layoutControlItem19,
            this.layoutControlItem28,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.layoutControlItem9,
            this.layoutGroupControlSerialID,
            this.layoutControlGroup2});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "Root";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(824, 623);
			this.mainLayoutControlGroup.Text = "Root";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.cribBinTextEdit;
			this.layoutControlItem3.CustomizationFormText = "Crib Bin:";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 48);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(399, 24);
			this.layoutControlItem3.Text = "Crib Bin:";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.itemNumberTextEdit;
			this.layoutControlItem4.CustomizationFormText = "Item Number:";
			this.layoutControlItem4.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(399, 24);
			this.layoutControlItem4.Text = "Item Number:";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.originalQuantityTextEdit;
			this.layoutControlItem11.CustomizationFormText = "Original Quantity:";
			this.layoutControlItem11.Location = new System.Drawing.Point(0, 72);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(399, 24);
			this.layoutControlItem11.Text = "Original Quantity:";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.quantitySpinEdit1;
			this.layoutControlItem13.CustomizationFormText = "Quantity:";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 96);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(399, 24);
			this.layoutControlItem13.Text = "Quantity:";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.issuedToTextEdit;
			this.layoutControlItem15.CustomizationFormText = "Issued To:";
			this.layoutControlItem15.Location = new System.Drawing.Point(0, 144);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(399, 24);
			this.layoutControlItem15.Text = "Issued To:";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.transEmployeeTextEdit;
			this.layoutControlItem17.CustomizationFormText = "Trans Employee:";
			this.layoutControlItem17.Location = new System.Drawing.Point(0, 168);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new System.Drawing.Size(399, 24);
			this.layoutControlItem17.Text = "Employee:";
			this.layoutControlItem17.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.transnumberTextEdit;
			this.layoutControlItem8.CustomizationFormText = "Transnumber:";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(192, 24);
			this.layoutControlItem8.Text = "No:";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.typeDescriptionTextEdit;
			this.layoutControlItem5.CustomizationFormText = "Trans Type";
			this.layoutControlItem5.Location = new System.Drawing.Point(546, 0);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(258, 24);
			this.layoutControlItem5.Text = "Trans Type";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.itemDescriptionTextEdit;
			this.layoutControlItem6.CustomizationFormText = "Item Description:";
			this.layoutControlItem6.Location = new System.Drawing.Point(399, 24);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(405, 24);
			this.layoutControlItem6.Text = "Item Description:";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextToControlDistance = 0;
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.originalPriceTextEdit;
			this.layoutControlItem12.CustomizationFormText = "Original Price:";
			this.layoutControlItem12.Location = new System.Drawing.Point(399, 72);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(202, 24);
			this.layoutControlItem12.Text = "Original Price:";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.currentPriceTextEdit;
			this.layoutControlItem14.CustomizationFormText = "Current Price:";
			this.layoutControlItem14.Location = new System.Drawing.Point(399, 96);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(203, 24);
			this.layoutControlItem14.Text = "Current Price:";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.issuedToNameTextEdit;
			this.layoutControlItem16.CustomizationFormText = "Issued To Name:";
			this.layoutControlItem16.Location = new System.Drawing.Point(399, 144);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(405, 24);
			this.layoutControlItem16.Text = "Issued To Name:";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem16.TextToControlDistance = 0;
			this.layoutControlItem16.TextVisible = false;
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.transEmployeeNameTextEdit;
			this.layoutControlItem18.CustomizationFormText = "Trans Employee Name:";
			this.layoutControlItem18.Location = new System.Drawing.Point(399, 168);
			this.layoutControlItem18.Name = "layoutControlItem18";
			this.layoutControlItem18.Size = new System.Drawing.Size(405, 24);
			this.layoutControlItem18.Text = "Trans Employee Name:";
			this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem18.TextToControlDistance = 0;
			this.layoutControlItem18.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.transDateDateEdit;
			this.layoutControlItem7.CustomizationFormText = "Trans Date:";
			this.layoutControlItem7.Location = new System.Drawing.Point(192, 0);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(354, 24);
			this.layoutControlItem7.Text = "Date:";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Comments";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.layoutControlItem23,
            this.layoutControlItemComments,
            this.layoutControlItem22});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 431);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(804, 172);
			this.layoutControlGroup1.Text = "Comments";
			// 
			// layoutControlItem20
			// 
			this.layoutControlItem20.Control = this.idTextEdit;
			this.layoutControlItem20.CustomizationFormText = "Id:";
			this.layoutControlItem20.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem20.Name = "layoutControlItem20";
			this.layoutControlItem20.Size = new System.Drawing.Size(388, 24);
			this.layoutControlItem20.Text = "Id:";
			this.layoutControlItem20.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem21
			// 
			this.layoutControlItem21.Control = this.nameTextEdit;
			this.layoutControlItem21.CustomizationFormText = "Name:";
			this.layoutControlItem21.Location = new System.Drawing.Point(388, 0);
			this.layoutControlItem21.Name = "layoutControlItem21";
			this.layoutControlItem21.Size = new System.Drawing.Size(392, 24);
			this.layoutControlItem21.Text = "Name:";
			this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem21.TextToControlDistance = 0;
			this.layoutControlItem21.TextVisible = false;
			// 
			// layoutControlItem23
			// 
			this.layoutControlItem23.Control = this.transReasonCodeLookUpEdit;
			this.layoutControlItem23.CustomizationFormText = "Reason Code:";
			this.layoutControlItem23.Location = new System.Drawing.Point(0, 48);
			this.layoutControlItem23.Name = "layoutControlItem23";
			this.layoutControlItem23.Size = new System.Drawing.Size(390, 80);
			this.layoutControlItem23.Text = "Reason Code:";
			this.layoutControlItem23.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItemComments
			// 
			this.layoutControlItemComments.Control = this.memoEdit1;
			this.layoutControlItemComments.CustomizationFormText = "Comments";
			this.layoutControlItemComments.Location = new System.Drawing.Point(390, 24);
			this.layoutControlItemComments.Name = "layoutControlItemComments";
			this.layoutControlItemComments.Size = new System.Drawing.Size(390, 104);
			this.layoutControlItemComments.Text = "Comments";
			this.layoutControlItemComments.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemComments.TextToControlDistance = 0;
			this.layoutControlItemComments.TextVisible = false;
			// 
			// layoutControlItem22
			// 
			this.layoutControlItem22.Control = this.transDateDateEdit1;
			this.layoutControlItem22.CustomizationFormText = "Trans Date:";
			this.layoutControlItem22.Location = new System.Drawing.Point(0, 24);
			this.layoutControlItem22.Name = "layoutControlItem22";
			this.layoutControlItem22.Size = new System.Drawing.Size(390, 24);
			this.layoutControlItem22.Text = "Date:";
			this.layoutControlItem22.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem27
			// 
			this.layoutControlItem27.Control = this.newCostTextEdit;
			this.layoutControlItem27.CustomizationFormText = "Total Cost:";
			this.layoutControlItem27.Location = new System.Drawing.Point(399, 120);
			this.layoutControlItem27.Name = "layoutControlItem27";
			this.layoutControlItem27.Size = new System.Drawing.Size(202, 24);
			this.layoutControlItem27.Text = "Total Cost:";
			this.layoutControlItem27.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem25
			// 
			this.layoutControlItem25.Control = this.consignmentCheckEdit;
			this.layoutControlItem25.CustomizationFormText = "layoutControlItem25";
			this.layoutControlItem25.Location = new System.Drawing.Point(601, 120);
			this.layoutControlItem25.Name = "layoutControlItem25";
			this.layoutControlItem25.Size = new System.Drawing.Size(203, 24);
			this.layoutControlItem25.Text = "layoutControlItem25";
			this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem25.TextToControlDistance = 0;
			this.layoutControlItem25.TextVisible = false;
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.checkEditUseCurrentPrice;
			this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
			this.layoutControlItem19.Location = new System.Drawing.Point(602, 96);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Size = new System.Drawing.Size(202, 24);
			this.layoutControlItem19.Text = "layoutControlItem19";
			this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem19.TextToControlDistance = 0;
			this.layoutControlItem19.TextVisible = false;
			// 
			// layoutControlItem28
			// 
			this.layoutControlItem28.Control = this.newPriceTextEdit;
			this.layoutControlItem28.CustomizationFormText = "New Price:";
			this.layoutControlItem28.Location = new System.Drawing.Point(0, 120);
			this.layoutControlItem28.Name = "layoutControlItem28";
			this.layoutControlItem28.Size = new System.Drawing.Size(399, 24);
			this.layoutControlItem28.Text = "Unit price:";
			this.layoutControlItem28.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.textEdit1;
			this.layoutControlItem2.CustomizationFormText = "Repair Cal Cycle:";
			this.layoutControlItem2.Location = new System.Drawing.Point(601, 48);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(203, 24);
			this.layoutControlItem2.Text = "Repair/Cal No:";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(85, 13);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(601, 72);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(203, 24);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.transUsageTextEdit;
			this.layoutControlItem9.CustomizationFormText = "Usage:";
			this.layoutControlItem9.Location = new System.Drawing.Point(399, 48);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(202, 24);
			this.layoutControlItem9.Text = "Usage:";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutGroupControlSerialID
			// 
			this.layoutGroupControlSerialID.CustomizationFormText = "Serial ID Details";
			this.layoutGroupControlSerialID.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem26,
            this.emptySpaceItem2,
            this.layoutControlItem24});
			this.layoutGroupControlSerialID.Location = new System.Drawing.Point(0, 192);
			this.layoutGroupControlSerialID.Name = "layoutGroupControlSerialID";
			this.layoutGroupControlSerialID.Size = new System.Drawing.Size(804, 68);
			this.layoutGroupControlSerialID.Text = "Serial ID Details";
			// 
			// layoutControlItem26
			// 
			this.layoutControlItem26.Control = this.statusReasonCodeLookUpEdit;
			this.layoutControlItem26.CustomizationFormText = "Status Reason Code:";
			this.layoutControlItem26.Location = new System.Drawing.Point(262, 0);
			this.layoutControlItem26.Name = "layoutControlItem26";
			this.layoutControlItem26.Size = new System.Drawing.Size(266, 24);
			this.layoutControlItem26.Text = "Reason Code:";
			this.layoutControlItem26.TextSize = new System.Drawing.Size(85, 13);
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(528, 0);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(252, 24);
			this.emptySpaceItem2.Text = "emptySpaceItem2";
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem24
			// 
			this.layoutControlItem24.Control = this.serialIDTextEdit;
			this.layoutControlItem24.CustomizationFormText = "Serial ID:";
			this.layoutControlItem24.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem24.Name = "layoutControlItem24";
			this.layoutControlItem24.Size = new System.Drawing.Size(262, 24);
			this.layoutControlItem24.Text = "Serial ID:";
			this.layoutControlItem24.TextSize = new System.Drawing.Size(85, 13);
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "Cost Center Details";
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 260);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(804, 171);
			this.layoutControlGroup2.Text = "Cost Center Details";
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.userFieldsControl1;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(780, 127);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// CancelTransactionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.Name = "CancelTransactionControl";
			this.Size = new System.Drawing.Size(824, 623);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusReasonCodeLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transactionCancellerBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusReasonCodeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serialIDTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transUsageTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TransDetailBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.newPriceTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.newCostTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consignmentCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseCurrentPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transReasonCodeLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transDateDateEdit1.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transDateDateEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.idTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transDateDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transDateDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transEmployeeNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transEmployeeTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.issuedToNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.issuedToTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.currentPriceTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.quantitySpinEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.originalPriceTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.originalQuantityTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.transnumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.typeDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemNumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemComments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutGroupControlSerialID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
