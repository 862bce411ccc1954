using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The More tab of an item, added to the property page by PropertyPageHelper: the item's
    /// further fields (short description, UPC code, time limits, red flags and usage to date,
    /// tracking options and the record's add/update stamps).
    /// </summary>
    public partial class ItemMoreInfoControl : ReadOnlyCapableBindingControl
    {
        public ItemMoreInfoControl()
        {
            InitializeComponent();
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (!DesignMode)
            {
                iNVENTRYBindingSource.DataSource = src.Current;
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            // The usage to date and the record stamps are kept by the program, never typed in.
            weekToDateTextEdit.Properties.ReadOnly = true;
            monthToDateTextEdit.Properties.ReadOnly = true;
            yearToDateTextEdit.Properties.ReadOnly = true;
            lastYearTextEdit.Properties.ReadOnly = true;
            inventryAdddateTextEdit.Properties.ReadOnly = true;
            inventryAdduidTextEdit.Properties.ReadOnly = true;
            inventryUpdatedateTextEdit.Properties.ReadOnly = true;
            inventryUpdateuidTextEdit.Properties.ReadOnly = true;
        }
    }
}
