using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTabbedMdi;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.CribControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Cycle Counting Configuration opens the chosen class's settings and saves them once.</summary>
    public class CycleCountConfigurationTests
    {
        /// <summary>
        /// Opens Cycle Counting Configuration through its command, clicks the row of the class
        /// numbered classNo, presses Properties and returns the editors of the page's Cycle Counting tab.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, BaseEdit> OpenSettingsOf(XtraTabbedMdiManager tabs, int classNo, out PropertyPageControl page)
        {
            Dispatcher.CommandTable["CycleCountingOptions"].Invoke(null, null);
            Application.DoEvents();
            var config = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<GridWithProperties>().Single();
            var view = (GridView)config.Grid.MainView;
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => ((CycleCountSettings)view.GetRow(i)).CycleCountClassNo == classNo);
            config.Host.CurrentPropertiesButton.PerformClick();
            Application.DoEvents();
            page = config.PropertyPage;
            var settings = page.Find(typeof(CycleCountSettingsControl));
            page.SelectPageWithControl(settings);
            Application.DoEvents();
            return IssueReturnTests.Descendants(settings).OfType<BaseEdit>().ToDictionary(e => e.Name);
        }

        private static void AddClasses(int a, int b)
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO CycleCountClass (CycleCountClassNo, CycleCountClassID, Description) VALUES (@p0, 'A' || @p0, 'Fast'), (@p1, 'B' || @p1, 'Slow')", a, b);
            TestDatabase.Execute("INSERT INTO CycleCountSettings (CycleCountSettingsNo, CycleCountClassNo, Crib, CycleDuration, CycleEndDay, SubCycleType, ExpectedAccuracy, AutoScheduleOption, CycleEndDate) " +
                "VALUES (@p0, @p0, 0, 12, 1, 4, 100, 1, @p2), (@p1, @p1, 0, 12, 1, 4, 100, 1, @p2)", a, b, DateTime.Today.AddMonths(6));
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
        }

        /// <summary>With class B's row clicked, Properties opens the page on class B, not on the list's first row.</summary>
        [Fact]
        public void PropertiesOpensTheClassWhoseRowIsChosen()
        {
            AddClasses(381, 382);
            using (var main = new Form { IsMdiContainer = true, Width = 1000, Height = 800 })
            using (var tabs = new XtraTabbedMdiManager { MdiParent = main })
            {
                UIController.Attach(main, tabs);
                main.Show();
                PropertyPageControl page;
                Assert.Equal("B382", OpenSettingsOf(tabs, 382, out page)["CycleCountClassIdTextEdit"].EditValue);
            }
        }

        /// <summary>With CYCLECOUNTSETTINGS audited field by field, one save of a class's settings writes one history row.</summary>
        [Fact]
        public void OneSaveOfAClassesSettingsWritesOneAuditRow()
        {
            AddClasses(383, 384);
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);
            TableAudit audit = TableAudit.Create(); // as the Table Auditing Options page adds it
            audit.TableName = "CYCLECOUNTSETTINGS";
            audit.TableAuditType = 2;
            audit.Save();
            try
            {
                using (var main = new Form { IsMdiContainer = true, Width = 1000, Height = 800 })
                using (var tabs = new XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    PropertyPageControl page;
                    var accuracy = OpenSettingsOf(tabs, 384, out page)["ExpectedAccuracyTextEdit"];
                    accuracy.EditValue = "95";
                    accuracy.DataBindings[0].WriteValue(); // as leaving the field does
                    Assert.True(page.SaveCurrentObjectWithErrorDisplay());
                }
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM TableAudit WHERE TableName = 'CYCLECOUNTSETTINGS'");
                TableAudit.LoadAuditRules("Base");
            }
            Assert.Equal(95L, TestDatabase.Scalar("SELECT ExpectedAccuracy FROM CycleCountSettings WHERE CycleCountSettingsNo = 384"));
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM TableAuditHistory WHERE TableName = 'CYCLECOUNTSETTINGS' AND KeyValue = '384'"));
        }
    }
}
