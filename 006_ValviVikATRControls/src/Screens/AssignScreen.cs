using System.Collections.Generic;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls.Wizards;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Assigns RFID tags to the kiosk's bins or to their items: choose a bin, press Assign Bin or
    /// Assign Item, let the readers see the new tags and approve them; Unassign frees the bin's
    /// tag.
    /// </summary>
    public class AssignScreen : XtraUserControl, IHaveState
    {
        private readonly BinChooserControl _bins = new BinChooserControl { Dock = DockStyle.Fill };

        public AssignScreen()
        {
            Name = "AssignScreen";
            UIController.Global.UseTimeout = false;
            Controls.Add(_bins);
            ScreenLists.AddButton(this, "Assign Bin", () => Assign(SelectedBin));
            ScreenLists.AddButton(this, "Assign Item", () => Assign(SelectedBin == null ? null : SelectedBin.InventoryItem));
            ScreenLists.AddButton(this, "Unassign", () => { if (SelectedBin != null) ATRLiteRFID.GlobalManager.Unassign(SelectedBin); });
        }

        private STATION SelectedBin
        {
            get
            {
                var bin = _bins.StationBindingSource.Current as STATION;
                return bin == null ? null : WORMapperBusinessBase<STATION>.Get(bin.CribBin);
            }
        }

        private void Assign(IAcceptRfidAssignment selected)
        {
            if (selected == null)
            {
                ATRLiteManager.Global.OnErrorMessage(CommonResources.ATRMessage.No_bin_selected);
                return;
            }
            List<RFIDTagAssignment> tags = ATRLiteRFID.Assign(selected, Approve);
            if (tags != null)
                UIController.Global.UserInteractionRequest(string.Format(CommonResources.ATRMessage._0_tags_assigned, tags.Count), Text, MessageBoxButtons.OK, true);
        }

        /// <summary>
        /// Unhooks itself first so the approval dialog is shown only once per assignment.
        /// </summary>
        private bool Approve()
        {
            ATRLiteRFID.GlobalManager.TagAssignmentApproval -= Approve;
            using (var form = new TagCaptureDialog())
                return form.ShowDialog(UIController.Global.MainForm) == DialogResult.OK;
        }

        public UIController.States MyState
        {
            get { return UIController.States.AssignTags; }
        }
    }
}
