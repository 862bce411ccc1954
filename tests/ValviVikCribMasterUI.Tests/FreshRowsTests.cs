using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.BinControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// On a fresh database (no rows added for work order statuses, types, interval or
    /// relationship types), Create on Work Orders from Schedule writes the due schedule's work
    /// order, and the work order's page, the template's Schedules tab and the item's XREF Items
    /// tab open (the PM screens, which need the refused PM licence, built as the Dispatcher and
    /// PropertyPageHelper build them); a bin's Order Information tab shows its override
    /// supplier's name and its primary supplier.
    /// </summary>
    public class FreshRowsTests
    {
        [Fact]
        public void CreateFromScheduleWritesTheWorkOrderAndThePagesThatReadTheRowsOpen()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO WODef (WODefID, WODefDescription) VALUES ('T341', 'Weekly oiling')");
            int woDefNo = Convert.ToInt32(TestDatabase.Scalar("SELECT WODefNo FROM WODef WHERE WODefID = 'T341'"));
            TestDatabase.Execute("INSERT INTO WODefSchedule (WODefNo, WODefID, BaseDate, NextWODate, Interval, IntervalType) VALUES (@p0, 'T341', @p1, @p1, 7, 0)", woDefNo, DateTime.Today.AddDays(-7));
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I341', 'Drill'), ('I342', 'Long drill')");
            TestDatabase.Execute("INSERT INTO ItemRelationship (ItemRelationshipId, ItemNumber, RelatedItemNumber, RelatedQuantity, Precedence, RelationshipTypeId) VALUES (341, 'I341', 'I342', 1, 1, 1)");
            Assert.True(WxSystem.LoadDataSource());
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);

            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            var dialogs = new System.Text.StringBuilder();
            try
            {
                using (IssueReturnTests.Answer(DialogResult.OK, dialogs))
                using (var form = new Form { Width = 800, Height = 900 })
                {
                    form.Show();
                    var fromSchedule = new WoFromSchedCntrl { Dock = DockStyle.Fill };
                    form.Controls.Add(fromSchedule);
                    Application.DoEvents();
                    IssueReturnTests.Descendants(fromSchedule).OfType<Button>().Single(b => b.Text == "Create Work Orders").PerformClick();
                    Assert.Equal(string.Empty, dialogs.ToString());
                    object woNo = TestDatabase.Scalar("SELECT WONo FROM WODefSchedule WHERE WODefNo = @p0", woDefNo);
                    Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM WO WHERE WONo = @p0 AND WODefNo = @p1 AND WOTypeNo = 1 AND WOStatusNo = 0", woNo, woDefNo));

                    Action<PropertyPageControl, object, string> open = (page, record, tab) =>
                    {
                        form.Controls.Clear();
                        page.Dock = DockStyle.Fill;
                        page.SetControlData(record);
                        form.Controls.Add(page);
                        Application.DoEvents();
                        page.SelectPageWithControl(page.Find(c => c.Text == tab));
                        form.Refresh();
                        Assert.Null(screenError);
                    };
                    open(PropertyPageHelper.CreateWorkOrderControl(), WORMapperBusinessBase<WO>.Get(Convert.ToInt32(woNo)), "General");
                    open(PropertyPageHelper.CreateWOTemplateControl(), WORMapperBusinessBase<WODef>.Get(woDefNo), "Schedules");
                    var schedule = WORMapperBusinessBase<WODef>.Get(woDefNo).WODefScheduleList.Single();
                    schedule.OverrideNextWODate = DateTime.Today;
                    schedule.OverrideNextWODate = null;
                    Assert.True(schedule.IsValid, schedule.BrokenRulesCollection.ToString()); // a Days schedule needs no next date
                    open(PropertyPageHelper.CreateInventryControl(), WORMapperBusinessBase<INVENTRY>.Get("I341"), "XREF Items");
                    Assert.Equal(string.Empty, dialogs.ToString());
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
        }

        [Fact]
        public void ABinsOrderInformationTabShowsItsSuppliers()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V343', 'Acme Tools')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I343', 'Reamer')");
            TestDatabase.Execute("INSERT INTO AltVendor (RecNumber, ItemNumber, VendorNumber) VALUES (343, 'I343', 'V343')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity, OvrAltVendorNo) VALUES ('34-B1', 34, 'B1', 'I343', 4, 343)");
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name) VALUES (34, 'Crib 34')");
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
                    Dispatcher.CommandTable["PropertyPage"].Invoke(null, WORMapperBusinessBase<STATION>.Get("34-B1"));
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                    var order = page.Find(typeof(BinOrderInfoControl));
                    page.SelectPageWithControl(order);
                    Application.DoEvents();
                    Assert.Null(screenError);
                    Assert.Equal(string.Empty, dialogs.ToString());
                    var editors = IssueReturnTests.Descendants(order).OfType<TextEdit>().ToDictionary(e => e.Name);
                    Assert.Equal("Acme Tools", editors["primaryVendorOverrideNameTextEdit"].EditValue);
                    Assert.Equal("V343", editors["primaryVendorNumberTextEdit"].EditValue);
                    Assert.Equal("V343", editors["ovrAltVendorNoLookUpEdit"].Text);
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
        }
    }
}
