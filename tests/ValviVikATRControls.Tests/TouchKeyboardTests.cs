using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.Controls;
using Xunit;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// The kiosk's touch keyboard fits its 825x450 form: every key lies whole in the form's
    /// client area and no scroll bar shows; its keys type the text.
    /// </summary>
    public class TouchKeyboardTests
    {
        [Fact]
        public void TheKeyboardShowsEveryKeyWholeAndTypesByItsKeys()
        {
            using (var kiosk = new KioskShell())
            {
                ((Timer)typeof(KioskShell).GetField("_user", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kiosk)).Stop();
                kiosk.Main.FindForm().Show();
                UIController.Global.SwitchScreens(new InitialScreen(UIController.States.PreLogin));   // the log-in screen the keyboard opens over
                Rectangle client = Rectangle.Empty;
                string[] cut = null;
                bool scrolls = true;
                var user = new Timer { Interval = 20 };
                user.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        client = f.ClientRectangle;
                        var keys = Descendants(f).OfType<SimpleButton>().Where(b => b.Visible).ToList();
                        cut = keys.Where(b => !f.ClientRectangle.Contains(f.RectangleToClient(b.RectangleToScreen(b.ClientRectangle)))).Select(b => b.Text).ToArray();
                        scrolls = Descendants(f).OfType<ScrollableControl>().Any(c => c.VerticalScroll.Visible || c.HorizontalScroll.Visible);
                        foreach (var key in new[] { "5", "5", "0", "2", "Back", "1", "Enter" })
                            keys.First(b => b.Text == key).PerformClick();
                    }
                };
                user.Start();
                string typed = TouchKeyboardControl.ShowAsForm(CommonResources.ATRMessage.Enter_Employee_ID, false);   // as the log-in's Employee ID box opens it
                user.Dispose();

                Assert.Equal(new Size(825, 450), client.Size);
                Assert.Empty(cut);
                Assert.False(scrolls);
                Assert.Equal("5501", typed);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
        }
    }
}
