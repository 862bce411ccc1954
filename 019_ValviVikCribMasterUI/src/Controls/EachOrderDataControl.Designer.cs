namespace ValviVik.CribMaster.UI.Controls
{
  partial class EachOrderDataControl
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
      this.reqDetNoButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
      this.EachOrderBindingSource = new System.Windows.Forms.BindingSource( this.components );
      this.itemWithOrderCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.vendorNumberPopupGridEdit = new PopupGridEdit();
      this.itemNumberPopupGridEdit = new PopupGridEdit();
      this.cribBinPopupGridEdit = new PopupGridEdit();
      this.woIDPopupGridEdit = new PopupGridEdit();
      this.examineButton = new DevExpress.XtraEditors.SimpleButton();
      this.woDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.woIdTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.requiresInspectionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.salesTaxableCheckEdit = new DevExpress.XtraEditors.CheckEdit();
      this.userFieldsControl1 = new UserFieldsControl();
      this.costSpinEdit = new DevExpress.XtraEditors.SpinEdit();
      this.itemDescription2TextEdit = new DevExpress.XtraEditors.TextEdit();
      this.itemDescriptionTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.vendorItemNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.customFieldsPanel1 = new CustomFieldsPanel();
      this.blanketPOLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
      this.vAltVendorWithBlanketPOBindingSource = new System.Windows.Forms.BindingSource( this.components );
      this.commentsTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.quantitySpinEdit = new DevExpress.XtraEditors.SpinEdit();
      this.distCostSpinEdit = new NullableSpinEdit();
      this.specialTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.uPCCodeTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.confirmNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.dateOrderedDateEdit = new DevExpress.XtraEditors.DateEdit();
      this.promisedDateDateEdit = new DevExpress.XtraEditors.DateEdit();
      this.vendorNameTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.requiredDateDateEdit = new DevExpress.XtraEditors.DateEdit();
      this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
      this.quantityLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem25 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem26 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem31 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem32 = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
      this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem27 = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
      this.bindingSourceRefresh1 = new Csla.Windows.BindingSourceRefresh( this.components );
      ( ( System.ComponentModel.ISupportInitialize ) ( this.mainLayoutControl ) ).BeginInit();
      this.mainLayoutControl.SuspendLayout();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.reqDetNoButtonEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.EachOrderBindingSource ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.itemWithOrderCheckEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.vendorNumberPopupGridEdit ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.vendorNumberPopupGridEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.itemNumberPopupGridEdit ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.itemNumberPopupGridEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.cribBinPopupGridEdit ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.cribBinPopupGridEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.woIDPopupGridEdit ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.woIDPopupGridEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.woDescriptionTextEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.woIdTextEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.requiresInspectionCheckEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.salesTaxableCheckEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.costSpinEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.itemDescription2TextEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.itemDescriptionTextEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.vendorItemNumberTextEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.blanketPOLookUpEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.vAltVendorWithBlanketPOBindingSource ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.commentsTextEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.quantitySpinEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.distCostSpinEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.specialTextEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.uPCCodeTextEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.confirmNumberTextEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.dateOrderedDateEdit.Properties.VistaTimeProperties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.dateOrderedDateEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.promisedDateDateEdit.Properties.VistaTimeProperties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.promisedDateDateEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.vendorNameTextEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.requiredDateDateEdit.Properties.VistaTimeProperties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.requiredDateDateEdit.Properties ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.mainLayoutControlGroup ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem3 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem5 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem8 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem4 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem11 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem17 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.quantityLayoutControlItem ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem18 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem12 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem13 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem14 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem19 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem20 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem16 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem21 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem22 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem23 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem25 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem26 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem15 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem31 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem24 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem32 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem3 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem4 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem5 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.tabbedControlGroup1 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlGroup2 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem1 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlGroup1 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem27 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem2 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem2 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem1 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem7 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem6 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem7 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem9 ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.bindingSourceRefresh1 ) ).BeginInit();
      this.SuspendLayout();
      // 
      // mainLayoutControl
      // 
      this.mainLayoutControl.Controls.Add( this.reqDetNoButtonEdit );
      this.mainLayoutControl.Controls.Add( this.itemWithOrderCheckEdit );
      this.mainLayoutControl.Controls.Add( this.vendorNumberPopupGridEdit );
      this.mainLayoutControl.Controls.Add( this.itemNumberPopupGridEdit );
      this.mainLayoutControl.Controls.Add( this.cribBinPopupGridEdit );
      this.mainLayoutControl.Controls.Add( this.woIDPopupGridEdit );
      this.mainLayoutControl.Controls.Add( this.examineButton );
      this.mainLayoutControl.Controls.Add( this.woDescriptionTextEdit );
      this.mainLayoutControl.Controls.Add( this.woIdTextEdit );
      this.mainLayoutControl.Controls.Add( this.requiresInspectionCheckEdit );
      this.mainLayoutControl.Controls.Add( this.salesTaxableCheckEdit );
      this.mainLayoutControl.Controls.Add( this.userFieldsControl1 );
      this.mainLayoutControl.Controls.Add( this.costSpinEdit );
      this.mainLayoutControl.Controls.Add( this.itemDescription2TextEdit );
      this.mainLayoutControl.Controls.Add( this.itemDescriptionTextEdit );
      this.mainLayoutControl.Controls.Add( this.vendorItemNumberTextEdit );
      this.mainLayoutControl.Controls.Add( this.customFieldsPanel1 );
      this.mainLayoutControl.Controls.Add( this.blanketPOLookUpEdit );
      this.mainLayoutControl.Controls.Add( this.commentsTextEdit );
      this.mainLayoutControl.Controls.Add( this.quantitySpinEdit );
      this.mainLayoutControl.Controls.Add( this.distCostSpinEdit );
      this.mainLayoutControl.Controls.Add( this.specialTextEdit );
      this.mainLayoutControl.Controls.Add( this.uPCCodeTextEdit );
      this.mainLayoutControl.Controls.Add( this.confirmNumberTextEdit );
      this.mainLayoutControl.Controls.Add( this.dateOrderedDateEdit );
      this.mainLayoutControl.Controls.Add( this.promisedDateDateEdit );
      this.mainLayoutControl.Controls.Add( this.vendorNameTextEdit );
      this.mainLayoutControl.Controls.Add( this.requiredDateDateEdit );
      this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mainLayoutControl.Location = new System.Drawing.Point( 0, 0 );
      this.mainLayoutControl.Margin = new System.Windows.Forms.Padding( 4 );
      this.mainLayoutControl.Name = "mainLayoutControl";
      this.mainLayoutControl.Root = this.mainLayoutControlGroup;
      this.mainLayoutControl.Size = new System.Drawing.Size( 849, 661 );
      this.mainLayoutControl.TabIndex = 0;
      this.mainLayoutControl.Text = "layoutControl1";
      // 
      // reqDetNoButtonEdit
      // 
      this.reqDetNoButtonEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "ReqDetNo", true ) );
      this.reqDetNoButtonEdit.Location = new System.Drawing.Point( 706, 255 );
      this.reqDetNoButtonEdit.Name = "reqDetNoButtonEdit";
      this.reqDetNoButtonEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)} );
      this.reqDetNoButtonEdit.Properties.ReadOnly = true;
      this.reqDetNoButtonEdit.Size = new System.Drawing.Size( 131, 22 );
      this.reqDetNoButtonEdit.StyleController = this.mainLayoutControl;
      this.reqDetNoButtonEdit.TabIndex = 45;
      this.reqDetNoButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.reqDetNoButtonEdit_ButtonClick );
      // 
      // EachOrderBindingSource
      // 
      this.EachOrderBindingSource.DataSource = typeof( ValviVik.CribMaster.BOL.Managers.EachOrderData );
      this.bindingSourceRefresh1.SetReadValuesOnChange( this.EachOrderBindingSource, true );
      // 
      // itemWithOrderCheckEdit
      // 
      this.itemWithOrderCheckEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "ItemWithOrder", true ) );
      this.itemWithOrderCheckEdit.Location = new System.Drawing.Point( 298, 255 );
      this.itemWithOrderCheckEdit.Name = "itemWithOrderCheckEdit";
      this.itemWithOrderCheckEdit.Properties.Caption = "Send raw material with order";
      this.itemWithOrderCheckEdit.Size = new System.Drawing.Size( 300, 21 );
      this.itemWithOrderCheckEdit.StyleController = this.mainLayoutControl;
      this.itemWithOrderCheckEdit.TabIndex = 44;
      // 
      // vendorNumberPopupGridEdit
      // 
      this.vendorNumberPopupGridEdit.AutoMinPopupSize = true;
      this.vendorNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
      this.vendorNumberPopupGridEdit.ColumnNames = null;
      this.vendorNumberPopupGridEdit.ColumnProfileKey = null;
      this.vendorNumberPopupGridEdit.DataBindings.Add( new System.Windows.Forms.Binding( "DisplayText", this.EachOrderBindingSource, "VendorNumber", true ) );
      this.vendorNumberPopupGridEdit.DataSource = null;
      this.vendorNumberPopupGridEdit.DisplayMember = null;
      this.vendorNumberPopupGridEdit.DisplayText = null;
      this.vendorNumberPopupGridEdit.EditValue = null;
      this.vendorNumberPopupGridEdit.Filter = null;
      this.vendorNumberPopupGridEdit.Location = new System.Drawing.Point( 116, 41 );
      this.vendorNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding( 2 );
      this.vendorNumberPopupGridEdit.Name = "vendorNumberPopupGridEdit";
      this.vendorNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.vendorNumberPopupGridEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo, "Set to primary supplier")} );
      this.vendorNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
      this.vendorNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
      this.vendorNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
      this.vendorNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
      this.vendorNumberPopupGridEdit.Size = new System.Drawing.Size( 195, 25 );
      this.vendorNumberPopupGridEdit.StyleController = null;
      this.vendorNumberPopupGridEdit.TabIndex = 42;
      this.vendorNumberPopupGridEdit.TableName = null;
      this.vendorNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
      this.vendorNumberPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.vendorNumberPopupGridEdit_ButtonClick );
      this.vendorNumberPopupGridEdit.OnGetForceReload += new GetResultEventHandler( this.vendorNumberPopupGridEdit_OnGetForceReload );
      this.vendorNumberPopupGridEdit.GetDataEvent += new GetDataEventHandler( this.vendorNumberPopupGridEdit_GetDataEvent );
      // 
      // itemNumberPopupGridEdit
      // 
      this.itemNumberPopupGridEdit.AutoMinPopupSize = true;
      this.itemNumberPopupGridEdit.AutoUpdateOnPopupClosed = false;
      this.itemNumberPopupGridEdit.ColumnNames = null;
      this.itemNumberPopupGridEdit.ColumnProfileKey = null;
      this.itemNumberPopupGridEdit.DataBindings.Add( new System.Windows.Forms.Binding( "DisplayText", this.EachOrderBindingSource, "ItemNumber", true ) );
      this.itemNumberPopupGridEdit.DataSource = null;
      this.itemNumberPopupGridEdit.DisplayMember = null;
      this.itemNumberPopupGridEdit.DisplayText = null;
      this.itemNumberPopupGridEdit.EditValue = null;
      this.itemNumberPopupGridEdit.Filter = null;
      this.itemNumberPopupGridEdit.Location = new System.Drawing.Point( 116, 12 );
      this.itemNumberPopupGridEdit.Margin = new System.Windows.Forms.Padding( 2 );
      this.itemNumberPopupGridEdit.Name = "itemNumberPopupGridEdit";
      this.itemNumberPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.itemNumberPopupGridEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Add New Inventory Item", null, null, true)} );
      this.itemNumberPopupGridEdit.Properties.CloseOnLostFocus = false;
      this.itemNumberPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
      this.itemNumberPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
      this.itemNumberPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
      this.itemNumberPopupGridEdit.Size = new System.Drawing.Size( 195, 25 );
      this.itemNumberPopupGridEdit.StyleController = null;
      this.itemNumberPopupGridEdit.TabIndex = 41;
      this.itemNumberPopupGridEdit.TableName = null;
      this.itemNumberPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
      this.itemNumberPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.itemNumberPopupGridEdit_ButtonClick );
      this.itemNumberPopupGridEdit.GetDataEvent += new GetDataEventHandler( this.itemNumberPopupGridEdit_GetDataEvent );
      // 
      // cribBinPopupGridEdit
      // 
      this.cribBinPopupGridEdit.AutoMinPopupSize = true;
      this.cribBinPopupGridEdit.AutoUpdateOnPopupClosed = false;
      this.cribBinPopupGridEdit.ColumnNames = null;
      this.cribBinPopupGridEdit.ColumnProfileKey = null;
      this.cribBinPopupGridEdit.DataBindings.Add( new System.Windows.Forms.Binding( "DisplayText", this.EachOrderBindingSource, "CribBin", true ) );
      this.cribBinPopupGridEdit.DataSource = null;
      this.cribBinPopupGridEdit.DisplayMember = null;
      this.cribBinPopupGridEdit.DisplayText = null;
      this.cribBinPopupGridEdit.EditValue = null;
      this.cribBinPopupGridEdit.Filter = null;
      this.cribBinPopupGridEdit.Location = new System.Drawing.Point( 116, 70 );
      this.cribBinPopupGridEdit.Margin = new System.Windows.Forms.Padding( 2 );
      this.cribBinPopupGridEdit.Name = "cribBinPopupGridEdit";
      this.cribBinPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.cribBinPopupGridEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)} );
      this.cribBinPopupGridEdit.Properties.CloseOnLostFocus = false;
      this.cribBinPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
      this.cribBinPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
      this.cribBinPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
      this.cribBinPopupGridEdit.Size = new System.Drawing.Size( 195, 25 );
      this.cribBinPopupGridEdit.StyleController = null;
      this.cribBinPopupGridEdit.TabIndex = 40;
      this.cribBinPopupGridEdit.TableName = null;
      this.cribBinPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
      this.cribBinPopupGridEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.cribBinLookUpEdit_ButtonClick );
      this.cribBinPopupGridEdit.OnGetForceReload += new GetResultEventHandler( this.cribBinPopupGridEdit_OnGetForceReload );
      this.cribBinPopupGridEdit.GetDataEvent += new GetDataEventHandler( this.cribBinPopupGridEdit_GetDataEvent );
      // 
      // woIDPopupGridEdit
      // 
      this.woIDPopupGridEdit.AutoMinPopupSize = true;
      this.woIDPopupGridEdit.AutoUpdateOnPopupClosed = false;
      this.woIDPopupGridEdit.ColumnNames = null;
      this.woIDPopupGridEdit.ColumnProfileKey = null;
      this.woIDPopupGridEdit.DataBindings.Add( new System.Windows.Forms.Binding( "DisplayText", this.EachOrderBindingSource, "WONo", true ) );
      this.woIDPopupGridEdit.DataSource = null;
      this.woIDPopupGridEdit.DisplayMember = null;
      this.woIDPopupGridEdit.DisplayText = null;
      this.woIDPopupGridEdit.EditValue = null;
      this.woIDPopupGridEdit.Filter = null;
      this.woIDPopupGridEdit.Location = new System.Drawing.Point( 116, 281 );
      this.woIDPopupGridEdit.Margin = new System.Windows.Forms.Padding( 2 );
      this.woIDPopupGridEdit.Name = "woIDPopupGridEdit";
      this.woIDPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.woIDPopupGridEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
      this.woIDPopupGridEdit.Properties.CloseOnLostFocus = false;
      this.woIDPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
      this.woIDPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
      this.woIDPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
      this.woIDPopupGridEdit.Size = new System.Drawing.Size( 152, 25 );
      this.woIDPopupGridEdit.StyleController = null;
      this.woIDPopupGridEdit.TabIndex = 39;
      this.woIDPopupGridEdit.TableName = null;
      this.woIDPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
      this.woIDPopupGridEdit.GetDataEvent += new GetDataEventHandler( this.woIDPopupGridEdit_GetDataEvent );
      // 
      // examineButton
      // 
      this.examineButton.Location = new System.Drawing.Point( 12, 626 );
      this.examineButton.Name = "examineButton";
      this.examineButton.Size = new System.Drawing.Size( 70, 23 );
      this.examineButton.StyleController = this.mainLayoutControl;
      this.examineButton.TabIndex = 43;
      this.examineButton.Text = "Examine";
      this.examineButton.Click += new System.EventHandler( this.examineButton_Click );
      // 
      // woDescriptionTextEdit
      // 
      this.woDescriptionTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "WODescription", true ) );
      this.woDescriptionTextEdit.Location = new System.Drawing.Point( 401, 281 );
      this.woDescriptionTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.woDescriptionTextEdit.Name = "woDescriptionTextEdit";
      this.woDescriptionTextEdit.Properties.ReadOnly = true;
      this.woDescriptionTextEdit.Size = new System.Drawing.Size( 436, 22 );
      this.woDescriptionTextEdit.StyleController = this.mainLayoutControl;
      this.woDescriptionTextEdit.TabIndex = 30;
      // 
      // woIdTextEdit
      // 
      this.woIdTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "WoID", true ) );
      this.woIdTextEdit.Location = new System.Drawing.Point( 272, 281 );
      this.woIdTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.woIdTextEdit.Name = "woIdTextEdit";
      this.woIdTextEdit.Properties.ReadOnly = true;
      this.woIdTextEdit.Size = new System.Drawing.Size( 125, 22 );
      this.woIdTextEdit.StyleController = this.mainLayoutControl;
      this.woIdTextEdit.TabIndex = 29;
      // 
      // requiresInspectionCheckEdit
      // 
      this.requiresInspectionCheckEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "RequiresInspection", true ) );
      this.requiresInspectionCheckEdit.Location = new System.Drawing.Point( 432, 229 );
      this.requiresInspectionCheckEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.requiresInspectionCheckEdit.Name = "requiresInspectionCheckEdit";
      this.requiresInspectionCheckEdit.Properties.Caption = "&Requires Inspection";
      this.requiresInspectionCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.requiresInspectionCheckEdit.Properties.ValueChecked = ( ( byte ) ( 1 ) );
      this.requiresInspectionCheckEdit.Properties.ValueUnchecked = ( ( byte ) ( 0 ) );
      this.requiresInspectionCheckEdit.Size = new System.Drawing.Size( 166, 21 );
      this.requiresInspectionCheckEdit.StyleController = this.mainLayoutControl;
      this.requiresInspectionCheckEdit.TabIndex = 27;
      // 
      // salesTaxableCheckEdit
      // 
      this.salesTaxableCheckEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "PS.SalesTaxable", true ) );
      this.salesTaxableCheckEdit.Location = new System.Drawing.Point( 298, 229 );
      this.salesTaxableCheckEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.salesTaxableCheckEdit.Name = "salesTaxableCheckEdit";
      this.salesTaxableCheckEdit.Properties.Caption = "Sales Ta&xable";
      this.salesTaxableCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
      this.salesTaxableCheckEdit.Properties.ValueChecked = ( ( short ) ( 1 ) );
      this.salesTaxableCheckEdit.Properties.ValueUnchecked = ( ( short ) ( 0 ) );
      this.salesTaxableCheckEdit.Size = new System.Drawing.Size( 130, 21 );
      this.salesTaxableCheckEdit.StyleController = this.mainLayoutControl;
      this.salesTaxableCheckEdit.TabIndex = 26;
      // 
      // userFieldsControl1
      // 
      this.userFieldsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.userFieldsControl1.DataSource = null;
      this.userFieldsControl1.EnableDynamicFilter = false;
      this.userFieldsControl1.EnablePropertyEdit = false;
      this.userFieldsControl1.Location = new System.Drawing.Point( 24, 349 );
      this.userFieldsControl1.MainLayoutControl = null;
      this.userFieldsControl1.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
      this.userFieldsControl1.MaximumSize = new System.Drawing.Size( 0, 124 );
      this.userFieldsControl1.MinimumSize = new System.Drawing.Size( 0, 124 );
      this.userFieldsControl1.Name = "userFieldsControl1";
      this.userFieldsControl1.ShowInactiveEntries = false;
      this.userFieldsControl1.Size = new System.Drawing.Size( 801, 124 );
      this.userFieldsControl1.TabIndex = 32;
      this.userFieldsControl1.UserTableContext = ValviVik.CribMaster.Data.Util.UserTableInfo.context.PendingOrder;
      this.userFieldsControl1.UserTableContextIndex = 3;
      this.userFieldsControl1.VisibilityIndex = 0;
      // 
      // costSpinEdit
      // 
      this.costSpinEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "ThisCost", true ) );
      this.costSpinEdit.EditValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
      this.costSpinEdit.Location = new System.Drawing.Point( 116, 229 );
      this.costSpinEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.costSpinEdit.Name = "costSpinEdit";
      this.costSpinEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)} );
      this.costSpinEdit.Properties.DisplayFormat.FormatString = "{0:C4}";
      this.costSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.costSpinEdit.Properties.EditFormat.FormatString = "{0:C4}";
      this.costSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.costSpinEdit.Size = new System.Drawing.Size( 178, 22 );
      this.costSpinEdit.StyleController = this.mainLayoutControl;
      this.costSpinEdit.TabIndex = 25;
      this.costSpinEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.costSpinEdit_ButtonClick );
      this.costSpinEdit.Validated += new System.EventHandler( this.costSpinEdit_Validated );
      // 
      // itemDescription2TextEdit
      // 
      this.itemDescription2TextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "Description2", true ) );
      this.itemDescription2TextEdit.Location = new System.Drawing.Point( 116, 177 );
      this.itemDescription2TextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.itemDescription2TextEdit.Name = "itemDescription2TextEdit";
      this.itemDescription2TextEdit.Size = new System.Drawing.Size( 482, 22 );
      this.itemDescription2TextEdit.StyleController = this.mainLayoutControl;
      this.itemDescription2TextEdit.TabIndex = 24;
      // 
      // itemDescriptionTextEdit
      // 
      this.itemDescriptionTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "ItemDescription", true ) );
      this.itemDescriptionTextEdit.Location = new System.Drawing.Point( 116, 151 );
      this.itemDescriptionTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.itemDescriptionTextEdit.Name = "itemDescriptionTextEdit";
      this.itemDescriptionTextEdit.Size = new System.Drawing.Size( 482, 22 );
      this.itemDescriptionTextEdit.StyleController = this.mainLayoutControl;
      this.itemDescriptionTextEdit.TabIndex = 23;
      // 
      // vendorItemNumberTextEdit
      // 
      this.vendorItemNumberTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "VendorItemNumber", true ) );
      this.vendorItemNumberTextEdit.Location = new System.Drawing.Point( 414, 125 );
      this.vendorItemNumberTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.vendorItemNumberTextEdit.Name = "vendorItemNumberTextEdit";
      this.vendorItemNumberTextEdit.Size = new System.Drawing.Size( 184, 22 );
      this.vendorItemNumberTextEdit.StyleController = this.mainLayoutControl;
      this.vendorItemNumberTextEdit.TabIndex = 22;
      // 
      // customFieldsPanel1
      // 
      this.customFieldsPanel1.AutoUpdateDatasource = true;
      this.customFieldsPanel1.DataSource = null;
      this.customFieldsPanel1.Location = new System.Drawing.Point( 24, 349 );
      this.customFieldsPanel1.MainLayoutControl = null;
      this.customFieldsPanel1.Margin = new System.Windows.Forms.Padding( 4 );
      this.customFieldsPanel1.Name = "customFieldsPanel1";
      this.customFieldsPanel1.ShowCaption = false;
      this.customFieldsPanel1.Size = new System.Drawing.Size( 801, 261 );
      this.customFieldsPanel1.TabIndex = 31;
      this.customFieldsPanel1.TableName = "PENDINGORDER";
      this.customFieldsPanel1.VisibilityIndex = 0;
      // 
      // blanketPOLookUpEdit
      // 
      this.blanketPOLookUpEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "AltVendorNo", true ) );
      this.blanketPOLookUpEdit.Location = new System.Drawing.Point( 116, 99 );
      this.blanketPOLookUpEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.blanketPOLookUpEdit.Name = "blanketPOLookUpEdit";
      this.blanketPOLookUpEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
      this.blanketPOLookUpEdit.Properties.Columns.AddRange( new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BlanketNumber", "Blanket Number")} );
      this.blanketPOLookUpEdit.Properties.DataSource = this.vAltVendorWithBlanketPOBindingSource;
      this.blanketPOLookUpEdit.Properties.DisplayMember = "BlanketNumber";
      this.blanketPOLookUpEdit.Properties.NullText = "<none>";
      this.blanketPOLookUpEdit.Properties.ValueMember = "RecNumber";
      this.blanketPOLookUpEdit.Size = new System.Drawing.Size( 184, 22 );
      this.blanketPOLookUpEdit.StyleController = this.mainLayoutControl;
      this.blanketPOLookUpEdit.TabIndex = 21;
      this.blanketPOLookUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler( this.blanketPOLookUpEdit_CustomDisplayText );
      // 
      // vAltVendorWithBlanketPOBindingSource
      // 
      this.vAltVendorWithBlanketPOBindingSource.DataSource = typeof( ValviVik.CribMaster.Data.VAltVendorWithBlanketPO );
      this.bindingSourceRefresh1.SetReadValuesOnChange( this.vAltVendorWithBlanketPOBindingSource, false );
      // 
      // commentsTextEdit
      // 
      this.commentsTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "Comment", true ) );
      this.commentsTextEdit.Location = new System.Drawing.Point( 116, 203 );
      this.commentsTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.commentsTextEdit.Name = "commentsTextEdit";
      this.commentsTextEdit.Size = new System.Drawing.Size( 482, 22 );
      this.commentsTextEdit.StyleController = this.mainLayoutControl;
      this.commentsTextEdit.TabIndex = 20;
      // 
      // quantitySpinEdit
      // 
      this.quantitySpinEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "OrderQuantity", true ) );
      this.quantitySpinEdit.EditValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
      this.quantitySpinEdit.Location = new System.Drawing.Point( 116, 125 );
      this.quantitySpinEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.quantitySpinEdit.Name = "quantitySpinEdit";
      this.quantitySpinEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
      this.quantitySpinEdit.Size = new System.Drawing.Size( 184, 22 );
      this.quantitySpinEdit.StyleController = this.mainLayoutControl;
      this.quantitySpinEdit.TabIndex = 19;
      // 
      // distCostSpinEdit
      // 
      this.distCostSpinEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "PS.DistCost", true ) );
      this.distCostSpinEdit.EditValue = new decimal( new int[] {
            0,
            0,
            0,
            0} );
      this.distCostSpinEdit.Location = new System.Drawing.Point( 706, 229 );
      this.distCostSpinEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.distCostSpinEdit.Name = "distCostSpinEdit";
      this.distCostSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.distCostSpinEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
      this.distCostSpinEdit.Properties.DisplayFormat.FormatString = "{0:C4}";
      this.distCostSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.distCostSpinEdit.Properties.EditFormat.FormatString = "{0:C4}";
      this.distCostSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.distCostSpinEdit.Size = new System.Drawing.Size( 131, 22 );
      this.distCostSpinEdit.StyleController = this.mainLayoutControl;
      this.distCostSpinEdit.TabIndex = 18;
      // 
      // specialTextEdit
      // 
      this.specialTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "Special", true ) );
      this.specialTextEdit.Location = new System.Drawing.Point( 706, 203 );
      this.specialTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.specialTextEdit.Name = "specialTextEdit";
      this.specialTextEdit.Size = new System.Drawing.Size( 131, 22 );
      this.specialTextEdit.StyleController = this.mainLayoutControl;
      this.specialTextEdit.TabIndex = 17;
      // 
      // uPCCodeTextEdit
      // 
      this.uPCCodeTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "UPCCode", true ) );
      this.uPCCodeTextEdit.Location = new System.Drawing.Point( 706, 177 );
      this.uPCCodeTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.uPCCodeTextEdit.Name = "uPCCodeTextEdit";
      this.uPCCodeTextEdit.Size = new System.Drawing.Size( 131, 22 );
      this.uPCCodeTextEdit.StyleController = this.mainLayoutControl;
      this.uPCCodeTextEdit.TabIndex = 16;
      // 
      // confirmNumberTextEdit
      // 
      this.confirmNumberTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "ConfirmNumber", true ) );
      this.confirmNumberTextEdit.Location = new System.Drawing.Point( 706, 151 );
      this.confirmNumberTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.confirmNumberTextEdit.Name = "confirmNumberTextEdit";
      this.confirmNumberTextEdit.Size = new System.Drawing.Size( 131, 22 );
      this.confirmNumberTextEdit.StyleController = this.mainLayoutControl;
      this.confirmNumberTextEdit.TabIndex = 15;
      // 
      // dateOrderedDateEdit
      // 
      this.dateOrderedDateEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "Ordered", true ) );
      this.dateOrderedDateEdit.EditValue = null;
      this.dateOrderedDateEdit.Location = new System.Drawing.Point( 706, 70 );
      this.dateOrderedDateEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.dateOrderedDateEdit.Name = "dateOrderedDateEdit";
      this.dateOrderedDateEdit.Properties.ReadOnly = true;
      this.dateOrderedDateEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
      this.dateOrderedDateEdit.Properties.VistaTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
      this.dateOrderedDateEdit.Size = new System.Drawing.Size( 131, 22 );
      this.dateOrderedDateEdit.StyleController = this.mainLayoutControl;
      this.dateOrderedDateEdit.TabIndex = 12;
      // 
      // promisedDateDateEdit
      // 
      this.promisedDateDateEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "Promised", true ) );
      this.promisedDateDateEdit.EditValue = null;
      this.promisedDateDateEdit.Location = new System.Drawing.Point( 706, 41 );
      this.promisedDateDateEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.promisedDateDateEdit.Name = "promisedDateDateEdit";
      this.promisedDateDateEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
      this.promisedDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
      this.promisedDateDateEdit.Size = new System.Drawing.Size( 131, 22 );
      this.promisedDateDateEdit.StyleController = this.mainLayoutControl;
      this.promisedDateDateEdit.TabIndex = 11;
      // 
      // vendorNameTextEdit
      // 
      this.vendorNameTextEdit.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this.EachOrderBindingSource, "VendorName", true ) );
      this.vendorNameTextEdit.Location = new System.Drawing.Point( 315, 41 );
      this.vendorNameTextEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.vendorNameTextEdit.Name = "vendorNameTextEdit";
      this.vendorNameTextEdit.Properties.ReadOnly = true;
      this.vendorNameTextEdit.Size = new System.Drawing.Size( 283, 22 );
      this.vendorNameTextEdit.StyleController = this.mainLayoutControl;
      this.vendorNameTextEdit.TabIndex = 8;
      // 
      // requiredDateDateEdit
      // 
      this.requiredDateDateEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.EachOrderBindingSource, "Required", true ) );
      this.requiredDateDateEdit.EditValue = null;
      this.requiredDateDateEdit.Location = new System.Drawing.Point( 706, 12 );
      this.requiredDateDateEdit.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
      this.requiredDateDateEdit.Name = "requiredDateDateEdit";
      this.requiredDateDateEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
      this.requiredDateDateEdit.Properties.VistaTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
      this.requiredDateDateEdit.Size = new System.Drawing.Size( 131, 22 );
      this.requiredDateDateEdit.StyleController = this.mainLayoutControl;
      this.requiredDateDateEdit.TabIndex = 6;
      // 
      // mainLayoutControlGroup
      // 
      this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
      this.mainLayoutControlGroup.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.layoutControlItem8,
            this.layoutControlItem4,
            this.layoutControlItem11,
            this.layoutControlItem17,
            this.quantityLayoutControlItem,
            this.layoutControlItem18,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem19,
            this.layoutControlItem20,
            this.layoutControlItem16,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem23,
            this.layoutControlItem25,
            this.layoutControlItem26,
            this.layoutControlItem15,
            this.layoutControlItem31,
            this.layoutControlItem24,
            this.layoutControlItem32,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.tabbedControlGroup1,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.layoutControlItem7,
            this.emptySpaceItem6,
            this.emptySpaceItem7,
            this.layoutControlItem9} );
      this.mainLayoutControlGroup.Location = new System.Drawing.Point( 0, 0 );
      this.mainLayoutControlGroup.Name = "Root";
      this.mainLayoutControlGroup.Size = new System.Drawing.Size( 849, 661 );
      this.mainLayoutControlGroup.Text = "Root";
      this.mainLayoutControlGroup.TextVisible = false;
      // 
      // layoutControlItem3
      // 
      this.layoutControlItem3.Control = this.requiredDateDateEdit;
      this.layoutControlItem3.CustomizationFormText = "Required Date:";
      this.layoutControlItem3.Location = new System.Drawing.Point( 590, 0 );
      this.layoutControlItem3.Name = "layoutControlItem3";
      this.layoutControlItem3.Size = new System.Drawing.Size( 239, 29 );
      this.layoutControlItem3.Text = "Required Date:";
      this.layoutControlItem3.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem5
      // 
      this.layoutControlItem5.Control = this.vendorNameTextEdit;
      this.layoutControlItem5.CustomizationFormText = "Vendor Name:";
      this.layoutControlItem5.Location = new System.Drawing.Point( 303, 29 );
      this.layoutControlItem5.Name = "layoutControlItem5";
      this.layoutControlItem5.Size = new System.Drawing.Size( 287, 29 );
      this.layoutControlItem5.Text = "Supplier Name:";
      this.layoutControlItem5.TextSize = new System.Drawing.Size( 0, 0 );
      this.layoutControlItem5.TextToControlDistance = 0;
      this.layoutControlItem5.TextVisible = false;
      // 
      // layoutControlItem8
      // 
      this.layoutControlItem8.Control = this.promisedDateDateEdit;
      this.layoutControlItem8.CustomizationFormText = "Promised Date:";
      this.layoutControlItem8.Location = new System.Drawing.Point( 590, 29 );
      this.layoutControlItem8.Name = "layoutControlItem8";
      this.layoutControlItem8.Size = new System.Drawing.Size( 239, 29 );
      this.layoutControlItem8.Text = "Promised Date:";
      this.layoutControlItem8.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem4
      // 
      this.layoutControlItem4.Control = this.dateOrderedDateEdit;
      this.layoutControlItem4.CustomizationFormText = "Date Ordered:";
      this.layoutControlItem4.Location = new System.Drawing.Point( 590, 58 );
      this.layoutControlItem4.Name = "layoutControlItem4";
      this.layoutControlItem4.Size = new System.Drawing.Size( 239, 29 );
      this.layoutControlItem4.Text = "Date Ordered:";
      this.layoutControlItem4.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem11
      // 
      this.layoutControlItem11.Control = this.confirmNumberTextEdit;
      this.layoutControlItem11.CustomizationFormText = "Confirm Number:";
      this.layoutControlItem11.Location = new System.Drawing.Point( 590, 139 );
      this.layoutControlItem11.Name = "layoutControlItem11";
      this.layoutControlItem11.Size = new System.Drawing.Size( 239, 26 );
      this.layoutControlItem11.Text = "Confirm Number:";
      this.layoutControlItem11.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem17
      // 
      this.layoutControlItem17.Control = this.blanketPOLookUpEdit;
      this.layoutControlItem17.CustomizationFormText = "Blanket PO:";
      this.layoutControlItem17.Location = new System.Drawing.Point( 0, 87 );
      this.layoutControlItem17.Name = "layoutControlItem17";
      this.layoutControlItem17.Size = new System.Drawing.Size( 292, 26 );
      this.layoutControlItem17.Text = "Blanket PO:";
      this.layoutControlItem17.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // quantityLayoutControlItem
      // 
      this.quantityLayoutControlItem.Control = this.quantitySpinEdit;
      this.quantityLayoutControlItem.CustomizationFormText = "Quantity:";
      this.quantityLayoutControlItem.Location = new System.Drawing.Point( 0, 113 );
      this.quantityLayoutControlItem.Name = "quantityLayoutControlItem";
      this.quantityLayoutControlItem.Size = new System.Drawing.Size( 292, 26 );
      this.quantityLayoutControlItem.Text = "Quantity:";
      this.quantityLayoutControlItem.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem18
      // 
      this.layoutControlItem18.Control = this.vendorItemNumberTextEdit;
      this.layoutControlItem18.CustomizationFormText = "Vendor Item Number:";
      this.layoutControlItem18.Location = new System.Drawing.Point( 292, 113 );
      this.layoutControlItem18.Name = "layoutControlItem18";
      this.layoutControlItem18.Size = new System.Drawing.Size( 298, 26 );
      this.layoutControlItem18.Text = "Supplier Item No.:";
      this.layoutControlItem18.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
      this.layoutControlItem18.TextSize = new System.Drawing.Size( 105, 16 );
      this.layoutControlItem18.TextToControlDistance = 5;
      // 
      // layoutControlItem12
      // 
      this.layoutControlItem12.Control = this.uPCCodeTextEdit;
      this.layoutControlItem12.CustomizationFormText = "UPCCode:";
      this.layoutControlItem12.Location = new System.Drawing.Point( 590, 165 );
      this.layoutControlItem12.Name = "layoutControlItem12";
      this.layoutControlItem12.Size = new System.Drawing.Size( 239, 26 );
      this.layoutControlItem12.Text = "UPC Code:";
      this.layoutControlItem12.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem13
      // 
      this.layoutControlItem13.Control = this.specialTextEdit;
      this.layoutControlItem13.CustomizationFormText = "Special:";
      this.layoutControlItem13.Location = new System.Drawing.Point( 590, 191 );
      this.layoutControlItem13.Name = "layoutControlItem13";
      this.layoutControlItem13.Size = new System.Drawing.Size( 239, 26 );
      this.layoutControlItem13.Text = "Special:";
      this.layoutControlItem13.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem14
      // 
      this.layoutControlItem14.Control = this.distCostSpinEdit;
      this.layoutControlItem14.CustomizationFormText = "Dist Cost:";
      this.layoutControlItem14.Location = new System.Drawing.Point( 590, 217 );
      this.layoutControlItem14.Name = "layoutControlItem14";
      this.layoutControlItem14.Size = new System.Drawing.Size( 239, 26 );
      this.layoutControlItem14.Text = "Dist Cost:";
      this.layoutControlItem14.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem19
      // 
      this.layoutControlItem19.Control = this.itemDescriptionTextEdit;
      this.layoutControlItem19.CustomizationFormText = "Item Description:";
      this.layoutControlItem19.Location = new System.Drawing.Point( 0, 139 );
      this.layoutControlItem19.Name = "layoutControlItem19";
      this.layoutControlItem19.Size = new System.Drawing.Size( 590, 26 );
      this.layoutControlItem19.Text = "Description:";
      this.layoutControlItem19.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem20
      // 
      this.layoutControlItem20.Control = this.itemDescription2TextEdit;
      this.layoutControlItem20.CustomizationFormText = "Item Description2:";
      this.layoutControlItem20.Location = new System.Drawing.Point( 0, 165 );
      this.layoutControlItem20.Name = "layoutControlItem20";
      this.layoutControlItem20.Size = new System.Drawing.Size( 590, 26 );
      this.layoutControlItem20.Text = " ";
      this.layoutControlItem20.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem16
      // 
      this.layoutControlItem16.Control = this.commentsTextEdit;
      this.layoutControlItem16.CustomizationFormText = "Comments:";
      this.layoutControlItem16.Location = new System.Drawing.Point( 0, 191 );
      this.layoutControlItem16.Name = "layoutControlItem16";
      this.layoutControlItem16.Size = new System.Drawing.Size( 590, 26 );
      this.layoutControlItem16.Text = "Comments:";
      this.layoutControlItem16.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem21
      // 
      this.layoutControlItem21.Control = this.costSpinEdit;
      this.layoutControlItem21.CustomizationFormText = "Cost:";
      this.layoutControlItem21.Location = new System.Drawing.Point( 0, 217 );
      this.layoutControlItem21.Name = "layoutControlItem21";
      this.layoutControlItem21.Size = new System.Drawing.Size( 286, 52 );
      this.layoutControlItem21.Text = "Cost Each:";
      this.layoutControlItem21.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem22
      // 
      this.layoutControlItem22.Control = this.salesTaxableCheckEdit;
      this.layoutControlItem22.CustomizationFormText = "Sales Taxable:";
      this.layoutControlItem22.Location = new System.Drawing.Point( 286, 217 );
      this.layoutControlItem22.Name = "layoutControlItem22";
      this.layoutControlItem22.Size = new System.Drawing.Size( 134, 26 );
      this.layoutControlItem22.Text = "Sales Taxable:";
      this.layoutControlItem22.TextSize = new System.Drawing.Size( 0, 0 );
      this.layoutControlItem22.TextToControlDistance = 0;
      this.layoutControlItem22.TextVisible = false;
      // 
      // layoutControlItem23
      // 
      this.layoutControlItem23.Control = this.requiresInspectionCheckEdit;
      this.layoutControlItem23.CustomizationFormText = "Requires Inspection:";
      this.layoutControlItem23.Location = new System.Drawing.Point( 420, 217 );
      this.layoutControlItem23.Name = "layoutControlItem23";
      this.layoutControlItem23.Size = new System.Drawing.Size( 170, 26 );
      this.layoutControlItem23.Text = "Requires Inspection:";
      this.layoutControlItem23.TextSize = new System.Drawing.Size( 0, 0 );
      this.layoutControlItem23.TextToControlDistance = 0;
      this.layoutControlItem23.TextVisible = false;
      // 
      // layoutControlItem25
      // 
      this.layoutControlItem25.Control = this.woIdTextEdit;
      this.layoutControlItem25.CustomizationFormText = "Wo Id:";
      this.layoutControlItem25.Location = new System.Drawing.Point( 260, 269 );
      this.layoutControlItem25.Name = "layoutControlItem25";
      this.layoutControlItem25.Size = new System.Drawing.Size( 129, 31 );
      this.layoutControlItem25.Text = "Wo Id:";
      this.layoutControlItem25.TextSize = new System.Drawing.Size( 0, 0 );
      this.layoutControlItem25.TextToControlDistance = 0;
      this.layoutControlItem25.TextVisible = false;
      // 
      // layoutControlItem26
      // 
      this.layoutControlItem26.Control = this.woDescriptionTextEdit;
      this.layoutControlItem26.CustomizationFormText = "Wo Description:";
      this.layoutControlItem26.Location = new System.Drawing.Point( 389, 269 );
      this.layoutControlItem26.MinSize = new System.Drawing.Size( 47, 31 );
      this.layoutControlItem26.Name = "layoutControlItem26";
      this.layoutControlItem26.Size = new System.Drawing.Size( 440, 31 );
      this.layoutControlItem26.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
      this.layoutControlItem26.Text = "Wo Description:";
      this.layoutControlItem26.TextSize = new System.Drawing.Size( 0, 0 );
      this.layoutControlItem26.TextToControlDistance = 0;
      this.layoutControlItem26.TextVisible = false;
      // 
      // layoutControlItem15
      // 
      this.layoutControlItem15.Control = this.woIDPopupGridEdit;
      this.layoutControlItem15.CustomizationFormText = "Wo ID:";
      this.layoutControlItem15.Location = new System.Drawing.Point( 0, 269 );
      this.layoutControlItem15.Name = "layoutControlItem15";
      this.layoutControlItem15.Size = new System.Drawing.Size( 260, 31 );
      this.layoutControlItem15.Text = "WO No:";
      this.layoutControlItem15.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem31
      // 
      this.layoutControlItem31.Control = this.itemNumberPopupGridEdit;
      this.layoutControlItem31.CustomizationFormText = "Item Number:";
      this.layoutControlItem31.Location = new System.Drawing.Point( 0, 0 );
      this.layoutControlItem31.Name = "layoutControlItem31";
      this.layoutControlItem31.Size = new System.Drawing.Size( 303, 29 );
      this.layoutControlItem31.Text = "Item Number:";
      this.layoutControlItem31.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem24
      // 
      this.layoutControlItem24.Control = this.cribBinPopupGridEdit;
      this.layoutControlItem24.CustomizationFormText = "Crib Bin:";
      this.layoutControlItem24.Location = new System.Drawing.Point( 0, 58 );
      this.layoutControlItem24.Name = "layoutControlItem24";
      this.layoutControlItem24.Size = new System.Drawing.Size( 303, 29 );
      this.layoutControlItem24.Text = "Crib Bin:";
      this.layoutControlItem24.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // layoutControlItem32
      // 
      this.layoutControlItem32.Control = this.vendorNumberPopupGridEdit;
      this.layoutControlItem32.CustomizationFormText = "Supplier:";
      this.layoutControlItem32.Location = new System.Drawing.Point( 0, 29 );
      this.layoutControlItem32.Name = "layoutControlItem32";
      this.layoutControlItem32.Size = new System.Drawing.Size( 303, 29 );
      this.layoutControlItem32.Text = "Supplier:";
      this.layoutControlItem32.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // emptySpaceItem3
      // 
      this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
      this.emptySpaceItem3.Location = new System.Drawing.Point( 303, 0 );
      this.emptySpaceItem3.Name = "emptySpaceItem3";
      this.emptySpaceItem3.Size = new System.Drawing.Size( 287, 29 );
      this.emptySpaceItem3.Text = "emptySpaceItem3";
      this.emptySpaceItem3.TextSize = new System.Drawing.Size( 0, 0 );
      // 
      // emptySpaceItem4
      // 
      this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
      this.emptySpaceItem4.Location = new System.Drawing.Point( 303, 58 );
      this.emptySpaceItem4.Name = "emptySpaceItem4";
      this.emptySpaceItem4.Size = new System.Drawing.Size( 287, 29 );
      this.emptySpaceItem4.Text = "emptySpaceItem4";
      this.emptySpaceItem4.TextSize = new System.Drawing.Size( 0, 0 );
      // 
      // emptySpaceItem5
      // 
      this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
      this.emptySpaceItem5.Location = new System.Drawing.Point( 292, 87 );
      this.emptySpaceItem5.Name = "emptySpaceItem5";
      this.emptySpaceItem5.Size = new System.Drawing.Size( 298, 26 );
      this.emptySpaceItem5.Text = "emptySpaceItem5";
      this.emptySpaceItem5.TextSize = new System.Drawing.Size( 0, 0 );
      // 
      // tabbedControlGroup1
      // 
      this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
      this.tabbedControlGroup1.Location = new System.Drawing.Point( 0, 300 );
      this.tabbedControlGroup1.Name = "tabbedControlGroup1";
      this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup2;
      this.tabbedControlGroup1.SelectedTabPageIndex = 1;
      this.tabbedControlGroup1.Size = new System.Drawing.Size( 829, 314 );
      this.tabbedControlGroup1.TabPages.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1,
            this.layoutControlGroup2} );
      this.tabbedControlGroup1.Text = "tabbedControlGroup1";
      // 
      // layoutControlGroup2
      // 
      this.layoutControlGroup2.CustomizationFormText = "Custom Fields";
      this.layoutControlGroup2.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1} );
      this.layoutControlGroup2.Location = new System.Drawing.Point( 0, 0 );
      this.layoutControlGroup2.Name = "layoutControlGroup2";
      this.layoutControlGroup2.Size = new System.Drawing.Size( 805, 265 );
      this.layoutControlGroup2.Text = "Custom Fields";
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.Control = this.customFieldsPanel1;
      this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
      this.layoutControlItem1.Location = new System.Drawing.Point( 0, 0 );
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.Size = new System.Drawing.Size( 805, 265 );
      this.layoutControlItem1.Text = "layoutControlItem1";
      this.layoutControlItem1.TextSize = new System.Drawing.Size( 0, 0 );
      this.layoutControlItem1.TextToControlDistance = 0;
      this.layoutControlItem1.TextVisible = false;
      // 
      // layoutControlGroup1
      // 
      this.layoutControlGroup1.CustomizationFormText = "Cost Centers";
      this.layoutControlGroup1.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem27,
            this.emptySpaceItem2} );
      this.layoutControlGroup1.Location = new System.Drawing.Point( 0, 0 );
      this.layoutControlGroup1.Name = "layoutControlGroup1";
      this.layoutControlGroup1.Size = new System.Drawing.Size( 805, 265 );
      this.layoutControlGroup1.Text = "Cost Centers";
      // 
      // layoutControlItem27
      // 
      this.layoutControlItem27.Control = this.userFieldsControl1;
      this.layoutControlItem27.CustomizationFormText = "Cost Centers";
      this.layoutControlItem27.Location = new System.Drawing.Point( 0, 0 );
      this.layoutControlItem27.Name = "layoutControlItem27";
      this.layoutControlItem27.Size = new System.Drawing.Size( 805, 128 );
      this.layoutControlItem27.Text = "layoutControlItem27";
      this.layoutControlItem27.TextLocation = DevExpress.Utils.Locations.Right;
      this.layoutControlItem27.TextSize = new System.Drawing.Size( 0, 0 );
      this.layoutControlItem27.TextToControlDistance = 0;
      this.layoutControlItem27.TextVisible = false;
      // 
      // emptySpaceItem2
      // 
      this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
      this.emptySpaceItem2.Location = new System.Drawing.Point( 0, 128 );
      this.emptySpaceItem2.Name = "emptySpaceItem2";
      this.emptySpaceItem2.Size = new System.Drawing.Size( 805, 137 );
      this.emptySpaceItem2.Text = "emptySpaceItem2";
      this.emptySpaceItem2.TextSize = new System.Drawing.Size( 0, 0 );
      // 
      // layoutControlItem2
      // 
      this.layoutControlItem2.Control = this.examineButton;
      this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
      this.layoutControlItem2.Location = new System.Drawing.Point( 0, 614 );
      this.layoutControlItem2.Name = "layoutControlItem2";
      this.layoutControlItem2.Size = new System.Drawing.Size( 74, 27 );
      this.layoutControlItem2.Text = "layoutControlItem2";
      this.layoutControlItem2.TextSize = new System.Drawing.Size( 0, 0 );
      this.layoutControlItem2.TextToControlDistance = 0;
      this.layoutControlItem2.TextVisible = false;
      this.layoutControlItem2.Click += new System.EventHandler( this.examineButton_Click );
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
      this.emptySpaceItem1.Location = new System.Drawing.Point( 74, 614 );
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new System.Drawing.Size( 755, 27 );
      this.emptySpaceItem1.Text = "emptySpaceItem1";
      this.emptySpaceItem1.TextSize = new System.Drawing.Size( 0, 0 );
      // 
      // layoutControlItem7
      // 
      this.layoutControlItem7.Control = this.itemWithOrderCheckEdit;
      this.layoutControlItem7.CustomizationFormText = "Item With Order:";
      this.layoutControlItem7.Location = new System.Drawing.Point( 286, 243 );
      this.layoutControlItem7.Name = "layoutControlItem7";
      this.layoutControlItem7.Size = new System.Drawing.Size( 304, 26 );
      this.layoutControlItem7.Text = "Item With Order:";
      this.layoutControlItem7.TextSize = new System.Drawing.Size( 0, 0 );
      this.layoutControlItem7.TextToControlDistance = 0;
      this.layoutControlItem7.TextVisible = false;
      // 
      // emptySpaceItem6
      // 
      this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
      this.emptySpaceItem6.Location = new System.Drawing.Point( 590, 87 );
      this.emptySpaceItem6.Name = "emptySpaceItem6";
      this.emptySpaceItem6.Size = new System.Drawing.Size( 239, 26 );
      this.emptySpaceItem6.Text = "emptySpaceItem6";
      this.emptySpaceItem6.TextSize = new System.Drawing.Size( 0, 0 );
      // 
      // emptySpaceItem7
      // 
      this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
      this.emptySpaceItem7.Location = new System.Drawing.Point( 590, 113 );
      this.emptySpaceItem7.Name = "emptySpaceItem7";
      this.emptySpaceItem7.Size = new System.Drawing.Size( 239, 26 );
      this.emptySpaceItem7.Text = "emptySpaceItem7";
      this.emptySpaceItem7.TextSize = new System.Drawing.Size( 0, 0 );
      // 
      // layoutControlItem9
      // 
      this.layoutControlItem9.Control = this.reqDetNoButtonEdit;
      this.layoutControlItem9.CustomizationFormText = "Request Detail #:";
      this.layoutControlItem9.Location = new System.Drawing.Point( 590, 243 );
      this.layoutControlItem9.Name = "layoutControlItem9";
      this.layoutControlItem9.Size = new System.Drawing.Size( 239, 26 );
      this.layoutControlItem9.Text = "Request Detail #:";
      this.layoutControlItem9.TextSize = new System.Drawing.Size( 100, 16 );
      // 
      // bindingSourceRefresh1
      // 
      this.bindingSourceRefresh1.Host = this;
      // 
      // EachOrderDataControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 16F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this.mainLayoutControl );
      this.Margin = new System.Windows.Forms.Padding( 4, 5, 4, 5 );
      this.Name = "EachOrderDataControl";
      this.Size = new System.Drawing.Size( 849, 661 );
      ( ( System.ComponentModel.ISupportInitialize ) ( this.mainLayoutControl ) ).EndInit();
      this.mainLayoutControl.ResumeLayout( false );
      ( ( System.ComponentModel.ISupportInitialize ) ( this.reqDetNoButtonEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.EachOrderBindingSource ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.itemWithOrderCheckEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.vendorNumberPopupGridEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.vendorNumberPopupGridEdit ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.itemNumberPopupGridEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.itemNumberPopupGridEdit ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.cribBinPopupGridEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.cribBinPopupGridEdit ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.woIDPopupGridEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.woIDPopupGridEdit ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.woDescriptionTextEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.woIdTextEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.requiresInspectionCheckEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.salesTaxableCheckEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.costSpinEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.itemDescription2TextEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.itemDescriptionTextEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.vendorItemNumberTextEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.blanketPOLookUpEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.vAltVendorWithBlanketPOBindingSource ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.commentsTextEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.quantitySpinEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.distCostSpinEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.specialTextEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.uPCCodeTextEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.confirmNumberTextEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.dateOrderedDateEdit.Properties.VistaTimeProperties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.dateOrderedDateEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.promisedDateDateEdit.Properties.VistaTimeProperties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.promisedDateDateEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.vendorNameTextEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.requiredDateDateEdit.Properties.VistaTimeProperties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.requiredDateDateEdit.Properties ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.mainLayoutControlGroup ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem3 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem5 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem8 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem4 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem11 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem17 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.quantityLayoutControlItem ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem18 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem12 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem13 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem14 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem19 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem20 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem16 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem21 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem22 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem23 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem25 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem26 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem15 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem31 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem24 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem32 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem3 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem4 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem5 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.tabbedControlGroup1 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlGroup2 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem1 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlGroup1 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem27 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem2 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem2 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem1 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem7 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem6 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.emptySpaceItem7 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.layoutControlItem9 ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.bindingSourceRefresh1 ) ).EndInit();
      this.ResumeLayout( false );

    }

    private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
    private System.Windows.Forms.BindingSource EachOrderBindingSource;
    private DevExpress.XtraEditors.DateEdit requiredDateDateEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    private DevExpress.XtraEditors.TextEdit vendorNameTextEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    private DevExpress.XtraEditors.TextEdit commentsTextEdit;
    private DevExpress.XtraEditors.SpinEdit quantitySpinEdit;
    private NullableSpinEdit distCostSpinEdit;
    private DevExpress.XtraEditors.TextEdit specialTextEdit;
    private DevExpress.XtraEditors.TextEdit uPCCodeTextEdit;
    private DevExpress.XtraEditors.TextEdit confirmNumberTextEdit;
    private DevExpress.XtraEditors.DateEdit dateOrderedDateEdit;
    private DevExpress.XtraEditors.DateEdit promisedDateDateEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
    private DevExpress.XtraLayout.LayoutControlItem quantityLayoutControlItem;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
    private DevExpress.XtraEditors.LookUpEdit blanketPOLookUpEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
    private DevExpress.XtraEditors.TextEdit vendorItemNumberTextEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
    private DevExpress.XtraEditors.TextEdit itemDescriptionTextEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
    private DevExpress.XtraEditors.CheckEdit requiresInspectionCheckEdit;
    private DevExpress.XtraEditors.CheckEdit salesTaxableCheckEdit;
    private DevExpress.XtraEditors.SpinEdit costSpinEdit;
    private DevExpress.XtraEditors.TextEdit itemDescription2TextEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
    private UserFieldsControl userFieldsControl1;
    private CustomFieldsPanel customFieldsPanel1;
    private DevExpress.XtraEditors.TextEdit woDescriptionTextEdit;
    private DevExpress.XtraEditors.TextEdit woIdTextEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;
    private PopupGridEdit woIDPopupGridEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
    private PopupGridEdit vendorNumberPopupGridEdit;
    private PopupGridEdit itemNumberPopupGridEdit;
    private PopupGridEdit cribBinPopupGridEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;
    private DevExpress.XtraEditors.SimpleButton examineButton;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraEditors.CheckEdit itemWithOrderCheckEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
    private System.Windows.Forms.BindingSource vAltVendorWithBlanketPOBindingSource;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
    private Csla.Windows.BindingSourceRefresh bindingSourceRefresh1;
    private DevExpress.XtraEditors.ButtonEdit reqDetNoButtonEdit;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
  }
}
