using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// Completing transfers keeps each row's own request, the take screen's
    /// shopping list picks a bin holding enough pieces, and the touch keyboard types the
    /// symbol on its key.
    /// </summary>
    public class AdminScreenTests
    {
        public AdminScreenTests()
        {
            TestDatabase.EnsureCreated();
            // the suite's mapping registers on its first entity, as the kiosk's does with DataManager
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValviVik.ATR.Data.DataManager).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RetrieveBase<Crib>).TypeHandle);
        }

        [Fact]
        public void OutgoingTransfersWithoutSerialsSavedTogetherEachKeepTheirOwnRequest()
        {
            var errorMessage = ATRLiteManager.Global.ErrorMessage;
            var messages = new System.Collections.Generic.List<string>();
            ATRLiteManager.Global.ErrorMessage = (msg, detail, buttons, timeout) => { messages.Add(msg); return System.Windows.Forms.DialogResult.OK; };
            try
            {
                SQLCommandParams.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ({0})", (object)"I85T");
                SQLCommandParams.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ({0}, 85, {1}, 10)", new object[] { "85-A1", "I85T" });
                SQLCommandParams.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ({0}, 86, {1}, 0)", new object[] { "86-A1", "I85T" });
                SQLCommandParams.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ({0}, 86, {1}, 0)", new object[] { "86-A2", "I85T" });
                int first = Transfer("86-A1", 2);
                int second = Transfer("86-A2", 3);

                var rows = new[] { first, second }.Select(counter =>
                {
                    var request = TransferRequest.Create(WORMapperBusinessBase<Transfers>.Get(counter));
                    request.TsfQuantity = request.Quantity;
                    return new CompleteTransfersScreen.XferDisplayObject(request);
                }).ToList();
                CompleteTransfersScreen.XferDisplayObject.SaveXfers(rows);

                Assert.Empty(messages);
                Assert.Equal(new[] { first, second }, rows.Select(r => r.XferRequest.Counter));
                Assert.Equal(new[] { "86-A1", "86-A2" }, rows.Select(r => r.XferRequest.CribBinTo));
            }
            finally
            {
                ATRLiteManager.Global.ErrorMessage = errorMessage;
                SQLCommandParams.Execute("DELETE FROM TRANS WHERE Item = {0}", (object)"I85T");
                SQLCommandParams.Execute("DELETE FROM Transfers WHERE ItemNumber = {0}", (object)"I85T");
                SQLCommandParams.Execute("DELETE FROM STATION WHERE Item = {0}", (object)"I85T");
                SQLCommandParams.Execute("DELETE FROM INVENTRY WHERE ItemNumber = {0}", (object)"I85T");
            }
        }

        [Fact]
        public void AnItemScannedOnTheShoppingListTakesTheBinWithEnoughPieces()
        {
            var kioskSettings = ValviVik.ATR.BOL.Properties.Settings.Default;
            bool shoppingList = kioskSettings.TakeScreenShoppingList;
            using (var kiosk = new KioskShell())
            {
                try
                {
                    kioskSettings.TakeScreenShoppingList = true;
                    var item = WORMapperBusinessBase<ValviVik.ATR.Data.Inventry>.Create();
                    item.ItemNumber = "I85S";
                    item.Save();
                    // packs of 10: the first bin holds half a pack, the second three packs
                    Bin("85-S1", 5);
                    Bin("85-S2", 30);
                    using (var screen = new TakeScreen())
                    {
                        screen.Refresh();
                        screen.HandleBarcode("I", "I85S");

                        var list = (System.Collections.Generic.List<ValviVik.ATR.Data.AtrLiteTrans>)((BindingSource)typeof(TakeScreen).GetField("atrLiteTransBindingSource", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen)).DataSource;
                        Assert.Equal(new[] { "85-S2:10" }, list.Where(t => t.Item == "I85S").Select(t => t.CribBin + ":" + t.Quantity));
                    }
                }
                finally
                {
                    kioskSettings.TakeScreenShoppingList = shoppingList;
                    ValviVik.ATR.Data.LocalSQLCommand.Execute(new SQLFilterBuilder("DELETE FROM STATION WHERE Item = {0}", "I85S"));
                    ValviVik.ATR.Data.LocalSQLCommand.Execute(new SQLFilterBuilder("DELETE FROM Inventry WHERE ItemNumber = {0}", "I85S"));
                }
            }
        }

        private static void Bin(string cribBin, int pieces)
        {
            var bin = WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Create();
            bin.CribBin = cribBin;
            bin.Crib = 85;
            bin.Item = "I85S";
            bin.BinQuantity = pieces;
            bin.OverrideDefaultQty = 10;
            bin.Save();
        }

        [Fact]
        public void TheShiftedSevenKeyTypesOneAmpersand()
        {
            using (var kiosk = new KioskShell())
            {
                ((Timer)typeof(KioskShell).GetField("_user", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kiosk)).Stop();
                kiosk.Main.FindForm().Show();
                UIController.Global.SwitchScreens(new InitialScreen(UIController.States.PreLogin));
                var user = new Timer { Interval = 20 };
                user.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        var keys = Descendants(f).OfType<SimpleButton>().ToList();
                        foreach (var key in new[] { "shiftButton", "sevenButton", "oneButton", "enterButton" })
                            keys.First(b => b.Name == key).PerformClick();
                    }
                };
                user.Start();
                string typed = TouchKeyboardControl.ShowAsForm(CommonResources.ATRMessage.Enter_Employee_ID, false);
                user.Dispose();

                Assert.Equal("&1", typed);
            }
        }

        /// <summary>The validation grid reads only the copy of the findings handed over with a report line, never the list the worker is filling.</summary>
        [Fact]
        public void TheValidationGridShowsTheFindingsHandedOverWithAReport()
        {
            var previous = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            ValviVik.ATR.BOL.DataIntegrity.Queries.Results.Clear();
            using (var screen = new DataValidationControl())
            try
            {
                var grid = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(DataValidationControl).GetField("gridView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
                var worker = new System.Threading.Thread(() => ValviVik.ATR.BOL.DataIntegrity.Queries.Results.Add(new ValviVik.ATR.BOL.DataIntegrity.PerTagResult(null)));
                worker.Start();
                worker.Join();
                grid.RefreshData();
                Assert.Equal(0, grid.RowCount);

                typeof(DataValidationControl).GetMethod("Queries_ReportLine", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { "E200AA01" });
                Assert.Equal(1, grid.RowCount);
            }
            finally { System.Threading.SynchronizationContext.SetSynchronizationContext(previous); }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
        }

        private static int Transfer(string cribBinTo, int quantity)
        {
            var row = WORMapperBusinessBase<Transfers>.Create();
            row.ItemNumber = "I85T";
            row.CribBinFrom = "85-A1";
            row.CribBinTo = cribBinTo;
            row.CribFrom = 85;
            row.CribTo = 86;
            row.Quantity = quantity;
            return row.Save().Counter;
        }
    }
}
