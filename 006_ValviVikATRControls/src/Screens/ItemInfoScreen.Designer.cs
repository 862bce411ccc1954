namespace ValviVik.ATR.Controls.Screens
{
    partial class ItemInfoScreen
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.issueButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.nextButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.previousButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.returnToButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.fullSizeButton = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pdfViewer1 = new DevExpress.XtraPdfViewer.PdfViewer();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.issueButton,
            this.nextButton,
            this.previousButton,
            this.returnToButton,
            this.fullSizeButton});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 8;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.issueButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.nextButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.previousButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.returnToButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.fullSizeButton)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.RotateWhenVertical = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // issueButton
            // 
            this.issueButton.Caption = "Issue Item";
            this.issueButton.Id = 0;
            this.issueButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.Issue_Items_32;
            this.issueButton.Name = "issueButton";
            this.issueButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.issueButton_ItemClick);
            // 
            // nextButton
            // 
            this.nextButton.Caption = "Next";
            this.nextButton.Id = 4;
            this.nextButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.next_32;
            this.nextButton.Name = "nextButton";
            this.nextButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.nextButton_ItemClick);
            // 
            // previousButton
            // 
            this.previousButton.Caption = "Previous";
            this.previousButton.Id = 5;
            this.previousButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.back_32;
            this.previousButton.Name = "previousButton";
            this.previousButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.previousButton_ItemClick);
            // 
            // returnToButton
            // 
            this.returnToButton.Caption = "Return To";
            this.returnToButton.Id = 6;
            this.returnToButton.Name = "returnToButton";
            this.returnToButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.returnToButton_ItemClick);
            // 
            // fullSizeButton
            // 
            this.fullSizeButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.fullSizeButton.Caption = "Full Size";
            this.fullSizeButton.Id = 7;
            this.fullSizeButton.ImageOptions.LargeImage = global::ValviVik.ATR.Controls.Properties.Resources.zoom_32;
            this.fullSizeButton.Name = "fullSizeButton";
            this.fullSizeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonfullSizeButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(500, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 413);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(500, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 413);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(430, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(70, 413);
            // 
            // pdfViewer1
            // 
            this.pdfViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewer1.Location = new System.Drawing.Point(0, 0);
            this.pdfViewer1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pdfViewer1.Name = "pdfViewer1";
            this.pdfViewer1.Size = new System.Drawing.Size(430, 413);
            this.pdfViewer1.TabIndex = 4;
            this.pdfViewer1.Visible = false;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit1.MenuManager = this.barManager1;
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.ZoomAccelerationFactor = 1D;
            this.pictureEdit1.Size = new System.Drawing.Size(430, 413);
            this.pictureEdit1.TabIndex = 9;
            // 
            // ItemInfoScreen
            // 
            this.Appearance.Options.UseImage = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.pdfViewer1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ItemInfoScreen";
            this.Size = new System.Drawing.Size(500, 413);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem issueButton;
        private DevExpress.XtraBars.BarLargeButtonItem nextButton;
        private DevExpress.XtraBars.BarLargeButtonItem previousButton;
        private DevExpress.XtraBars.BarLargeButtonItem returnToButton;
        private DevExpress.XtraPdfViewer.PdfViewer pdfViewer1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraBars.BarLargeButtonItem fullSizeButton;
    }
}
