using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTabbedMdi;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.ContextMenus;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.CribControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A class's cycle count settings are edited on Cycle Counting Configuration; the kit menus read as words.</summary>
    public class CycleCountSettingsTests
    {
        /// <summary>
        /// On Cycle Counting Configuration, Properties opens the page of a class's settings:
        /// an edit on its Cycle Counting tab is saved by the page; its Audit tab lists their audit. The Audit
        /// tab is added only when ContextHelper.IsEnterprise, which the licence decides, so the page is built
        /// here as PropertyPageHelper builds it behind that check.
        /// </summary>
        [Fact]
        public void AClassesSettingsAreEditedAndSavedOnCycleCountingConfiguration()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO CycleCountClass (CycleCountClassNo, CycleCountClassID, Description) VALUES (341, 'A34', 'Fast movers')");
            TestDatabase.Execute("INSERT INTO CycleCountSettings (CycleCountSettingsNo, CycleCountClassNo, Crib, CycleDuration, CycleEndDay, SubCycleType, ExpectedAccuracy, AutoScheduleOption, CycleEndDate) " +
                "VALUES (341, 341, 0, 12, 1, 4, 100, 1, @p0)", DateTime.Today.AddMonths(6));
            TestDatabase.Execute("INSERT INTO TableAuditHistory (TableName, FieldName, KeyValue, CurrentValue, PreviousValue, AuditDate, AuditUID) VALUES " +
                "('CYCLECOUNTSETTINGS', 'CycleDuration', '341', '12', '6', @p0, '1')", DateTime.Now);
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            var creators = PropertyPageHelper.PropertyPageCreators;
            var settingsPage = creators[typeof(CycleCountSettings)];
            creators[typeof(CycleCountSettings)] = () =>
            {
                var ppc = settingsPage();
                ppc.AddControlTabPage(new CycleCountSettingsAuditCntrl(), "Audit");
                return ppc;
            };

            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                using (var main = new Form { IsMdiContainer = true, Width = 1000, Height = 800 })
                using (var tabs = new XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["CycleCountingOptions"].Invoke(null, null);
                    tabs.SelectedPage.MdiChild.WindowState = FormWindowState.Maximized;
                    Application.DoEvents();
                    var config = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<GridWithProperties>().Single();
                    config.Host.CurrentPropertiesButton.PerformClick();
                    Application.DoEvents();
                    PropertyPageControl page = config.PropertyPage;
                    Assert.NotNull(page);

                    var settings = page.Find(typeof(CycleCountSettingsControl));
                    page.SelectPageWithControl(settings);
                    Application.DoEvents();
                    var editors = IssueReturnTests.Descendants(settings).OfType<BaseEdit>().ToDictionary(e => e.Name);
                    Assert.Equal("A34", editors["CycleCountClassIdTextEdit"].EditValue);
                    editors["ExpectedAccuracyTextEdit"].EditValue = "95";
                    editors["ExpectedAccuracyTextEdit"].DataBindings[0].WriteValue(); // as leaving the field does
                    Assert.True(page.SaveCurrentObjectWithErrorDisplay());
                    Assert.Equal(95L, TestDatabase.Scalar("SELECT ExpectedAccuracy FROM CycleCountSettings WHERE CycleCountSettingsNo = 341"));

                    var audit = page.Find(typeof(CycleCountSettingsAuditCntrl));
                    page.SelectPageWithControl(audit);
                    Application.DoEvents();
                    var view = (GridView)IssueReturnTests.Descendants(audit).OfType<WxGrid>().Single().MainView;
                    var rows = Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).OfType<TableAuditHistory>().ToList();
                    Assert.Contains(rows, r => r.FieldName == "CycleDuration" && r.KeyValue == "341");
                }
            }
            finally
            {
                Application.ThreadException -= onError;
                creators[typeof(CycleCountSettings)] = settingsPage;
            }
            Assert.Null(screenError);
        }

        /// <summary>A kit bin's and a kit item's menus name Inspect Kit and Merge Kit Components in words.</summary>
        [Fact]
        public void TheKitMenusNameTheKitCommandsInWords()
        {
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType) VALUES ('K34', 'Drill kit', 4)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item) VALUES ('1-K34', 1, 'K34', 'K34')");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Func<object, string[]> captions = row =>
            {
                var menu = new DXPopupMenu { Tag = row };
                WxContextMenuManager.AddMenuItems(row.GetType(), menu);
                return menu.Items.Cast<DXMenuItem>().Select(i => i.Caption).ToArray();
            };
            Assert.Contains("Inspect Kit", captions(STATION.Get("1-K34")));
            Assert.Contains("Merge Kit Components", captions(INVENTRY.Get("K34")));
        }
    }
}
