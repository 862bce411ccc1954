using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Controls.Wizards;
using ValviVik.ATR.Controls.Wizards.BinWizard;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.PropertyPage.BinControls;
using Xunit;
using BolSettings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// Setup's Edit Bin shows the bin's information page (its Cycle Counting section among
    /// the rows) with no field over another, though the kiosk's window is smaller than the page:
    /// the layout scrolls rather than squeezing its rows.
    /// </summary>
    public class KioskBinWizardTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }

        [Fact]
        public void EditBinInformationPageKeepsItsFieldsApart()
        {
            StringCollection cribs = BolSettings.Default.MyCribs;
            using (var kiosk = new KioskShell())
            {
                try
                {
                    BolSettings.Default.MyCribs = new StringCollection { "1" };
                    SQLCommandParams.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES ({0}, {1}, {2})", 1, "Kiosk crib", "S1");
                    SQLCommandParams.Execute("INSERT INTO STATION (CribBin, Crib, Bin, BinQuantity) VALUES ({0}, 1, {1}, 2)", (object)"1-K017", "K017");
                    kiosk.Main.FindForm().Show();
                    UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
                    object editBin = typeof(ATRSetupModeScreen).GetField("editBinButton", Private).GetValue(UIController.Global.ActiveScreen);
                    typeof(ImageButton).GetMethod("OnButtonClick", Private).Invoke(editBin, null);
                    var wizard = Assert.IsType<EditBinWizard>(UIController.Global.ActiveScreen);
                    var binding = (BindingSource)typeof(RecordWizard).GetProperty("Binding", Private).GetValue(wizard);
                    binding.Position = binding.List.Cast<STATION>().ToList().FindIndex(b => b.CribBin == "1-K017");
                    object steps = typeof(RecordWizard).GetField("wizardControl", Private).GetValue(wizard);
                    steps.GetType().GetMethod("GoNext", Private).Invoke(steps, null);
                    Application.DoEvents();

                    var layout = Descendants(Descendants(wizard).OfType<BinInfoControl>().Single()).OfType<LayoutControl>().First();
                    var fields = layout.Controls.OfType<BaseEdit>().Where(e => e.Visible).ToList();
                    Assert.Contains(fields, e => e.Name == "includeInCycleCountingCheckEdit");
                    foreach (var a in fields)
                        foreach (var b in fields.Where(b => b != a))
                            Assert.False(a.Bounds.IntersectsWith(b.Bounds), a.Name + " " + a.Bounds + " overlaps " + b.Name + " " + b.Bounds);
                }
                finally
                {
                    BolSettings.Default.MyCribs = cribs;
                    WORMapperBusinessBase<STATION>.DeleteByKey("1-K017");
                }
            }
        }
    }
}
