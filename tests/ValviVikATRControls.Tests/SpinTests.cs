using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Controls.Wizards;
using ValviVik.ATR.Controls.Wizards.BinWizard;
using ValviVik.CribMaster.Data;
using Xunit;
using static ValviVikATRControls.Tests.BinWizardSpinTests;
using static ValviVikATRControls.Tests.KioskOptionsTests;
using BolSettings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVikATRControls.Tests
{
    /// <summary>In Edit Bin, a number typed into a spin box then Up steps from the typed number, and the bin is saved with it.</summary>
    public class SpinTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void ACapacityTypedThenUpIsSavedOneHigher()
        {
            StringCollection cribs = BolSettings.Default.MyCribs;
            using (var kiosk = new KioskShell())
            {
                try
                {
                    BolSettings.Default.MyCribs = new StringCollection { "1" };
                    SQLCommandParams.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES ({0}, {1}, {2})", 1, "Kiosk crib", "S1");
                    SQLCommandParams.Execute("INSERT INTO STATION (CribBin, Crib, Bin, BinQuantity, BinCapacity) VALUES ({0}, 1, {1}, 2, 11)", (object)"1-I70", "I70");
                    kiosk.Main.FindForm().Show();
                    UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
                    object editBin = typeof(ATRSetupModeScreen).GetField("editBinButton", Private).GetValue(UIController.Global.ActiveScreen);
                    typeof(ImageButton).GetMethod("OnButtonClick", Private).Invoke(editBin, null);
                    var wizard = Assert.IsType<EditBinWizard>(UIController.Global.ActiveScreen);
                    var binding = (BindingSource)typeof(RecordWizard).GetProperty("Binding", Private).GetValue(wizard);
                    binding.Position = binding.List.Cast<STATION>().ToList().FindIndex(b => b.CribBin == "1-I70");
                    var steps = (Control)typeof(RecordWizard).GetField("wizardControl", Private).GetValue(wizard);
                    var next = (Control)steps.GetType().GetField("next", Private).GetValue(steps);

                    Click(next);
                    var box = Descendants(wizard).OfType<SpinEdit>().Single(c => c.Name == "binCapacitySpinEdit" && c.Visible).MaskBox;
                    box.Focus();   // as a Tab into it
                    box.SelectAll();
                    foreach (char c in "14")
                        Send(box, 0x102, c);
                    Send(box, 0x100, (int)Keys.Up);
                    Click(next);
                    Click(next);

                    Assert.IsType<ATRSetupModeScreen>(UIController.Global.ActiveScreen);
                    Assert.Equal(15, WORMapperBusinessBase<STATION>.Get("1-I70").BinCapacity);
                }
                finally
                {
                    BolSettings.Default.MyCribs = cribs;
                    WORMapperBusinessBase<STATION>.DeleteByKey("1-I70");
                }
            }
        }
    }
}
