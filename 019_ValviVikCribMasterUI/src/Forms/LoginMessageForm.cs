/*
 * Shows a post-login dialog with a warning-style icon, a last-login event caption, its formatted
 * time and an optional read-only message. The constructors chain from fewest to most arguments,
 * and each later one overwrites what the earlier one set. OnLoad runs after construction and
 * checks the message box: if it is empty, it hides that row and shrinks the window to fit.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using System.ComponentModel;


namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>	
    /// The login message form allows to show the string to the user on successfully logged on. The string is provided from the constructor only.
    /// </summary>		
    public class LoginMessageForm : DevExpress.XtraEditors.XtraForm
    {
        public LoginMessageForm(string lastLoginEvent, DateTime eventDateTime)
        {
            InitializeComponent();
            string lastEventText = lastLoginEvent;
            // Keeps only the text before the first two-character sequence backslash-n. The input
            // must contain that sequence; otherwise IndexOf returns -1 and Substring throws.
            lastEventText = lastEventText.Substring(0, lastEventText.IndexOf("\\n"));
            loginEventLabel.Text = lastEventText;
            // Renders as abbreviated day name, month/day/year without leading zeros, the literal
            // "at", then 12-hour time with AM/PM.
            eventDateTimeLabel.Text = eventDateTime.ToString("ddd, M/d/yyyy 'at' h:mm:ss tt");
            // Starting empty means OnLoad hides the message row unless a longer constructor sets
            // text.
            loginMessageEdit.Text = null;
            // Default icon, which the four-argument constructor replaces.
            pictureEdit1.Image = Bitmap.FromHicon(SystemIcons.Exclamation.Handle);
        }

        public LoginMessageForm(string lastLoginEvent, DateTime eventDateTime, string message) : this(lastLoginEvent, eventDateTime)
        {
            loginMessageEdit.Text = message;
        }

        public LoginMessageForm(string lastLoginEvent, DateTime eventDateTime, string message, Icon icon) : this(lastLoginEvent, eventDateTime, message)
        {
            pictureEdit1.Image = Bitmap.FromHicon(icon.Handle);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Both null and empty text count as no message.
            if (string.IsNullOrEmpty(loginMessageEdit.Text))
            {
                layoutControl1.SuspendLayout();
                layoutControl1.HideItem(layoutControlItem4);
                layoutControl1.ResumeLayout(true);

                // Fits the client area to the remaining layout plus 50 pixels of width and 5 of
                // height, and the fixed border keeps that size.
                ClientSize = Size.Add(layoutControl1.PreferredSize, new Size(50, 5));
                FormBorderStyle = FormBorderStyle.FixedSingle;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Form designer support.
        /// Do not change the method contents inside the source code editor.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            loginEventLabel = new DevExpress.XtraEditors.LabelControl();
            eventDateTimeLabel = new DevExpress.XtraEditors.LabelControl();
            okButton = new DevExpress.XtraEditors.SimpleButton();
            loginMessageEdit = new DevExpress.XtraEditors.MemoEdit();
            pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(loginMessageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
            SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.AllowCustomizationMenu = false;
            layoutControl1.AutoScroll = false;
            layoutControl1.Controls.Add(loginEventLabel);
            layoutControl1.Controls.Add(eventDateTimeLabel);
            layoutControl1.Controls.Add(okButton);
            layoutControl1.Controls.Add(loginMessageEdit);
            layoutControl1.Controls.Add(pictureEdit1);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(513, 373);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            // 
            // loginEventLabel
            // 
            loginEventLabel.Location = new System.Drawing.Point(63, 12);
            loginEventLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            loginEventLabel.Name = "loginEventLabel";
            loginEventLabel.Size = new System.Drawing.Size(92, 16);
            loginEventLabel.StyleController = layoutControl1;
            loginEventLabel.TabIndex = 12;
            loginEventLabel.Text = "Last Login Event";
            // 
            // eventDateTimeLabel
            // 
            eventDateTimeLabel.Location = new System.Drawing.Point(63, 32);
            eventDateTimeLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            eventDateTimeLabel.Name = "eventDateTimeLabel";
            eventDateTimeLabel.Size = new System.Drawing.Size(119, 16);
            eventDateTimeLabel.StyleController = layoutControl1;
            eventDateTimeLabel.TabIndex = 11;
            eventDateTimeLabel.Text = "Event Date and Time";
            // 
            // okButton
            // 
            okButton.AutoWidthInLayoutControl = true;
            okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            okButton.Location = new System.Drawing.Point(12, 334);
            okButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(27, 23);
            okButton.StyleController = layoutControl1;
            okButton.TabIndex = 0;
            okButton.Text = "OK";
            // 
            // loginMessageEdit
            // 
            loginMessageEdit.Location = new System.Drawing.Point(12, 65);
            loginMessageEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            loginMessageEdit.Name = "loginMessageEdit";
            loginMessageEdit.Properties.AcceptsReturn = false;
            loginMessageEdit.Properties.ReadOnly = true;
            loginMessageEdit.Size = new System.Drawing.Size(489, 265);
            loginMessageEdit.StyleController = layoutControl1;
            loginMessageEdit.TabIndex = 7;
            // 
            // pictureEdit1
            // 
            pictureEdit1.Location = new System.Drawing.Point(12, 12);
            pictureEdit1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            pictureEdit1.MaximumSize = new System.Drawing.Size(47, 49);
            pictureEdit1.MinimumSize = new System.Drawing.Size(47, 49);
            pictureEdit1.Name = "pictureEdit1";
            pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            pictureEdit1.Size = new System.Drawing.Size(47, 49);
            pictureEdit1.StyleController = layoutControl1;
            pictureEdit1.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem4, layoutControlItem5, emptySpaceItem1, layoutControlItem6, layoutControlItem3 });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Size = new System.Drawing.Size(513, 373);
            layoutControlGroup1.Text = "layoutControlGroup1";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = pictureEdit1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(51, 53);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = loginMessageEdit;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new System.Drawing.Point(0, 53);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Size = new System.Drawing.Size(493, 269);
            layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem4.Text = "layoutControlItem4";
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextToControlDistance = 0;
            layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            layoutControlItem5.Control = okButton;
            layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            layoutControlItem5.Location = new System.Drawing.Point(0, 322);
            layoutControlItem5.Name = "layoutControlItem5";
            layoutControlItem5.Size = new System.Drawing.Size(31, 31);
            layoutControlItem5.Text = "layoutControlItem5";
            layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem5.TextToControlDistance = 0;
            layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(31, 322);
            emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 31);
            emptySpaceItem1.MinSize = new System.Drawing.Size(10, 31);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(462, 31);
            emptySpaceItem1.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
            emptySpaceItem1.Text = "emptySpaceItem1";
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem6
            // 
            layoutControlItem6.Control = eventDateTimeLabel;
            layoutControlItem6.CustomizationFormText = "layoutControlItemEnablePM";
            layoutControlItem6.Location = new System.Drawing.Point(51, 20);
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.Size = new System.Drawing.Size(442, 33);
            layoutControlItem6.Text = "layoutControlItemEnablePM";
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextToControlDistance = 0;
            layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = loginEventLabel;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.Location = new System.Drawing.Point(51, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(442, 20);
            layoutControlItem3.Text = "layoutControlItem3";
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextToControlDistance = 0;
            layoutControlItem3.TextVisible = false;
            // 
            // LoginMessageForm
            // 
            AcceptButton = okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            CancelButton = okButton;
            ClientSize = new System.Drawing.Size(513, 373);
            Controls.Add(layoutControl1);
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "LoginMessageForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "CribMaster Login Status";
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(loginMessageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private LayoutControl layoutControl1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.MemoEdit loginMessageEdit;
        /// <summary>
        /// Hosts the message memo; it is the row hidden when there is no message.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl eventDateTimeLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.LabelControl loginEventLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    }
}
