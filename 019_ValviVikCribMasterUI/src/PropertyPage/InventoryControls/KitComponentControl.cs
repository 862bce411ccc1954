using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The component tab of a kit component, added to the property page by PropertyPageHelper:
    /// the component's kit, place in the kit, item and quantity.
    /// </summary>
    public partial class KitComponentControl : ReadOnlyCapableBindingControl
    {
        public KitComponentControl()
        {
            InitializeComponent();
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (!DesignMode)
            {
                kITBindingSource.DataSource = src.Current;
                KIT component = src.Current as KIT;
                description1TextEdit.EditValue = component != null ? component.Description1 : null;
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            // The kit and the place in it belong to the kit; the description is the item's.
            kitNumberTextEdit.Properties.ReadOnly = true;
            kITSEQUENCETextEdit.Properties.ReadOnly = true;
            description1TextEdit.Properties.ReadOnly = true;
        }
    }
}
