/*
 * Supplier page whose editors all bind to one VENDOR binding source; the base class passes in a
 * binding source whose current item becomes this page's record.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System.Windows.Forms;


namespace ValviVik.CribMaster.UI.PropertyPage.SupplierControls {
    public partial class SupplierAddressInfo : ValviVik.CribMaster.UI.Controls.PropertyPageWithProtectedKeyControl {
        public SupplierAddressInfo() {
            InitializeComponent();
        }

        protected override void PrebindControls() {
            this.KeyField = vendorNumberTextEdit.Properties;
        }

        protected override void UpdateBindingSource(BindingSource src) {
            // Pointing this source at the current item moves every designer-bound editor to that
            // record at once.
            vENDORBindingSource.DataSource = src.Current;
        }
    }
}
