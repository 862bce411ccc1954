using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraVerticalGrid;
using ValviVik.ATR.Controls;
using Xunit;
using BolSettings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// In the kiosk's Options a setting with a list of choices opens its row's own editor, a lookup
    /// whose drop-down lists the choices; a click on one reaches the page's handler, which writes it to the setting.
    /// </summary>
    public class KioskOptionsTests
    {
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        internal static void Send(Control target, int message, int wParam, int lParam = 0)
        {
            var m = Message.Create(target.Handle, message, (IntPtr)wParam, (IntPtr)lParam);
            if (message != 0x100 || target.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                WndProc.Invoke(target, new object[] { m });
            Application.DoEvents();
        }

        [Fact]
        public void CardImageSizeIsPickedFromItsRowsDropDown()
        {
            int size = BolSettings.Default.CardImageSize;
            using (var kiosk = new KioskShell())
            {
                try
                {
                    kiosk.Main.FindForm().Show();
                    UIController.Global.SwitchScreens(typeof(OptionsScreen));
                    var options = Assert.IsType<OptionsScreen>(UIController.Global.ActiveScreen);
                    var grid = (PropertyGridControl)typeof(OptionsScreen).GetField("propertyGridControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(options);
                    ((XtraTabControl)grid.Parent.Parent).SelectedTabPage = (XtraTabPage)grid.Parent;   // Default Options
                    var display = grid.Controls.OfType<DataGridView>().Single();
                    var row = display.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[0].Value, "CardImageSize"));

                    display.Focus();
                    display.CurrentCell = row.Cells[1];
                    Send(display, 0x100, (int)Keys.F2);   // the row's editor
                    var edit = Assert.IsType<GridLookUpEdit>(grid.ActiveEditor);
                    Send(edit.MaskBox, 0x100, (int)Keys.F4);   // its drop-down, a click on "25% of card"
                    var list = (ListBox)((ToolStripControlHost)((ToolStripDropDown)typeof(PopupBaseEdit).GetField("dropDown", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(edit)).Items[0]).Control;
                    var item = list.GetItemRectangle(Enumerable.Range(0, list.Items.Count).Single(i => list.Items[i].ToString() == "25% of card"));
                    Send(list, 0x201, 1, ((item.Y + 3) << 16) | (item.X + 5));
                    Send(list, 0x202, 0, ((item.Y + 3) << 16) | (item.X + 5));

                    Assert.Equal(25, BolSettings.Default.CardImageSize);
                    Assert.Null(grid.ActiveEditor);   // the page's handler took the pick with Return
                    Assert.Equal("25% of card", row.Cells[1].Value);
                }
                finally
                {
                    BolSettings.Default.CardImageSize = size;
                }
            }
        }
    }
}
