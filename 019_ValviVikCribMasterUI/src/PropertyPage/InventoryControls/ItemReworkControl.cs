using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The rework tab of an item, added to the property page by PropertyPageHelper: the item's
    /// rework settings (the reworked item it pairs with, whether reworked stock counts and new
    /// receipts go to rework, and its auto scrap option).
    /// </summary>
    public partial class ItemReworkControl : ReadOnlyCapableBindingControl
    {
        public ItemReworkControl()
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
                var autoScrapOptions = new List<KeyValuePair<byte, string>>();
                foreach (INVENTRY.AutoScrapOptions option in Enum.GetValues(typeof(INVENTRY.AutoScrapOptions)))
                {
                    autoScrapOptions.Add(new KeyValuePair<byte, string>((byte)option, option.ToString()));
                }
                autoScrapOptionLookUpEdit.Properties.DataSource = autoScrapOptions;
                reworkedItemNumberTextEdit.EditValueChanged += (s, e) => ShowReworkItemDescription();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (!DesignMode)
            {
                CurrentItem = src.Current as INVENTRY;
                iNVENTRYBindingSource.DataSource = src.Current;
                ShowReworkItemDescription();
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            // The reworked item's description is shown, not edited.
            reworkItemDescription1TextEdit.Properties.ReadOnly = true;
        }

        private void ShowReworkItemDescription()
        {
            reworkItemDescription1TextEdit.EditValue = CurrentItem != null ? CurrentItem.ReworkItemDescription1 : null;
        }
    }
}
