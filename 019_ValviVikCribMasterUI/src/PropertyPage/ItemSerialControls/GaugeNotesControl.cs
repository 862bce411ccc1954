using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls
{
    /// <summary>
    /// The notes tab of a gauge: the general note of the serial's gauge record, edited here and
    /// saved with the serial. Shown for gauge items only, as the gauge tab is.
    /// </summary>
    public class GaugeNotesControl : ReadOnlyCapableBindingControl
    {
        private readonly BindingSource gaugeBindingSource = new BindingSource();
        private readonly MemoEdit generalNoteMemoEdit;

        public GaugeNotesControl()
        {
            var layoutControl1 = new DevExpress.XtraLayout.LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
            generalNoteMemoEdit = new MemoEdit { Name = "generalNoteMemoEdit", MinimumSize = new System.Drawing.Size(300, 200) };
            generalNoteMemoEdit.DataBindings.Add(new Binding("EditValue", gaugeBindingSource, "GeneralNote", true));
            layoutControl1.Root.AddItem("General Note", generalNoteMemoEdit, null, DevExpress.XtraLayout.Utils.InsertType.Bottom).TextLocation = DevExpress.Utils.Locations.Top;
            Controls.Add(layoutControl1);
            MainLayoutControl = layoutControl1;
            Name = "GaugeNotesControl";
        }

        public override bool VisibilityRule(object currentDataObject)
        {
            ItemSerial itemSerial = currentDataObject as ItemSerial;
            return base.VisibilityRule(currentDataObject)
                && itemSerial != null && itemSerial.IsItemType(ItemTypes.Gauge) == true;
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            ItemSerial itemSerial = src.Current as ItemSerial;
            if (itemSerial != null && itemSerial.IsItemType(ItemTypes.Gauge) == true)
            {
                // As on the gauge tab: a gauge item with no gauge record gets one to hold the note.
                if (itemSerial.Gauge == null)
                    itemSerial.Gauge = Gauge.CreateChild();
                gaugeBindingSource.DataSource = itemSerial.Gauge;
            }
        }
    }
}
