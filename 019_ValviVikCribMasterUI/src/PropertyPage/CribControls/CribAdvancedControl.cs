/*
 * Binds the current crib to the designer-made editors and keeps the dependent fields consistent
 * while the user edits. PrebindControls fills the lookup lists and hides or locks options
 * according to global settings. UpdateBindingSource then points the inner binding source at the
 * record the page is showing. The change handlers first push the edited value into that Crib, then
 * read the option back to enable or disable the dependent primary-crib or supplier fields. The
 * lookup buttons either clear the Crib property or open the property page of the linked record.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.CribControls
{
    public partial class CribAdvancedControl : ReadOnlyCapableBindingControl
    {
        public CribAdvancedControl()
        {
            InitializeComponent();
        }
        
        protected override void PrebindControls()
        {
            primaryCribLookUpEdit.Properties.DataSource = ValviVik.CribMaster.Data.Crib.GetAll();

            // SystemValue rows of type 33 become byte-keyed pairs, matching the lookup's
            // ValueMember "Key" and DisplayMember "Value" and the byte-typed crib option.
            var feOptions = ValviVik.CribMaster.Data.SystemValue.GetList("SVType={0}", "", 33);
            var optionList = new List<Csla.NameValueListBase<byte, string>.NameValuePair>();
            foreach (ValviVik.CribMaster.Data.SystemValue option in feOptions)
            {
                optionList.Add(new Csla.NameValueListBase<byte, string>.NameValuePair((byte)option.SVNumber, option.SVName));
            }
            cribFODOptionLookUpEdit.Properties.DataSource = optionList;
            cribVendorNumberLookUpEdit.Properties.DataSource = ValviVik.CribMaster.Data.VENDOR.GetAll();

            // The site-transfer option is shown only in an enterprise context with the data
            // warehouse enabled; otherwise its layout item never appears.
            if (!(ContextHelper.IsEnterprise && ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "EnableDataWarehouse", false)))
            {
                layoutItemEnableSiteTransfers.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            // With case-size auto transfer off, the checkbox is unbound, shown as checked and
            // disabled, so it no longer reads or writes the crib's value.
            if (!(bool)ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Purchasing", "AutoTransferCaseSize", false))
            {
                transferInPackageSizeCheckEdit.DataBindings.Clear();
                transferInPackageSizeCheckEdit.EditValue = true;
                transferInPackageSizeCheckEdit.Enabled = false;
            }
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            // Every designer binding goes through cribBindingSource, so retargeting it to the
            // current record rebinds all editors at once.
            this.cribBindingSource.DataSource = src.Current;
        }

        private void cribCheckOutTimeLimitSpinEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Clears the limit to null for a Crib record; the pressed button's kind is not
            // checked.
            if (this.BindingSource.Current is ValviVik.CribMaster.Data.Crib)
            {
                this.cribCheckOutTimeLimitSpinEdit.EditValue = null;
            }
        }

        private void itemCentricOptionCheckEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // The value is written to the Crib first so ItemCentricOption reflects the new check
            // state (ValueChecked gives 1, ValueUnchecked gives 0).
            BindingHelper.UpdateDataSource(sender);
            byte? ICOption = (this.BindingSource.Current as ValviVik.CribMaster.Data.Crib).ItemCentricOption;
            // A null option compares false, so a null value disables the primary-crib fields just
            // like 0 does.
            if (ICOption > 0)
            {
                primaryCribLookUpEdit.Enabled = true;
                primaryCribNameTextEdit.Enabled = true;
            }
            else
            {
                primaryCribLookUpEdit.Enabled = false;
                primaryCribNameTextEdit.Enabled = false;
            }
        }

        private void cribVendorOptionRadioGroup_EditValueChanged(object sender, System.EventArgs e)
        {
            BindingHelper.UpdateDataSource(sender);
            byte? CVOption = (this.BindingSource.Current as ValviVik.CribMaster.Data.Crib).CribVendorOption;
            // Option 0 (default supplier from inventory item) disables the preferred-supplier
            // fields; 1 and 2 enable them.
            if(CVOption > 0) 
            {
                cribVendorNumberLookUpEdit.Enabled = true;
                cribVendorNameTextEdit.Enabled = true;
            }
            else
            {
                cribVendorNumberLookUpEdit.Enabled = false;
                cribVendorNameTextEdit.Enabled = false;
            }
        }

        private void primaryCribLookUpEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Delete clears the property on the Crib itself rather than the editor's value.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                (BindingSource.Current as ValviVik.CribMaster.Data.Crib).PrimaryCrib = null;
                return;
            }
            if (e.Button.Kind.ToString() == "Default")
            {
                // Opens the property page of the crib whose key is the lookup's current value.
                Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                    new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(ValviVik.CribMaster.Data.Crib),
                        primaryCribLookUpEdit.EditValue
                       ));
            }
        }

        private void cribVendorNumberLookUpEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                (BindingSource.Current as ValviVik.CribMaster.Data.Crib).CribVendorNumber = null;
                return;
            }
            if (e.Button.Kind.ToString() == "Default")
            {
                Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                    new Commands.PropertyPageViewByKeyCommand.CommandArgs(typeof(ValviVik.CribMaster.Data.VENDOR),
                        cribVendorNumberLookUpEdit.EditValue
                       ));
            }
        }

        private void cribVendorOptionRadioGroup_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            // A missing vendor option is shown as 0 and also stored as 0 in the editor, so the
            // first radio item is selected.
            if (e.Value == null || e.Value == System.DBNull.Value)
            {
                e.Value = (byte)0;
                e.Handled = true;
                cribVendorOptionRadioGroup.EditValue = (byte)0;
            }
        }

        private void isCribStopOrderingCheckEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // Pushes the check state into the Crib before it is read below.
            this.isCribStopOrderingCheckEdit.DataBindings[0].WriteValue();
            var editedCrib = (this.BindingSource.Current as ValviVik.CribMaster.Data.Crib);
            var cachedCrib = ValviVik.CribMaster.Data.Crib.GetCachedCrib(editedCrib.CribMember);

            // The cached copy, looked up by CribMember, is updated only when the cache holds one
            // for this crib.
            if (cachedCrib != null)
            {
                cachedCrib.CribStopOrdering = editedCrib.CribStopOrdering;
            }
        }
    }
}
