using System.Windows.Forms;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The attribute properties page, added to the property page by PropertyPageHelper: one
    /// attribute definition of a common numbering class (name, ID code, type, sequence, value
    /// range and options, definition and comments).
    /// </summary>
    public partial class AttributePropertyControl : ReadOnlyCapableBindingControl
    {
        public AttributePropertyControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                attributeTypeLookUpEdit.Properties.DataSource = AttributeTypeList.GetList();
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (!DesignMode)
            {
                attributeDefBindingSource.DataSource = src.Current;
            }
        }
    }
}
