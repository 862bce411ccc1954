using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Controls.Wizards;
using ValviVik.ATR.Controls.Wizards.BinWizard;
using ValviVik.CribMaster.Data;
using Xunit;
using BolSettings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// On the kiosk's window, Setup's Edit Bin opens its order page (the desktop
    /// client's Order Information tab, which binds the bin's primary supplier number, case size
    /// and override supplier's name) and Finish saves the bin.
    /// </summary>
    public class BinOrderTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void EditBinOpensItsOrderPageAndSavesTheBin()
        {
            StringCollection cribs = BolSettings.Default.MyCribs;
            System.Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            using (var kiosk = new KioskShell())
            {
                try
                {
                    BolSettings.Default.MyCribs = new StringCollection { "1" };
                    SQLCommandParams.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES ({0}, {1}, {2})", 1, "Kiosk crib", "S1");
                    SQLCommandParams.Execute("INSERT INTO STATION (CribBin, Crib, Bin, BinQuantity) VALUES ({0}, 1, {1}, 2)", (object)"1-J034", "J034");
                    ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global; // as 004's Program sets it
                    kiosk.Main.FindForm().Show();
                    UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
                    object editBin = typeof(ATRSetupModeScreen).GetField("editBinButton", Private).GetValue(UIController.Global.ActiveScreen);
                    typeof(ImageButton).GetMethod("OnButtonClick", Private).Invoke(editBin, null);
                    var wizard = Assert.IsType<EditBinWizard>(UIController.Global.ActiveScreen);
                    var binding = (BindingSource)typeof(RecordWizard).GetProperty("Binding", Private).GetValue(wizard);
                    binding.Position = binding.List.Cast<STATION>().ToList().FindIndex(b => b.CribBin == "1-J034");
                    object steps = typeof(RecordWizard).GetField("wizardControl", Private).GetValue(wizard);
                    MethodInfo next = steps.GetType().GetMethod("GoNext", Private);
                    next.Invoke(steps, null);
                    next.Invoke(steps, null);
                    Application.DoEvents();
                    // the order page keeps only the fields it names
                    var shown = UiUtilities.FlattenLayoutGroup(((DevExpress.XtraLayout.LayoutControl)wizard.Controls.Find("layoutControl1", true).Single(c => c.Parent.Parent is BinOrderControl)).Root, false).Where(i => i.Visible).Select(i => i.CustomizationFormText);
                    Assert.Contains("Critical Point:", shown);
                    Assert.DoesNotContain("Bin Capacity:", shown);
                    ((STATION)binding.Current).CriticalPoint = 5;
                    next.Invoke(steps, null);
                    Application.DoEvents();

                    Assert.Null(screenError);
                    Assert.Empty(kiosk.Messages);
                    Assert.IsType<ATRSetupModeScreen>(UIController.Global.ActiveScreen);
                    Assert.Equal(5, WORMapperBusinessBase<STATION>.Get("1-J034").CriticalPoint);
                }
                finally
                {
                    Application.ThreadException -= onError;
                    BolSettings.Default.MyCribs = cribs;
                    ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = null;
                    WORMapperBusinessBase<STATION>.DeleteByKey("1-J034");
                }
            }
        }
    }
}
