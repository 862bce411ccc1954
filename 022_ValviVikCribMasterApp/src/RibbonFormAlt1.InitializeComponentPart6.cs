namespace ValviVik.CribMaster.App {
    public partial class RibbonFormAlt1 {
        /// <summary>
        /// The tail of the designer code: the report and help page groups, the status bar, the
        /// explorer dock panel, the tabbed MDI area and the form itself.
        /// </summary>
        private void InitializeComponentPart6() {
            this.rpgRpts.ItemLinks.Add(this.barButtonReportInventory);
            this.rpgRpts.ItemLinks.Add(this.bbiRequestReports);
            this.rpgRpts.ItemLinks.Add(this.bbiRptCommonNumber);
            this.rpgRpts.ItemLinks.Add(this.bbiRFIDRptLabel);
            this.rpgRpts.ItemLinks.Add(this.bbiScheduledReports, true);
            this.rpgRpts.Name = "rpgRpts";
            this.rpgRpts.ShowCaptionButton = false;
            this.rpgRpts.Text = "Reports";
            this.reportsPage2.Name = "reportsPage2";
            this.rpgUserDefRpts.Name = "rpgUserDefRpts";
            this.reportsGroup3.Name = "reportsGroup3";
            this.reportsGroup4.Name = "reportsGroup4";
            this.rpgProcReports.Name = "rpgProcReports";
            this.reportsGroup5.Name = "reportsGroup5";
            // 
            // rpHelp
            // 
            this.rpHelp.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.rpgHelp });
            this.rpHelp.Name = "rpHelp";
            this.rpHelp.Text = "Help";
            this.rpgHelp.ItemLinks.Add(this.bbiCMHelp);
            this.rpgHelp.ItemLinks.Add(this.bbiValviVikHome);
            this.rpgHelp.ItemLinks.Add(this.bbiLicensing, true);
            this.rpgHelp.ItemLinks.Add(this.bbiCheckForUpdates);
            this.rpgHelp.ItemLinks.Add(this.bbiAbout, true);
            this.rpgHelp.Name = "rpgHelp";
            this.rpgHelp.ShowCaptionButton = false;
            this.rpgHelp.Text = "Help";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.bsiStatusMsg);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiBroadCastMessage);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiUser, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiSite, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiSBCrib, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiSBDatabase, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiSBNumLock, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bsiSBCapsLock);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // CMDockMgr: the explorer on the left
            // 
            this.CMDockMgr.Controller = this.CMBarAndDockCntrl;
            this.CMDockMgr.Form = this;
            this.CMDockMgr.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { this.dockPanel1 });
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Text = "Explorer";
            this.dockPanel1.Size = new System.Drawing.Size(260, 600);
            this.dockPanel1_Container.Controls.Add(this.explorer1);
            this.dockPanel1_Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.explorer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorer1.Name = "explorer1";
            // 
            // CMTabbedMdiMgr
            // 
            this.CMTabbedMdiMgr.MdiParent = this;
            // 
            // RibbonFormAlt1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 738);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.IsMdiContainer = true;
            this.Name = "RibbonFormAlt1";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "CribMaster";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMainMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CMBarAndDockCntrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgColSm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMnuChgUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMnuBrdcstMsg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMnuUserDefTables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppmFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgColLg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CMDockMgr)).EndInit();
            this.hideContainerLeft.ResumeLayout(false);
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.dockPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CMTabbedMdiMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
