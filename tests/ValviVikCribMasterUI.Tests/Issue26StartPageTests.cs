using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.StartPageItems;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class Issue26StartPageTests
    {
        /// <summary>
        /// The start page shows its panels for the current crib and follows the crib the user makes current.
        /// </summary>
        [Fact]
        public void StartPageShowsTheCurrentCribsBinsAtZero()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('261-A1', 261, 'IT261', 0), ('261-A2', 261, 'IT261B', 3), ('262-A1', 262, 'IT262', 0)");
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E261', 'Sam')");
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("E261"), true)); // the start page keeps its layout in the user's profile
            Dispatcher.Enabled = true;
            ContextHelper.CurrentCrib = 261;
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["StartPage"].Invoke(null, null);
                    Application.DoEvents();
                    var bins = J054IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<BinsAtZeroQty>().Single();
                    Assert.Equal(new[] { "261-A1" }, bins.Rows.Rows.Cast<DataRow>().Select(r => (string)r["CribBin"]));

                    ContextHelper.CurrentCrib = 262;
                    Assert.Equal(new[] { "262-A1" }, bins.Rows.Rows.Cast<DataRow>().Select(r => (string)r["CribBin"]));
                }
            }
            finally
            {
                WxSystem.UserManager.LogOffAll(false);
            }
        }
    }
}
