using System;
using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class InventoryMaintenanceTests
    {
        /// <summary>
        /// Runs a step that opens modal dialogs and answers each one as a user would; a dialog
        /// the answer does not know is closed and fails the test.
        /// </summary>
        internal static void AnswerDialogs(Action run, Func<Form, bool> answer)
        {
            // what earlier steps left queued is handled first: under Mono it could end the next dialog's modal loop before it is answered
            Application.DoEvents();
            string unexpected = null;
            var answered = new System.Collections.Generic.HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            DateTime deadline = DateTime.Now.AddSeconds(20);
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || !form.Modal)
                        continue;
                    if (DateTime.Now > deadline)
                    {
                        unexpected = unexpected ?? "still open: " + form.Text;
                        form.DialogResult = DialogResult.Cancel;
                    }
                    else if (answered.Add(form))
                    {
                        // answered from the message loop, not inside the tick, so a dialog it opens is answered too
                        form.BeginInvoke(new Action(() =>
                        {
                            if (!answer(form))
                            {
                                unexpected = unexpected ?? form.GetType().Name + ": " + string.Join(" ", form.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form)));
                                form.DialogResult = DialogResult.Cancel;
                            }
                        }));
                    }
                }
            };
            timer.Start();
            try
            {
                run();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            Assert.Null(unexpected);
        }

        private static System.Collections.Generic.IEnumerable<Control> Flatten(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Flatten));
        }

        internal static T Find<T>(Control parent, Func<T, bool> which = null) where T : Control
        {
            return Flatten(parent).OfType<T>().First(c => which == null || which(c));
        }

        private static long Scalar(string sql, params object[] values)
        {
            return Convert.ToInt64(TestDatabase.Scalar(sql, values));
        }

        /// <summary>
        /// Adjust Bin Count on a bin chosen by id: the licence check refuses the command through
        /// the Dispatcher; behind it, the New Bin Quantity dialog takes the count and the change is
        /// saved at once by the logged-in user (bin quantity and an ADJUST row).
        /// </summary>
        [Fact]
        public void BinQuantityChangeCommandSavesTheNewCount()
        {
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ('J57IT')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('57-A1', 57, 'J57IT', 4)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity("J57EMP", "Jo"));

            bool licenceAsked = false;
            AnswerDialogs(() => Dispatcher.ExecuteCommand("BinQuantityChangeCommand", null, "57-A1"), form =>
            {
                if (!(form is LicenseNotificationForm))
                    return false;
                licenceAsked = true;
                form.DialogResult = DialogResult.Cancel;
                return true;
            });
            Assert.True(licenceAsked);
            Assert.Equal(4, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '57-A1'"));

            AnswerDialogs(() => Dispatcher.CommandTable["BinQuantityChangeCommand"].Invoke(null, "57-A1"), form =>
            {
                if (!(form is ChangeBinQuantity))
                    return false;
                Find<DevExpress.XtraEditors.SpinEdit>(form, e => e.Name == "newBinQuantitySpinEdit").Value = 9;
                Find<Button>(form, b => b.Text == "Yes").PerformClick();
                return true;
            });
            Assert.Equal(9, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '57-A1'"));
            Assert.Equal(5, Scalar("SELECT Quantity FROM TRANS WHERE CribBin = '57-A1' AND TypeDescription = 'ADJUST' AND Employee = 'J57EMP'"));
        }

        /// <summary>
        /// Merge Kit Components: once the destination kit shares a component, "no duplicates" moves
        /// to adding quantities; Skip, chosen then, stays Skip when duplicates appear again, and
        /// the merge leaves the shared component's quantity as it was.
        /// </summary>
        [Fact]
        public void KitMergeKeepsSkipWhenDuplicatesAppearAgain()
        {
            TestDatabase.Execute("INSERT INTO KIT (KitNumber, ItemNumber, Quantity) VALUES ('J57KA', 'J57C1', 2), ('J57KB', 'J57C1', 5), ('J57KC', 'J57C2', 1)");
            var merger = new KitComponentMerger { SourceItemNumber = "J57KA" };
            using (var form = new Form())
            {
                var control = new KitMergeControl { Dock = DockStyle.Fill };
                form.Controls.Add(control);
                form.Show();
                control.SetBindingSource(new BindingSource(merger, string.Empty));
                Application.DoEvents();

                merger.DestItemNumber = "J57KB";
                Assert.Equal(MergedKitComponentOption.AddToDestKitCompQty, merger.MergeOption);
                merger.MergeOption = MergedKitComponentOption.Skip;
                merger.DestItemNumber = "J57KC";
                merger.DestItemNumber = "J57KB";
                Assert.Equal(MergedKitComponentOption.Skip, merger.MergeOption);
            }
            KitManager.MergeKitComponents(merger);
            Assert.Equal(5, Scalar("SELECT Quantity FROM KIT WHERE KitNumber = 'J57KB' AND ItemNumber = 'J57C1'"));
        }
    }
}
