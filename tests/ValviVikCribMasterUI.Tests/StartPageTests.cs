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
    public class StartPageTests
    {
        /// <summary>
        /// The start page shows its panels for the current crib and follows the crib the user makes current.
        /// </summary>
        [Fact]
        public void StartPageShowsTheCurrentCribsBinsAtZero()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('2601-A1', 2601, 'IT2601', 0), ('2601-A2', 2601, 'IT2601B', 3), ('2602-A1', 2602, 'IT2602', 0)");
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E261', 'Sam')");
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("E261"), true)); // the start page keeps its layout in the user's profile
            Dispatcher.Enabled = true;
            ContextHelper.CurrentCrib = 2601;
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["StartPage"].Invoke(null, null);
                    Application.DoEvents();
                    var bins = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<BinsAtZeroQty>().Single();
                    Assert.Equal(new[] { "2601-A1" }, bins.Rows.Rows.Cast<DataRow>().Select(r => (string)r["CribBin"]));

                    ContextHelper.CurrentCrib = 2602;
                    Assert.Equal(new[] { "2602-A1" }, bins.Rows.Rows.Cast<DataRow>().Select(r => (string)r["CribBin"]));
                }
            }
            finally
            {
                WxSystem.UserManager.LogOffAll(false);
            }
        }
    }
}
