namespace ValviVik.CribMaster.UI.Controls {
    
    
    /// <summary>
    ///Summary description for SQLScriptControl.
    ///</summary>
    partial class SQLScriptControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated design code
        /// <summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            xtraTab = new DevExpress.XtraTab.XtraTabControl();
            xtraTabPage_Queries = new DevExpress.XtraTab.XtraTabPage();
            memoSql = new DevExpress.XtraEditors.MemoEdit();
            xtraTabPage_Results = new DevExpress.XtraTab.XtraTabPage();
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            gridQueries = new DevExpress.XtraGrid.GridControl();
            gridViewQueries = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridResults = new ValviVik.CribMaster.UI.WxGrid();
            gridViewResults = new ValviVik.CribMaster.UI.WxGridView();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            barItemExecute = new DevExpress.XtraBars.BarLargeButtonItem();
            barItemOpenFile = new DevExpress.XtraBars.BarLargeButtonItem();
            barItemSaveFile = new DevExpress.XtraBars.BarLargeButtonItem();
            barItemSaveView = new DevExpress.XtraBars.BarLargeButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            comboBoxDb = new DevExpress.XtraEditors.ComboBoxEdit();
            mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            bar3 = new DevExpress.XtraBars.Bar();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).BeginInit();
            mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(xtraTab)).BeginInit();
            xtraTab.SuspendLayout();
            xtraTabPage_Queries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(memoSql.Properties)).BeginInit();
            xtraTabPage_Results.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridQueries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewQueries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxDb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            SuspendLayout();
            // 
            // mainLayoutControl
            // 
            mainLayoutControl.Controls.Add(xtraTab);
            mainLayoutControl.Controls.Add(comboBoxDb);
            mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            mainLayoutControl.Location = new System.Drawing.Point(0, 60);
            mainLayoutControl.Name = "mainLayoutControl";
            mainLayoutControl.Root = mainLayoutControlGroup;
            mainLayoutControl.Size = new System.Drawing.Size(492, 357);
            mainLayoutControl.TabIndex = 0;
            mainLayoutControl.Text = "layoutControl1";
            // 
            // xtraTab
            // 
            xtraTab.Location = new System.Drawing.Point(12, 36);
            xtraTab.Name = "xtraTab";
            xtraTab.SelectedTabPage = xtraTabPage_Queries;
            xtraTab.Size = new System.Drawing.Size(468, 309);
            xtraTab.TabIndex = 4;
            xtraTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage_Queries, xtraTabPage_Results });
            //
            // xtraTabPage_Queries
            // 
            xtraTabPage_Queries.Controls.Add(memoSql);
            xtraTabPage_Queries.Name = "xtraTabPage_Queries";
            xtraTabPage_Queries.Size = new System.Drawing.Size(461, 280);
            xtraTabPage_Queries.Text = "SQL Script";
            // 
            // memoSql
            // 
            memoSql.Dock = System.Windows.Forms.DockStyle.Fill;
            memoSql.Location = new System.Drawing.Point(0, 0);
            memoSql.Name = "memoSql";
            memoSql.Size = new System.Drawing.Size(461, 280);
            memoSql.TabIndex = 5;
            // 
            // xtraTabPage_Results
            // 
            xtraTabPage_Results.Controls.Add(splitContainerControl1);
            xtraTabPage_Results.Name = "xtraTabPage_Results";
            xtraTabPage_Results.Size = new System.Drawing.Size(461, 280);
            xtraTabPage_Results.Text = "Results";
            // 
            // splitContainerControl1
            // 
            splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerControl1.Horizontal = false;
            splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            splitContainerControl1.Panel1.Controls.Add(gridQueries);
            splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            splitContainerControl1.Panel2.Controls.Add(gridResults);
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new System.Drawing.Size(461, 280);
            splitContainerControl1.SplitterPosition = 140;
            splitContainerControl1.TabIndex = 0;
            splitContainerControl1.Text = "splitContainerControl1";
            // 
            // gridQueries
            // 
            gridQueries.Dock = System.Windows.Forms.DockStyle.Fill;
            gridQueries.Location = new System.Drawing.Point(0, 0);
            gridQueries.MainView = gridViewQueries;
            gridQueries.Name = "gridQueries";
            gridQueries.Size = new System.Drawing.Size(461, 140);
            gridQueries.TabIndex = 0;
            gridQueries.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewQueries });
            // 
            // gridViewQueries
            // 
            gridViewQueries.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumn2 });
            gridViewQueries.GridControl = gridQueries;
            gridViewQueries.Name = "gridViewQueries";
            gridViewQueries.OptionsBehavior.ReadOnly = true;
            gridViewQueries.OptionsCustomization.AllowSort = false;
            gridViewQueries.OptionsView.ShowGroupPanel = false;
            gridViewQueries.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(gridViewQueries_RowCellStyle);
            gridViewQueries.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridViewQueries_FocusedRowChanged);
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "gridColumn1";
            gridColumn1.FieldName = "Key";
            gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            gridColumn2.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            gridColumn2.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            gridColumn2.Caption = "Query";
            gridColumn2.FieldName = "Query";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 0;
            // 
            // gridResults - wxgrid
            // 
            gridResults.Dock = System.Windows.Forms.DockStyle.Fill;
            gridResults.Location = new System.Drawing.Point(0, 0);
            gridResults.MainView = gridViewResults;
            gridResults.MasterDetailMode = false;
            gridResults.MenuManager = barManager1;
            gridResults.Name = "gridResults";
            gridResults.Size = new System.Drawing.Size(461, 134);
            gridResults.TabIndex = 0;
            gridResults.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewResults });
            gridResults.ViewName = null;
            // 
            // gridViewResults - wxgridview
            // 
            gridViewResults.BestFitMaxRowCount = 1;
            gridViewResults.ColumnProfileKey = null;
            gridViewResults.GridControl = gridResults;
            gridViewResults.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            gridViewResults.Name = "gridViewResults";
            gridViewResults.OptionsBehavior.AutoExpandAllGroups = true;
            gridViewResults.OptionsBehavior.ReadOnly = true;
            gridViewResults.OptionsDetail.EnableMasterViewMode = false;
            gridViewResults.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            gridViewResults.OptionsHint.ShowCellHints = false;
            gridViewResults.OptionsView.ColumnAutoWidth = false;
            gridViewResults.OptionsView.ShowAutoFilterRow = true;
            gridViewResults.OptionsView.ShowFooter = true;
            gridViewResults.TableName = null;
            gridViewResults.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            gridViewResults.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(gridViewResults_RowCellStyle);
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barItemExecute, barItemOpenFile, barItemSaveFile, barItemSaveView });
            barManager1.MaxItemId = 5;
            // 
            // bar1
            // 
            bar1.BarName = "Custom 3";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barItemExecute), new DevExpress.XtraBars.LinkPersistInfo(barItemOpenFile), new DevExpress.XtraBars.LinkPersistInfo(barItemSaveFile), new DevExpress.XtraBars.LinkPersistInfo(barItemSaveView) });
            bar1.Text = "Custom 3";
            // 
            // barItemExecute
            // 
            barItemExecute.Caption = "Execute";
            barItemExecute.Id = 1;
            barItemExecute.LargeGlyph = ValviVik.CribMaster.UI.Properties.Resources.database_ok_32;
            barItemExecute.Name = "barItemExecute";
            barItemExecute.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barItemExecute_ItemClick);
            // 
            // barItemOpenFile
            // 
            barItemOpenFile.Caption = "Open File";
            barItemOpenFile.Id = 2;
            barItemOpenFile.LargeGlyph = ValviVik.CribMaster.UI.Properties.Resources.folder_open_32;
            barItemOpenFile.Name = "barItemOpenFile";
            barItemOpenFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barItemOpenFile_ItemClick);
            // 
            // barItemSaveFile
            // 
            barItemSaveFile.Caption = "Save File";
            barItemSaveFile.Hint = "Save script to a file";
            barItemSaveFile.Id = 3;
            barItemSaveFile.LargeGlyph = ValviVik.CribMaster.UI.Properties.Resources.diskette_32;
            barItemSaveFile.Name = "barItemSaveFile";
            barItemSaveFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barItemSaveFile_ItemClick);
            // 
            // barItemSaveView
            // 
            barItemSaveView.Caption = "Save View";
            barItemSaveView.Glyph = ValviVik.CribMaster.UI.Properties.Resources.atribute_ok_32;
            barItemSaveView.Hint = "Save customized view for this script and grid";
            barItemSaveView.Id = 4;
            barItemSaveView.Name = "barItemSaveView";
            barItemSaveView.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            barItemSaveView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barItemSaveView_ItemClick);
            // 
            // comboBoxDb
            // 
            comboBoxDb.Location = new System.Drawing.Point(65, 12);
            comboBoxDb.Name = "comboBoxDb";
            comboBoxDb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBoxDb.Size = new System.Drawing.Size(415, 20);
            comboBoxDb.StyleController = mainLayoutControl;
            comboBoxDb.TabIndex = 4;
            // 
            // mainLayoutControlGroup
            // 
            mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2 });
            mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            mainLayoutControlGroup.Size = new System.Drawing.Size(492, 357);
            mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraTab;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(472, 313);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = comboBoxDb;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(472, 24);
            layoutControlItem2.Text = "Database:";
            layoutControlItem2.TextSize = new System.Drawing.Size(50, 13);
            // 
            // bar3
            // 
            bar3.BarName = "Status bar";
            bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            bar3.DockCol = 0;
            bar3.DockRow = 0;
            bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            bar3.OptionsBar.AllowQuickCustomization = false;
            bar3.OptionsBar.DrawDragBorder = false;
            bar3.OptionsBar.UseWholeRow = true;
            bar3.Text = "Status bar";
            // 
            // SQLScriptControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainLayoutControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "SQLScriptControl";
            Size = new System.Drawing.Size(492, 417);
            Load += new System.EventHandler(SQLScriptControl_Load);
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControl)).EndInit();
            mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xtraTab)).EndInit();
            xtraTab.ResumeLayout(false);
            xtraTabPage_Queries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(memoSql.Properties)).EndInit();
            xtraTabPage_Results.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridQueries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewQueries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridViewResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxDb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.MemoEdit memoSql;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxDb;
        private DevExpress.XtraTab.XtraTabControl xtraTab;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_Queries;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_Results;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl gridQueries;
        private WxGrid gridResults;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemExecute;
        private DevExpress.XtraBars.BarLargeButtonItem barItemOpenFile;
        private DevExpress.XtraBars.BarLargeButtonItem barItemSaveFile;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewQueries;
        private WxGridView gridViewResults;
        private DevExpress.XtraBars.BarLargeButtonItem barItemSaveView;

    }
}
