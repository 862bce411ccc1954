using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Unassigns the RFID tag of the record a menu names (a bin, an employee or a serial ID): the
    /// record's tags are offered and the one chosen is let go of the record.
    /// </summary>
    public class UnassignSingleRFIDTagCommand : UICommand
    {
        public UnassignSingleRFIDTagCommand()
            : base("UnassignSingleRFIDTag", OnInvoke)
        {
            Description = "Unassign Single RFID Tag";
            Permissions = "Database Utilities:RFID Definitions";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            IList<RFID> tags;
            string record;
            if (e.Target is STATION)
            {
                record = ((STATION)e.Target).CribBin;
                tags = RFID.GetList("CRIBBIN = {0}", "RFID", record);
            }
            else if (e.Target is EMPLOYEE)
            {
                record = ((EMPLOYEE)e.Target).Id;
                tags = RFID.GetList("EMPLOYEEID = {0}", "RFID", record);
            }
            else if (e.Target is ItemSerial)
            {
                record = ((ItemSerial)e.Target).SerialID;
                tags = RFID.GetList("SERIALID = {0}", "RFID", record);
            }
            else
            {
                return;
            }

            if (tags.Count == 0)
            {
                WxMessageBox.Show("No RFID tag is assigned to {0}.", MessageBoxButtons.OK, MessageBoxIcon.Information, record);
                return;
            }
            using (var f = new UnassignRFIDTagsCommand.UnassignRFIDTagForm(tags))
                f.ShowDialog();
        }
    }
}
