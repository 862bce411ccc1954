/*
 * Edits a template's name, read-only ID and Label1–Label18 fields through editors bound to
 * templateBindingSource, which is chained to the given BindingSource.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls {
    public partial class KitTemplateControl : DelayedBindingControl {
        public KitTemplateControl() {
            InitializeComponent();
        }

        protected override void PrebindControls() {
        }

        protected override void UpdateBindingSource(BindingSource src) {
            // Chaining to src keeps the designer's editor bindings in place, while the current
            // item comes from the caller's source.
            templateBindingSource.DataSource = src;
        }
    }
}
