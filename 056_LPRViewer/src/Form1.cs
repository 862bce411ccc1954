/*
 * Builds the main configuration window: a tab pane with two pages, logs in the current Windows
 * user, then fills each page with a docked control for reader or service settings.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using Csla.WORMapper;
using LPRManagement.LPRReaderGrid;
using LPRManagement;
using Csla;

namespace LPRViewer
{
    public class Form1 : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private TabPane tabPane1;
        private TabNavigationPage readerSettingsNavPage;
        private TabNavigationPage serviceSettingsNavPage;

        public Form1()
        {
            // Must run first, because it creates the navigation pages that the next lines add
            // controls to.
            InitializeComponent();

            AdminPrincipal.LoginCurrentWindowsUser();

            var readerListControl = new ReaderListControl() { Dock = DockStyle.Fill };
            readerSettingsNavPage.Controls.Add(readerListControl);

            var serviceSettingsControl = new ServiceSettingsControl() { Dock = DockStyle.Fill };
            serviceSettingsNavPage.Controls.Add(serviceSettingsControl);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opens on the Service Settings page; each BeginInit or SuspendLayout call is matched at
        /// the end so layout is applied once.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPane1 = new TabPane();
            this.readerSettingsNavPage = new TabNavigationPage();
            this.serviceSettingsNavPage = new TabNavigationPage();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
            this.tabPane1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPane1
            // 
            this.tabPane1.Controls.Add(this.readerSettingsNavPage);
            this.tabPane1.Controls.Add(this.serviceSettingsNavPage);
            this.tabPane1.Dock = DockStyle.Fill;
            this.tabPane1.Location = new System.Drawing.Point(0, 0);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.Pages.AddRange(new NavigationPageBase[] {
                this.readerSettingsNavPage,
                this.serviceSettingsNavPage});
            this.tabPane1.RegularSize = new System.Drawing.Size(974, 699);
            this.tabPane1.SelectedPage = this.serviceSettingsNavPage;
            this.tabPane1.Size = new System.Drawing.Size(974, 699);
            this.tabPane1.TabIndex = 0;
            this.tabPane1.Text = "tabPane1";
            // 
            // readerSettingsNavPage
            // 
            this.readerSettingsNavPage.Caption = "Reader Settings";
            this.readerSettingsNavPage.Name = "readerSettingsNavPage";
            this.readerSettingsNavPage.Size = new System.Drawing.Size(956, 648);
            // 
            // serviceSettingsNavPage
            // 
            this.serviceSettingsNavPage.Caption = "Service Settings";
            this.serviceSettingsNavPage.Name = "serviceSettingsNavPage";
            this.serviceSettingsNavPage.Size = new System.Drawing.Size(956, 648);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(974, 699);
            this.Controls.Add(this.tabPane1);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "Form1";
            this.Text = "Last Point Read Configuration Utility";
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
