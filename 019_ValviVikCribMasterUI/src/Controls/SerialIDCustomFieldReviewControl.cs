using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Shows the instructions and the custom fields of one serial ID for review.
    /// </summary>
    public class SerialIDCustomFieldReviewControl : DelayedBindingControl
    {
        private readonly Label instructionsLabel = new Label { Dock = DockStyle.Top, AutoSize = true };

        public SerialIDCustomFieldReviewControl()
        {
            Controls.Add(instructionsLabel);
        }

        public string Instructions
        {
            get { return instructionsLabel.Text; }
            set { instructionsLabel.Text = value; }
        }

        public ItemSerial ItemSerialObject { get; set; }
    }
}
