using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Shows the instructions and the custom fields of one serial ID for review. OK saves the serial
    /// with the values as edited and closes with OK; Cancel closes with Cancel.
    /// </summary>
    public class SerialIDCustomFieldReviewControl : DelayedBindingControl, INotifyWhenDone
    {
        private readonly Label instructionsLabel = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly CustomFieldsPanel customFieldsPanel1 = new CustomFieldsPanel { Name = "customFieldsPanel1", Dock = DockStyle.Fill };
        private readonly SimpleButton okButton = new SimpleButton { Name = "okButton", Text = "OK" };
        private readonly SimpleButton cancelButton = new SimpleButton { Name = "cancelButton", Text = "Cancel" };
        private ItemSerial _itemSerial;

        public event EventHandler Done;

        public SerialIDCustomFieldReviewControl()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            okButton.Click += okButton_Click;
            cancelButton.Click += (s, e) => OnDone(DialogResult.Cancel);
            customFieldsPanel1.AutoSubscribeCurrentChanged = false;
            Controls.Add(customFieldsPanel1);
            Controls.Add(buttons);
            Controls.Add(instructionsLabel);
        }

        public string Instructions
        {
            get { return instructionsLabel.Text; }
            set { instructionsLabel.Text = value; }
        }

        public ItemSerial ItemSerialObject
        {
            get { return _itemSerial; }
            set
            {
                _itemSerial = value;
                customFieldsPanel1.DataSource = value;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Save shows the serial's broken rules; the dialog stays open when it does not save.
            if (_itemSerial != null && EditManager.Save(_itemSerial) != null)
                return;
            OnDone(DialogResult.OK);
        }

        private void OnDone(DialogResult result)
        {
            if (Done != null)
                Done(this, new NotifyArgs(result));
        }
    }
}
