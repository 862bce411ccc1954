using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.BinControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// On a database made from the schema, a bin's page (opened by the PropertyPage
    /// command) shows the bin on its information and order tabs, and a bin type chosen from the
    /// list is saved.
    /// </summary>
    public class BinPageTests
    {
        [Fact]
        public void TheBinPageShowsBothTabsAndSavesTheChosenBinType()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I29B', 'Reamer')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity, Quantity) VALUES ('29-B1', 29, 'B1', 'I29B', 4, 4)");
            Assert.True(WxSystem.LoadDataSource());
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;

            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            var dialogs = new System.Text.StringBuilder();
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                using (IssueReturnTests.Answer(DialogResult.OK, dialogs))
                {
                    UIController.Attach(main, tabs);
                    main.Show();

                    Dispatcher.CommandTable["PropertyPage"].Invoke(null, WORMapperBusinessBase<STATION>.Get("29-B1"));
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                    Application.DoEvents();
                    Assert.Equal(string.Empty, dialogs.ToString());

                    var binType = IssueReturnTests.Descendants(page.Find(typeof(BinInfoControl))).OfType<LookUpEdit>().Single(e => e.Name == "binTypeLookUpEdit");
                    var chosen = BinTypeList.GetList().Single(t => t.Key == (int)STATION.BinTypes.Primary);
                    binType.EditValue = (byte)chosen.Key;
                    binType.DataBindings[0].WriteValue();

                    page.SelectPageWithControl(page.Find(typeof(BinOrderInfoControl)));
                    Application.DoEvents();
                    Assert.Null(screenError);
                    Assert.Equal(string.Empty, dialogs.ToString());
                    Assert.Equal(4, IssueReturnTests.Descendants(page.Find(typeof(BinOrderInfoControl))).OfType<TextEdit>().Single(e => e.Name == "quantityTextEdit").EditValue);

                    Assert.True(page.SaveCurrentObjectWithErrorDisplay(false), dialogs.ToString());
                    Assert.Equal((long)chosen.Key, TestDatabase.Scalar("SELECT BinType FROM STATION WHERE CribBin = '29-B1'"));
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Null(screenError);
        }
    }
}
