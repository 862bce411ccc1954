/*
 * Edits a BinQuantityChanger through data binding. UpdateBindingSource points the bindings at the
 * changer, records the station's base cost, and enables the lot number lookup only when the
 * station's inventory item tracks lot numbers. PrebindControls ties the consignment options'
 * Enabled to CanSpecifyConsignment and loads the reason codes. The button handlers clear the
 * reason code or add a lot number, and CostChanged raises costChangedHandler when the cost differs
 * from the recorded one. CurrentObject reads the changer back from the binding source, so handlers
 * that use it depend on UpdateBindingSource having run.
 */
using System;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using DevExpress.XtraEditors.Controls;
using ValviVik.CribMaster.Data.Util; 
using DevExpress.XtraLayout;
using ValviVik.CribMaster.UI.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using ValviVik.CribMaster.BOL.Managers;
using DevExpress.XtraEditors.Repository;
using Csla;
using Csla.WORMapper;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class BinQuantityChangeControl : DelayedBindingControl
    {
        public BinQuantityChangeControl()
        {
            InitializeComponent();
        }

        protected override void PrebindControls()
        {
            consignmentOptionRadioGroup.DataBindings.Add("Enabled", binQuantityChangerBindingSource, "CanSpecifyConsignment");
                        

            reasonCodeBindingSource.DataSource = TransReason.ReasonCodeCache.GetList();


            // When SchedulePriceChange is off, or false by default when unset, each item is
            // disabled on its own, so the group's bound Enabled still can't make the options
            // selectable.
            if (GlobalSettingsCache.Get("Options", "SchedulePriceChange", false) == false)
            {
                foreach (RadioGroupItem item in consignmentOptionRadioGroup.Properties.Items)
                {
                    item.Enabled = false;
                }
            }
            
        }

        public BinQuantityChanger CurrentObject
        {
            // This is null when the binding source holds anything other than a BinQuantityChanger.
            get { return binQuantityChangerBindingSource.DataSource as BinQuantityChanger; }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            binQuantityChangerBindingSource.DataSource = src.DataSource;
            var target = (BinQuantityChanger) src.DataSource;
            // This is the baseline for CostChanged. With no station object it is 0, so any nonzero
            // decimal cost counts as a change.
            currentCost = target.StationObject() != null ? target.StationObject().BaseCost : 0m;
            bool tracksLotNumbers = false;
            if (target.StationObject() != null &&
                target.StationObject().InventoryItem != null &&
                target.StationObject().InventoryItem.TrackLotNumber)
            {
                tracksLotNumbers = true;             
                LoadLotNumberList();                
            }

            this.lotNumberLookUpEdit.Enabled = tracksLotNumbers;
            if (!tracksLotNumbers)
            {
                // Clearing the list keeps the previous item's lots from showing when this changer
                // has no lot tracking.
                lotNumberBindingSource.DataSource = null;
            }

        }

        private void LoadLotNumberList()
        {            
            // This fetches the lots whose LOTITEMNUMBER matches the current changer's item number.
            lotNumberBindingSource.DataSource = LotNumber.GetList("LOTITEMNUMBER={0}", "LOTNUMBER", CurrentObject.ItemNumber); 
        }

        private void reasonCodeLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                this.reasonCodeLookUpEdit.CancelPopup();
                // A null EditValue clears the bound reason code.
                this.reasonCodeLookUpEdit.EditValue = null;
            }
        }

        private void lotNumberLookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Plus)
            {
                var form = new SelectLotNumberForm(CurrentObject.ItemNumber);
                form.IsNewLotNumber = true;                                
                System.Windows.Forms.DialogResult result;
                using (form)
                {
                    // The result is kept in a local so it can be checked after the form is
                    // disposed. LotNo and IsNewLotNumber are still read afterwards.
                    result = form.ShowDialog();
                }
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    if (form.IsNewLotNumber == true)
                    {
                        //if a new lot number was created reload the listbox
                        LoadLotNumberList();
                    }
                    // The lot is assigned after any reload, so a newly created lot is already in
                    // the list when the binding shows it.
                    CurrentObject.LotNo = form.LotNo;                   
                }
            }
        }

        public delegate void OnCostChanged();

        public event OnCostChanged costChangedHandler;

        void CostChanged(object sender, EventArgs e)
        {
            // Validated fires only when focus leaves the cost box, so the event signals once per
            // edit, not per keystroke. A null or non-decimal EditValue is not reported as a change.
            if (costChangedHandler != null && unitCOstTextEdit.EditValue is Decimal && currentCost != (Decimal) unitCOstTextEdit.EditValue)
            {
                costChangedHandler.Invoke();
            }
        }

        /// <summary>
        /// Because this is not updated when a change is reported, later edits are still compared
        /// with the station's base cost.
        /// </summary>
        decimal currentCost { get; set; }       

    }
}
