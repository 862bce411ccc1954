namespace ValviVik.CribMaster.UI.PropertyPage.CameraControls
{
    partial class CameraControl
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
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.button_SaveImage = new DevExpress.XtraEditors.SimpleButton();
            this.button_PlayPause = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.cribSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.cAMERABindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.imageURLTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cameraPasswordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cameraIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layout_PlayButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.layout_SaveImage = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cAMERABindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageURLTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cameraPasswordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cameraIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_PlayButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_SaveImage)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.button_SaveImage);
            this.mainLayoutControl.Controls.Add(this.button_PlayPause);
            this.mainLayoutControl.Controls.Add(this.pictureEdit1);
            this.mainLayoutControl.Controls.Add(this.cribSpinEdit);
            this.mainLayoutControl.Controls.Add(this.imageURLTextEdit);
            this.mainLayoutControl.Controls.Add(this.userNameTextEdit);
            this.mainLayoutControl.Controls.Add(this.cameraPasswordTextEdit);
            this.mainLayoutControl.Controls.Add(this.cameraIDTextEdit);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(477, 454);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "layoutControl1";
            // 
            // button_SaveImage
            // 
            this.button_SaveImage.AutoWidthInLayoutControl = true;
            this.button_SaveImage.Location = new System.Drawing.Point(59, 140);
            this.button_SaveImage.Name = "button_SaveImage";
            this.button_SaveImage.Size = new System.Drawing.Size(80, 22);
            this.button_SaveImage.StyleController = this.mainLayoutControl;
            this.button_SaveImage.TabIndex = 13;
            this.button_SaveImage.Text = "Save Image...";
            this.button_SaveImage.Click += new System.EventHandler(this.button_SaveImage_Click);
            // 
            // button_PlayPause
            // 
            this.button_PlayPause.AutoWidthInLayoutControl = true;
            this.button_PlayPause.Location = new System.Drawing.Point(24, 140);
            this.button_PlayPause.Name = "button_PlayPause";
            this.button_PlayPause.Size = new System.Drawing.Size(31, 22);
            this.button_PlayPause.StyleController = this.mainLayoutControl;
            this.button_PlayPause.TabIndex = 12;
            this.button_PlayPause.Text = "Play";
            this.button_PlayPause.Click += new System.EventHandler(this.button_PlayPause_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(24, 166);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(429, 264);
            this.pictureEdit1.StyleController = this.mainLayoutControl;
            this.pictureEdit1.TabIndex = 11;
            // 
            // cribSpinEdit
            // 
            this.cribSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cAMERABindingSource, "Crib", true));
            this.cribSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cribSpinEdit.Location = new System.Drawing.Point(334, 44);
            this.cribSpinEdit.Name = "cribSpinEdit";
            this.cribSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.cribSpinEdit.Size = new System.Drawing.Size(119, 20);
            this.cribSpinEdit.StyleController = this.mainLayoutControl;
            this.cribSpinEdit.TabIndex = 10;
            // 
            // cAMERABindingSource
            // 
            this.cAMERABindingSource.DataSource = typeof(ValviVik.CribMaster.Data.CAMERA);
            // 
            // imageURLTextEdit
            // 
            this.imageURLTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cAMERABindingSource, "ImageURL", true));
            this.imageURLTextEdit.Location = new System.Drawing.Point(118, 116);
            this.imageURLTextEdit.Name = "imageURLTextEdit";
            this.imageURLTextEdit.Size = new System.Drawing.Size(335, 20);
            this.imageURLTextEdit.StyleController = this.mainLayoutControl;
            this.imageURLTextEdit.TabIndex = 9;
            // 
            // userNameTextEdit
            // 
            this.userNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cAMERABindingSource, "UserName", true));
            this.userNameTextEdit.Location = new System.Drawing.Point(118, 68);
            this.userNameTextEdit.Name = "userNameTextEdit";
            this.userNameTextEdit.Size = new System.Drawing.Size(335, 20);
            this.userNameTextEdit.StyleController = this.mainLayoutControl;
            this.userNameTextEdit.TabIndex = 8;
            // 
            // cameraPasswordTextEdit
            // 
            this.cameraPasswordTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cAMERABindingSource, "CameraPassword", true));
            this.cameraPasswordTextEdit.Location = new System.Drawing.Point(118, 92);
            this.cameraPasswordTextEdit.Name = "cameraPasswordTextEdit";
            this.cameraPasswordTextEdit.Properties.PasswordChar = '*';
            this.cameraPasswordTextEdit.Size = new System.Drawing.Size(335, 20);
            this.cameraPasswordTextEdit.StyleController = this.mainLayoutControl;
            this.cameraPasswordTextEdit.TabIndex = 7;
            // 
            // cameraIDTextEdit
            // 
            this.cameraIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.cAMERABindingSource, "CameraID", true));
            this.cameraIDTextEdit.Location = new System.Drawing.Point(118, 44);
            this.cameraIDTextEdit.Name = "cameraIDTextEdit";
            this.cameraIDTextEdit.Size = new System.Drawing.Size(118, 20);
            this.cameraIDTextEdit.StyleController = this.mainLayoutControl;
            this.cameraIDTextEdit.TabIndex = 5;
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(477, 454);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Camera Information";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem2,
            this.layoutControlItem7,
            this.layoutControlItem1,
            this.layout_PlayButton,
            this.layout_SaveImage});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(457, 434);
            this.layoutControlGroup1.Text = "Camera Information";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.imageURLTextEdit;
            this.layoutControlItem6.CustomizationFormText = "Image URL:";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(433, 24);
            this.layoutControlItem6.Text = "Image URL:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(90, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.cameraPasswordTextEdit;
            this.layoutControlItem4.CustomizationFormText = "Camera Password:";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(433, 24);
            this.layoutControlItem4.Text = "Camera Password:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(90, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.userNameTextEdit;
            this.layoutControlItem5.CustomizationFormText = "User Name:";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(433, 24);
            this.layoutControlItem5.Text = "User Name:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(90, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cameraIDTextEdit;
            this.layoutControlItem2.CustomizationFormText = "Camera ID:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(216, 24);
            this.layoutControlItem2.Text = "Camera ID:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(90, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.cribSpinEdit;
            this.layoutControlItem7.CustomizationFormText = "Crib:";
            this.layoutControlItem7.Location = new System.Drawing.Point(216, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(217, 24);
            this.layoutControlItem7.Text = "Crib:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(90, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pictureEdit1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 122);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(433, 268);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layout_PlayButton
            // 
            this.layout_PlayButton.Control = this.button_PlayPause;
            this.layout_PlayButton.CustomizationFormText = "layout_PlayButton";
            this.layout_PlayButton.FillControlToClientArea = false;
            this.layout_PlayButton.Location = new System.Drawing.Point(0, 96);
            this.layout_PlayButton.Name = "layout_PlayButton";
            this.layout_PlayButton.Size = new System.Drawing.Size(35, 26);
            this.layout_PlayButton.Text = "layout_PlayButton";
            this.layout_PlayButton.TextSize = new System.Drawing.Size(0, 0);
            this.layout_PlayButton.TextToControlDistance = 0;
            this.layout_PlayButton.TextVisible = false;
            // 
            // layout_SaveImage
            // 
            this.layout_SaveImage.Control = this.button_SaveImage;
            this.layout_SaveImage.CustomizationFormText = "layout_SaveImage";
            this.layout_SaveImage.Location = new System.Drawing.Point(35, 96);
            this.layout_SaveImage.Name = "layout_SaveImage";
            this.layout_SaveImage.Size = new System.Drawing.Size(398, 26);
            this.layout_SaveImage.Text = "layout_SaveImage";
            this.layout_SaveImage.TextSize = new System.Drawing.Size(0, 0);
            this.layout_SaveImage.TextToControlDistance = 0;
            this.layout_SaveImage.TextVisible = false;
            // 
            // CameraControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "CameraControl";
            this.Size = new System.Drawing.Size(477, 454);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cribSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cAMERABindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageURLTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cameraPasswordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cameraIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_PlayButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_SaveImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.TextEdit cameraIDTextEdit;
        private System.Windows.Forms.BindingSource cAMERABindingSource;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.SpinEdit cribSpinEdit;
        private DevExpress.XtraEditors.TextEdit imageURLTextEdit;
        private DevExpress.XtraEditors.TextEdit userNameTextEdit;
        private DevExpress.XtraEditors.TextEdit cameraPasswordTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton button_PlayPause;
        private DevExpress.XtraLayout.LayoutControlItem layout_PlayButton;
        private DevExpress.XtraEditors.SimpleButton button_SaveImage;
        private DevExpress.XtraLayout.LayoutControlItem layout_SaveImage;
    }
}
