namespace ValviVik.CribMaster.UI.PropertyPage.CameraControls
{
    partial class ViewCameraImagesControl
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
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.button_PlayImages = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gc_ImageDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gc_FileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gc_DateCreated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layout_MainLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layout_Picture = new DevExpress.XtraLayout.LayoutControlItem();
            this.layout_ImageGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layout_PlayButton = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_MainLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_Picture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_ImageGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_PlayButton)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.button_PlayImages);
            this.mainLayoutControl.Controls.Add(this.gridControl1);
            this.mainLayoutControl.Controls.Add(this.pictureEdit1);
            this.mainLayoutControl.Controls.Add(this.textEdit1);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(503, 531);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // button_PlayImages
            // 
            this.button_PlayImages.AutoWidthInLayoutControl = true;
            this.button_PlayImages.Location = new System.Drawing.Point(12, 365);
            this.button_PlayImages.Name = "button_PlayImages";
            this.button_PlayImages.Size = new System.Drawing.Size(31, 22);
            this.button_PlayImages.StyleController = this.mainLayoutControl;
            this.button_PlayImages.TabIndex = 7;
            this.button_PlayImages.Text = "Play";
            this.button_PlayImages.Click += new System.EventHandler(this.button_PlayImages_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 391);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(479, 128);
            this.gridControl1.TabIndex = 6;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gc_ImageDescription,
            this.gc_FileName,
            this.gc_DateCreated});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // gc_ImageDescription
            // 
            this.gc_ImageDescription.Caption = "Camera";
            this.gc_ImageDescription.FieldName = "ImageDescription";
            this.gc_ImageDescription.Name = "gc_ImageDescription";
            this.gc_ImageDescription.OptionsColumn.AllowEdit = false;
            this.gc_ImageDescription.OptionsColumn.ReadOnly = true;
            this.gc_ImageDescription.Visible = true;
            this.gc_ImageDescription.VisibleIndex = 0;
            // 
            // gc_FileName
            // 
            this.gc_FileName.Caption = "File Name";
            this.gc_FileName.FieldName = "FileName";
            this.gc_FileName.Name = "gc_FileName";
            this.gc_FileName.OptionsColumn.AllowEdit = false;
            this.gc_FileName.OptionsColumn.ReadOnly = true;
            this.gc_FileName.Visible = true;
            this.gc_FileName.VisibleIndex = 1;
            // 
            // gc_DateCreated
            // 
            this.gc_DateCreated.Caption = "Date Created";
            this.gc_DateCreated.DisplayFormat.FormatString = "G";
            this.gc_DateCreated.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gc_DateCreated.FieldName = "DateCreated";
            this.gc_DateCreated.Name = "gc_DateCreated";
            this.gc_DateCreated.OptionsColumn.AllowEdit = false;
            this.gc_DateCreated.OptionsColumn.ReadOnly = true;
            this.gc_DateCreated.Visible = true;
            this.gc_DateCreated.VisibleIndex = 2;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(12, 36);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(479, 325);
            this.pictureEdit1.StyleController = this.mainLayoutControl;
            this.pictureEdit1.TabIndex = 5;
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new System.Drawing.Point(12, 12);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.ReadOnly = true;
            this.textEdit1.Size = new System.Drawing.Size(479, 20);
            this.textEdit1.StyleController = this.mainLayoutControl;
            this.textEdit1.TabIndex = 4;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layout_MainLabel,
            this.layout_Picture,
            this.layout_ImageGrid,
            this.layout_PlayButton});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(503, 531);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layout_MainLabel
            // 
            this.layout_MainLabel.Control = this.textEdit1;
            this.layout_MainLabel.CustomizationFormText = "layout_MainLabel";
            this.layout_MainLabel.Location = new System.Drawing.Point(0, 0);
            this.layout_MainLabel.Name = "layout_MainLabel";
            this.layout_MainLabel.Size = new System.Drawing.Size(483, 24);
            this.layout_MainLabel.Text = "layout_MainLabel";
            this.layout_MainLabel.TextSize = new System.Drawing.Size(0, 0);
            this.layout_MainLabel.TextToControlDistance = 0;
            this.layout_MainLabel.TextVisible = false;
            // 
            // layout_Picture
            // 
            this.layout_Picture.Control = this.pictureEdit1;
            this.layout_Picture.CustomizationFormText = "layout_Picture";
            this.layout_Picture.Location = new System.Drawing.Point(0, 24);
            this.layout_Picture.Name = "layout_Picture";
            this.layout_Picture.Size = new System.Drawing.Size(483, 329);
            this.layout_Picture.Text = "layout_Picture";
            this.layout_Picture.TextSize = new System.Drawing.Size(0, 0);
            this.layout_Picture.TextToControlDistance = 0;
            this.layout_Picture.TextVisible = false;
            // 
            // layout_ImageGrid
            // 
            this.layout_ImageGrid.Control = this.gridControl1;
            this.layout_ImageGrid.CustomizationFormText = "layout_ImageGrid";
            this.layout_ImageGrid.Location = new System.Drawing.Point(0, 379);
            this.layout_ImageGrid.Name = "layout_ImageGrid";
            this.layout_ImageGrid.Size = new System.Drawing.Size(483, 132);
            this.layout_ImageGrid.Text = "layout_ImageGrid";
            this.layout_ImageGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layout_ImageGrid.TextToControlDistance = 0;
            this.layout_ImageGrid.TextVisible = false;
            // 
            // layout_PlayButton
            // 
            this.layout_PlayButton.Control = this.button_PlayImages;
            this.layout_PlayButton.CustomizationFormText = "layout_PlayButton";
            this.layout_PlayButton.Location = new System.Drawing.Point(0, 353);
            this.layout_PlayButton.Name = "layout_PlayButton";
            this.layout_PlayButton.Size = new System.Drawing.Size(483, 26);
            this.layout_PlayButton.Text = "layout_PlayButton";
            this.layout_PlayButton.TextSize = new System.Drawing.Size(0, 0);
            this.layout_PlayButton.TextToControlDistance = 0;
            this.layout_PlayButton.TextVisible = false;
            // 
            // ViewCameraImagesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "ViewCameraImagesControl";
            this.Size = new System.Drawing.Size(503, 531);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_MainLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_Picture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_ImageGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_PlayButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layout_MainLabel;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;        
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layout_Picture;
        private DevExpress.XtraLayout.LayoutControlItem layout_ImageGrid;
        private DevExpress.XtraGrid.Columns.GridColumn gc_ImageDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gc_FileName;
        private DevExpress.XtraGrid.Columns.GridColumn gc_DateCreated;
        private DevExpress.XtraEditors.SimpleButton button_PlayImages;
        private DevExpress.XtraLayout.LayoutControlItem layout_PlayButton;
    }
}
