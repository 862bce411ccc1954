/*
 * Lets the user pick one zone from Zone.All in a list box and hands it back through selectedZone.
 * The list is filled when the form loads. The OK button and a double click on the list run the
 * same handler, which keeps the form open until a zone is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ViewTechnologies;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Lists the zones the View Technologies system knows; OK (or a double click) answers
    /// DialogResult.OK with the zone chosen in selectedZone.
    /// </summary>
    public class ViewTechnologyZonesForm : XtraForm
    {
        /// <summary>
        /// DisplayMember makes each zone show its name member instead of its ToString text.
        /// </summary>
        private readonly ListBox zoneListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = "name" };
        private readonly Button okButton = new Button { Text = "OK" };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        /// <summary>The zone chosen; null while none is.</summary>
        public Zone selectedZone;

        public ViewTechnologyZonesForm()
        {
            ClientSize = new Size(320, 300);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            Controls.Add(zoneListBox);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            okButton.Click += okButton_Click;
            zoneListBox.DoubleClick += okButton_Click;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Filled in OnLoad rather than in the constructor, so Zone.All is read when the form
            // is shown.
            zoneListBox.DataSource = Zone.All.ToArray();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            selectedZone = zoneListBox.SelectedItem as Zone;
            // With no selection, OK or a double click only shows the message; the form stays open
            // and DialogResult is not set to OK.
            if (selectedZone == null)
            {
                XtraMessageBox.Show("Select a zone.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
