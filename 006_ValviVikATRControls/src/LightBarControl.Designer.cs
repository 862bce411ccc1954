namespace ValviVik.ATR.Controls
{
	partial class LightBarControl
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
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.redSpace = new DevExpress.XtraLayout.EmptySpaceItem();
			this.yellowSpace = new DevExpress.XtraLayout.EmptySpaceItem();
			this.greenSpace = new DevExpress.XtraLayout.EmptySpaceItem();
			this.blueSpace = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this._blinkTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.redSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.yellowSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.greenSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.blueSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Margin = new System.Windows.Forms.Padding(4);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new System.Drawing.Size(180, 478);
			this.layoutControl1.TabIndex = 0;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Root";
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.redSpace,
			this.yellowSpace,
			this.greenSpace,
			this.blueSpace,
			this.emptySpaceItem1});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(180, 478);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// redSpace
			// 
			this.redSpace.AllowHotTrack = false;
			this.redSpace.AppearanceItemCaption.BackColor = System.Drawing.Color.White;
			this.redSpace.AppearanceItemCaption.BackColor2 = System.Drawing.Color.Red;
			this.redSpace.AppearanceItemCaption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.redSpace.AppearanceItemCaption.Options.UseBackColor = true;
			this.redSpace.CustomizationFormText = "emptySpaceItem1";
			this.redSpace.Location = new System.Drawing.Point(0, 0);
			this.redSpace.MaxSize = new System.Drawing.Size(0, 75);
			this.redSpace.MinSize = new System.Drawing.Size(10, 75);
			this.redSpace.Name = "redSpace";
			this.redSpace.Size = new System.Drawing.Size(150, 75);
			this.redSpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.redSpace.Text = " ";
			this.redSpace.TextSize = new System.Drawing.Size(0, 0);
			this.redSpace.TextVisible = true;
			// 
			// yellowSpace
			// 
			this.yellowSpace.AllowHotTrack = false;
			this.yellowSpace.AppearanceItemCaption.BackColor = System.Drawing.Color.White;
			this.yellowSpace.AppearanceItemCaption.BackColor2 = System.Drawing.Color.Yellow;
			this.yellowSpace.AppearanceItemCaption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.yellowSpace.AppearanceItemCaption.Options.UseBackColor = true;
			this.yellowSpace.CustomizationFormText = "emptySpaceItem2";
			this.yellowSpace.Location = new System.Drawing.Point(0, 75);
			this.yellowSpace.MaxSize = new System.Drawing.Size(0, 75);
			this.yellowSpace.MinSize = new System.Drawing.Size(10, 75);
			this.yellowSpace.Name = "yellowSpace";
			this.yellowSpace.Size = new System.Drawing.Size(150, 75);
			this.yellowSpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.yellowSpace.Text = " ";
			this.yellowSpace.TextSize = new System.Drawing.Size(0, 0);
			this.yellowSpace.TextVisible = true;
			// 
			// greenSpace
			// 
			this.greenSpace.AllowHotTrack = false;
			this.greenSpace.AppearanceItemCaption.BackColor = System.Drawing.Color.White;
			this.greenSpace.AppearanceItemCaption.BackColor2 = System.Drawing.Color.Green;
			this.greenSpace.AppearanceItemCaption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.greenSpace.AppearanceItemCaption.Options.UseBackColor = true;
			this.greenSpace.CustomizationFormText = "emptySpaceItem3";
			this.greenSpace.Location = new System.Drawing.Point(0, 150);
			this.greenSpace.MaxSize = new System.Drawing.Size(0, 75);
			this.greenSpace.MinSize = new System.Drawing.Size(10, 75);
			this.greenSpace.Name = "greenSpace";
			this.greenSpace.Size = new System.Drawing.Size(150, 75);
			this.greenSpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.greenSpace.Text = " ";
			this.greenSpace.TextSize = new System.Drawing.Size(0, 0);
			this.greenSpace.TextVisible = true;
			// 
			// blueSpace
			// 
			this.blueSpace.AllowHotTrack = false;
			this.blueSpace.AppearanceItemCaption.BackColor = System.Drawing.Color.White;
			this.blueSpace.AppearanceItemCaption.BackColor2 = System.Drawing.Color.Blue;
			this.blueSpace.AppearanceItemCaption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.blueSpace.AppearanceItemCaption.Options.UseBackColor = true;
			this.blueSpace.CustomizationFormText = "emptySpaceItem4";
			this.blueSpace.Location = new System.Drawing.Point(0, 225);
			this.blueSpace.MaxSize = new System.Drawing.Size(0, 75);
			this.blueSpace.MinSize = new System.Drawing.Size(10, 75);
			this.blueSpace.Name = "blueSpace";
			this.blueSpace.Size = new System.Drawing.Size(150, 75);
			this.blueSpace.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.blueSpace.Text = " ";
			this.blueSpace.TextSize = new System.Drawing.Size(0, 0);
			this.blueSpace.TextVisible = true;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 300);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(150, 148);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// _blinkTimer
			// 
			this._blinkTimer.Interval = 2000;
			this._blinkTimer.Tick += new System.EventHandler(this._blinkTimer_Tick);
			// 
			// LightBarControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximumSize = new System.Drawing.Size(180, 0);
			this.Name = "LightBarControl";
			this.Size = new System.Drawing.Size(180, 478);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.redSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.yellowSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.greenSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.blueSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.EmptySpaceItem redSpace;
		private DevExpress.XtraLayout.EmptySpaceItem yellowSpace;
		private DevExpress.XtraLayout.EmptySpaceItem greenSpace;
		private DevExpress.XtraLayout.EmptySpaceItem blueSpace;
		private System.Windows.Forms.Timer _blinkTimer;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
	}
}
