namespace ValviVik.ATR.Controls
{
    partial class OptionsScreen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl1;
        private System.Windows.Forms.BindingSource settingsBindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem saveButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem configureButton;
        private DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarLargeButtonItem resetColumnsButton;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private MachineAdderControl machineAdderControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarLargeButtonItem buttonPageUp;
        private DevExpress.XtraBars.BarLargeButtonItem buttonPageDown;
        private DevExpress.XtraBars.Bar barSearch;
        private DevExpress.XtraBars.BarLargeButtonItem barbuttonPageUp;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem3;
        private DevExpress.XtraBars.BarLargeButtonItem buttonSearch;
        private DevExpress.XtraBars.BarLargeButtonItem buttonClearSearch;
        private DevExpress.XtraBars.BarLargeButtonItem resetDeviceNameButton;
        private DevExpress.XtraBars.BarLargeButtonItem saveToIniButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsScreen));
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.machineAdderControl1 = new ValviVik.ATR.Controls.MachineAdderControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.propertyGridControl1 = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemFontEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.settingsBindingSource = new System.Windows.Forms.BindingSource();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.saveButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.configureButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.resetColumnsButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.resetDeviceNameButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonPageUp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonPageDown = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barSearch = new DevExpress.XtraBars.Bar();
            this.barbuttonPageUp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem3 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonSearch = new DevExpress.XtraBars.BarLargeButtonItem();
            this.buttonClearSearch = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController();
            this.saveToIniButton = new DevExpress.XtraBars.BarLargeButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.xtraTabPage1;
            this.tabControl.Size = new System.Drawing.Size(242, 489);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.machineAdderControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(235, 460);
            this.xtraTabPage1.Text = "Crib(s)/Machine(s)";
            // 
            // machineAdderControl1
            // 
            this.machineAdderControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineAdderControl1.Location = new System.Drawing.Point(0, 0);
            this.machineAdderControl1.Name = "machineAdderControl1";
            this.machineAdderControl1.Size = new System.Drawing.Size(235, 460);
            this.machineAdderControl1.TabIndex = 0;
            this.machineAdderControl1.MachineAdded += new System.EventHandler<ValviVik.ATR.Controls.MachineAdderControl.CribMachineEventArgs>(this.machineAdderControl1_MachineAdded);
            this.machineAdderControl1.MachineSubtracted += new System.EventHandler<ValviVik.ATR.Controls.MachineAdderControl.CribMachineEventArgs>(this.machineAdderControl1_MachineSubtracted);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.AutoScroll = true;
            this.xtraTabPage2.Controls.Add(this.propertyGridControl1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(310, 460);
            this.xtraTabPage2.Text = "Default Options";
            // 
            // propertyGridControl1
            // 
            this.propertyGridControl1.AutoGenerateRows = true;
            this.propertyGridControl1.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(string), this.repositoryItemTextEdit1)});
            this.propertyGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridControl1.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.propertyGridControl1.Location = new System.Drawing.Point(0, 0);
            this.propertyGridControl1.Name = "propertyGridControl1";
            this.propertyGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemFontEdit1});
            this.propertyGridControl1.Size = new System.Drawing.Size(310, 460);
            this.propertyGridControl1.TabIndex = 0;
            this.propertyGridControl1.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.Rectangle;
            this.propertyGridControl1.Click += new System.EventHandler(this.propertyGridControl1_Click);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemFontEdit1
            // 
            this.repositoryItemFontEdit1.AutoHeight = false;
            this.repositoryItemFontEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemFontEdit1.Name = "repositoryItemFontEdit1";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.tabControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(248, 495);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(248, 495);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.tabControl;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(246, 493);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.barSearch});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.saveButton,
            this.configureButton,
            this.resetColumnsButton,
            this.barLargeButtonItem1,
            this.buttonPageUp,
            this.buttonPageDown,
            this.barbuttonPageUp,
            this.barLargeButtonItem3,
            this.buttonSearch,
            this.buttonClearSearch,
            this.resetDeviceNameButton,
            this.saveToIniButton});
            this.barManager1.MaxItemId = 13;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.saveButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveToIniButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.configureButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetColumnsButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetDeviceNameButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonPageUp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonPageDown)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.RotateWhenVertical = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // saveButton
            // 
            this.saveButton.Caption = "Save";
            this.saveButton.Id = 0;
            this.saveButton.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("saveButton.LargeGlyph")));
            this.saveButton.Name = "saveButton";
            this.saveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveButton_ItemClick);
            // 
            // configureButton
            // 
            this.configureButton.Caption = "Data Source";
            this.configureButton.Id = 1;
            this.configureButton.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("configureButton.LargeGlyph")));
            this.configureButton.Name = "configureButton";
            this.configureButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.configureButton_ItemClick);
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "Register Client";
            this.barLargeButtonItem1.Id = 3;
            this.barLargeButtonItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItem1.LargeGlyph")));
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            this.barLargeButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem1_ItemClick);
            // 
            // resetColumnsButton
            // 
            this.resetColumnsButton.Caption = "Reset All Columns";
            this.resetColumnsButton.Id = 2;
            this.resetColumnsButton.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("resetColumnsButton.LargeGlyph")));
            this.resetColumnsButton.Name = "resetColumnsButton";
            this.resetColumnsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetColumnsButton_ItemClick);
            // 
            // resetDeviceNameButton
            // 
            this.resetDeviceNameButton.Caption = "Reset Device Name";
            this.resetDeviceNameButton.Id = 11;
            this.resetDeviceNameButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.adjust;
            this.resetDeviceNameButton.Name = "resetDeviceNameButton";
            this.resetDeviceNameButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.resetDeviceNameButton_ItemClick);
            // 
            // buttonPageUp
            // 
            this.buttonPageUp.Caption = "Page Up";
            this.buttonPageUp.Id = 5;
            this.buttonPageUp.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("buttonPageUp.LargeGlyph")));
            this.buttonPageUp.Name = "buttonPageUp";
            this.buttonPageUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPageUp_ItemClick);
            // 
            // buttonPageDown
            // 
            this.buttonPageDown.Caption = "Page Down";
            this.buttonPageDown.Id = 6;
            this.buttonPageDown.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("buttonPageDown.LargeGlyph")));
            this.buttonPageDown.Name = "buttonPageDown";
            this.buttonPageDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPageDown_ItemClick);
            // 
            // barSearch
            // 
            this.barSearch.BarName = "SearchBar";
            this.barSearch.DockCol = 0;
            this.barSearch.DockRow = 1;
            this.barSearch.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.barSearch.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbuttonPageUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonClearSearch)});
            this.barSearch.OptionsBar.AllowCollapse = true;
            this.barSearch.OptionsBar.AllowQuickCustomization = false;
            this.barSearch.OptionsBar.DisableClose = true;
            this.barSearch.OptionsBar.DisableCustomization = true;
            this.barSearch.OptionsBar.DrawDragBorder = false;
            this.barSearch.OptionsBar.MultiLine = true;
            this.barSearch.OptionsBar.RotateWhenVertical = false;
            this.barSearch.OptionsBar.UseWholeRow = true;
            this.barSearch.Text = "SearchBar";
            this.barSearch.Visible = false;
            // 
            // barbuttonPageUp
            // 
            this.barbuttonPageUp.Caption = "Page Up";
            this.barbuttonPageUp.Id = 7;
            this.barbuttonPageUp.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barbuttonPageUp.LargeGlyph")));
            this.barbuttonPageUp.MinSize = new System.Drawing.Size(0, 66);
            this.barbuttonPageUp.Name = "barbuttonPageUp";
            this.barbuttonPageUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPageUp_ItemClick);
            // 
            // barLargeButtonItem3
            // 
            this.barLargeButtonItem3.Caption = "Page Down";
            this.barLargeButtonItem3.Id = 8;
            this.barLargeButtonItem3.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItem3.LargeGlyph")));
            this.barLargeButtonItem3.MinSize = new System.Drawing.Size(0, 50);
            this.barLargeButtonItem3.Name = "barLargeButtonItem3";
            this.barLargeButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPageDown_ItemClick);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Caption = "Search";
            this.buttonSearch.Id = 9;
            this.buttonSearch.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("buttonSearch.LargeGlyph")));
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSearch_ItemClick);
            // 
            // buttonClearSearch
            // 
            this.buttonClearSearch.Caption = "Clear Search";
            this.buttonClearSearch.Id = 10;
            this.buttonClearSearch.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("buttonClearSearch.LargeGlyph")));
            this.buttonClearSearch.Name = "buttonClearSearch";
            this.buttonClearSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonClearSearch_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            // 
            // persistentRepository1
            // 
            this.persistentRepository1.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemLookUpEdit1});
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.EditValueChanged += new System.EventHandler(this.repositoryItemComboBox1_EditValueChanged);
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Reader Type")});
            this.repositoryItemLookUpEdit1.DisplayMember = "Key";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.ValueMember = "Value";
            this.repositoryItemLookUpEdit1.EditValueChanged += new System.EventHandler(this.readerLookup_EditValueChanged);
            // 
            // saveToIniButton
            // 
            this.saveToIniButton.Caption = "Save to .ini";
            this.saveToIniButton.Id = 12;
            this.saveToIniButton.LargeGlyph = global::ValviVik.ATR.Controls.Properties.Resources.edit_info_32;
            this.saveToIniButton.Name = "saveToIniButton";
            this.saveToIniButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveToIniButton_ItemClick);
            // 
            // OptionsScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "OptionsScreen";
            this.Size = new System.Drawing.Size(508, 495);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
