using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Controls.Wizards;
using ValviVik.ATR.Controls.Wizards.BinWizard;
using ValviVik.ATR.Data;
using Xunit;
using BolSettings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// The issue screen's bin list (its item list hidden to customization) adds the
    /// focused bin to the cart and opens its item's substitutes; Setup's bin chooser lists the
    /// kiosk's bins.
    /// </summary>
    public class KioskGridTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void TheBinListAddsTheFocusedBinToTheCartAndOpensItsItemsSubstitutes()
        {
            StringCollection cribs = BolSettings.Default.MyCribs;
            using (var kiosk = new KioskShell())
            {
                try
                {
                    BolSettings.Default.MyCribs = new StringCollection { "1" };
                    var item = WORMapperBusinessBase<Inventry>.Create();
                    item.ItemNumber = "I33-ITEM";
                    item.Description1 = "Reamer";
                    item.Save();
                    var bin = WORMapperBusinessBase<STATION>.Create();
                    bin.CribBin = "01-I-33";
                    bin.Crib = 1;
                    bin.Item = "I33-ITEM";
                    bin.BinQuantity = 1;
                    bin.Save();
                    var emp = WORMapperBusinessBase<Employee>.Create();
                    emp.Id = "I33";
                    emp.Name = "Cart, Cy";
                    emp.BadgeNumber = "B-I33";
                    emp.Save();
                    UIController.Global.SwitchScreens(new InitialScreen());
                    ((InitialScreen)UIController.Global.ActiveScreen).HandleBarcode("E", "B-I33");
                    var loader = typeof(IssueScreen).GetField("dataGetterBackgroundWorker", Private);
                    KioskShell.PumpUntil(() => UIController.Global.ActiveScreen is IssueScreen s && !((System.ComponentModel.BackgroundWorker)loader.GetValue(s)).IsBusy);
                    var issue = Assert.IsType<IssueScreen>(UIController.Global.ActiveScreen);
                    var view = (GridView)typeof(IssueScreen).GetField("gridView1", Private).GetValue(issue);
                    for (int row = 0; row < view.RowCount; row++)
                        if (((STATION)view.GetRow(row)).CribBin == "01-I-33")
                            view.FocusedRowHandle = row;

                    ((DevExpress.XtraBars.BarItem)typeof(IssueScreen).GetField("addToCartButton", Private).GetValue(issue)).PerformClick();
                    Assert.Equal(1, ATRLiteManager.Global.CurrentCart["01-I-33"]);

                    ((DevExpress.XtraBars.BarItem)typeof(IssueScreen).GetField("substituteItemsButton", Private).GetValue(issue)).PerformClick();
                    Assert.Equal("I33-ITEM", Assert.IsType<SubstituteItemsScreen>(UIController.Global.ActiveScreen).ItemNumber);
                    Assert.Empty(kiosk.Messages);
                }
                finally
                {
                    ATRLiteManager.Global.CurrentCart = null;
                    ATRLiteManager.Global.Logout();
                    WORMapperBusinessBase<Employee>.DeleteByKey("I33");
                    BolSettings.Default.MyCribs = cribs;
                }
            }
        }

        [Fact]
        public void SetupsBinChooserListsTheKiosksBins()
        {
            StringCollection cribs = BolSettings.Default.MyCribs;
            using (new KioskShell())
            {
                try
                {
                    BolSettings.Default.MyCribs = new StringCollection { "1" };
                    SQLCommandParams.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib) VALUES ({0}, {1})", new object[] { "01-C-33", 1 });

                    // as the setup screen's Edit Bin button
                    UIController.Global.SwitchScreens(typeof(EditBinWizard));
                    var wizard = Assert.IsType<EditBinWizard>(UIController.Global.ActiveScreen);
                    var chooser = Descendants(wizard).OfType<BinChooserControl>().Single();
                    var view = (GridView)typeof(ChooserControl<ValviVik.CribMaster.Data.STATION>).GetField("_view", Private).GetValue(chooser);

                    Assert.NotNull(view.Columns.ColumnByFieldName("CribBin"));
                    Assert.Contains("01-C-33", Enumerable.Range(0, view.RowCount).Select(r => view.GetRowCellValue(r, "CribBin")));
                }
                finally
                {
                    BolSettings.Default.MyCribs = cribs;
                }
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }
    }
}
