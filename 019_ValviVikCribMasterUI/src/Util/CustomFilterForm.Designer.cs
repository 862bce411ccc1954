namespace ValviVik.CribMaster.UI.Util
{
    partial class CustomFilterForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            filterControl1 = new DevExpress.XtraEditors.FilterControl();
            comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            checkedListBoxControl1 = new DevExpress.XtraEditors.CheckedListBoxControl();
            mruEdit1 = new DevExpress.XtraEditors.MRUEdit();
            cancelButton = new DevExpress.XtraEditors.SimpleButton();
            okButton = new DevExpress.XtraEditors.SimpleButton();
            applyButton = new DevExpress.XtraEditors.SimpleButton();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            layoutControlGroupTextSearch = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroupAdvanced = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            barItemChooseAll = new DevExpress.XtraBars.BarLargeButtonItem();
            barItemClearAll = new DevExpress.XtraBars.BarLargeButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mruEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tabbedControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupTextSearch).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupAdvanced).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(standaloneBarDockControl1);
            layoutControl1.Controls.Add(labelControl1);
            layoutControl1.Controls.Add(xtraScrollableControl1);
            layoutControl1.Controls.Add(comboBoxEdit1);
            layoutControl1.Controls.Add(checkedListBoxControl1);
            layoutControl1.Controls.Add(mruEdit1);
            layoutControl1.Controls.Add(cancelButton);
            layoutControl1.Controls.Add(okButton);
            layoutControl1.Controls.Add(applyButton);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(479, 394);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // standaloneBarDockControl1
            // 
            standaloneBarDockControl1.Location = new System.Drawing.Point(335, 101);
            standaloneBarDockControl1.Name = "standaloneBarDockControl1";
            standaloneBarDockControl1.Size = new System.Drawing.Size(120, 40);
            standaloneBarDockControl1.Text = "standaloneBarDockControl1";
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(24, 101);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(307, 40);
            labelControl1.StyleController = layoutControl1;
            labelControl1.TabIndex = 12;
            labelControl1.Text = "Fields to search:";
            // 
            // xtraScrollableControl1
            // 
            xtraScrollableControl1.Controls.Add(filterControl1);
            xtraScrollableControl1.Location = new System.Drawing.Point(24, 49);
            xtraScrollableControl1.Name = "xtraScrollableControl1";
            xtraScrollableControl1.Size = new System.Drawing.Size(431, 294);
            xtraScrollableControl1.TabIndex = 11;
            // 
            // filterControl1
            // 
            filterControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            filterControl1.Location = new System.Drawing.Point(0, 0);
            filterControl1.Name = "filterControl1";
            filterControl1.Size = new System.Drawing.Size(431, 294);
            filterControl1.TabIndex = 4;
            filterControl1.Text = "filterControl1";
            filterControl1.KeyPress += fcMain_KeyPress;
            // 
            // comboBoxEdit1
            // 
            comboBoxEdit1.EditValue = "Match ALL words/phrases";
            comboBoxEdit1.Location = new System.Drawing.Point(108, 75);
            comboBoxEdit1.Name = "comboBoxEdit1";
            comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxEdit1.Properties.Items.AddRange(new object[] { "Match ALL words/phrases", "Match ANY words/phrases", "Match phrase/expression" });
            comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEdit1.Size = new System.Drawing.Size(347, 22);
            comboBoxEdit1.StyleController = layoutControl1;
            comboBoxEdit1.TabIndex = 1;
            // 
            // checkedListBoxControl1
            // 
            checkedListBoxControl1.Location = new System.Drawing.Point(24, 145);
            checkedListBoxControl1.Name = "checkedListBoxControl1";
            checkedListBoxControl1.Size = new System.Drawing.Size(431, 198);
            checkedListBoxControl1.StyleController = layoutControl1;
            checkedListBoxControl1.TabIndex = 2;
            // 
            // mruEdit1
            // 
            mruEdit1.Location = new System.Drawing.Point(108, 49);
            mruEdit1.Name = "mruEdit1";
            mruEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            mruEdit1.Properties.MaxItemCount = 10;
            mruEdit1.Properties.ValidateOnEnterKey = false;
            mruEdit1.Size = new System.Drawing.Size(347, 22);
            mruEdit1.StyleController = layoutControl1;
            mruEdit1.TabIndex = 0;
            // 
            // cancelButton
            // 
            cancelButton.AutoWidthInLayoutControl = true;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(89, 359);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(49, 23);
            cancelButton.StyleController = layoutControl1;
            cancelButton.TabIndex = 5;
            cancelButton.Text = "Cancel";
            // 
            // okButton
            // 
            okButton.AutoWidthInLayoutControl = true;
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(12, 359);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(27, 23);
            okButton.StyleController = layoutControl1;
            okButton.TabIndex = 3;
            okButton.Text = "OK";
            okButton.Click += okButton_Click;
            // 
            // applyButton
            // 
            applyButton.AutoWidthInLayoutControl = true;
            applyButton.Location = new System.Drawing.Point(43, 359);
            applyButton.Name = "applyButton";
            applyButton.Size = new System.Drawing.Size(42, 23);
            applyButton.StyleController = layoutControl1;
            applyButton.TabIndex = 4;
            applyButton.Text = "Apply";
            applyButton.Click += applyButton_Click;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem3, layoutControlItem4, tabbedControlGroup1 });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new System.Drawing.Size(479, 394);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = okButton;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(0, 347);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(31, 27);
            layoutControlItem2.Text = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextToControlDistance = 0;
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = cancelButton;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.Location = new System.Drawing.Point(77, 347);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(382, 27);
            layoutControlItem3.Text = "layoutControlItem3";
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextToControlDistance = 0;
            layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = applyButton;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new System.Drawing.Point(31, 347);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(46, 27);
            layoutControlItem4.Text = "layoutControlItem4";
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextToControlDistance = 0;
            layoutControlItem4.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            tabbedControlGroup1.Name = "tabbedControlGroup1";
            tabbedControlGroup1.SelectedTabPage = layoutControlGroupTextSearch;
            tabbedControlGroup1.SelectedTabPageIndex = 0;
            tabbedControlGroup1.Size = new System.Drawing.Size(459, 347);
            tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlGroupTextSearch, layoutControlGroupAdvanced });
            tabbedControlGroup1.Text = "tabbedControlGroup1";
            tabbedControlGroup1.SelectedPageChanged += tabbedControlGroup1_SelectedPageChanged;
            // 
            // layoutControlGroupTextSearch
            // 
            layoutControlGroupTextSearch.CustomizationFormText = "Text Search";
            layoutControlGroupTextSearch.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem5, layoutControlItem6, layoutControlItem7, layoutControlItem1, layoutControlItem9 });
            layoutControlGroupTextSearch.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupTextSearch.Name = "layoutControlGroupTextSearch";
            layoutControlGroupTextSearch.Size = new System.Drawing.Size(435, 298);
            layoutControlGroupTextSearch.Text = "Text Search";
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = mruEdit1;
            layoutControlItem5.CustomizationFormText = "Search for:";
            layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(435, 26);
            layoutControlItem5.Text = "Search for:";
            layoutControlItem5.TextSize = new System.Drawing.Size(80, 16);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = checkedListBoxControl1;
            layoutControlItem6.CustomizationFormText = "Fields to search:";
            layoutControlItem6.Location = new System.Drawing.Point(0, 96);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(435, 202);
            layoutControlItem6.Text = "Fields to search:";
            layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextToControlDistance = 0;
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            layoutControlItem7.Control = comboBoxEdit1;
            layoutControlItem7.CustomizationFormText = "Extra Criteria:";
            layoutControlItem7.Location = new System.Drawing.Point(0, 26);
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.Size = new System.Drawing.Size(435, 26);
            layoutControlItem7.Text = "Extra Criteria:";
            layoutControlItem7.TextSize = new System.Drawing.Size(80, 16);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = labelControl1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 52);
            layoutControlItem1.MinSize = new System.Drawing.Size(106, 27);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(311, 44);
            layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = standaloneBarDockControl1;
            layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            layoutControlItem9.Location = new System.Drawing.Point(311, 52);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Size = new System.Drawing.Size(124, 44);
            layoutControlItem9.Text = "layoutControlItem9";
            layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem9.TextToControlDistance = 0;
            layoutControlItem9.TextVisible = false;
            // 
            // layoutControlGroupAdvanced
            // 
            layoutControlGroupAdvanced.CustomizationFormText = "Advanced";
            layoutControlGroupAdvanced.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem8 });
            layoutControlGroupAdvanced.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupAdvanced.Name = "layoutControlGroupAdvanced";
            layoutControlGroupAdvanced.Size = new System.Drawing.Size(435, 298);
            layoutControlGroupAdvanced.Text = "Advanced";
            // 
            // layoutControlItem8
            // 
            layoutControlItem8.Control = xtraScrollableControl1;
            layoutControlItem8.CustomizationFormText = "layoutControlItem8";
            layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            layoutControlItem8.Name = "layoutControlItem8";
            layoutControlItem8.Size = new System.Drawing.Size(435, 298);
            layoutControlItem8.Text = "layoutControlItem8";
            layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem8.TextToControlDistance = 0;
            layoutControlItem8.TextVisible = false;
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.DockControls.Add(standaloneBarDockControl1);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barItemChooseAll, barItemClearAll });
            barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            bar1.BarName = "Custom 2";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            bar1.FloatLocation = new System.Drawing.Point(389, 300);
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barItemChooseAll), new DevExpress.XtraBars.LinkPersistInfo(barItemClearAll) });
            bar1.Offset = 1;
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.StandaloneBarDockControl = standaloneBarDockControl1;
            bar1.Text = "Custom 2";
            // 
            // barItemChooseAll
            // 
            barItemChooseAll.Caption = "Choose All";
            barItemChooseAll.Glyph = ValviVik.CribMaster.UI.Properties.Resources.group_data_write_24;
            barItemChooseAll.Hint = "Choose All";
            barItemChooseAll.Id = 2;
            barItemChooseAll.Name = "barItemChooseAll";
            barItemChooseAll.ItemClick += barItemChooseAll_ItemClick;
            // 
            // barItemClearAll
            // 
            barItemClearAll.Caption = "Clear All";
            barItemClearAll.Glyph = ValviVik.CribMaster.UI.Properties.Resources.group_data_remove_24;
            barItemClearAll.Hint = "Clear All";
            barItemClearAll.Id = 3;
            barItemClearAll.Name = "barItemClearAll";
            barItemClearAll.ItemClick += barItemClearAll_ItemClick;
            // 
            // CustomFilterForm
            // 
            AcceptButton = okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(479, 394);
            Controls.Add(layoutControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MinimizeBox = false;
            Name = "CustomFilterForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Search";
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)comboBoxEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)mruEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabbedControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupTextSearch).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem9).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupAdvanced).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.Views.Base.ColumnView _gridView; // grid view
        private DevExpress.Data.Filtering.CriteriaOperator _prevFilter;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.FilterControl filterControl1;
        private DevExpress.XtraEditors.SimpleButton applyButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAdvanced;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupTextSearch;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControl1;
        private DevExpress.XtraEditors.MRUEdit mruEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barItemChooseAll;
        private DevExpress.XtraBars.BarLargeButtonItem barItemClearAll;
    }
}
