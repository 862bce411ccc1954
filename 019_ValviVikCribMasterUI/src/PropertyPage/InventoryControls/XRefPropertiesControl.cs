using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.InventoryControls
{
    /// <summary>
    /// The cross-reference item properties page, added to the property page by PropertyPageHelper:
    /// one item relationship (the related item, relationship type, quantity, precedence, code,
    /// comments and special instructions).
    /// </summary>
    public partial class XRefPropertiesControl : ReadOnlyCapableBindingControl
    {
        public XRefPropertiesControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            if (!DesignMode)
            {
                relationshipTypeLookUpEdit.Properties.DataSource = ObjectListFactory.GetLookupList(typeof(RelationshipType), string.Empty);
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (!DesignMode)
            {
                itemRelationshipBindingSource.DataSource = src.Current;
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            // The relationship belongs to its item; the item number is not changed here.
            itemNumberTextEdit.Properties.ReadOnly = true;
        }
    }
}
