using System;
using System.Linq;
using System.Windows.Forms;
using Csla.Core;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The item information tab of an item, added to the property page by PropertyPageHelper: the
    /// item's number, type, descriptions, price, units, codes, primary supplier and comments. The
    /// kiosk's item editor hosts it too and trims its layoutControl1 by the items'
    /// CustomizationFormText.
    /// </summary>
    public partial class ItemInfoControl : PropertyPageWithProtectedKeyControl
    {
        public ItemInfoControl()
        {
            InitializeComponent();
        }

        public INVENTRY CurrentItem
        {
            get;
            private set;
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                itemTypeLookUpEdit.Properties.DataSource = ItemTypeList.GetList();
                priceTypeLookUpEdit.Properties.DataSource = PriceTypeList.GetAvailablePriceTypes();

                // The item number is the key field, which ProtectKeyFieldCore makes read-only once
                // the item exists.
                KeyField = itemNumberTextEdit.Properties;
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (!DesignMode)
            {
                CurrentItem = src.Current as INVENTRY;
                iNVENTRYBindingSource.DataSource = src.Current;

                // The primary supplier is chosen among the item's own suppliers.
                primarySupplierLookUpEdit.Properties.DataSource = CurrentItem != null ? CurrentItem.AltVendors : null;
                ShowPrimaryVendor();
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            // Making the tab editable again must not unlock the key of a saved item when keys are
            // protected.
            if (!bReadOnly && IsProtectedKey && CurrentItem != null)
            {
                KeyField.ReadOnly = !((ITrackStatus)CurrentItem).IsNew;
            }
        }

        private void ShowPrimaryVendor()
        {
            // The supplier shown is the one chosen in the editor, among the item's own suppliers.
            AltVendor vendor = null;
            if (CurrentItem != null && primarySupplierLookUpEdit.EditValue is int)
            {
                vendor = CurrentItem.AltVendors.FirstOrDefault(v => v.RecNumber == (int)primarySupplierLookUpEdit.EditValue);
            }
            if (vendor != null)
                primaryVendorBindingSource.DataSource = vendor;
            else
                primaryVendorBindingSource.DataSource = typeof(AltVendor);
        }

        private void primarySupplierLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The supplier's item number and cost follow the supplier now chosen.
            ShowPrimaryVendor();
        }
    }
}
