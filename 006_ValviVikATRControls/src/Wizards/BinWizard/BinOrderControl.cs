using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.PropertyPage.BinControls;

namespace ValviVik.ATR.Controls.Wizards.BinWizard
{
    public partial class BinOrderControl : XtraUserControl
    {
        private ValviVik.CribMaster.UI.PropertyPage.BinControls.BinOrderInfoControl order;

        public BinOrderControl()
        {
            this.InitializeComponent();

            // Setup runs only at run time, so the designer never builds the embedded bin order
            // control.
            if( !this.IsDesignerHosted )
            {
                this.SetupBinOrderControl();
            }
        }

        public Boolean IsDesignerHosted
        {
            get
            {
                // First, quickly test if we are hosting a user control within in the designer.
                if( LicenseManager.UsageMode == LicenseUsageMode.Designtime )
                {
                    return true;
                }

                // Next, if we are being hosted within another user control being hosted by the designer,
                // then the site will be in design mode. Scan up the parent chain looking for such a case.
                for( var control = ( Control ) this; control != null; control = control.Parent )
                {
                    if( control.Site != null && control.Site.DesignMode )
                    {
                        return true;
                    }
                }

                // We are not within the context of the designer.
                return false;
            }
        }

        private void SetupBinOrderControl()
        {
            this.order = new ValviVik.CribMaster.UI.PropertyPage.BinControls.BinOrderInfoControl();
            this.order.Dock = DockStyle.Fill;
            UiUtilities.HookTextEditClicks( this.order, true );

            //remove the other order item changes
            var controls = this.order.Controls.Find( "layoutControl1", true );
            if( controls.Length > 0 )
            {
                IEnumerable<BaseLayoutItem> layoutItems = UiUtilities.FlattenLayoutGroup( ( ( controls[0] as LayoutControl ).Root ), false );
                // An item stays only when its customization text is in _orderIncludeNames; empty
                // space items are hidden even when listed. The list is built in full before any
                // item is hidden.
                List<BaseLayoutItem> layoutItemsToHide =
                    new List<BaseLayoutItem>( layoutItems.Where
                    ( i => !_orderIncludeNames.Contains( i.CustomizationFormText )
                        || i is EmptySpaceItem )
                    );

                foreach( var itemToHide in layoutItemsToHide )
                {
                    itemToHide.HideToCustomization();
                }
            }
            this.Controls.Add( this.order );
        }

        internal void SetBindingSource( BindingSource stationBinding )
        {
            ( ( DelayedBindingControl )this.order ).SetBindingSource( stationBinding, true );
        }

        /// <summary>
        /// Entries must match the customization text exactly, trailing colon included; an item
        /// whose text changes no longer matches and gets hidden.
        /// </summary>
        private static String[] _orderIncludeNames =
            new String[] {
            "Order Information", "On Order:","Order Now Quantity:","Critical Point:",
            "Force Order:", "Override Order Point:", "Maximum:" , "layoutControlItem1"};
    }
}
