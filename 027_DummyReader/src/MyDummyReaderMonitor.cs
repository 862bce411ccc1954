/*
 * A small test window whose five buttons send clicks to the DummyReader passed to the constructor,
 * so a person can add or remove items, raise an error, stop harvesting or reseed the reader's
 * static random generator by hand. InitializeComponent runs before the reader is stored. The two
 * close handlers keep the window open when the user closes it.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;

namespace DummyReader
{
    /// <summary>  
    /// Test window enabling to drive the simulated reader by hand  
    /// </summary>  
    public class MyDummyReaderMonitor : XtraForm
    {
        /// <summary>  
        /// Reader code  
        /// </summary>  
        private DummyReader _reader;

        /// <summary>  
        /// Required designer variable.  
        /// </summary>  
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton errorButton;
        private DevExpress.XtraEditors.SimpleButton failButton;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;

        /// <summary>  
        /// Clean up any resources being used.  
        /// </summary>  
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>  
        protected override void Dispose(bool disposing)
        {
            // components stays null unless designer components were added, so the check avoids a
            // null dereference during disposal.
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
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.errorButton = new DevExpress.XtraEditors.SimpleButton();
            this.failButton = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(12, 12);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(181, 44);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Remove 10 items";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            this.simpleButton2.Location = new System.Drawing.Point(12, 62);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(181, 51);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.Text = "Add 10 items";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            this.errorButton.Location = new System.Drawing.Point(12, 119);
            this.errorButton.Name = "errorButton";
            this.errorButton.Size = new System.Drawing.Size(181, 56);
            this.errorButton.TabIndex = 2;
            this.errorButton.Text = "Introduce Error";
            this.errorButton.Click += new System.EventHandler(this.errorButton_Click);
            this.failButton.Location = new System.Drawing.Point(12, 181);
            this.failButton.Name = "failButton";
            this.failButton.Size = new System.Drawing.Size(181, 59);
            this.failButton.TabIndex = 3;
            this.failButton.Text = "Fail";
            this.failButton.Click += new System.EventHandler(this.failButton_Click);
            this.simpleButton3.Location = new System.Drawing.Point(12, 246);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(181, 65);
            this.simpleButton3.TabIndex = 4;
            this.simpleButton3.Text = "Reset Randomizer";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // MyDummyReaderMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(210, 337);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.failButton);
            this.Controls.Add(this.errorButton);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.simpleButton1);
            this.Name = "MyDummyReaderMonitor";
            this.Text = "MyDummyReaderMonitor";
            this.ResumeLayout(false);
        }

        /// <summary>  
        /// Constructor, initialises UI controls  
        /// </summary>  
        /// <param name="reader">Simulated reader driven by this window</param>  
        public MyDummyReaderMonitor(DummyReader reader)
        {
            InitializeComponent();
            _reader = reader;

        }

        /// <summary>
        /// The handlers keep no state of their own; each button action goes through the one reader
        /// stored by the constructor.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            _reader.RemoveItems(1);
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            _reader.AddItems(1);
        }

        private void errorButton_Click(object sender, EventArgs e)
        {
            _reader.ThrowAnError();
        }

        private void failButton_Click(object sender, EventArgs e)
        {
            _reader.StopHarvesting();
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            // Replaces the static generator, which every DummyReader shares, with one seeded at
            // zero, so later random draws repeat the same sequence after each reset.
            DummyReader.rand = new Random(0);
        }


        /// <summary>  
        /// Called when something is closing the monitor window; shows the window again  
        /// </summary>  
        /// <param name="e">Event args of the closing</param>  
        protected override void OnClosing(CancelEventArgs e)
        {
            Show();
        }

        /// <summary>
        /// Keeps the window open when the user closes it; an application exit still closes it
        /// </summary>
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only a close started by the user is cancelled; other reasons, such as application
            // exit, leave Cancel false so the form can close.
            e.Cancel = e.CloseReason == System.Windows.Forms.CloseReason.UserClosing;
            base.OnFormClosing(e);
        }
    }
}
