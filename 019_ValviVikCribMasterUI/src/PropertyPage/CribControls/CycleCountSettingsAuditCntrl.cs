/*
 * Takes a binding source only when its current item is a CycleCountSettings or CycleCountClass,
 * stores it, and refreshes the lazy child grid from that item.
 */
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.PropertyPage.CommonControls;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls {
    public class CycleCountSettingsAuditCntrl : AuditCntrl {
        public CycleCountSettingsAuditCntrl() {
            // The grid gets its data through LazyGridDataExtractor, which reads the stored
            // BindingSource.
            this.lazyChildrenGridControl1.DataExtractor = LazyGridDataExtractor;
        }

        public void UpdateSettings(BindingSource src) {
            UpdateBindingSource(src);
        }
        public override void SetBindingSource(BindingSource src) {
            // Designer-time calls are ignored.
            if (!DesignMode) {
                UpdateBindingSource(src);
            }
        }
        protected override void UpdateBindingSource(BindingSource src) {
            if (src.Current != null) {
                if (src.Current is CycleCountSettings || src.Current is CycleCountClass) {
                    BindingSource = src;
                    base.UpdateBindingSource(src);
                    // Runs after the store, so the grid's extractor sees the new item.
                    lazyChildrenGridControl1.ForceUpdateBindingSource();
                }
            }
        }
        private object LazyGridDataExtractor(BindingSource src) {
            // Uses the stored source and ignores the argument.
            return BindingSource.Current;
        }
    }
}
