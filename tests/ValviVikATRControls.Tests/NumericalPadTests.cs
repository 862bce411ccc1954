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
    /// The kiosk's number pad opens in a form of its keys' size (148x308), centred on the
    /// kiosk, not in a larger blank form covering the page; its keys enter the quantity.
    /// </summary>
    public class NumericalPadTests
    {
        [Fact]
        public void ThePadsFormIsItsKeysSizeAndTakesTheQuantity()
        {
            using (var kiosk = new KioskShell())
            {
                ((Timer)typeof(KioskShell).GetField("_user", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kiosk)).Stop();
                var main = kiosk.Main.FindForm();
                main.Size = new Size(1024, 768);
                main.Show();
                UIController.Global.SwitchScreens(typeof(ValviVik.ATR.Controls.Screens.ATRSetupModeScreen)); // the page the pad opens over
                Size client = Size.Empty;
                bool centred = false;
                var user = new Timer { Interval = 20 };
                user.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        client = f.ClientSize;
                        centred = Rectangle.Intersect(f.Bounds, main.Bounds) == f.Bounds && System.Math.Abs(f.Left + f.Width / 2 - (main.Left + main.Width / 2)) <= 1;
                        var keys = Descendants(f).OfType<SimpleButton>().ToList();
                        keys.Single(b => b.Name == "clearButton").PerformClick();
                        keys.Single(b => b.Text == "1").PerformClick();
                        keys.Single(b => b.Text == "2").PerformClick();
                        keys.Single(b => b.Name == "enterButton").PerformClick();
                    }
                };
                user.Start();
                int quantity;
                bool entered = UiUtilities.GetNewAdjustQuantity(5, out quantity);
                user.Dispose();

                Assert.Equal(new Size(148, 308), client);
                Assert.True(centred);
                Assert.True(entered);
                Assert.Equal(12, quantity);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
        }
    }
}
