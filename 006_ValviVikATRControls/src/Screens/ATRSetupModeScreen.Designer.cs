namespace ValviVik.ATR.Controls.Screens
{
    partial class ATRSetupModeScreen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATRSetupModeScreen));
            this.stationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.binsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.editBinButton = new ImageButton();
            this.adjustButton = new ImageButton();
            this.deleteBinButton = new ImageButton();
            this.newBinButton = new ImageButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.employeeTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl3 = new DevExpress.XtraLayout.LayoutControl();
            this.buttonEditEmployee = new ImageButton();
            this.buttonDeleteEmployee = new ImageButton();
            this.buttonNewEmployee = new ImageButton();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemNewEmployee = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEditEmployee = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDeleteEmployee = new DevExpress.XtraLayout.LayoutControlItem();
            this.rfidTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.discoveryModeButton = new ImageButton();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl4 = new DevExpress.XtraLayout.LayoutControl();
            this.addSupplierButton = new ImageButton();
            this.newItemButton = new ImageButton();
            this.editItemButton = new ImageButton();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.costCentersTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl5 = new DevExpress.XtraLayout.LayoutControl();
            this.user6ImageButton = new ImageButton();
            this.user5ImageButton = new ImageButton();
            this.user4ImageButton = new ImageButton();
            this.user3ImageButton = new ImageButton();
            this.user2ImageButton = new ImageButton();
            this.user1ImageButton = new ImageButton();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.user1LayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.user2LayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.user3LayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.user4LayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.user5LayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.user6LayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.transTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl6 = new DevExpress.XtraLayout.LayoutControl();
            this.editTransButton = new ImageButton();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.binsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.employeeTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).BeginInit();
            this.layoutControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNewEmployee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEditEmployee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDeleteEmployee)).BeginInit();
            this.rfidTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            this.itemsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            this.costCentersTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).BeginInit();
            this.layoutControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1LayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2LayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user3LayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user4LayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user5LayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.user6LayoutControlItem)).BeginInit();
            this.transTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl6)).BeginInit();
            this.layoutControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.binsTabPage;
            this.tabControl.Size = new System.Drawing.Size(656, 400);
            this.tabControl.TabIndex = 4;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.binsTabPage,
            this.employeeTabPage,
            this.rfidTabPage,
            this.itemsTabPage,
            this.costCentersTabPage,
            this.transTabPage});
            // 
            // binsTabPage
            // 
            this.binsTabPage.Controls.Add(this.layoutControl1);
            this.binsTabPage.Name = "binsTabPage";
            this.binsTabPage.Size = new System.Drawing.Size(649, 371);
            this.binsTabPage.Text = "Bins";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.editBinButton);
            this.layoutControl1.Controls.Add(this.adjustButton);
            this.layoutControl1.Controls.Add(this.deleteBinButton);
            this.layoutControl1.Controls.Add(this.newBinButton);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(649, 371);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // editBinButton
            // 
            this.editBinButton.Description = "Edit an existing bin";
            this.editBinButton.Image = ((System.Drawing.Image)(resources.GetObject("editBinButton.Image")));
            this.editBinButton.IsAGoodButton = true;
            this.editBinButton.Location = new System.Drawing.Point(319, 12);
            this.editBinButton.Name = "editBinButton";
            this.editBinButton.Size = new System.Drawing.Size(318, 93);
            this.editBinButton.TabIndex = 9;
            this.editBinButton.Title = "Edit Bin";
            this.editBinButton.ButtonClick += new System.EventHandler(this.editBinButton_ButtonClick);
            // 
            // adjustButton
            // 
            this.adjustButton.Description = "Go to Adjust Mode to adjust bin quantities";
            this.adjustButton.Image = ((System.Drawing.Image)(resources.GetObject("adjustButton.Image")));
            this.adjustButton.IsAGoodButton = true;
            this.adjustButton.Location = new System.Drawing.Point(12, 206);
            this.adjustButton.Name = "adjustButton";
            this.adjustButton.Size = new System.Drawing.Size(625, 153);
            this.adjustButton.TabIndex = 8;
            this.adjustButton.Title = "Adjust Quantities";
            this.adjustButton.ButtonClick += new System.EventHandler(this.adjustButton_ButtonClick);
            // 
            // deleteBinButton
            // 
            this.deleteBinButton.Description = "Remove a bin from this machine";
            this.deleteBinButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteBinButton.Image")));
            this.deleteBinButton.IsAGoodButton = true;
            this.deleteBinButton.Location = new System.Drawing.Point(12, 109);
            this.deleteBinButton.Name = "deleteBinButton";
            this.deleteBinButton.Size = new System.Drawing.Size(625, 93);
            this.deleteBinButton.TabIndex = 6;
            this.deleteBinButton.Title = "Delete Bin";
            this.deleteBinButton.ButtonClick += new System.EventHandler(this.deleteBinButton_ButtonClick);
            // 
            // newBinButton
            // 
            this.newBinButton.Description = "Add a new bin to this machine";
            this.newBinButton.Image = ((System.Drawing.Image)(resources.GetObject("newBinButton.Image")));
            this.newBinButton.IsAGoodButton = true;
            this.newBinButton.Location = new System.Drawing.Point(12, 12);
            this.newBinButton.Name = "newBinButton";
            this.newBinButton.Size = new System.Drawing.Size(303, 93);
            this.newBinButton.TabIndex = 4;
            this.newBinButton.Title = "New Bin";
            this.newBinButton.ButtonClick += new System.EventHandler(this.newBinButton_ButtonClick);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(649, 371);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.newBinButton;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(307, 97);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.deleteBinButton;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 97);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(629, 97);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.adjustButton;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 194);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(629, 157);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.editBinButton;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(307, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(322, 97);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // employeeTabPage
            // 
            this.employeeTabPage.Controls.Add(this.layoutControl3);
            this.employeeTabPage.Name = "employeeTabPage";
            this.employeeTabPage.Size = new System.Drawing.Size(649, 371);
            this.employeeTabPage.Text = "Employees";
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.buttonEditEmployee);
            this.layoutControl3.Controls.Add(this.buttonDeleteEmployee);
            this.layoutControl3.Controls.Add(this.buttonNewEmployee);
            this.layoutControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl3.Location = new System.Drawing.Point(0, 0);
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.Root = this.layoutControlGroup3;
            this.layoutControl3.Size = new System.Drawing.Size(649, 371);
            this.layoutControl3.TabIndex = 0;
            this.layoutControl3.Text = "layoutControl3";
            // 
            // buttonEditEmployee
            // 
            this.buttonEditEmployee.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.buttonEditEmployee.Appearance.Options.UseFont = true;
            this.buttonEditEmployee.Description = "Modify employee data";
            this.buttonEditEmployee.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditEmployee.Image")));
            this.buttonEditEmployee.IsAGoodButton = true;
            this.buttonEditEmployee.Location = new System.Drawing.Point(12, 12);
            this.buttonEditEmployee.Name = "buttonEditEmployee";
            this.buttonEditEmployee.Size = new System.Drawing.Size(319, 94);
            this.buttonEditEmployee.TabIndex = 8;
            this.buttonEditEmployee.Title = "Edit Employee";
            this.buttonEditEmployee.ButtonClick += new System.EventHandler(this.buttonEditEmployee_Click);
            // 
            // buttonDeleteEmployee
            // 
            this.buttonDeleteEmployee.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.buttonDeleteEmployee.Appearance.Options.UseFont = true;
            this.buttonDeleteEmployee.Description = "Remove employee";
            this.buttonDeleteEmployee.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteEmployee.Image")));
            this.buttonDeleteEmployee.IsAGoodButton = true;
            this.buttonDeleteEmployee.Location = new System.Drawing.Point(12, 110);
            this.buttonDeleteEmployee.Name = "buttonDeleteEmployee";
            this.buttonDeleteEmployee.Size = new System.Drawing.Size(625, 249);
            this.buttonDeleteEmployee.TabIndex = 7;
            this.buttonDeleteEmployee.Title = "Delete Employee";
            this.buttonDeleteEmployee.ButtonClick += new System.EventHandler(this.buttonDeleteEmployee_Click);
            // 
            // buttonNewEmployee
            // 
            this.buttonNewEmployee.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.buttonNewEmployee.Appearance.Options.UseFont = true;
            this.buttonNewEmployee.Description = "Add new employee";
            this.buttonNewEmployee.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewEmployee.Image")));
            this.buttonNewEmployee.IsAGoodButton = true;
            this.buttonNewEmployee.Location = new System.Drawing.Point(335, 12);
            this.buttonNewEmployee.Name = "buttonNewEmployee";
            this.buttonNewEmployee.Size = new System.Drawing.Size(302, 94);
            this.buttonNewEmployee.TabIndex = 5;
            this.buttonNewEmployee.Title = "New Employee";
            this.buttonNewEmployee.ButtonClick += new System.EventHandler(this.buttonNewEmployee_Click);
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.AppearanceTabPage.PageClient.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.layoutControlGroup3.AppearanceTabPage.PageClient.Options.UseFont = true;
            this.layoutControlGroup3.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemNewEmployee,
            this.layoutControlItemEditEmployee,
            this.layoutControlItemDeleteEmployee});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(649, 371);
            this.layoutControlGroup3.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Text = "layoutControlGroup3";
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItemNewEmployee
            // 
            this.layoutControlItemNewEmployee.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.layoutControlItemNewEmployee.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItemNewEmployee.Control = this.buttonNewEmployee;
            this.layoutControlItemNewEmployee.CustomizationFormText = "layoutControlItem10";
            this.layoutControlItemNewEmployee.Location = new System.Drawing.Point(323, 0);
            this.layoutControlItemNewEmployee.Name = "layoutControlItemNewEmployee";
            this.layoutControlItemNewEmployee.Size = new System.Drawing.Size(306, 98);
            this.layoutControlItemNewEmployee.Text = "layoutControlItemNewEmployee";
            this.layoutControlItemNewEmployee.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemNewEmployee.TextToControlDistance = 0;
            this.layoutControlItemNewEmployee.TextVisible = false;
            // 
            // layoutControlItemEditEmployee
            // 
            this.layoutControlItemEditEmployee.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.layoutControlItemEditEmployee.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItemEditEmployee.Control = this.buttonEditEmployee;
            this.layoutControlItemEditEmployee.CustomizationFormText = "layoutControlItem12";
            this.layoutControlItemEditEmployee.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemEditEmployee.Name = "layoutControlItemEditEmployee";
            this.layoutControlItemEditEmployee.Size = new System.Drawing.Size(323, 98);
            this.layoutControlItemEditEmployee.Text = "layoutControlItemEditEmployee";
            this.layoutControlItemEditEmployee.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemEditEmployee.TextToControlDistance = 0;
            this.layoutControlItemEditEmployee.TextVisible = false;
            // 
            // layoutControlItemDeleteEmployee
            // 
            this.layoutControlItemDeleteEmployee.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.layoutControlItemDeleteEmployee.AppearanceItemCaption.Options.UseFont = true;
            this.layoutControlItemDeleteEmployee.Control = this.buttonDeleteEmployee;
            this.layoutControlItemDeleteEmployee.CustomizationFormText = "layoutControlItem11";
            this.layoutControlItemDeleteEmployee.Location = new System.Drawing.Point(0, 98);
            this.layoutControlItemDeleteEmployee.Name = "layoutControlItemDeleteEmployee";
            this.layoutControlItemDeleteEmployee.Size = new System.Drawing.Size(629, 253);
            this.layoutControlItemDeleteEmployee.Text = "layoutControlItemDeleteEmployee";
            this.layoutControlItemDeleteEmployee.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemDeleteEmployee.TextToControlDistance = 0;
            this.layoutControlItemDeleteEmployee.TextVisible = false;
            // 
            // rfidTabPage
            // 
            this.rfidTabPage.Controls.Add(this.layoutControl2);
            this.rfidTabPage.Name = "rfidTabPage";
            this.rfidTabPage.Size = new System.Drawing.Size(649, 371);
            this.rfidTabPage.Text = "RFID";
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.discoveryModeButton);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(649, 371);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // discoveryModeButton
            // 
            this.discoveryModeButton.Description = "Automatically generate data from RFID tags";
            this.discoveryModeButton.Image = ((System.Drawing.Image)(resources.GetObject("discoveryModeButton.Image")));
            this.discoveryModeButton.IsAGoodButton = true;
            this.discoveryModeButton.Location = new System.Drawing.Point(12, 12);
            this.discoveryModeButton.Name = "discoveryModeButton";
            this.discoveryModeButton.Size = new System.Drawing.Size(625, 347);
            this.discoveryModeButton.TabIndex = 4;
            this.discoveryModeButton.Title = "RFID Discovery";
            this.discoveryModeButton.ButtonClick += new System.EventHandler(this.discoveryModeButton_ButtonClick);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem9});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(649, 371);
            this.layoutControlGroup2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.discoveryModeButton;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(629, 351);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // itemsTabPage
            // 
            this.itemsTabPage.Controls.Add(this.layoutControl4);
            this.itemsTabPage.Name = "itemsTabPage";
            this.itemsTabPage.Size = new System.Drawing.Size(649, 371);
            this.itemsTabPage.Text = "Items && Suppliers";
            // 
            // layoutControl4
            // 
            this.layoutControl4.Controls.Add(this.addSupplierButton);
            this.layoutControl4.Controls.Add(this.newItemButton);
            this.layoutControl4.Controls.Add(this.editItemButton);
            this.layoutControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl4.Location = new System.Drawing.Point(0, 0);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.layoutControl4.Size = new System.Drawing.Size(649, 371);
            this.layoutControl4.TabIndex = 0;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // addSupplierButton
            // 
            this.addSupplierButton.Description = "Add a new supplier";
            this.addSupplierButton.Image = global::ValviVik.ATR.Controls.Properties.Resources.truck_add_32;
            this.addSupplierButton.IsAGoodButton = true;
            this.addSupplierButton.Location = new System.Drawing.Point(12, 119);
            this.addSupplierButton.Name = "addSupplierButton";
            this.addSupplierButton.Size = new System.Drawing.Size(625, 240);
            this.addSupplierButton.TabIndex = 6;
            this.addSupplierButton.Title = "New Supplier";
            this.addSupplierButton.ButtonClick += new System.EventHandler(this.addSupplierButton_ButtonClick);
            // 
            // newItemButton
            // 
            this.newItemButton.Description = "Add a new inventory item";
            this.newItemButton.Image = ((System.Drawing.Image)(resources.GetObject("newItemButton.Image")));
            this.newItemButton.IsAGoodButton = true;
            this.newItemButton.Location = new System.Drawing.Point(12, 12);
            this.newItemButton.Name = "newItemButton";
            this.newItemButton.Size = new System.Drawing.Size(310, 103);
            this.newItemButton.TabIndex = 5;
            this.newItemButton.Title = "New Item";
            this.newItemButton.ButtonClick += new System.EventHandler(this.newItemButton_ButtonClick);
            // 
            // editItemButton
            // 
            this.editItemButton.Description = "Edit existing inventory items";
            this.editItemButton.Image = ((System.Drawing.Image)(resources.GetObject("editItemButton.Image")));
            this.editItemButton.IsAGoodButton = true;
            this.editItemButton.Location = new System.Drawing.Point(326, 12);
            this.editItemButton.Name = "editItemButton";
            this.editItemButton.Size = new System.Drawing.Size(311, 103);
            this.editItemButton.TabIndex = 4;
            this.editItemButton.Title = "Edit Items";
            this.editItemButton.ButtonClick += new System.EventHandler(this.editItemButton_Click);
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup4";
            this.layoutControlGroup4.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem2,
            this.layoutControlItem6});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(649, 371);
            this.layoutControlGroup4.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup4.Text = "layoutControlGroup4";
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.editItemButton;
            this.layoutControlItem13.CustomizationFormText = "layoutControlItem13";
            this.layoutControlItem13.Location = new System.Drawing.Point(314, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(315, 107);
            this.layoutControlItem13.Text = "layoutControlItem13";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextToControlDistance = 0;
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.newItemButton;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(314, 107);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.addSupplierButton;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 107);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(629, 244);
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // costCentersTabPage
            // 
            this.costCentersTabPage.Controls.Add(this.layoutControl5);
            this.costCentersTabPage.Name = "costCentersTabPage";
            this.costCentersTabPage.Size = new System.Drawing.Size(649, 371);
            this.costCentersTabPage.Text = "Cost Centers";
            // 
            // layoutControl5
            // 
            this.layoutControl5.Controls.Add(this.user6ImageButton);
            this.layoutControl5.Controls.Add(this.user5ImageButton);
            this.layoutControl5.Controls.Add(this.user4ImageButton);
            this.layoutControl5.Controls.Add(this.user3ImageButton);
            this.layoutControl5.Controls.Add(this.user2ImageButton);
            this.layoutControl5.Controls.Add(this.user1ImageButton);
            this.layoutControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl5.Location = new System.Drawing.Point(0, 0);
            this.layoutControl5.Name = "layoutControl5";
            this.layoutControl5.Root = this.layoutControlGroup5;
            this.layoutControl5.Size = new System.Drawing.Size(649, 371);
            this.layoutControl5.TabIndex = 0;
            this.layoutControl5.Text = "layoutControl5";
            // 
            // user6ImageButton
            // 
            this.user6ImageButton.Description = "labelControl2";
            this.user6ImageButton.Image = ((System.Drawing.Image)(resources.GetObject("user6ImageButton.Image")));
            this.user6ImageButton.IsAGoodButton = true;
            this.user6ImageButton.Location = new System.Drawing.Point(326, 222);
            this.user6ImageButton.Name = "user6ImageButton";
            this.user6ImageButton.Size = new System.Drawing.Size(311, 137);
            this.user6ImageButton.TabIndex = 9;
            this.user6ImageButton.Title = "labelControl1";
            this.user6ImageButton.ButtonClick += new System.EventHandler(this.userImageButton_ButtonClick);
            // 
            // user5ImageButton
            // 
            this.user5ImageButton.Description = "labelControl2";
            this.user5ImageButton.Image = ((System.Drawing.Image)(resources.GetObject("user5ImageButton.Image")));
            this.user5ImageButton.IsAGoodButton = true;
            this.user5ImageButton.Location = new System.Drawing.Point(12, 222);
            this.user5ImageButton.Name = "user5ImageButton";
            this.user5ImageButton.Size = new System.Drawing.Size(310, 137);
            this.user5ImageButton.TabIndex = 8;
            this.user5ImageButton.Title = "labelControl1";
            this.user5ImageButton.ButtonClick += new System.EventHandler(this.userImageButton_ButtonClick);
            // 
            // user4ImageButton
            // 
            this.user4ImageButton.Description = "labelControl2";
            this.user4ImageButton.Image = ((System.Drawing.Image)(resources.GetObject("user4ImageButton.Image")));
            this.user4ImageButton.IsAGoodButton = true;
            this.user4ImageButton.Location = new System.Drawing.Point(326, 118);
            this.user4ImageButton.Name = "user4ImageButton";
            this.user4ImageButton.Size = new System.Drawing.Size(311, 100);
            this.user4ImageButton.TabIndex = 7;
            this.user4ImageButton.Title = "labelControl1";
            this.user4ImageButton.ButtonClick += new System.EventHandler(this.userImageButton_ButtonClick);
            // 
            // user3ImageButton
            // 
            this.user3ImageButton.Description = "labelControl2";
            this.user3ImageButton.Image = ((System.Drawing.Image)(resources.GetObject("user3ImageButton.Image")));
            this.user3ImageButton.IsAGoodButton = true;
            this.user3ImageButton.Location = new System.Drawing.Point(12, 118);
            this.user3ImageButton.Name = "user3ImageButton";
            this.user3ImageButton.Size = new System.Drawing.Size(310, 100);
            this.user3ImageButton.TabIndex = 6;
            this.user3ImageButton.Title = "labelControl1";
            this.user3ImageButton.ButtonClick += new System.EventHandler(this.userImageButton_ButtonClick);
            // 
            // user2ImageButton
            // 
            this.user2ImageButton.Description = "labelControl2";
            this.user2ImageButton.Image = ((System.Drawing.Image)(resources.GetObject("user2ImageButton.Image")));
            this.user2ImageButton.IsAGoodButton = true;
            this.user2ImageButton.Location = new System.Drawing.Point(326, 12);
            this.user2ImageButton.Name = "user2ImageButton";
            this.user2ImageButton.Size = new System.Drawing.Size(311, 102);
            this.user2ImageButton.TabIndex = 5;
            this.user2ImageButton.Title = "labelControl1";
            this.user2ImageButton.ButtonClick += new System.EventHandler(this.userImageButton_ButtonClick);
            // 
            // user1ImageButton
            // 
            this.user1ImageButton.Description = "labelControl2";
            this.user1ImageButton.Image = ((System.Drawing.Image)(resources.GetObject("user1ImageButton.Image")));
            this.user1ImageButton.IsAGoodButton = true;
            this.user1ImageButton.Location = new System.Drawing.Point(12, 12);
            this.user1ImageButton.Name = "user1ImageButton";
            this.user1ImageButton.Size = new System.Drawing.Size(310, 102);
            this.user1ImageButton.TabIndex = 4;
            this.user1ImageButton.Title = "labelControl1";
            this.user1ImageButton.ButtonClick += new System.EventHandler(this.userImageButton_ButtonClick);
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "layoutControlGroup5";
            this.layoutControlGroup5.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.user1LayoutControlItem,
            this.user2LayoutControlItem,
            this.user3LayoutControlItem,
            this.user4LayoutControlItem,
            this.user5LayoutControlItem,
            this.user6LayoutControlItem});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(649, 371);
            this.layoutControlGroup5.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup5.Text = "layoutControlGroup5";
            this.layoutControlGroup5.TextVisible = false;
            // 
            // user1LayoutControlItem
            // 
            this.user1LayoutControlItem.Control = this.user1ImageButton;
            this.user1LayoutControlItem.CustomizationFormText = "user1LayoutControlItem";
            this.user1LayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.user1LayoutControlItem.Name = "user1LayoutControlItem";
            this.user1LayoutControlItem.Size = new System.Drawing.Size(314, 106);
            this.user1LayoutControlItem.Text = "user1LayoutControlItem";
            this.user1LayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.user1LayoutControlItem.TextToControlDistance = 0;
            this.user1LayoutControlItem.TextVisible = false;
            // 
            // user2LayoutControlItem
            // 
            this.user2LayoutControlItem.Control = this.user2ImageButton;
            this.user2LayoutControlItem.CustomizationFormText = "user2LayoutControlItem";
            this.user2LayoutControlItem.Location = new System.Drawing.Point(314, 0);
            this.user2LayoutControlItem.Name = "user2LayoutControlItem";
            this.user2LayoutControlItem.Size = new System.Drawing.Size(315, 106);
            this.user2LayoutControlItem.Text = "user2LayoutControlItem";
            this.user2LayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.user2LayoutControlItem.TextToControlDistance = 0;
            this.user2LayoutControlItem.TextVisible = false;
            // 
            // user3LayoutControlItem
            // 
            this.user3LayoutControlItem.Control = this.user3ImageButton;
            this.user3LayoutControlItem.CustomizationFormText = "user3LayoutControlItem";
            this.user3LayoutControlItem.Location = new System.Drawing.Point(0, 106);
            this.user3LayoutControlItem.Name = "user3LayoutControlItem";
            this.user3LayoutControlItem.Size = new System.Drawing.Size(314, 104);
            this.user3LayoutControlItem.Text = "user3LayoutControlItem";
            this.user3LayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.user3LayoutControlItem.TextToControlDistance = 0;
            this.user3LayoutControlItem.TextVisible = false;
            // 
            // user4LayoutControlItem
            // 
            this.user4LayoutControlItem.Control = this.user4ImageButton;
            this.user4LayoutControlItem.CustomizationFormText = "user4LayoutControlItem";
            this.user4LayoutControlItem.Location = new System.Drawing.Point(314, 106);
            this.user4LayoutControlItem.Name = "user4LayoutControlItem";
            this.user4LayoutControlItem.Size = new System.Drawing.Size(315, 104);
            this.user4LayoutControlItem.Text = "user4LayoutControlItem";
            this.user4LayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.user4LayoutControlItem.TextToControlDistance = 0;
            this.user4LayoutControlItem.TextVisible = false;
            // 
            // user5LayoutControlItem
            // 
            this.user5LayoutControlItem.Control = this.user5ImageButton;
            this.user5LayoutControlItem.CustomizationFormText = "user5LayoutControlItem";
            this.user5LayoutControlItem.Location = new System.Drawing.Point(0, 210);
            this.user5LayoutControlItem.Name = "user5LayoutControlItem";
            this.user5LayoutControlItem.Size = new System.Drawing.Size(314, 141);
            this.user5LayoutControlItem.Text = "user5LayoutControlItem";
            this.user5LayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.user5LayoutControlItem.TextToControlDistance = 0;
            this.user5LayoutControlItem.TextVisible = false;
            // 
            // user6LayoutControlItem
            // 
            this.user6LayoutControlItem.Control = this.user6ImageButton;
            this.user6LayoutControlItem.CustomizationFormText = "user6LayoutControlItem";
            this.user6LayoutControlItem.Location = new System.Drawing.Point(314, 210);
            this.user6LayoutControlItem.Name = "user6LayoutControlItem";
            this.user6LayoutControlItem.Size = new System.Drawing.Size(315, 141);
            this.user6LayoutControlItem.Text = "user6LayoutControlItem";
            this.user6LayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.user6LayoutControlItem.TextToControlDistance = 0;
            this.user6LayoutControlItem.TextVisible = false;
            // 
            // transTabPage
            // 
            this.transTabPage.Controls.Add(this.layoutControl6);
            this.transTabPage.Name = "transTabPage";
            this.transTabPage.Size = new System.Drawing.Size(649, 371);
            this.transTabPage.Text = "Transactions";
            // 
            // layoutControl6
            // 
            this.layoutControl6.Controls.Add(this.editTransButton);
            this.layoutControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl6.Location = new System.Drawing.Point(0, 0);
            this.layoutControl6.Name = "layoutControl6";
            this.layoutControl6.Root = this.layoutControlGroup6;
            this.layoutControl6.Size = new System.Drawing.Size(649, 371);
            this.layoutControl6.TabIndex = 0;
            this.layoutControl6.Text = "layoutControl6";
            // 
            // editTransButton
            // 
            this.editTransButton.Description = "Edit or Cancel Existing Transactions";
            this.editTransButton.Image = global::ValviVik.ATR.Controls.Properties.Resources.group_data_32;
            this.editTransButton.IsAGoodButton = true;
            this.editTransButton.Location = new System.Drawing.Point(12, 12);
            this.editTransButton.Name = "editTransButton";
            this.editTransButton.Size = new System.Drawing.Size(625, 347);
            this.editTransButton.TabIndex = 4;
            this.editTransButton.Title = "Edit Transactions";
            this.editTransButton.ButtonClick += new System.EventHandler(this.editTransButton_ButtonClick);
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.CustomizationFormText = "layoutControlGroup6";
            this.layoutControlGroup6.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup6.Name = "layoutControlGroup6";
            this.layoutControlGroup6.Size = new System.Drawing.Size(649, 371);
            this.layoutControlGroup6.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup6.Text = "layoutControlGroup6";
            this.layoutControlGroup6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.editTransButton;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(629, 351);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // ATRSetupModeScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "ATRSetupModeScreen";
            this.Size = new System.Drawing.Size(656, 400);
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.binsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.employeeTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl3)).EndInit();
            this.layoutControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNewEmployee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEditEmployee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDeleteEmployee)).EndInit();
            this.rfidTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            this.itemsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            this.costCentersTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl5)).EndInit();
            this.layoutControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user1LayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user2LayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user3LayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user4LayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user5LayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.user6LayoutControlItem)).EndInit();
            this.transTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl6)).EndInit();
            this.layoutControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingSource stationBindingSource;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage binsTabPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraTab.XtraTabPage employeeTabPage;
        private ImageButton editBinButton;
        private ImageButton adjustButton;
        private ImageButton deleteBinButton;
        private ImageButton newBinButton;
        private DevExpress.XtraTab.XtraTabPage rfidTabPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private ImageButton discoveryModeButton;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControl layoutControl3;
        private ImageButton buttonEditEmployee;
        private ImageButton buttonDeleteEmployee;
        private ImageButton buttonNewEmployee;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNewEmployee;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEditEmployee;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDeleteEmployee;
        private DevExpress.XtraTab.XtraTabPage itemsTabPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl4;
        private ImageButton editItemButton;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private ImageButton newItemButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraTab.XtraTabPage costCentersTabPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl5;
        private ImageButton user6ImageButton;
        private ImageButton user5ImageButton;
        private ImageButton user4ImageButton;
        private ImageButton user3ImageButton;
        private ImageButton user2ImageButton;
        private ImageButton user1ImageButton;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlItem user1LayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem user2LayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem user3LayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem user4LayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem user5LayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem user6LayoutControlItem;
        private ImageButton addSupplierButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraTab.XtraTabPage transTabPage;
        private DevExpress.XtraLayout.LayoutControl layoutControl6;
        private ImageButton editTransButton;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
    }
}
