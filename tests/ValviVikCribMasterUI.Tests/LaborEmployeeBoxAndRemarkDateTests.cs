using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTabbedMdi;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Screens as a user sees them.</summary>
    public class LaborEmployeeBoxAndRemarkDateTests
    {
        /// <summary>
        /// A WO labor page's Employee box fills its place up to the employee's name (Mono kept it at its designed
        /// maximum, 106 px, so its minimum 140), and a request line with no remark shows its remark Date empty (not 01/01/0001).
        /// </summary>
        [Fact]
        public void LaborEmployeeBoxFillsItsPlaceAndAnEmptyRemarkDateIsBlank()
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E52', 'Eve')");
            TestDatabase.Execute("INSERT INTO WO (WOID, WODescription, WOStatusNo) VALUES ('W52', 'Pump', 0)");
            TestDatabase.Execute("INSERT INTO WOLabor (WONo, WOLaborDate, WOLaborEmployeeID) SELECT MAX(WONo), '2026-03-04 09:00:00', 'E52' FROM WO");
            TestDatabase.Execute("INSERT INTO Request (ReqCreatedByID) VALUES ('*')");
            TestDatabase.Execute("INSERT INTO RequestDetail (ReqNo, ReqDetItemNumber, ReqDetQuantity, ReqDetAltVendorNo, ReqDetStatusNo) SELECT MAX(ReqNo), 'I52', 2, 0, 0 FROM Request");
            using (var main = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size(1200, 850) })
            using (var tabs = new XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.OK))
            {
                UIController.Attach(main, tabs);
                main.Show();
                Func<Type, string, Control> open = (type, keySql) =>
                {
                    Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(type, Convert.ToInt32(TestDatabase.Scalar(keySql))));
                    Application.DoEvents();
                    return tabs.SelectedPage.MdiChild;
                };
                var labor = IssueReturnTests.Descendants(open(typeof(WOLabor), "SELECT MAX(WOLaborNo) FROM WOLabor")).ToList();
                var employee = labor.OfType<PopupGridEdit>().Single(c => c.Name == "wOLaborEmployeeIDPopupGridEdit");
                var name = labor.OfType<TextEdit>().Single(c => c.Name == "employeeNameTextEdit");
                Assert.True(name.Left - employee.Right < 10, employee.Bounds + " beside " + name.Bounds);
                var line = open(typeof(RequestDetail), "SELECT MAX(ReqDetNo) FROM RequestDetail");
                Assert.Equal(string.Empty, IssueReturnTests.Descendants(line).OfType<DateEdit>().Single(c => c.Name == "reqRemDateDateEdit").Text);
            }
        }
    }
}
