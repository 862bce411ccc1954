namespace ValviVik.CribMaster.UI.Controls
{
	partial class PoDetailControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.wONoPopupGridEdit = new PopupGridEdit();
			this.pODETAILBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.distCostNullableTextEdit = new NullableTextEdit();
			this.costButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.itemWithOrderCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.vendorNumberButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.cribBinPopupGridEdit = new PopupGridEdit();
			this.itemPopupGridEdit = new PopupGridEdit();
			this.commentsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
			this.helpButton = new DevExpress.XtraEditors.SimpleButton();
			this.examineButton = new DevExpress.XtraEditors.SimpleButton();
			this.userFieldsControl1 = new UserFieldsControl();
			this.woDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.woIdTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.requiresInspectionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.customFieldsPanel1 = new CustomFieldsPanel();
			this.salesTaxableCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.description2TextEdit = new DevExpress.XtraEditors.TextEdit();
			this.itemDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.vendorItemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.blanketPOLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.quantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.specialTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.uPCCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.confirmNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.promisedDateRevisionTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.originalPromisedDateDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.dateOrderedDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.promisedDateDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.vendorNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.requiredDateDateEdit = new DevExpress.XtraEditors.DateEdit();
			this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem29 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem28 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem30 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
			this.readOnlyExtenderControl1 = new ReadOnlyExtenderControl(this.components);
			this.reqDetNoButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
			this.mainLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.wONoPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wONoPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pODETAILBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.distCostNullableTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.costButtonEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemWithOrderCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorNumberButtonEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPopupGridEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPopupGridEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsMemoEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.woDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.woIdTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.requiresInspectionCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.salesTaxableCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.description2TextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.itemDescriptionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorItemNumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.blanketPOLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.quantitySpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.specialTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uPCCodeTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.confirmNumberTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.promisedDateRevisionTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.originalPromisedDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.originalPromisedDateDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateOrderedDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateOrderedDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.promisedDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.promisedDateDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.requiredDateDateEdit.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.requiredDateDateEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reqDetNoButtonEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
			this.SuspendLayout();
			// 
			// mainLayoutControl
			// 
			this.mainLayoutControl.Controls.Add(this.reqDetNoButtonEdit);
			this.mainLayoutControl.Controls.Add(this.wONoPopupGridEdit);
			this.mainLayoutControl.Controls.Add(this.distCostNullableTextEdit);
			this.mainLayoutControl.Controls.Add(this.costButtonEdit);
			this.mainLayoutControl.Controls.Add(this.itemWithOrderCheckEdit);
			this.mainLayoutControl.Controls.Add(this.vendorNumberButtonEdit);
			this.mainLayoutControl.Controls.Add(this.cribBinPopupGridEdit);
			this.mainLayoutControl.Controls.Add(this.itemPopupGridEdit);
			this.mainLayoutControl.Controls.Add(this.commentsMemoEdit);
			this.mainLayoutControl.Controls.Add(this.helpButton);
			this.mainLayoutControl.Controls.Add(this.examineButton);
			this.mainLayoutControl.Controls.Add(this.userFieldsControl1);
			this.mainLayoutControl.Controls.Add(this.woDescriptionTextEdit);
			this.mainLayoutControl.Controls.Add(this.woIdTextEdit);
			this.mainLayoutControl.Controls.Add(this.requiresInspectionCheckEdit);
			this.mainLayoutControl.Controls.Add(this.customFieldsPanel1);
			this.mainLayoutControl.Controls.Add(this.salesTaxableCheckEdit);
			this.mainLayoutControl.Controls.Add(this.description2TextEdit);
			this.mainLayoutControl.Controls.Add(this.itemDescriptionTextEdit);
			this.mainLayoutControl.Controls.Add(this.vendorItemNumberTextEdit);
			this.mainLayoutControl.Controls.Add(this.blanketPOLookUpEdit);
			this.mainLayoutControl.Controls.Add(this.quantitySpinEdit);
			this.mainLayoutControl.Controls.Add(this.specialTextEdit);
			this.mainLayoutControl.Controls.Add(this.uPCCodeTextEdit);
			this.mainLayoutControl.Controls.Add(this.confirmNumberTextEdit);
			this.mainLayoutControl.Controls.Add(this.promisedDateRevisionTextEdit);
			this.mainLayoutControl.Controls.Add(this.originalPromisedDateDateEdit);
			this.mainLayoutControl.Controls.Add(this.dateOrderedDateEdit);
			this.mainLayoutControl.Controls.Add(this.promisedDateDateEdit);
			this.mainLayoutControl.Controls.Add(this.vendorNameTextEdit);
			this.mainLayoutControl.Controls.Add(this.requiredDateDateEdit);
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.mainLayoutControl, false);
			this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControl.Margin = new System.Windows.Forms.Padding(4);
			this.mainLayoutControl.Name = "mainLayoutControl";
			this.mainLayoutControl.Root = this.mainLayoutControlGroup;
			this.mainLayoutControl.Size = new System.Drawing.Size(1101, 900);
			this.mainLayoutControl.TabIndex = 0;
			this.mainLayoutControl.Text = "layoutControl1";
			// 
			// wONoPopupGridEdit
			// 
			this.wONoPopupGridEdit.AutoMinPopupSize = true;
			this.wONoPopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.wONoPopupGridEdit.ColumnNames = null;
			this.wONoPopupGridEdit.ColumnProfileKey = null;
			this.wONoPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pODETAILBindingSource, "WONo", true));
			this.wONoPopupGridEdit.DataSource = null;
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.wONoPopupGridEdit, false);
			this.wONoPopupGridEdit.DisplayMember = null;
			this.wONoPopupGridEdit.DisplayText = null;
			this.wONoPopupGridEdit.EditValue = null;
			this.wONoPopupGridEdit.Filter = null;
			this.wONoPopupGridEdit.Location = new System.Drawing.Point(115, 403);
			this.wONoPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.wONoPopupGridEdit.Name = "wONoPopupGridEdit";
			this.wONoPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.wONoPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.wONoPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.wONoPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.wONoPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.wONoPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.wONoPopupGridEdit.Size = new System.Drawing.Size(142, 25);
			this.wONoPopupGridEdit.StyleController = null;
			this.wONoPopupGridEdit.TabIndex = 43;
			this.wONoPopupGridEdit.TableName = null;
			this.wONoPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.wONoPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.wONoPopupGridEdit_GetDataEvent);
			// 
			// pODETAILBindingSource
			// 
			this.pODETAILBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.PODETAIL);
			// 
			// distCostNullableTextEdit
			// 
			this.distCostNullableTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "DistCost", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.distCostNullableTextEdit, false);
			this.distCostNullableTextEdit.Location = new System.Drawing.Point(880, 351);
			this.distCostNullableTextEdit.Name = "distCostNullableTextEdit";
			this.distCostNullableTextEdit.Size = new System.Drawing.Size(209, 22);
			this.distCostNullableTextEdit.StyleController = this.mainLayoutControl;
			this.distCostNullableTextEdit.TabIndex = 42;
			// 
			// costButtonEdit
			// 
			this.costButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "Cost", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.costButtonEdit, false);
			this.costButtonEdit.Location = new System.Drawing.Point(115, 351);
			this.costButtonEdit.Name = "costButtonEdit";
			this.costButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo, "Recompute cost", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
			this.costButtonEdit.Size = new System.Drawing.Size(142, 22);
			this.costButtonEdit.StyleController = this.mainLayoutControl;
			this.costButtonEdit.TabIndex = 40;
			this.costButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.costButtonEdit_ButtonClick);
			// 
			// itemWithOrderCheckEdit
			// 
			this.itemWithOrderCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "ItemWithOrder", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.itemWithOrderCheckEdit, false);
			this.itemWithOrderCheckEdit.Location = new System.Drawing.Point(261, 377);
			this.itemWithOrderCheckEdit.Name = "itemWithOrderCheckEdit";
			this.itemWithOrderCheckEdit.Properties.Caption = "Send raw material with order";
			this.itemWithOrderCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
			this.itemWithOrderCheckEdit.Size = new System.Drawing.Size(512, 21);
			this.itemWithOrderCheckEdit.StyleController = this.mainLayoutControl;
			this.itemWithOrderCheckEdit.TabIndex = 39;
			// 
			// vendorNumberButtonEdit
			// 
			this.vendorNumberButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "VendorNumber", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.vendorNumberButtonEdit, false);
			this.vendorNumberButtonEdit.Location = new System.Drawing.Point(115, 41);
			this.vendorNumberButtonEdit.Name = "vendorNumberButtonEdit";
			this.vendorNumberButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
			this.vendorNumberButtonEdit.Properties.ReadOnly = true;
			this.vendorNumberButtonEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.vendorNumberButtonEdit_Properties_ButtonClick);
			this.vendorNumberButtonEdit.Size = new System.Drawing.Size(200, 22);
			this.vendorNumberButtonEdit.StyleController = this.mainLayoutControl;
			this.vendorNumberButtonEdit.TabIndex = 38;
			// 
			// cribBinPopupGridEdit
			// 
			this.cribBinPopupGridEdit.AutoMinPopupSize = true;
			this.cribBinPopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.cribBinPopupGridEdit.ColumnNames = null;
			this.cribBinPopupGridEdit.ColumnProfileKey = null;
			this.cribBinPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pODETAILBindingSource, "CribBin", true));
			this.cribBinPopupGridEdit.DataSource = null;
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.cribBinPopupGridEdit, false);
			this.cribBinPopupGridEdit.DisplayMember = null;
			this.cribBinPopupGridEdit.DisplayText = null;
			this.cribBinPopupGridEdit.EditValue = null;
			this.cribBinPopupGridEdit.Filter = null;
			this.cribBinPopupGridEdit.Location = new System.Drawing.Point(115, 67);
			this.cribBinPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.cribBinPopupGridEdit.Name = "cribBinPopupGridEdit";
			this.cribBinPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.cribBinPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
			this.cribBinPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.cribBinPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.cribBinPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.cribBinPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.cribBinPopupGridEdit.Size = new System.Drawing.Size(142, 25);
			this.cribBinPopupGridEdit.StyleController = null;
			this.cribBinPopupGridEdit.TabIndex = 37;
			this.cribBinPopupGridEdit.TableName = null;
			this.cribBinPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.cribBinPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cribBinLookUpEdit_ButtonClick);
			this.cribBinPopupGridEdit.OnGetForceReload += new GetResultEventHandler(this.cribBinPopupGridEdit_OnGetForceReload);
			this.cribBinPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.cribBinPopupGridEdit_GetDataEvent);
			// 
			// itemPopupGridEdit
			// 
			this.itemPopupGridEdit.AutoMinPopupSize = true;
			this.itemPopupGridEdit.AutoUpdateOnPopupClosed = false;
			this.itemPopupGridEdit.ColumnNames = null;
			this.itemPopupGridEdit.ColumnProfileKey = null;
			this.itemPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.pODETAILBindingSource, "Item", true));
			this.itemPopupGridEdit.DataSource = null;
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.itemPopupGridEdit, false);
			this.itemPopupGridEdit.DisplayMember = null;
			this.itemPopupGridEdit.DisplayText = null;
			this.itemPopupGridEdit.EditValue = null;
			this.itemPopupGridEdit.Filter = null;
			this.itemPopupGridEdit.Location = new System.Drawing.Point(115, 12);
			this.itemPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.itemPopupGridEdit.Name = "itemPopupGridEdit";
			this.itemPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.itemPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Create Like...", null, null, true)});
			this.itemPopupGridEdit.Properties.CloseOnLostFocus = false;
			this.itemPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
			this.itemPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
			this.itemPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.itemPopupGridEdit.Size = new System.Drawing.Size(142, 25);
			this.itemPopupGridEdit.StyleController = null;
			this.itemPopupGridEdit.TabIndex = 36;
			this.itemPopupGridEdit.TableName = null;
			this.itemPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			this.itemPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.itemPopupGridEdit_ButtonClick);
			this.itemPopupGridEdit.GetDataEvent += new GetDataEventHandler(this.itemPopupGridEdit_GetDataEvent);
			// 
			// commentsMemoEdit
			// 
			this.commentsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "Comments", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.commentsMemoEdit, false);
			this.commentsMemoEdit.Location = new System.Drawing.Point(24, 260);
			this.commentsMemoEdit.Name = "commentsMemoEdit";
			this.commentsMemoEdit.Size = new System.Drawing.Size(1053, 75);
			this.commentsMemoEdit.StyleController = this.mainLayoutControl;
			this.commentsMemoEdit.TabIndex = 35;
			// 
			// helpButton
			// 
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.helpButton, false);
			this.helpButton.Location = new System.Drawing.Point(86, 865);
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new System.Drawing.Size(46, 23);
			this.helpButton.StyleController = this.mainLayoutControl;
			this.helpButton.TabIndex = 34;
			this.helpButton.Text = "Help";
			// 
			// examineButton
			// 
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.examineButton, false);
			this.examineButton.Location = new System.Drawing.Point(12, 865);
			this.examineButton.Name = "examineButton";
			this.examineButton.Size = new System.Drawing.Size(70, 23);
			this.examineButton.StyleController = this.mainLayoutControl;
			this.examineButton.TabIndex = 33;
			this.examineButton.Text = "Examine";
			this.examineButton.Click += new System.EventHandler(this.examineButton_Click);
			// 
			// userFieldsControl1
			// 
			this.userFieldsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.userFieldsControl1.DataSource = null;
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.userFieldsControl1, false);
			this.userFieldsControl1.EnableDynamicFilter = false;
			this.userFieldsControl1.EnablePropertyEdit = false;
			this.userFieldsControl1.Location = new System.Drawing.Point(24, 469);
			this.userFieldsControl1.MainLayoutControl = null;
			this.userFieldsControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.userFieldsControl1.MaximumSize = new System.Drawing.Size(0, 124);
			this.userFieldsControl1.MinimumSize = new System.Drawing.Size(0, 124);
			this.userFieldsControl1.Name = "userFieldsControl1";
			this.userFieldsControl1.ShowInactiveEntries = false;
			this.userFieldsControl1.Size = new System.Drawing.Size(1053, 124);
			this.userFieldsControl1.TabIndex = 32;
			this.userFieldsControl1.UserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.PoDetail;
			this.userFieldsControl1.UserTableContextIndex = 3;
			this.userFieldsControl1.VisibilityIndex = 0;
			// 
			// woDescriptionTextEdit
			// 
			this.woDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "WoDescription", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.woDescriptionTextEdit, false);
			this.woDescriptionTextEdit.Location = new System.Drawing.Point(566, 403);
			this.woDescriptionTextEdit.Name = "woDescriptionTextEdit";
			this.woDescriptionTextEdit.Properties.ReadOnly = true;
			this.woDescriptionTextEdit.Size = new System.Drawing.Size(523, 22);
			this.woDescriptionTextEdit.StyleController = this.mainLayoutControl;
			this.woDescriptionTextEdit.TabIndex = 30;
			// 
			// woIdTextEdit
			// 
			this.woIdTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "WoId", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.woIdTextEdit, false);
			this.woIdTextEdit.Location = new System.Drawing.Point(261, 403);
			this.woIdTextEdit.Name = "woIdTextEdit";
			this.woIdTextEdit.Properties.ReadOnly = true;
			this.woIdTextEdit.Size = new System.Drawing.Size(301, 22);
			this.woIdTextEdit.StyleController = this.mainLayoutControl;
			this.woIdTextEdit.TabIndex = 29;
			// 
			// requiresInspectionCheckEdit
			// 
			this.requiresInspectionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "RequiresInspection", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.requiresInspectionCheckEdit, false);
			this.requiresInspectionCheckEdit.Location = new System.Drawing.Point(526, 351);
			this.requiresInspectionCheckEdit.Name = "requiresInspectionCheckEdit";
			this.requiresInspectionCheckEdit.Properties.Caption = "&Requires Inspection";
			this.requiresInspectionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
			this.requiresInspectionCheckEdit.Properties.ValueChecked = ((byte)(1));
			this.requiresInspectionCheckEdit.Properties.ValueUnchecked = ((byte)(0));
			this.requiresInspectionCheckEdit.Size = new System.Drawing.Size(247, 21);
			this.requiresInspectionCheckEdit.StyleController = this.mainLayoutControl;
			this.requiresInspectionCheckEdit.TabIndex = 27;
			// 
			// customFieldsPanel1
			// 
			this.customFieldsPanel1.AutoUpdateDatasource = true;
			this.customFieldsPanel1.DataSource = null;
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.customFieldsPanel1, false);
			this.customFieldsPanel1.Location = new System.Drawing.Point(24, 469);
			this.customFieldsPanel1.MainLayoutControl = null;
			this.customFieldsPanel1.Margin = new System.Windows.Forms.Padding(4);
			this.customFieldsPanel1.Name = "customFieldsPanel1";
			this.customFieldsPanel1.ShowCaption = false;
			this.customFieldsPanel1.Size = new System.Drawing.Size(1053, 380);
			this.customFieldsPanel1.TabIndex = 31;
			this.customFieldsPanel1.TableName = null;
			this.customFieldsPanel1.VisibilityIndex = 0;
			// 
			// salesTaxableCheckEdit
			// 
			this.salesTaxableCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "SalesTaxable", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.salesTaxableCheckEdit, false);
			this.salesTaxableCheckEdit.Location = new System.Drawing.Point(261, 351);
			this.salesTaxableCheckEdit.Name = "salesTaxableCheckEdit";
			this.salesTaxableCheckEdit.Properties.Caption = "Sales Ta&xable";
			this.salesTaxableCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
			this.salesTaxableCheckEdit.Properties.ValueChecked = ((short)(1));
			this.salesTaxableCheckEdit.Properties.ValueUnchecked = ((short)(0));
			this.salesTaxableCheckEdit.Size = new System.Drawing.Size(261, 21);
			this.salesTaxableCheckEdit.StyleController = this.mainLayoutControl;
			this.salesTaxableCheckEdit.TabIndex = 26;
			// 
			// description2TextEdit
			// 
			this.description2TextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "Description2", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.description2TextEdit, false);
			this.description2TextEdit.Location = new System.Drawing.Point(115, 174);
			this.description2TextEdit.Name = "description2TextEdit";
			this.description2TextEdit.Size = new System.Drawing.Size(657, 22);
			this.description2TextEdit.StyleController = this.mainLayoutControl;
			this.description2TextEdit.TabIndex = 24;
			// 
			// itemDescriptionTextEdit
			// 
			this.itemDescriptionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "ItemDescription", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.itemDescriptionTextEdit, false);
			this.itemDescriptionTextEdit.Location = new System.Drawing.Point(115, 148);
			this.itemDescriptionTextEdit.Name = "itemDescriptionTextEdit";
			this.itemDescriptionTextEdit.Size = new System.Drawing.Size(657, 22);
			this.itemDescriptionTextEdit.StyleController = this.mainLayoutControl;
			this.itemDescriptionTextEdit.TabIndex = 23;
			// 
			// vendorItemNumberTextEdit
			// 
			this.vendorItemNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "VendorItemNumber", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.vendorItemNumberTextEdit, false);
			this.vendorItemNumberTextEdit.Location = new System.Drawing.Point(522, 122);
			this.vendorItemNumberTextEdit.Name = "vendorItemNumberTextEdit";
			this.vendorItemNumberTextEdit.Size = new System.Drawing.Size(250, 22);
			this.vendorItemNumberTextEdit.StyleController = this.mainLayoutControl;
			this.vendorItemNumberTextEdit.TabIndex = 22;
			// 
			// blanketPOLookUpEdit
			// 
			this.blanketPOLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "AltVendorNo", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.blanketPOLookUpEdit, true);
			this.blanketPOLookUpEdit.Location = new System.Drawing.Point(115, 96);
			this.blanketPOLookUpEdit.Name = "blanketPOLookUpEdit";
			this.blanketPOLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.blanketPOLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BlanketNumber", "Blanket Number")});
			this.blanketPOLookUpEdit.Properties.DisplayMember = "BlanketNumber";
			this.blanketPOLookUpEdit.Properties.NullText = "<none>";
			this.blanketPOLookUpEdit.Properties.ValueMember = "RecNumber";
			this.blanketPOLookUpEdit.Size = new System.Drawing.Size(657, 22);
			this.blanketPOLookUpEdit.StyleController = this.mainLayoutControl;
			this.blanketPOLookUpEdit.TabIndex = 21;
			// 
			// quantitySpinEdit
			// 
			this.quantitySpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "Quantity", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.quantitySpinEdit, false);
			this.quantitySpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.quantitySpinEdit.Location = new System.Drawing.Point(115, 122);
			this.quantitySpinEdit.Name = "quantitySpinEdit";
			this.quantitySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.quantitySpinEdit.Size = new System.Drawing.Size(293, 22);
			this.quantitySpinEdit.StyleController = this.mainLayoutControl;
			this.quantitySpinEdit.TabIndex = 19;
			// 
			// specialTextEdit
			// 
			this.specialTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "Special", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.specialTextEdit, false);
			this.specialTextEdit.Location = new System.Drawing.Point(879, 200);
			this.specialTextEdit.Name = "specialTextEdit";
			this.specialTextEdit.Size = new System.Drawing.Size(210, 22);
			this.specialTextEdit.StyleController = this.mainLayoutControl;
			this.specialTextEdit.TabIndex = 17;
			// 
			// uPCCodeTextEdit
			// 
			this.uPCCodeTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "UPCCode", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.uPCCodeTextEdit, false);
			this.uPCCodeTextEdit.Location = new System.Drawing.Point(879, 174);
			this.uPCCodeTextEdit.Name = "uPCCodeTextEdit";
			this.uPCCodeTextEdit.Size = new System.Drawing.Size(210, 22);
			this.uPCCodeTextEdit.StyleController = this.mainLayoutControl;
			this.uPCCodeTextEdit.TabIndex = 16;
			// 
			// confirmNumberTextEdit
			// 
			this.confirmNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "ConfirmNumber", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.confirmNumberTextEdit, false);
			this.confirmNumberTextEdit.Location = new System.Drawing.Point(879, 148);
			this.confirmNumberTextEdit.Name = "confirmNumberTextEdit";
			this.confirmNumberTextEdit.Size = new System.Drawing.Size(210, 22);
			this.confirmNumberTextEdit.StyleController = this.mainLayoutControl;
			this.confirmNumberTextEdit.TabIndex = 15;
			// 
			// promisedDateRevisionTextEdit
			// 
			this.promisedDateRevisionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "PromisedDateRevision", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.promisedDateRevisionTextEdit, false);
			this.promisedDateRevisionTextEdit.Location = new System.Drawing.Point(894, 122);
			this.promisedDateRevisionTextEdit.Name = "promisedDateRevisionTextEdit";
			this.promisedDateRevisionTextEdit.Size = new System.Drawing.Size(195, 22);
			this.promisedDateRevisionTextEdit.StyleController = this.mainLayoutControl;
			this.promisedDateRevisionTextEdit.TabIndex = 14;
			// 
			// originalPromisedDateDateEdit
			// 
			this.originalPromisedDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "OriginalPromisedDate", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.originalPromisedDateDateEdit, false);
			this.originalPromisedDateDateEdit.EditValue = null;
			this.originalPromisedDateDateEdit.Location = new System.Drawing.Point(917, 96);
			this.originalPromisedDateDateEdit.Name = "originalPromisedDateDateEdit";
			this.originalPromisedDateDateEdit.Properties.ReadOnly = true;
			this.originalPromisedDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.originalPromisedDateDateEdit.Size = new System.Drawing.Size(172, 22);
			this.originalPromisedDateDateEdit.StyleController = this.mainLayoutControl;
			this.originalPromisedDateDateEdit.TabIndex = 13;
			// 
			// dateOrderedDateEdit
			// 
			this.dateOrderedDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "DateOrdered", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.dateOrderedDateEdit, false);
			this.dateOrderedDateEdit.EditValue = null;
			this.dateOrderedDateEdit.Location = new System.Drawing.Point(879, 67);
			this.dateOrderedDateEdit.Name = "dateOrderedDateEdit";
			this.dateOrderedDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateOrderedDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateOrderedDateEdit.Size = new System.Drawing.Size(210, 22);
			this.dateOrderedDateEdit.StyleController = this.mainLayoutControl;
			this.dateOrderedDateEdit.TabIndex = 12;
			// 
			// promisedDateDateEdit
			// 
			this.promisedDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "PromisedDate", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.promisedDateDateEdit, false);
			this.promisedDateDateEdit.EditValue = null;
			this.promisedDateDateEdit.Location = new System.Drawing.Point(879, 41);
			this.promisedDateDateEdit.Name = "promisedDateDateEdit";
			this.promisedDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.promisedDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.promisedDateDateEdit.Size = new System.Drawing.Size(210, 22);
			this.promisedDateDateEdit.StyleController = this.mainLayoutControl;
			this.promisedDateDateEdit.TabIndex = 11;
			// 
			// vendorNameTextEdit
			// 
			this.vendorNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "VendorName", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.vendorNameTextEdit, false);
			this.vendorNameTextEdit.Location = new System.Drawing.Point(319, 41);
			this.vendorNameTextEdit.Name = "vendorNameTextEdit";
			this.vendorNameTextEdit.Properties.ReadOnly = true;
			this.vendorNameTextEdit.Size = new System.Drawing.Size(453, 22);
			this.vendorNameTextEdit.StyleController = this.mainLayoutControl;
			this.vendorNameTextEdit.TabIndex = 8;
			// 
			// requiredDateDateEdit
			// 
			this.requiredDateDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "RequiredDate", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.requiredDateDateEdit, false);
			this.requiredDateDateEdit.EditValue = null;
			this.requiredDateDateEdit.Location = new System.Drawing.Point(856, 12);
			this.requiredDateDateEdit.Name = "requiredDateDateEdit";
			this.requiredDateDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.requiredDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.requiredDateDateEdit.Size = new System.Drawing.Size(233, 22);
			this.requiredDateDateEdit.StyleController = this.mainLayoutControl;
			this.requiredDateDateEdit.TabIndex = 6;
			// 
			// mainLayoutControlGroup
			// 
			this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
			this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem8,
            this.layoutControlItem4,
            this.layoutControlItem9,
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem17,
            this.layoutControlItem15,
            this.layoutControlItem18,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem29,
            this.layoutControlItem28,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.layoutControlGroup1,
            this.emptySpaceItem3,
            this.tabbedControlGroup1,
            this.layoutControlItem30,
            this.layoutControlItem16,
            this.emptySpaceItem5,
            this.layoutControlItem7,
            this.layoutControlItem6,
            this.emptySpaceItem6,
            this.layoutControlItem32,
            this.layoutControlItem14,
            this.layoutControlItem21,
            this.layoutControlItem24});
			this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
			this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.Size = new System.Drawing.Size(1101, 900);
			this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
			this.mainLayoutControlGroup.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.requiredDateDateEdit;
			this.layoutControlItem3.CustomizationFormText = "Required Date:";
			this.layoutControlItem3.Location = new System.Drawing.Point(741, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(340, 29);
			this.layoutControlItem3.Text = "Required Date:";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.vendorNameTextEdit;
			this.layoutControlItem5.CustomizationFormText = "Vendor Name:";
			this.layoutControlItem5.Location = new System.Drawing.Point(307, 29);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new System.Drawing.Size(457, 26);
			this.layoutControlItem5.Text = "Vendor Name:";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextToControlDistance = 0;
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.promisedDateDateEdit;
			this.layoutControlItem8.CustomizationFormText = "Promised Date:";
			this.layoutControlItem8.Location = new System.Drawing.Point(764, 29);
			this.layoutControlItem8.Name = "layoutControlItem8";
			this.layoutControlItem8.Size = new System.Drawing.Size(317, 26);
			this.layoutControlItem8.Text = "Promised Date:";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.dateOrderedDateEdit;
			this.layoutControlItem4.CustomizationFormText = "Date Ordered:";
			this.layoutControlItem4.Location = new System.Drawing.Point(764, 55);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(317, 29);
			this.layoutControlItem4.Text = "Date Ordered:";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.originalPromisedDateDateEdit;
			this.layoutControlItem9.CustomizationFormText = "Original Promised Date:";
			this.layoutControlItem9.Location = new System.Drawing.Point(764, 84);
			this.layoutControlItem9.Name = "layoutControlItem9";
			this.layoutControlItem9.Size = new System.Drawing.Size(317, 26);
			this.layoutControlItem9.Text = "Original Promised Date:";
			this.layoutControlItem9.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.layoutControlItem9.TextSize = new System.Drawing.Size(136, 16);
			this.layoutControlItem9.TextToControlDistance = 5;
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.promisedDateRevisionTextEdit;
			this.layoutControlItem10.CustomizationFormText = "Promised Date Revision:";
			this.layoutControlItem10.Location = new System.Drawing.Point(764, 110);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Size = new System.Drawing.Size(317, 26);
			this.layoutControlItem10.Text = "Promised Date Rev:";
			this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.layoutControlItem10.TextSize = new System.Drawing.Size(113, 16);
			this.layoutControlItem10.TextToControlDistance = 5;
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.confirmNumberTextEdit;
			this.layoutControlItem11.CustomizationFormText = "Confirm Number:";
			this.layoutControlItem11.Location = new System.Drawing.Point(764, 136);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new System.Drawing.Size(317, 26);
			this.layoutControlItem11.Text = "Confirm No:";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.blanketPOLookUpEdit;
			this.layoutControlItem17.CustomizationFormText = "Blanket PO:";
			this.layoutControlItem17.Location = new System.Drawing.Point(0, 84);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new System.Drawing.Size(764, 26);
			this.layoutControlItem17.Text = "Blanket PO:";
			this.layoutControlItem17.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.quantitySpinEdit;
			this.layoutControlItem15.CustomizationFormText = "Quantity:";
			this.layoutControlItem15.Location = new System.Drawing.Point(0, 110);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new System.Drawing.Size(400, 26);
			this.layoutControlItem15.Text = "Quantity:";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.vendorItemNumberTextEdit;
			this.layoutControlItem18.CustomizationFormText = "Vendor Item Number:";
			this.layoutControlItem18.Location = new System.Drawing.Point(400, 110);
			this.layoutControlItem18.Name = "layoutControlItem18";
			this.layoutControlItem18.Size = new System.Drawing.Size(364, 26);
			this.layoutControlItem18.Text = "Supplier Item No.:";
			this.layoutControlItem18.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.layoutControlItem18.TextSize = new System.Drawing.Size(105, 16);
			this.layoutControlItem18.TextToControlDistance = 5;
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.uPCCodeTextEdit;
			this.layoutControlItem12.CustomizationFormText = "UPCCode:";
			this.layoutControlItem12.Location = new System.Drawing.Point(764, 162);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new System.Drawing.Size(317, 26);
			this.layoutControlItem12.Text = "UPC Code:";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.specialTextEdit;
			this.layoutControlItem13.CustomizationFormText = "Special:";
			this.layoutControlItem13.Location = new System.Drawing.Point(764, 188);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new System.Drawing.Size(317, 26);
			this.layoutControlItem13.Text = "Special:";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.itemDescriptionTextEdit;
			this.layoutControlItem19.CustomizationFormText = "Item Description:";
			this.layoutControlItem19.Location = new System.Drawing.Point(0, 136);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Size = new System.Drawing.Size(764, 26);
			this.layoutControlItem19.Text = "Description";
			this.layoutControlItem19.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem20
			// 
			this.layoutControlItem20.Control = this.description2TextEdit;
			this.layoutControlItem20.CustomizationFormText = "Item Description2:";
			this.layoutControlItem20.Location = new System.Drawing.Point(0, 162);
			this.layoutControlItem20.Name = "layoutControlItem20";
			this.layoutControlItem20.Size = new System.Drawing.Size(764, 26);
			this.layoutControlItem20.Text = " ";
			this.layoutControlItem20.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem22
			// 
			this.layoutControlItem22.Control = this.salesTaxableCheckEdit;
			this.layoutControlItem22.CustomizationFormText = "Sales Taxable:";
			this.layoutControlItem22.Location = new System.Drawing.Point(249, 339);
			this.layoutControlItem22.Name = "layoutControlItem22";
			this.layoutControlItem22.Size = new System.Drawing.Size(265, 26);
			this.layoutControlItem22.Text = "Sales Taxable:";
			this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem22.TextToControlDistance = 0;
			this.layoutControlItem22.TextVisible = false;
			// 
			// layoutControlItem23
			// 
			this.layoutControlItem23.Control = this.requiresInspectionCheckEdit;
			this.layoutControlItem23.CustomizationFormText = "Requires Inspection:";
			this.layoutControlItem23.Location = new System.Drawing.Point(514, 339);
			this.layoutControlItem23.Name = "layoutControlItem23";
			this.layoutControlItem23.Size = new System.Drawing.Size(251, 26);
			this.layoutControlItem23.Text = "Requires Inspection:";
			this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem23.TextToControlDistance = 0;
			this.layoutControlItem23.TextVisible = false;
			// 
			// layoutControlItem25
			// 
			this.layoutControlItem25.Control = this.woIdTextEdit;
			this.layoutControlItem25.CustomizationFormText = "Wo Id:";
			this.layoutControlItem25.Location = new System.Drawing.Point(249, 391);
			this.layoutControlItem25.Name = "layoutControlItem25";
			this.layoutControlItem25.Size = new System.Drawing.Size(305, 29);
			this.layoutControlItem25.Text = "Wo Id:";
			this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem25.TextToControlDistance = 0;
			this.layoutControlItem25.TextVisible = false;
			// 
			// layoutControlItem26
			// 
			this.layoutControlItem26.Control = this.woDescriptionTextEdit;
			this.layoutControlItem26.CustomizationFormText = "Wo Description:";
			this.layoutControlItem26.Location = new System.Drawing.Point(554, 391);
			this.layoutControlItem26.Name = "layoutControlItem26";
			this.layoutControlItem26.Size = new System.Drawing.Size(527, 29);
			this.layoutControlItem26.Text = "Wo Description:";
			this.layoutControlItem26.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem26.TextToControlDistance = 0;
			this.layoutControlItem26.TextVisible = false;
			// 
			// layoutControlItem29
			// 
			this.layoutControlItem29.Control = this.helpButton;
			this.layoutControlItem29.CustomizationFormText = "layoutControlItem29";
			this.layoutControlItem29.Location = new System.Drawing.Point(74, 853);
			this.layoutControlItem29.Name = "layoutControlItem29";
			this.layoutControlItem29.Size = new System.Drawing.Size(50, 27);
			this.layoutControlItem29.Text = "layoutControlItem29";
			this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem29.TextToControlDistance = 0;
			this.layoutControlItem29.TextVisible = false;
			// 
			// layoutControlItem28
			// 
			this.layoutControlItem28.Control = this.examineButton;
			this.layoutControlItem28.CustomizationFormText = "layoutControlItem28";
			this.layoutControlItem28.Location = new System.Drawing.Point(0, 853);
			this.layoutControlItem28.Name = "layoutControlItem28";
			this.layoutControlItem28.Size = new System.Drawing.Size(74, 27);
			this.layoutControlItem28.Text = "layoutControlItem28";
			this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem28.TextToControlDistance = 0;
			this.layoutControlItem28.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(124, 853);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(957, 27);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(0, 188);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(764, 26);
			this.emptySpaceItem2.Text = "emptySpaceItem2";
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Comments";
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem31});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 214);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(1081, 125);
			this.layoutControlGroup1.Text = "Comments";
			// 
			// layoutControlItem31
			// 
			this.layoutControlItem31.Control = this.commentsMemoEdit;
			this.layoutControlItem31.CustomizationFormText = "Comments:";
			this.layoutControlItem31.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem31.Name = "layoutControlItem31";
			this.layoutControlItem31.Size = new System.Drawing.Size(1057, 79);
			this.layoutControlItem31.Text = "Comments:";
			this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem31.TextToControlDistance = 0;
			this.layoutControlItem31.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
			this.emptySpaceItem3.Location = new System.Drawing.Point(249, 0);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(492, 29);
			this.emptySpaceItem3.Text = "emptySpaceItem3";
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// tabbedControlGroup1
			// 
			this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
			this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 420);
			this.tabbedControlGroup1.Name = "tabbedControlGroup1";
			this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup2;
			this.tabbedControlGroup1.SelectedTabPageIndex = 0;
			this.tabbedControlGroup1.Size = new System.Drawing.Size(1081, 433);
			this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup4});
			this.tabbedControlGroup1.Text = "tabbedControlGroup1";
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "Cost Centers";
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem27,
            this.emptySpaceItem4});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(1057, 384);
			this.layoutControlGroup2.Text = "Cost Centers";
			// 
			// layoutControlItem27
			// 
			this.layoutControlItem27.Control = this.userFieldsControl1;
			this.layoutControlItem27.CustomizationFormText = "Cost Centers";
			this.layoutControlItem27.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem27.Name = "layoutControlItem27";
			this.layoutControlItem27.Size = new System.Drawing.Size(1057, 128);
			this.layoutControlItem27.Text = "Cost Centers";
			this.layoutControlItem27.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem27.TextToControlDistance = 0;
			this.layoutControlItem27.TextVisible = false;
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
			this.emptySpaceItem4.Location = new System.Drawing.Point(0, 128);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(1057, 256);
			this.emptySpaceItem4.Text = "emptySpaceItem4";
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlGroup4
			// 
			this.layoutControlGroup4.CustomizationFormText = "Custom Fields";
			this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
			this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup4.Name = "layoutControlGroup4";
			this.layoutControlGroup4.Size = new System.Drawing.Size(1057, 384);
			this.layoutControlGroup4.Text = "Custom Fields";
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.customFieldsPanel1;
			this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(1057, 384);
			this.layoutControlItem1.Text = "layoutControlItem1";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem30
			// 
			this.layoutControlItem30.Control = this.itemPopupGridEdit;
			this.layoutControlItem30.CustomizationFormText = "Item Number:";
			this.layoutControlItem30.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem30.Name = "layoutControlItem30";
			this.layoutControlItem30.Size = new System.Drawing.Size(249, 29);
			this.layoutControlItem30.Text = "Item Number:";
			this.layoutControlItem30.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.cribBinPopupGridEdit;
			this.layoutControlItem16.CustomizationFormText = "Crib Bin:";
			this.layoutControlItem16.Location = new System.Drawing.Point(0, 55);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new System.Drawing.Size(249, 29);
			this.layoutControlItem16.Text = "Crib Bin:";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(99, 16);
			// 
			// emptySpaceItem5
			// 
			this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
			this.emptySpaceItem5.Location = new System.Drawing.Point(249, 55);
			this.emptySpaceItem5.Name = "emptySpaceItem5";
			this.emptySpaceItem5.Size = new System.Drawing.Size(515, 29);
			this.emptySpaceItem5.Text = "emptySpaceItem5";
			this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.vendorNumberButtonEdit;
			this.layoutControlItem7.CustomizationFormText = "Supplier:";
			this.layoutControlItem7.Location = new System.Drawing.Point(0, 29);
			this.layoutControlItem7.Name = "layoutControlItem7";
			this.layoutControlItem7.Size = new System.Drawing.Size(307, 26);
			this.layoutControlItem7.Text = "Supplier:";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.itemWithOrderCheckEdit;
			this.layoutControlItem6.CustomizationFormText = "Item With Order:";
			this.layoutControlItem6.Location = new System.Drawing.Point(249, 365);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new System.Drawing.Size(516, 26);
			this.layoutControlItem6.Text = "Item With Order:";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextToControlDistance = 0;
			this.layoutControlItem6.TextVisible = false;
			// 
			// emptySpaceItem6
			// 
			this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
			this.emptySpaceItem6.Location = new System.Drawing.Point(0, 365);
			this.emptySpaceItem6.Name = "emptySpaceItem6";
			this.emptySpaceItem6.Size = new System.Drawing.Size(249, 26);
			this.emptySpaceItem6.Text = "emptySpaceItem6";
			this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem32
			// 
			this.layoutControlItem32.Control = this.costButtonEdit;
			this.layoutControlItem32.CustomizationFormText = "Cost Each:";
			this.layoutControlItem32.Location = new System.Drawing.Point(0, 339);
			this.layoutControlItem32.Name = "layoutControlItem32";
			this.layoutControlItem32.Size = new System.Drawing.Size(249, 26);
			this.layoutControlItem32.Text = "Cost Each:";
			this.layoutControlItem32.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.distCostNullableTextEdit;
			this.layoutControlItem14.CustomizationFormText = "Dist Cost:";
			this.layoutControlItem14.Location = new System.Drawing.Point(765, 339);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new System.Drawing.Size(316, 26);
			this.layoutControlItem14.Text = "Dist Cost:";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(99, 16);
			// 
			// layoutControlItem21
			// 
			this.layoutControlItem21.Control = this.wONoPopupGridEdit;
			this.layoutControlItem21.CustomizationFormText = "WONo:";
			this.layoutControlItem21.Location = new System.Drawing.Point(0, 391);
			this.layoutControlItem21.Name = "layoutControlItem21";
			this.layoutControlItem21.Size = new System.Drawing.Size(249, 29);
			this.layoutControlItem21.Text = "WONo:";
			this.layoutControlItem21.TextSize = new System.Drawing.Size(99, 16);
			// 
			// reqDetNoButtonEdit
			// 
			this.reqDetNoButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pODETAILBindingSource, "ReqDetNo", true));
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this.reqDetNoButtonEdit, false);
			this.reqDetNoButtonEdit.Location = new System.Drawing.Point(880, 377);
			this.reqDetNoButtonEdit.Name = "reqDetNoButtonEdit";
			this.reqDetNoButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
			this.reqDetNoButtonEdit.Properties.ReadOnly = true;
			this.reqDetNoButtonEdit.Size = new System.Drawing.Size(209, 22);
			this.reqDetNoButtonEdit.StyleController = this.mainLayoutControl;
			this.reqDetNoButtonEdit.TabIndex = 44;
			this.reqDetNoButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reqDetNoButtonEdit_ButtonClick);
			// 
			// layoutControlItem24
			// 
			this.layoutControlItem24.Control = this.reqDetNoButtonEdit;
			this.layoutControlItem24.CustomizationFormText = "Request detail #:";
			this.layoutControlItem24.Location = new System.Drawing.Point(765, 365);
			this.layoutControlItem24.Name = "layoutControlItem24";
			this.layoutControlItem24.Size = new System.Drawing.Size(316, 26);
			this.layoutControlItem24.Text = "Request detail #:";
			this.layoutControlItem24.TextSize = new System.Drawing.Size(99, 16);
			// 
			// PoDetailControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayoutControl);
			this.readOnlyExtenderControl1.SetDisableAutoReadOnly(this, false);
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "PoDetailControl";
			this.Size = new System.Drawing.Size(1101, 900);
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
			this.mainLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.wONoPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wONoPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pODETAILBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.distCostNullableTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.costButtonEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemWithOrderCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorNumberButtonEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cribBinPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPopupGridEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemPopupGridEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commentsMemoEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.woDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.woIdTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.requiresInspectionCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.salesTaxableCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.description2TextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.itemDescriptionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorItemNumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.blanketPOLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.quantitySpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.specialTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uPCCodeTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.confirmNumberTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.promisedDateRevisionTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.originalPromisedDateDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.originalPromisedDateDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateOrderedDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateOrderedDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.promisedDateDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.promisedDateDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vendorNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.requiredDateDateEdit.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.requiredDateDateEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem25)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem26)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reqDetNoButtonEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
		private System.Windows.Forms.BindingSource pODETAILBindingSource;
		private DevExpress.XtraEditors.DateEdit requiredDateDateEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraEditors.TextEdit vendorNameTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraEditors.SpinEdit quantitySpinEdit;
		private DevExpress.XtraEditors.TextEdit specialTextEdit;
		private DevExpress.XtraEditors.TextEdit uPCCodeTextEdit;
		private DevExpress.XtraEditors.TextEdit confirmNumberTextEdit;
		private DevExpress.XtraEditors.TextEdit promisedDateRevisionTextEdit;
		private DevExpress.XtraEditors.DateEdit originalPromisedDateDateEdit;
		private DevExpress.XtraEditors.DateEdit dateOrderedDateEdit;
		private DevExpress.XtraEditors.DateEdit promisedDateDateEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraEditors.LookUpEdit blanketPOLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private DevExpress.XtraEditors.TextEdit vendorItemNumberTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
		private DevExpress.XtraEditors.TextEdit itemDescriptionTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
		private DevExpress.XtraEditors.CheckEdit requiresInspectionCheckEdit;
		private DevExpress.XtraEditors.CheckEdit salesTaxableCheckEdit;
		private DevExpress.XtraEditors.TextEdit description2TextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
		private UserFieldsControl userFieldsControl1;
		private CustomFieldsPanel customFieldsPanel1;
		private DevExpress.XtraEditors.TextEdit woDescriptionTextEdit;
		private DevExpress.XtraEditors.TextEdit woIdTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
		private DevExpress.XtraEditors.SimpleButton helpButton;
		private DevExpress.XtraEditors.SimpleButton examineButton;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.MemoEdit commentsMemoEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private ReadOnlyExtenderControl readOnlyExtenderControl1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private PopupGridEdit itemPopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;
		private PopupGridEdit cribBinPopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
		private DevExpress.XtraEditors.ButtonEdit vendorNumberButtonEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraEditors.CheckEdit itemWithOrderCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
		private DevExpress.XtraEditors.ButtonEdit costButtonEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
		private NullableTextEdit distCostNullableTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private PopupGridEdit wONoPopupGridEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
		private DevExpress.XtraEditors.ButtonEdit reqDetNoButtonEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
	}
}
