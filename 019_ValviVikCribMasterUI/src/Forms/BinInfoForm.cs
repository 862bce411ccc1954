/*
 * Edits one bin in a dialog. The caller sets Station, OnLoad binds it to the bin information
 * control, and OK pushes the edits back, checks the bin's rules and saves it. The form stays open
 * while the rules fail, so Cancel is then the only way out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.PropertyPage.BinControls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Shows a bin (Station) on the bin information page; OK saves a new or changed bin when its
    /// rules allow, and Station is then the saved bin.
    /// </summary>
    public class BinInfoForm : XtraForm
    {
        private readonly BinInfoControl binInfoControl = new BinInfoControl { Dock = DockStyle.Fill };
        private readonly BindingSource stationBindingSource = new BindingSource();
        private readonly Button okButton = new Button { Text = "OK" };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public BinInfoForm()
        {
            Text = "Bin Information";
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            // The fill control is added before the bottom-docked button strip, so the strip keeps
            // its height and the control takes the rest.
            Controls.Add(binInfoControl);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            okButton.Click += okButton_Click;
        }

        public STATION Station { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Station must be set before the form loads, because the binding is made once, here.
            stationBindingSource.DataSource = Station;
            binInfoControl.SetBindingSource(stationBindingSource);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // EndEdit commits a value still being edited into Station before the rules are
            // checked.
            stationBindingSource.EndEdit();
            if (!ExceptionHelper.ShowWarningsOrErrors(Station))
                return;
            // Save returns the saved bin, which replaces Station so the caller reads that bin. An
            // existing, unchanged bin closes with OK without a save.
            if (Station.IsNew || Station.IsDirty)
                Station = Station.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
