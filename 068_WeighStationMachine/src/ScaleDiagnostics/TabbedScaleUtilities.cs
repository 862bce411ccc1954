/*
 * Hosts two diagnostic panels in a two-tab DevExpress container: a ScaleUtilities control on the
 * "Utilities" tab and an OverloadDiagnostics control on the "Overload Diagnostics" tab, each
 * docked to fill its page. The constructor first builds the tabs through InitializeComponent and
 * then adds the panels. It also hooks the Disposed event, so that disposing this control notifies
 * OverloadDiagnostics and disposes both panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace WeighStationMachine.ScaleDiagnostics
{
    public class TabbedScaleUtilities : DevExpress.XtraEditors.XtraUserControl, ValviVik.ATR.Hardware.IMachineUserInterface
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;

        public TabbedScaleUtilities()
        {
            InitializeComponent();

            // The panels are added only after InitializeComponent, because xtraTabPage1 and
            // xtraTabPage2 stay null until it runs.
            ScaleUtilities su = new ScaleUtilities();
            su.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabPage1.Controls.Add(su);

            OverloadDiagnostics od = new OverloadDiagnostics();
            od.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabPage2.Controls.Add(od);

            // The static handler forwards the Disposed event to
            // OverloadDiagnostics.OverloadDiagnostics_Disposed, passing this control as sender.
            this.Disposed += TabbedScaleUtilities_Disposed;
            // The lambda captures the locals su and od, since no field keeps them, and disposes
            // both when this control raises Disposed.
            this.Disposed += (o, e) =>
                {
                    su.Dispose();
                    od.Dispose();
                };
        }

        private static void TabbedScaleUtilities_Disposed(object sender, EventArgs e)
        {
            OverloadDiagnostics.OverloadDiagnostics_Disposed(sender, e);
        }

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 24);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(604, 469);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(597, 486);
            this.xtraTabPage1.Text = "Utilities";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(597, 440);
            this.xtraTabPage2.Text = "Overload Diagnostics";
            // 
            // TabbedScaleUtilities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "TabbedScaleUtilities";
            this.Size = new System.Drawing.Size(604, 515);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
