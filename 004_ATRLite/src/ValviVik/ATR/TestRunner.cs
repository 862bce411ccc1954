/*
 * A DevExpress form with a single Run Tests button; InitializeComponent builds the layout and
 * hooks the button's Click to RunTests.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace ValviVik.ATR
{
    public class TestRunner : XtraForm
    {
        private SimpleButton simpleButton1;
        private bool _items;
        private System.ComponentModel.IContainer components = null;
        private static int last = -1;

        public TestRunner()
        {
            InitializeComponent();
        }

        private void RunTests(object sender, EventArgs e)
        {
            var msgs = new List<string>
            {
                "101111071D00000000005582",
                "678273660000000000675044"
            };
        }

        /// <summary>
        /// Managed components are released only on explicit disposal, not from the finalizer; the
        /// base form then frees its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended while the button is added, so the form lays out once at
        /// ResumeLayout.
        /// </summary>
        private void InitializeComponent()
        {
            simpleButton1 = new SimpleButton();
            SuspendLayout();
            simpleButton1.Location = new System.Drawing.Point(74, 44);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(172, 92);
            simpleButton1.TabIndex = 0;
            simpleButton1.Text = "Run Tests";
            simpleButton1.Click += new EventHandler(RunTests);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(340, 190);
            Controls.Add(simpleButton1);
            Name = "TestRunner";
            Text = "TestRunner";
            ResumeLayout(false);
        }
    }
}
