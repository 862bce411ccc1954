using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Wizards;
using ValviVik.ATR.Controls.Wizards.ItemWizard;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;
using Xunit;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// The kiosk's Edit Item editor hosts the desktop's Item Information tab; the item
    /// chosen is shown in its fields, trimmed as the editor trims it.
    /// </summary>
    public class KioskItemEditorTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }

        [Fact]
        public void TheEditItemEditorShowsTheChosenItemsFields()
        {
            using (var kiosk = new KioskShell())
            {
                var item = WORMapperBusinessBase<INVENTRY>.Create();
                item.ItemNumber = "K25";
                item.Description1 = "Tap";
                item.Description2 = "M6";
                item.Save();

                kiosk.Main.FindForm().Show();
                // As the setup screen's Edit Item button: the wizard opens on its item chooser.
                UIController.Global.SwitchScreens(typeof(EditItemWizard));
                var wizard = Assert.IsType<EditItemWizard>(UIController.Global.ActiveScreen);
                var chooser = (ItemChooserControl)typeof(EditItemWizard).GetField("itemChooserControl1", Private).GetValue(wizard);
                chooser.ItemBindingSource.Position = chooser.ItemBindingSource.List.Cast<INVENTRY>().ToList().FindIndex(i => i.ItemNumber == "K25");
                object steps = typeof(EditItemWizard).GetField("wizardControl1", Private).GetValue(wizard);
                steps.GetType().GetMethod("GoNext", Private).Invoke(steps, null);
                var editor = (ItemEditControl)typeof(EditItemWizard).GetField("itemEditControl1", Private).GetValue(wizard);
                var info = Descendants(editor).OfType<ItemInfoControl>().Single();
                KioskShell.PumpUntil(() => info.IsHandleCreated);
                Application.DoEvents();

                var shown = Descendants(info).OfType<DevExpress.XtraEditors.BaseEdit>().Where(e => e.Visible).ToDictionary(e => e.Name, e => e.EditValue);
                Assert.Equal("Tap", shown["description1TextEdit"]);
                Assert.Equal("M6", shown["description2TextEdit"]);
                Assert.False(shown.ContainsKey("itemNumberTextEdit"));   // taken out of the edit page
                Assert.Empty(kiosk.Messages);
            }
        }
    }
}
