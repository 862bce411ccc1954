/*
 * Shows a bin's ordering figures as a property page, mostly read-only, with override and order
 * fields bound to a STATION through sTATIONBindingSource. VisibilityRule decides whether the page
 * appears at all. UpdateBindingSource rebinds to the current station and then sets up the supplier
 * override list, row visibility, the item type text and whether auto-purchase can be edited. The
 * Calc Now button recomputes the station's order need in place. Both paths end by showing or
 * clearing a note about crib-level stop ordering.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;
using SMC = ValviVik.CribMaster.BOL.WxUser.SecurityManager;

namespace ValviVik.CribMaster.UI.PropertyPage.BinControls
{
    public partial class BinOrderInfoControl : DelayedBindingControl
    {
        public BinOrderInfoControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false for any object that is not a STATION. A station needs a Tool or Normal bin
        /// type and the current user's "Crib/Bin:Order Information" access for its crib.
        /// </summary>
        public override bool VisibilityRule(object currentDataObject)
        {
            var show = false;

            if(currentDataObject is STATION)
            {
                var station = (STATION)currentDataObject;

                show =
                    (station.IsBinType(STATION.BinTypes.Tool) || station.IsBinType(STATION.BinTypes.Normal)) &&
                    SMC.Global.CurrentUserHasAccessTo("Crib/Bin:Order Information", (int)station.Crib);
            }
             
            return show;
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            var station = src.Current as STATION;
            if (station != null)
            {
                // set the station as data source. 
                sTATIONBindingSource.DataSource = station;
                
                // When CribObject is null, the supplier group's visibility and vendor list keep
                // whatever the previously bound station left.
                if (station.CribObject != null)
                {
                    if(!station.CribObject.IsVendorOptionType(CribVendorOptions.HasNoVendor))
                    {
                        LoadVendors(station);
                        layoutGroupSupplier.Visibility = LayoutVisibility.Always;
                    }
                    else
                    {
                        layoutGroupSupplier.Visibility = LayoutVisibility.Never;
                    }
                }

                // The "Pri & Sec + Ckd Out" row, bound to QuantityForOrderCheck, is shown only for
                // Tool bins.
                layoutControlItem31.Visibility = 
                    station.IsBinType(STATION.BinTypes.Tool)
                        ? LayoutVisibility.Always
                	    : LayoutVisibility.Never;

                ShowItemTypeDescription(station);
                CheckCanSetAutoPurchase(station);
            }

            // This sits outside the null check, so a current item that is not a STATION still
            // clears the stop-ordering note.
            ShowInfoIfCribStopOrdering(station);
        }

        private void ShowItemTypeDescription(STATION s)
        {
            var itemDesc = s.ItemTypeDescription;

            // A reworkable item shows one of two resource strings, chosen by whether
            // ReworkedItemNumber is set; any other item shows ItemTypeDescription unchanged.
            if (s.IsReworkable)
            {
                if(! string.IsNullOrEmpty(s.ReworkedItemNumber))
                {
                    itemDesc = BOL.Properties.Resources.IDS_REWORKNEW;
                }
                else
                {
                    itemDesc = BOL.Properties.Resources.IDS_REWORKREWORKED;
                }
            }
            else
            {
                itemDesc = s.ItemTypeDescription;
            }
            // This editor has no data binding, so its text is assigned here on every rebind.
            itemTypeDescriptionTextEdit.Text = itemDesc;
        }

        private void LoadVendors(STATION s)
        {
            // Without an inventory item the lookup keeps its previous DataSource.
            if (s != null && s.InventoryItem != null)
            {
                ovrAltVendorNoLookUpEdit.Properties.DataSource = s.GetOverrideVendorList();
            }
        }

        protected override void PrebindControls()
        {
            
        }

        private void CheckCanSetAutoPurchase(STATION s)
        {
            var _autopurchase = GlobalSettingsCache.AutoPurchase;
            // A global mode of Off or ByCrib disables the checkbox for every user; otherwise it
            // depends on "Purchasing:Automatic Purchasing" access for the station's crib.
            if (_autopurchase == (int)DataEnums.AutoPurchaseMode.AutoPurchaseOff ||
                _autopurchase == (int)DataEnums.AutoPurchaseMode.ByCrib)
            {
                stationAutoPurchaseCheckEdit.Enabled = false;
            }
            else
            {
                stationAutoPurchaseCheckEdit.Enabled = 
                    SMC.Global.CurrentUserHasAccessTo("Purchasing:Automatic Purchasing", (int)s.Crib);
            }
        }

        private void recalcButton_Click(object sender, EventArgs e)
        {
            var previousCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var s = sTATIONBindingSource.DataSource as STATION;
                if (s != null)
                {
                    // Plant quantity and on-order are reset before ComputeOrderNeed runs, so the
                    // computation works from the reset values.
                    s.ResetPlantQuantity();
                    s.ResetOnOrder();
                    // A Shift-click passes a StringBuilder to collect detail text, which is shown
                    // in a message box only if something was written.
                    if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                    {
                        var resBuffer = new StringBuilder();
                        s.ComputeOrderNeed(resBuffer);
                        if(resBuffer.Length > 0)
                        {
                            WxMessageBox.Show(resBuffer.ToString());
                        }
                    }
                    else
                    {
                        s.ComputeOrderNeed();
                    }
                    ShowInfoIfCribStopOrdering(s);
                }
            }
            finally
            {
                // Runs in finally so the wait cursor is undone even if the computation throws.
                Cursor.Current = previousCursor;
            }
        }

        private void ovrAltVendorNoLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Clearing sets EditValue to null, which AllowNullInput permits, so the binding
            // removes the override value.
            if(e.Button.Kind == ButtonPredefines.Delete)
            {
                ovrAltVendorNoLookUpEdit.EditValue = null;
            }
        }

        private void clearSpinEdit_ButtonClicked(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                // The cast assumes the sender is a SpinEdit; IsModified is reset so the cleared
                // editor is not treated as a user edit.
                var edit = (DevExpress.XtraEditors.SpinEdit)sender;
                edit.EditValue = null;
                edit.IsModified = false;
            }
        }

        private void ShowInfoIfCribStopOrdering(STATION s)
        {
            if (s != null && s.CribObject != null)
            {
                // A null CribStopOrdering counts as off, and an information icon on the
                // stop-ordering checkbox shows only when it is on.
                if (s.CribObject.CribStopOrdering.GetValueOrDefault(false))
                {
                    SetError(stopOrderingCheckEdit, "Crib Stop Ordering option is ON", ErrorType.Information);
                }
                else
                {
                    SetError(stopOrderingCheckEdit, string.Empty, ErrorType.None);
                }
            }
            else
            {
                SetError(stopOrderingCheckEdit, string.Empty, ErrorType.None);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is the designer's container, which owns the binding source created in
            // InitializeComponent.
            if( disposing && ( this.components != null ) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
