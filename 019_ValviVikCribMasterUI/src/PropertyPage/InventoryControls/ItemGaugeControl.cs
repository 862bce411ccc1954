using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The gauge tab of an item, added to the property page by PropertyPageHelper: the gauge
    /// (calibration) defaults of a gauge item (its InventoryGauge record), which its serial IDs'
    /// gauge pages start from. Shown only for gauge items.
    /// </summary>
    public partial class ItemGaugeControl : ReadOnlyCapableBindingControl
    {
        public ItemGaugeControl()
        {
            InitializeComponent();
        }

        public override bool VisibilityRule(object currentDataObject)
        {
            INVENTRY item = currentDataObject as INVENTRY;
            return base.VisibilityRule(currentDataObject) && item != null && item.IsItemType(ItemTypes.Gauge);
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                certifyIntervalTypeLookUpEdit.Properties.DataSource = CertifyIntervalTypeList.GetList();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (!DesignMode)
            {
                INVENTRY item = src.Current as INVENTRY;
                // A gauge item gets its gauge record from the item's own rule when its type is set.
                if (item != null && item.InventoryGauge != null)
                    inventryGaugeBindingSource.DataSource = item.InventoryGauge;
                else
                    inventryGaugeBindingSource.DataSource = typeof(InventryGauge);
            }
        }
    }
}
