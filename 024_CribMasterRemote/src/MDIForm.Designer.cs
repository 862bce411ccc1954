namespace CribMaster.Remote
{
    partial class MDIForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarStaticItem bsiStatusMsg;
        private DevExpress.XtraBars.BarStaticItem bsiBroadCastMessage;
        private DevExpress.XtraBars.BarStaticItem bsiUser;
        private DevExpress.XtraBars.BarStaticItem bsiSBCrib;
        private DevExpress.XtraBars.BarStaticItem bsiSite;
        private DevExpress.XtraBars.BarStaticItem bsiSBDatabase;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIForm));
            this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.bsiStatusMsg = new DevExpress.XtraBars.BarStaticItem();
            this.bsiBroadCastMessage = new DevExpress.XtraBars.BarStaticItem();
            this.bsiUser = new DevExpress.XtraBars.BarStaticItem();
            this.bsiSBCrib = new DevExpress.XtraBars.BarStaticItem();
            this.bsiSite = new DevExpress.XtraBars.BarStaticItem();
            this.bsiSBDatabase = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.MdiParent = this;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bsiStatusMsg,
            this.bsiBroadCastMessage,
            this.bsiUser,
            this.bsiSBCrib,
            this.bsiSite,
            this.bsiSBDatabase});
            this.barManager1.MaxItemId = 6;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiStatusMsg),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiBroadCastMessage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiUser),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiSBCrib),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiSite),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiSBDatabase)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // bsiStatusMsg
            // 
            this.bsiStatusMsg.Caption = "Ready";
            this.bsiStatusMsg.Id = 0;
            this.bsiStatusMsg.Name = "bsiStatusMsg";
            this.bsiStatusMsg.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bsiBroadCastMessage
            // 
            this.bsiBroadCastMessage.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiBroadCastMessage.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.bsiBroadCastMessage.Caption = "(Broadcast message)";
            this.bsiBroadCastMessage.Id = 1;
            this.bsiBroadCastMessage.Name = "bsiBroadCastMessage";
            this.bsiBroadCastMessage.TextAlignment = System.Drawing.StringAlignment.Near;
            this.bsiBroadCastMessage.Width = 300;
            // 
            // bsiUser
            // 
            this.bsiUser.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiUser.Id = 2;
            this.bsiUser.Name = "bsiUser";
            this.bsiUser.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bsiSBCrib
            // 
            this.bsiSBCrib.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiSBCrib.Caption = "(Crib)";
            this.bsiSBCrib.Id = 3;
            this.bsiSBCrib.Name = "bsiSBCrib";
            this.bsiSBCrib.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bsiSite
            // 
            this.bsiSite.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiSite.Id = 4;
            this.bsiSite.Name = "bsiSite";
            this.bsiSite.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bsiSBDatabase
            // 
            this.bsiSBDatabase.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiSBDatabase.Id = 5;
            this.bsiSBDatabase.Name = "bsiSBDatabase";
            this.bsiSBDatabase.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // MDIForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(848, 582);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "MDIForm";
            this.Text = "CribMaster Remote";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
