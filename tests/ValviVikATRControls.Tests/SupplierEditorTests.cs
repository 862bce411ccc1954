using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.ATR.Controls.Wizards.SupplierWizards;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// The kiosk's supplier editor hosts the desktop Purchasing Info tab and keeps its
    /// auto purchase order method: the supplier's order method and days are shown, nothing else.
    /// </summary>
    public class SupplierEditorTests
    {
        private static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control inner in Descendants(child))
                    yield return inner;
            }
        }

        [Fact]
        public void TheSupplierEditorShowsTheSuppliersOrderMethodAndDays()
        {
            TestDatabase.EnsureCreated();
            var vendor = WORMapperBusinessBase<VENDOR>.Create();
            vendor.VendorNumber = "V252";
            vendor.OrderMethod = 2;
            vendor.OvrAutoPurchaseDaysList = "Monday, Friday";
            using (var form = new Form { Width = 600, Height = 400 })
            {
                var editor = new SupplierPurchaseEditControl { Dock = DockStyle.Fill };
                form.Controls.Add(editor);
                form.Show();
                editor.SetupPurchasingInfoControl(new BindingSource { DataSource = vendor });
                Application.DoEvents();

                var shown = Descendants(editor).OfType<BaseEdit>().Where(e => e.Visible).ToList();
                Assert.Equal(new[] { "OrderMethodSpinEdit", "OvrAutoPurchaseDaysListTextEdit" }, shown.Select(e => e.Name).OrderBy(n => n));
                Assert.Equal(2m, System.Convert.ToDecimal(shown.Single(e => e.Name == "OrderMethodSpinEdit").EditValue));
                Assert.Equal("Monday, Friday", shown.Single(e => e.Name == "OvrAutoPurchaseDaysListTextEdit").EditValue);
            }
        }
    }
}
