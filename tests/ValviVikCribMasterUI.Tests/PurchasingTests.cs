using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// Purchasing: the Items To Order screen (AuthorizePurchasing, as the "AuthorizePurchasing"
    /// command opens it on a tab page) puts a pending order on a new PO; the print that follows goes
    /// through the Dispatcher, which saves the page and meets its licence check, which refuses.
    /// </summary>
    public class PurchasingTests
    {
        [Fact]
        public void AuthorizePurchasing_PurchaseMakesPOAndLicenceRefusesPrint()
        {
            SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (55, 'J055', 'S55')");
            ContextHelper.CurrentCrib = 55;
            TestDatabase.Execute("INSERT OR REPLACE INTO VENDOR (VendorNumber, VendorName) VALUES ('V55', 'Supplier 55')");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Cost, NeedQuantity, Quantity, Crib, PendingOrderType) VALUES ('V55', 'I55', '55-A', 2.5, 7, 7, 55, 0)");
            int pendingId = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(Id) FROM PendingOrder"));
            int posBefore = Convert.ToInt32(TestDatabase.Scalar("SELECT COUNT(*) FROM PO"));

            using (var dialogs = new DialogCloser())
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                // opened as the command opens it, on a tab page, which the print command saves first
                ValviVik.CribMaster.UI.Mdi.UIController.Attach(main, tabs);
                main.Show();
                ValviVik.CribMaster.UI.Commands.Dispatcher.CommandTable["AuthorizePurchasing"].Invoke(null, null);
                var control = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<AuthorizePurchasing>().Single();
                var orders = ((BindingSource)Field(control, "ordersBindingSource")).List.Cast<EachOrderData>().ToList();
                var order = Assert.Single(orders, o => o.Id == pendingId);
                order.OrderQuantity = 7; // the quantity typed in the grid

                ((DevExpress.XtraBars.BarItem)Field(control, "purchaseBarButton")).PerformClick();

                // The print of the new POs went to the Dispatcher, which saved the page, and its licence check refused it.
                Assert.True(dialogs.Seen.All(t => t == typeof(ValviVik.CribMaster.UI.Forms.LicenseNotificationForm).Name), string.Join(" / ", dialogs.Texts));
                Assert.Contains(dialogs.Seen, t => t == typeof(ValviVik.CribMaster.UI.Forms.LicenseNotificationForm).Name);
            }

            Assert.Equal(posBefore + 1, Convert.ToInt32(TestDatabase.Scalar("SELECT COUNT(*) FROM PO")));
            object poNumber = TestDatabase.Scalar("SELECT MAX(PONumber) FROM PO WHERE Vendor = 'V55'");
            Assert.Equal(7L, TestDatabase.Scalar("SELECT Quantity FROM PODETAIL WHERE PONumber = @p0 AND Item = 'I55'", poNumber));
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM PendingOrder WHERE Id = @p0", pendingId));
        }

        /// <summary>Opens the data source and installs the security manager as the program does at start; signs in the superuser.</summary>
        internal static void SignIn()
        {
            TestDatabase.EnsureCreated();
            using (new DialogCloser())
                Assert.True(ValviVik.CribMaster.UI.WxSystem.LoadDataSource(null));
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global; // as the main window does
            Csla.ApplicationContext.User = new GenericPrincipal(new GenericIdentity("*"), new string[0]);
        }

        internal static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Answers the modal dialogs a job opens as a person would: notes each one's type and text
        /// and cancels it. Its timer runs inside the dialogs' own loops.
        /// </summary>
        internal sealed class DialogCloser : IDisposable
        {
            private readonly Timer _timer = new Timer { Interval = 50 };
            public readonly List<string> Seen = new List<string>();
            public readonly List<string> Texts = new List<string>();

            public DialogCloser()
            {
                // what earlier steps left queued is handled first: under Mono it could end the next dialog's modal loop before it is answered
                Application.DoEvents();
                _timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                    {
                        Seen.Add(f.GetType().Name);
                        Texts.Add(f.Text + ": " + string.Join(" ", AllTexts(f)) + string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(f))));
                        f.DialogResult = DialogResult.Cancel;
                        f.Close();
                    }
                };
                _timer.Start();
            }

            private static IEnumerable<string> AllTexts(Control c)
            {
                foreach (Control child in c.Controls)
                {
                    if (!string.IsNullOrEmpty(child.Text))
                        yield return child.Text;
                    foreach (string t in AllTexts(child))
                        yield return t;
                }
            }

            public void Dispose()
            {
                _timer.Dispose();
            }
        }
    }
}
