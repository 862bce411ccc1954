namespace ValviVik.ATR.Controls
{
    partial class NumericalPadControl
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
            this.zeroButton = new DevExpress.XtraEditors.SimpleButton();
            this.oneButton = new DevExpress.XtraEditors.SimpleButton();
            this.twoButton = new DevExpress.XtraEditors.SimpleButton();
            this.threeButton = new DevExpress.XtraEditors.SimpleButton();
            this.fourButton = new DevExpress.XtraEditors.SimpleButton();
            this.sevenButton = new DevExpress.XtraEditors.SimpleButton();
            this.eightButton = new DevExpress.XtraEditors.SimpleButton();
            this.exitButton = new DevExpress.XtraEditors.SimpleButton();
            this.nineButton = new DevExpress.XtraEditors.SimpleButton();
            this.sixButton = new DevExpress.XtraEditors.SimpleButton();
            this.fiveButton = new DevExpress.XtraEditors.SimpleButton();
            this.backButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearButton = new DevExpress.XtraEditors.SimpleButton();
            this.enterButton = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // zeroButton
            // 
            this.zeroButton.Appearance.Font = new System.Drawing.Font("Tahoma", 28F);
            this.zeroButton.Appearance.Options.UseFont = true;
            this.zeroButton.Location = new System.Drawing.Point(2, 202);
            this.zeroButton.Margin = new System.Windows.Forms.Padding(2);
            this.zeroButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.zeroButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.zeroButton.Name = "zeroButton";
            this.zeroButton.Size = new System.Drawing.Size(45, 49);
            this.zeroButton.TabIndex = 0;
            this.zeroButton.Text = "0";
            this.zeroButton.Click += new System.EventHandler(this.NumericalButtonPress);
            // 
            // oneButton
            // 
            this.oneButton.Appearance.Font = new System.Drawing.Font("Tahoma", 28F);
            this.oneButton.Appearance.Options.UseFont = true;
            this.oneButton.Location = new System.Drawing.Point(2, 149);
            this.oneButton.Margin = new System.Windows.Forms.Padding(2);
            this.oneButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.oneButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.oneButton.Name = "oneButton";
            this.oneButton.Size = new System.Drawing.Size(45, 49);
            this.oneButton.TabIndex = 1;
            this.oneButton.Text = "1";
            this.oneButton.Click += new System.EventHandler(this.NumericalButtonPress);
            // 
            // twoButton
            // 
            this.twoButton.Appearance.Font = new System.Drawing.Font("Tahoma", 28F);
            this.twoButton.Appearance.Options.UseFont = true;
            this.twoButton.Location = new System.Drawing.Point(51, 149);
            this.twoButton.Margin = new System.Windows.Forms.Padding(2);
            this.twoButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.twoButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.twoButton.Name = "twoButton";
            this.twoButton.Size = new System.Drawing.Size(45, 49);
            this.twoButton.TabIndex = 2;
            this.twoButton.Text = "2";
            this.twoButton.Click += new System.EventHandler(this.NumericalButtonPress);
            // 
            // threeButton
            // 
            this.threeButton.Appearance.Font = new System.Drawing.Font("Tahoma", 28F);
            this.threeButton.Appearance.Options.UseFont = true;
            this.threeButton.Location = new System.Drawing.Point(100, 149);
            this.threeButton.Margin = new System.Windows.Forms.Padding(2);
            this.threeButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.threeButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.threeButton.Name = "threeButton";
            this.threeButton.Size = new System.Drawing.Size(45, 49);
            this.threeButton.TabIndex = 3;
            this.threeButton.Text = "3";
            this.threeButton.Click += new System.EventHandler(this.NumericalButtonPress);
            // 
            // fourButton
            // 
            this.fourButton.Appearance.Font = new System.Drawing.Font("Tahoma", 28F);
            this.fourButton.Appearance.Options.UseFont = true;
            this.fourButton.Location = new System.Drawing.Point(2, 96);
            this.fourButton.Margin = new System.Windows.Forms.Padding(2);
            this.fourButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.fourButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.fourButton.Name = "fourButton";
            this.fourButton.Size = new System.Drawing.Size(45, 49);
            this.fourButton.TabIndex = 4;
            this.fourButton.Text = "4";
            this.fourButton.Click += new System.EventHandler(this.NumericalButtonPress);
            // 
            // sevenButton
            // 
            this.sevenButton.Appearance.Font = new System.Drawing.Font("Tahoma", 28F);
            this.sevenButton.Appearance.Options.UseFont = true;
            this.sevenButton.Location = new System.Drawing.Point(2, 43);
            this.sevenButton.Margin = new System.Windows.Forms.Padding(2);
            this.sevenButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.sevenButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.sevenButton.Name = "sevenButton";
            this.sevenButton.Size = new System.Drawing.Size(45, 49);
            this.sevenButton.TabIndex = 5;
            this.sevenButton.Text = "7";
            this.sevenButton.Click += new System.EventHandler(this.NumericalButtonPress);
            // 
            // eightButton
            // 
            this.eightButton.Appearance.Font = new System.Drawing.Font("Tahoma", 28F);
            this.eightButton.Appearance.Options.UseFont = true;
            this.eightButton.Location = new System.Drawing.Point(51, 43);
            this.eightButton.Margin = new System.Windows.Forms.Padding(2);
            this.eightButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.eightButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.eightButton.Name = "eightButton";
            this.eightButton.Size = new System.Drawing.Size(45, 49);
            this.eightButton.TabIndex = 6;
            this.eightButton.Text = "8";
            this.eightButton.Click += new System.EventHandler(this.NumericalButtonPress);
            // 
            // exitButton
            // 
            this.exitButton.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exitButton.Appearance.Options.UseFont = true;
            this.exitButton.Location = new System.Drawing.Point(2, 255);
            this.exitButton.Margin = new System.Windows.Forms.Padding(2);
            this.exitButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.exitButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(45, 49);
            this.exitButton.TabIndex = 7;
            this.exitButton.Text = "Exit";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // nineButton
            // 
            this.nineButton.Appearance.Font = new System.Drawing.Font("Tahoma", 28F);
            this.nineButton.Appearance.Options.UseFont = true;
            this.nineButton.Location = new System.Drawing.Point(100, 43);
            this.nineButton.Margin = new System.Windows.Forms.Padding(2);
            this.nineButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.nineButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.nineButton.Name = "nineButton";
            this.nineButton.Size = new System.Drawing.Size(45, 49);
            this.nineButton.TabIndex = 8;
            this.nineButton.Text = "9";
            this.nineButton.Click += new System.EventHandler(this.NumericalButtonPress);
            // 
            // sixButton
            // 
            this.sixButton.Appearance.Font = new System.Drawing.Font("Tahoma", 28F);
            this.sixButton.Appearance.Options.UseFont = true;
            this.sixButton.Location = new System.Drawing.Point(100, 96);
            this.sixButton.Margin = new System.Windows.Forms.Padding(2);
            this.sixButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.sixButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.sixButton.Name = "sixButton";
            this.sixButton.Size = new System.Drawing.Size(45, 49);
            this.sixButton.TabIndex = 9;
            this.sixButton.Text = "6";
            this.sixButton.Click += new System.EventHandler(this.NumericalButtonPress);
            // 
            // fiveButton
            // 
            this.fiveButton.Appearance.Font = new System.Drawing.Font("Tahoma", 28F);
            this.fiveButton.Appearance.Options.UseFont = true;
            this.fiveButton.Location = new System.Drawing.Point(51, 96);
            this.fiveButton.Margin = new System.Windows.Forms.Padding(2);
            this.fiveButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.fiveButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.fiveButton.Name = "fiveButton";
            this.fiveButton.Size = new System.Drawing.Size(45, 49);
            this.fiveButton.TabIndex = 10;
            this.fiveButton.Text = "5";
            this.fiveButton.Click += new System.EventHandler(this.NumericalButtonPress);
            // 
            // backButton
            // 
            this.backButton.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.backButton.Appearance.Options.UseFont = true;
            this.backButton.Enabled = false;
            this.backButton.Location = new System.Drawing.Point(51, 202);
            this.backButton.Margin = new System.Windows.Forms.Padding(2);
            this.backButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.backButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(45, 49);
            this.backButton.TabIndex = 11;
            this.backButton.Text = "Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // clearButton
            // 
            this.clearButton.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.clearButton.Appearance.Options.UseFont = true;
            this.clearButton.Enabled = false;
            this.clearButton.Location = new System.Drawing.Point(100, 202);
            this.clearButton.Margin = new System.Windows.Forms.Padding(2);
            this.clearButton.MaximumSize = new System.Drawing.Size(45, 49);
            this.clearButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(45, 49);
            this.clearButton.TabIndex = 12;
            this.clearButton.Text = "Clear";
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // enterButton
            // 
            this.enterButton.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.enterButton.Appearance.Options.UseFont = true;
            this.enterButton.Location = new System.Drawing.Point(51, 255);
            this.enterButton.Margin = new System.Windows.Forms.Padding(2);
            this.enterButton.MinimumSize = new System.Drawing.Size(45, 49);
            this.enterButton.Name = "enterButton";
            this.enterButton.Size = new System.Drawing.Size(94, 49);
            this.enterButton.TabIndex = 13;
            this.enterButton.Text = "Enter";
            this.enterButton.Click += new System.EventHandler(this.enterButton_Click);
            // 
            // textEdit
            // 
            this.textEdit.EditValue = "";
            this.textEdit.Location = new System.Drawing.Point(2, 2);
            this.textEdit.Margin = new System.Windows.Forms.Padding(2);
            this.textEdit.Name = "textEdit";
            this.textEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 18F);
            this.textEdit.Properties.Appearance.Options.UseFont = true;
            this.textEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit.Size = new System.Drawing.Size(143, 35);
            this.textEdit.TabIndex = 14;
            this.textEdit.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
            // 
            // NumericalPadControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.textEdit);
            this.Controls.Add(this.enterButton);
            this.Controls.Add(this.clearButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.fiveButton);
            this.Controls.Add(this.sixButton);
            this.Controls.Add(this.nineButton);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.eightButton);
            this.Controls.Add(this.sevenButton);
            this.Controls.Add(this.fourButton);
            this.Controls.Add(this.threeButton);
            this.Controls.Add(this.twoButton);
            this.Controls.Add(this.oneButton);
            this.Controls.Add(this.zeroButton);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximumSize = new System.Drawing.Size(148, 308);
            this.MinimumSize = new System.Drawing.Size(148, 308);
            this.Name = "NumericalPadControl";
            this.Size = new System.Drawing.Size(148, 308);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton zeroButton;
        private DevExpress.XtraEditors.SimpleButton oneButton;
        private DevExpress.XtraEditors.SimpleButton twoButton;
        private DevExpress.XtraEditors.SimpleButton threeButton;
        private DevExpress.XtraEditors.SimpleButton fourButton;
        private DevExpress.XtraEditors.SimpleButton sevenButton;
        private DevExpress.XtraEditors.SimpleButton eightButton;
        private DevExpress.XtraEditors.SimpleButton exitButton;
        private DevExpress.XtraEditors.SimpleButton nineButton;
        private DevExpress.XtraEditors.SimpleButton sixButton;
        private DevExpress.XtraEditors.SimpleButton fiveButton;
        private DevExpress.XtraEditors.SimpleButton backButton;
        private DevExpress.XtraEditors.SimpleButton clearButton;
        private DevExpress.XtraEditors.SimpleButton enterButton;
        private DevExpress.XtraEditors.TextEdit textEdit;
    }
}
