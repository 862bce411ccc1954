namespace CMGateApp
{
    partial class CMGateMainForm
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
            this.MGateObjects = new DevExpress.XtraGrid.GridControl();
            this.layoutView1 = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.mainStatus = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.MGateObjects)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // MGateObjects
            // 
            this.MGateObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MGateObjects.Location = new System.Drawing.Point(0, 0);
            this.MGateObjects.MainView = this.layoutView1;
            this.MGateObjects.Name = "MGateObjects";
            this.MGateObjects.Size = new System.Drawing.Size(584, 339);
            this.MGateObjects.TabIndex = 0;
            // 
            // layoutView1
            // 
            this.layoutView1.GridControl = this.MGateObjects;
            this.layoutView1.Name = "layoutView1";
            this.layoutView1.CellMerge += new DevExpress.XtraGrid.Views.Layout.Events.LayoutViewCellMergeEventHandler(this.layoutView1_CellMerge);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mainStatus });
            this.statusStrip.Location = new System.Drawing.Point(0, 339);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(584, 22);
            this.statusStrip.TabIndex = 1;
            // 
            // mainStatus
            // 
            this.mainStatus.Name = "mainStatus";
            this.mainStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // CMGateMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.MGateObjects);
            this.Controls.Add(this.statusStrip);
            this.Name = "CMGateMainForm";
            this.Text = "CribMaster MGate";
            this.Load += new System.EventHandler(this.CMGateMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MGateObjects)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraGrid.GridControl MGateObjects;
        private DevExpress.XtraGrid.Views.Layout.LayoutView layoutView1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel mainStatus;
    }
}
