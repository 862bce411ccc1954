/*
 * Opens the RFID tag capture dialog for an employee, serialized item, inventory item, station or
 * lot number, and the dialog edits that target through a binding source. OnEnable and OnInvoke
 * test the same five types.
 */
using System;
using Csla.WORMapper;
using ValviVik.CribMaster.UI.Forms;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    class AssignRFIDTagsCommand : UICommand
    {
        public AssignRFIDTagsCommand()
            : base("AssignRFIDTags", OnInvoke, OnEnable)
        {
            Permissions = "Database Utilities:RFID Definitions,Misc:RFID Assignments";
        }

        public static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = e.Target is EMPLOYEE
                     || e.Target is ItemSerial
                     || e.Target is INVENTRY
                     || e.Target is STATION
                     || e.Target is LotNumber;
        }

        public static void OnInvoke(object sender, InvokeEventArgs e)
        {
            Type t = e.Target.GetType();
            // These are exact type comparisons, unlike the `is` tests in OnEnable. A subclass of
            // one of these types therefore enables the command but returns here without showing a
            // dialog.
            if (!((t.Equals(typeof(EMPLOYEE))
                || t.Equals(typeof(ItemSerial))
                || t.Equals(typeof(INVENTRY))
                || t.Equals(typeof(STATION))
                || t.Equals(typeof(LotNumber)))
            ))
            {
                return;
            }

            RFIDTagCaptureForm form = new RFIDTagCaptureForm();
            form.StartPosition = FormStartPosition.CenterParent;
            // The target object itself becomes the data source, so the dialog's bindings read and
            // write that object.
            var bs = new BindingSource();
            bs.DataSource = e.Target;
            form.SetBindingSource(bs);
            using (form)
            {
                form.ShowDialog();
            }
        }
   }
}
