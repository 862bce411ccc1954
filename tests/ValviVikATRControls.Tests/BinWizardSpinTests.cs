using System;
using System.Collections.Generic;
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
using BolSettings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// In Edit Bin, a Bin Capacity and a Maximum (int? members of the bin) typed
    /// on the number pad that a spin edit opens leave the wizard working: Next and Finish take
    /// the mouse click, and the bin is saved with both.
    /// </summary>
    public class BinWizardSpinTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A mouse click as the window system sends it: the press moves the focus, then the release clicks.</summary>
        internal static void Click(Control c)
        {
            var at = (IntPtr)((c.Height / 2 << 16) | (c.Width / 2));
            typeof(Control).GetMethod("WndProc", Private).Invoke(c, new object[] { Message.Create(c.Handle, 0x0201, (IntPtr)1, at) });
            typeof(Control).GetMethod("WndProc", Private).Invoke(c, new object[] { Message.Create(c.Handle, 0x0202, IntPtr.Zero, at) });
            Application.DoEvents();
        }

        internal static IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
        }

        [Fact]
        public void ACapacityAndMaximumTypedOnThePadAreSavedWithTheBin()
        {
            StringCollection cribs = BolSettings.Default.MyCribs;
            using (var kiosk = new KioskShell())
            {
                var typed = new Queue<string>(new[] { "12", "30" });
                var user = new Timer { Interval = 20 };
                user.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        var pad = Descendants(f).OfType<SimpleButton>().ToList();
                        pad.Single(b => b.Name == "clearButton").PerformClick();
                        foreach (char digit in typed.Dequeue())
                            pad.Single(b => b.Text == digit.ToString()).PerformClick();
                        pad.Single(b => b.Name == "enterButton").PerformClick();
                    }
                };
                try
                {
                    ((Timer)typeof(KioskShell).GetField("_user", Private).GetValue(kiosk)).Stop();
                    user.Start();
                    BolSettings.Default.MyCribs = new StringCollection { "1" };
                    SQLCommandParams.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES ({0}, {1}, {2})", 1, "Kiosk crib", "S1");
                    SQLCommandParams.Execute("INSERT INTO STATION (CribBin, Crib, Bin, BinQuantity) VALUES ({0}, 1, {1}, 2)", (object)"1-I39", "I39");
                    kiosk.Main.FindForm().Show();
                    UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
                    object editBin = typeof(ATRSetupModeScreen).GetField("editBinButton", Private).GetValue(UIController.Global.ActiveScreen);
                    typeof(ImageButton).GetMethod("OnButtonClick", Private).Invoke(editBin, null);
                    var wizard = Assert.IsType<EditBinWizard>(UIController.Global.ActiveScreen);
                    var binding = (BindingSource)typeof(RecordWizard).GetProperty("Binding", Private).GetValue(wizard);
                    binding.Position = binding.List.Cast<STATION>().ToList().FindIndex(b => b.CribBin == "1-I39");
                    var steps = (Control)typeof(RecordWizard).GetField("wizardControl", Private).GetValue(wizard);
                    var next = (Control)steps.GetType().GetField("next", Private).GetValue(steps);

                    Click(next);
                    Click(Descendants(wizard).OfType<SpinEdit>().Single(c => c.Name == "binCapacitySpinEdit" && c.Visible).Controls[0]);
                    Click(next);
                    Assert.Equal(2, steps.GetType().GetProperty("SelectedPageIndex").GetValue(steps));
                    Click(Descendants(wizard).OfType<SpinEdit>().Single(c => c.Name == "maximumSpinEdit" && c.Visible).Controls[0]);
                    Click(next);

                    Assert.IsType<ATRSetupModeScreen>(UIController.Global.ActiveScreen);
                    STATION saved = WORMapperBusinessBase<STATION>.Get("1-I39");
                    Assert.Equal(12, saved.BinCapacity);
                    Assert.Equal(30, saved.Maximum);
                }
                finally
                {
                    user.Dispose();
                    BolSettings.Default.MyCribs = cribs;
                    WORMapperBusinessBase<STATION>.DeleteByKey("1-I39");
                }
            }
        }
    }
}
