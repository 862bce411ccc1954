using System;
using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Commands that ran only "NotImplemented", and the supplier delete's link check.</summary>
    public class CommandsTests
    {
        /// <summary>
        /// Unassign Single Employee RFID Tag offers the employee's tag; Unassign, answered
        /// Yes, lets the tag go of the employee (the tag stays defined).
        /// </summary>
        [Fact]
        public void UnassignSingleRFIDTag_LetsTheEmployeesTagGo()
        {
            const string tag = "E20000000000000000002701";
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I27EMP', 'Al')");
            TestDatabase.Execute("INSERT INTO RFID (RFID, EmployeeID, LotNo, Status) VALUES (@p0, 'I27EMP', 0, 0)", tag);
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));

            var asked = new System.Collections.Generic.List<string>();
            Form page = null;
            InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["UnassignSingleRFIDTag"].Invoke(null, EMPLOYEE.Get("I27EMP")), form =>
            {
                if (form is UnassignRFIDTagsCommand.UnassignRFIDTagForm)
                {
                    page = form;
                    asked.Add(form.Text + ": " + InventoryMaintenanceTests.Find<ComboBox>(form).Text);
                    var unassign = InventoryMaintenanceTests.Find<DevExpress.XtraEditors.SimpleButton>(form, b => b.Text == "Unassign");
                    form.BeginInvoke((Action)unassign.PerformClick); // clicked from the page's own loop, so its prompt gets answered
                    return true;
                }
                asked.Add("confirm");
                form.DialogResult = DialogResult.Yes;
                page.BeginInvoke((Action)(() => page.DialogResult = DialogResult.Cancel)); // then the page is closed
                return true;
            });

            Assert.Equal(new[] { "Unassign RFID Tags: " + tag, "confirm" }, asked);
            Assert.Equal(string.Empty, TestDatabase.Scalar("SELECT COALESCE(EmployeeID, '') FROM RFID WHERE RFID = @p0", tag));
        }

        /// <summary>
        /// A supplier that an item still names cannot be deleted (Delete is off on its
        /// confirmation page); one that nothing names can.
        /// </summary>
        [Fact]
        public void ASupplierThatAnItemNamesIsNotDeleted()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V271', 'Named'), ('V272', 'Free')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, VendorNumber) VALUES ('I27-DRILL', 'Drill', 'V271')");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));

            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.Cancel))
            {
                UIController.Attach(main, tabs);
                main.Show();
                foreach (string vendor in new[] { "V271", "V272" })
                {
                    Dispatcher.CommandTable["DeleteObjectRecord"].Invoke(null, VENDOR.Get(vendor));
                    var confirm = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<DeleteRecordConfirmation>().Single();
                    var delete = IssueReturnTests.Descendants(confirm).OfType<Button>().Single(b => b.Text == "Delete");
                    Assert.Equal(vendor == "V272", delete.Enabled);
                    IssueReturnTests.Descendants(confirm).OfType<Button>().Single(b => b.Text == (delete.Enabled ? "Delete" : "Cancel")).PerformClick();
                }
            }
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM VENDOR WHERE VendorNumber = 'V271'"));
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM VENDOR WHERE VendorNumber = 'V272'"));
        }
    }
}
