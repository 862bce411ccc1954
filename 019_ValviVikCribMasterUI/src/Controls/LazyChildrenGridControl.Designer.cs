namespace ValviVik.CribMaster.UI.Controls {
	partial class LazyChildrenGridControl {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.gridBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridControl = new WxGrid();
			this.wxGridView1 = new WxGridView();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.gridBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.DataSource = this.gridBindingSource;
			this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
			this.gridControl.Location = new System.Drawing.Point(0, 0);
			this.gridControl.MainView = this.wxGridView1;
			this.gridControl.Margin = new System.Windows.Forms.Padding(4);
			this.gridControl.MasterDetailMode = false;
			this.gridControl.MenuManager = this.barManager1;
			this.gridControl.Name = "gridControl";
			this.gridControl.Size = new System.Drawing.Size(735, 642);
			this.gridControl.TabIndex = 1;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.wxGridView1});
			this.gridControl.ViewName = null;
			// 
			// wxGridView1
			// 
			this.wxGridView1.BestFitMaxRowCount = 50;
			this.wxGridView1.ColumnProfileKey = null;
			this.wxGridView1.GridControl = this.gridControl;
			this.wxGridView1.Name = "wxGridView1";
			this.wxGridView1.OptionsDetail.EnableMasterViewMode = false;
			this.wxGridView1.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
			this.wxGridView1.OptionsView.ColumnAutoWidth = false;
			this.wxGridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.wxGridView1.TableName = null;
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.MaxItemId = 0;
			// 
			// LazyChildrenGridControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.Name = "LazyChildrenGridControl";
			this.Size = new System.Drawing.Size(735, 642);
			((System.ComponentModel.ISupportInitialize)(this.gridBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wxGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.BindingSource gridBindingSource;
		private WxGrid gridControl;
		private WxGridView wxGridView1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
	}
}
