using System;
using System.Reflection;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CPPNativeProxy;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class RFIDTagTests
    {
        /// <summary>
        /// The scanner's keyboard hook is user32-only, so a scan is raised here as the barcode
        /// parser raises it: through the handlers that the open capture page registered.
        /// </summary>
        internal static void Scan(string code)
        {
            var handlers = (Delegate)typeof(BarCodeParsingManager).GetField("pBarCodeEvt", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            handlers.DynamicInvoke(null, new BarCodeEventArgs(code, code));
        }

        /// <summary>
        /// Assign RFID Tags on an employee who holds a badge tag: the Dispatcher's licence check
        /// refuses it; behind it the capture page takes the scanned tag, the user agrees to drop
        /// the old badge, and the new tag is saved to the employee in stock.
        /// </summary>
        [Fact]
        public void AssignRFIDTags_ReTagsAnEmployeeBadge()
        {
            const string oldTag = "E20000000000000000000621", newTag = "E20000000000000000000622";
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('J62EMP', 'Jo')");
            TestDatabase.Execute("INSERT INTO RFID (RFID, EmployeeID, LotNo, Status) VALUES (@p0, 'J62EMP', 0, 0)", oldTag);
            EMPLOYEE employee = EMPLOYEE.Get("J62EMP");

            Application.DoEvents(); // no window message left from an earlier test ends the dialogs below
            bool licenceAsked = false;
            InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.ExecuteCommand("AssignRFIDTags", null, employee), form =>
            {
                licenceAsked |= form is LicenseNotificationForm;
                form.DialogResult = DialogResult.Cancel;
                return form is LicenseNotificationForm;
            });
            Assert.True(licenceAsked);

            var asked = new System.Collections.Generic.List<string>();
            InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["AssignRFIDTags"].Invoke(null, employee), form =>
            {
                if (form is RFIDTagCaptureForm)
                {
                    if (asked.Count > 0)
                        return false; // the page stayed open
                    asked.Add("capture");
                    Scan("/" + newTag);
                    var assign = (Button)PurchasingTests.Field(((RFIDTagCaptureForm)form).RFIDTagCaptureControl, "assignTagsButton");
                    form.BeginInvoke((Action)assign.PerformClick); // clicked from the page's own loop, so its prompts get answered
                    return true;
                }
                asked.Add(form.Text);
                form.DialogResult = DialogResult.Yes; // discard the old badge
                return true;
            });

            Assert.Equal(new[] { "capture", "RFID Tag Warning" }, asked);
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM RFID WHERE RFID = @p0 AND EmployeeID = 'J62EMP'", oldTag));
            Assert.Equal("J62EMP", TestDatabase.Scalar("SELECT EmployeeID FROM RFID WHERE RFID = @p0", newTag));
        }
    }
}
