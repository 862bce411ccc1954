using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Hardware;
using ValviVik.CribMaster.Data;
using Xunit;
using BolSettings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// The tag capture dialog of an RFID assignment takes the tags
    /// the readers read while it is open (in assign mode each read comes to ATRLiteRFID as it
    /// comes from the RFID machines), lists them, and OK assigns them; Cancel assigns none, and
    /// OK with no tag read is refused with the capture's rule.
    /// </summary>
    public class TagCaptureTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A user at the kiosk: answers each message box with OK, noting its text, and takes the
        /// next step at the tag capture dialog while no message box is over it.
        /// </summary>
        private static List<string> AtTheDialog(KioskShell kiosk, Action open, params Action<TagCaptureDialog>[] steps)
        {
            ((Timer)typeof(KioskShell).GetField("_user", Private).GetValue(kiosk)).Stop();
            var messages = new List<string>();
            var todo = new Queue<Action<TagCaptureDialog>>(steps);
            bool busy = false;
            using (var user = new Timer { Interval = 50 })
            {
                user.Tick += (s, e) =>
                {
                    var modal = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();
                    var boxes = modal.Where(f => !(f is TagCaptureDialog)).ToList();
                    foreach (Form box in boxes)
                    {
                        FieldInfo text = box.GetType().GetField("msgbox_text", Private);
                        messages.Add(text != null ? (string)text.GetValue(box) : box.Text);
                        box.DialogResult = DialogResult.OK;
                    }
                    var dialog = modal.OfType<TagCaptureDialog>().FirstOrDefault();
                    if (boxes.Count == 0 && dialog != null && todo.Count > 0 && !busy)
                    {
                        // taken after the tick, as a click is: a message box it raises is answered by later ticks
                        var step = todo.Dequeue();
                        busy = true;
                        dialog.BeginInvoke(new Action(() => { step(dialog); busy = false; }));
                    }
                };
                user.Start();
                open();
            }
            return messages;
        }

        private static void Read(string tag)
        {
            ATRLiteRFID.GlobalManager.HandleAssignModeWhoops(new RFIDTagInfo(tag));
        }

        private static void Press(TagCaptureDialog dialog, string text)
        {
            dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<SimpleButton>().Single(b => b.Text == text).PerformClick();
        }

        private static string[] Listed(TagCaptureDialog dialog)
        {
            return dialog.Controls.OfType<ListBoxControl>().Single().Items.Cast<string>().ToArray();
        }

        [Fact]
        public void AssignBinTakesTheTagsReadWhileTheDialogIsOpen()
        {
            var cribs = BolSettings.Default.MyCribs;
            using (var kiosk = new KioskShell())
            {
                try
                {
                    SQLCommandParams.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ({0})", (object)"I39");
                    SQLCommandParams.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ({0}, 39, {1}, 0)", new object[] { "39-A1", "I39" });
                    BolSettings.Default.MyCribs = new System.Collections.Specialized.StringCollection { "39" };
                    var screen = new AssignScreen();
                    UIController.Global.SwitchScreens(screen);
                    var buttons = screen.Controls["buttons"].Controls.OfType<SimpleButton>().ToList();
                    Action<string> click = text => typeof(Button).GetMethod("OnClick", Private).Invoke(buttons.Single(b => b.Text == text), new object[] { EventArgs.Empty });
                    string[] listed = null;

                    // OK before any tag is refused; the tag read then is listed, and OK assigns it to the bin
                    var messages = AtTheDialog(kiosk, () => click("Assign Bin"),
                        d => Press(d, CommonResources.Keywords.OK),
                        d => Read("E39B1"),
                        d => { listed = Listed(d); Press(d, CommonResources.Keywords.OK); });
                    Assert.Contains(messages, m => m.Contains("No RFID tag was captured."));
                    Assert.Equal(new[] { "E39B1" }, listed);
                    Assert.Equal(1, WORMapperBusinessBase<RFID>.Count("RFID = {0} AND CribBin = {1}", "E39B1", "39-A1"));

                    // Assign Item: a tag read, then Cancel, assigns nothing
                    AtTheDialog(kiosk, () => click("Assign Item"),
                        d => Read("E39I1"),
                        d => Press(d, CommonResources.Keywords.Cancel));
                    Assert.Equal(0, WORMapperBusinessBase<RFID>.Count("RFID = {0}", "E39I1"));
                }
                finally
                {
                    BolSettings.Default.MyCribs = cribs;
                    SQLCommandParams.Execute("DELETE FROM RFID WHERE RFID LIKE {0}", (object)"E39%");
                    SQLCommandParams.Execute("DELETE FROM STATION WHERE CribBin = {0}", (object)"39-A1");
                    SQLCommandParams.Execute("DELETE FROM INVENTRY WHERE ItemNumber = {0}", (object)"I39");
                }
            }
        }

        [Fact]
        public void TheReceiveScreensAssignmentTakesTheTagsReadWhileTheDialogIsOpen()
        {
            var cribs = BolSettings.Default.MyCribs;
            using (var kiosk = new KioskShell())
            {
                try
                {
                    SQLCommandParams.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ({0})", (object)"I39R");
                    SQLCommandParams.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ({0}, 39, {1}, 0)", new object[] { "39-R1", "I39R" });
                    ValviVik.ATR.Data.LocalSQLCommand.Execute(new SQLFilterBuilder("INSERT INTO Inventry (ItemNumber, Serialized) VALUES ({0}, 0)", "I39R"));
                    SQLCommandParams.Execute("INSERT INTO PODETAIL (PONumber, Item, CribBin, Quantity) VALUES (3939, {0}, {1}, 2)", new object[] { "I39R", "39-R1" });
                    BolSettings.Default.MyCribs = new System.Collections.Specialized.StringCollection { "39" };
                    UIController.Global.SwitchScreens(typeof(ReceiveScreen));
                    var screen = Assert.IsType<ReceiveScreen>(UIController.Global.ActiveScreen);
                    KioskShell.PumpUntil(() => screen.POList != null && screen.POList.Count > 0 && screen.Cursor == Cursors.Default);
                    var lines = (DevExpress.XtraGrid.Views.Grid.GridView)typeof(ReceiveScreen).GetField("gridView1", Private).GetValue(screen);
                    lines.FocusInvalidRow();
                    lines.FocusedRowHandle = 0;
                    string[] listed = null;

                    AtTheDialog(kiosk, ((DevExpress.XtraBars.BarItem)typeof(ReceiveScreen).GetField("assignBinButton", Private).GetValue(screen)).PerformClick,
                        d => Read("E39R1"),
                        d => { listed = Listed(d); Press(d, CommonResources.Keywords.Cancel); });
                    Assert.Equal(new[] { "E39R1" }, listed);
                    Assert.Equal(0, WORMapperBusinessBase<RFID>.Count("RFID = {0}", "E39R1"));
                }
                finally
                {
                    BolSettings.Default.MyCribs = cribs;
                    UIController.Global.SwitchScreens(new InitialScreen());
                    SQLCommandParams.Execute("DELETE FROM PODETAIL WHERE PONumber = 3939");
                    ValviVik.ATR.Data.LocalSQLCommand.Execute(new SQLFilterBuilder("DELETE FROM Inventry WHERE ItemNumber = {0}", "I39R"));
                    SQLCommandParams.Execute("DELETE FROM STATION WHERE CribBin = {0}", (object)"39-R1");
                    SQLCommandParams.Execute("DELETE FROM INVENTRY WHERE ItemNumber = {0}", (object)"I39R");
                }
            }
        }

        [Fact]
        public void CancellingTheSingleLotConfirmationReceivesNothing()
        {
            var cribs = BolSettings.Default.MyCribs;
            using (var kiosk = new KioskShell())
            using (var user = new Timer { Interval = 50 })
            {
                System.ComponentModel.BackgroundWorker worker = null;
                try
                {
                    SQLCommandParams.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ({0})", (object)"I39L");
                    SQLCommandParams.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ({0}, 39, {1}, 0)", new object[] { "39-L1", "I39L" });
                    SQLCommandParams.Execute("INSERT INTO PODETAIL (PONumber, Item, CribBin, Quantity) VALUES (3940, {0}, {1}, 2)", new object[] { "I39L", "39-L1" });
                    ValviVik.ATR.Data.LocalSQLCommand.Execute(new SQLFilterBuilder("INSERT INTO Inventry (ItemNumber, Serialized, TrackLotNumber) VALUES ({0}, 0, 1)", "I39L"));
                    ValviVik.ATR.Data.LocalSQLCommand.Execute(new SQLFilterBuilder("INSERT INTO STATION (CribBin, Crib, PrimaryCribBin) VALUES ({0}, 39, {1})", "39-L2", "39-L1"));
                    BolSettings.Default.MyCribs = new System.Collections.Specialized.StringCollection { "39" };
                    UIController.Global.SwitchScreens(typeof(ReceiveScreen));
                    var screen = Assert.IsType<ReceiveScreen>(UIController.Global.ActiveScreen);
                    worker = (System.ComponentModel.BackgroundWorker)typeof(ReceiveScreen).GetField("receiveBackgroundWorker", Private).GetValue(screen);
                    KioskShell.PumpUntil(() => screen.POList != null && screen.POList.Count > 0 && screen.Cursor == Cursors.Default);
                    screen.POList[0].RecdQuantity = 1;

                    // the user answers Cancel to the single-lot confirmation and to the adjust dialog after it
                    ((Timer)typeof(KioskShell).GetField("_user", Private).GetValue(kiosk)).Stop();
                    user.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.Cancel);
                    user.Start();
                    typeof(ReceiveScreen).GetMethod("Receive", Private).Invoke(screen, new object[] { false });
                    Assert.False(worker.IsBusy);
                }
                finally
                {
                    KioskShell.PumpUntil(() => worker == null || !worker.IsBusy);
                    BolSettings.Default.MyCribs = cribs;
                    UIController.Global.SwitchScreens(new InitialScreen());
                    SQLCommandParams.Execute("DELETE FROM PODETAIL WHERE PONumber = 3940");
                    ValviVik.ATR.Data.LocalSQLCommand.Execute(new SQLFilterBuilder("DELETE FROM Inventry WHERE ItemNumber = {0}", "I39L"));
                    ValviVik.ATR.Data.LocalSQLCommand.Execute(new SQLFilterBuilder("DELETE FROM STATION WHERE CribBin = {0}", "39-L2"));
                    SQLCommandParams.Execute("DELETE FROM STATION WHERE CribBin = {0}", (object)"39-L1");
                    SQLCommandParams.Execute("DELETE FROM INVENTRY WHERE ItemNumber = {0}", (object)"I39L");
                }
            }
        }

    }
}
