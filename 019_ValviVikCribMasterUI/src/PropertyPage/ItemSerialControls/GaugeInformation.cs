/*
 * Shows and edits the gauge details of a serial item on a property page. PrebindControls fills
 * both interval-type lookups. UpdateBindingSource then takes the host's current ItemSerial and
 * points the item, gauge and inventory-gauge binding sources at it. For a gauge item with no Gauge
 * child, it creates one first. VisibilityRule decides whether the tab appears and sets its label,
 * and SetReadOnly forces read-only for users without the calibration-schedule permission. Editor
 * button handlers clear values, remove interval overrides, recalculate dates or inactive days, or
 * open a usage dialog.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.Data;
using NameValueLists = ValviVik.CribMaster.Data.NameValueLists;
using static ValviVik.CribMaster.BOL.WxUser.SecurityManager;

namespace ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls
{
    public partial class GaugeInformation : ValviVik.CribMaster.UI.Controls.ReadOnlyCapableBindingControl
    {
        public GaugeInformation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A request for editable mode becomes read-only when an ItemSerial is bound and the user
        /// lacks the item's permission category followed by ":Edit Calibration Schedule". A
        /// read-only request, or a request made with no item bound, passes to the base unchanged.
        /// </summary>
        public override void SetReadOnly(bool bReadOnly)
        {
            if (bReadOnly == false)
            {
                ItemSerial itemSerial = itemSerialBindingSource.DataSource as ItemSerial;
                if (itemSerial != null)
                    bReadOnly = (Global.CurrentUserHasAccessTo(itemSerial.GetPermissionCategory() + ":Edit Calibration Schedule") == false);
            }
            base.SetReadOnly(bReadOnly);
        }

        protected override void PrebindControls()
        {
            //This is here so that we can hide readOnly controls
            AllowToggle = true;
            // Fills the lookup lists here so they already hold their entries when the bound values
            // arrive.
            populateOvrCertifyIntervalType();
        }

        /// <summary>
        /// Both lookups share the same interval-type list, and each sets DropDownRows to the list's
        /// count so that every type shows in the drop-down at once.
        /// </summary>
        private void populateOvrCertifyIntervalType()
        {
            ovrCertifyIntervalTypeLookUpEdit.Properties.DataSource = Csla.WORMapper.EnumNameValueListBase<Gauge.IntervalTypes, short, NameValueLists.CertifyIntervalTypeList>.GetList();
            ovrCertifyIntervalTypeLookUpEdit.Properties.DropDownRows = Csla.WORMapper.EnumNameValueListBase<Gauge.IntervalTypes, short, NameValueLists.CertifyIntervalTypeList>.GetList().Count;

            certifyIntervalTypeLookupEdit.Properties.DataSource = Csla.WORMapper.EnumNameValueListBase<Gauge.IntervalTypes, short, NameValueLists.CertifyIntervalTypeList>.GetList();
            certifyIntervalTypeLookupEdit.Properties.DropDownRows = Csla.WORMapper.EnumNameValueListBase<Gauge.IntervalTypes, short, NameValueLists.CertifyIntervalTypeList>.GetList().Count;
        }

        /// <summary>
        /// The item binding source is always assigned, even to null. The status and description
        /// editors are filled from computed strings rather than binding, and the base-date rule
        /// runs last because it reads the Gauge set up by setDataSources.
        /// </summary>
        protected override void UpdateBindingSource(System.Windows.Forms.BindingSource p_bindingSource)
        {
            var currentItemSerial = p_bindingSource.Current as ItemSerial;
            itemSerialBindingSource.DataSource = currentItemSerial;

            if (currentItemSerial != null)
            {
                setDataSources(currentItemSerial);
                this.textEditStatus.EditValue = currentItemSerial.GetStatusDescription();
                this.itemDescription1TextEdit.EditValue = currentItemSerial.GetDetailedDescription();
                setCertifyIntervalBaseDateReadOnlyProperty(currentItemSerial);
            }

        }

        /// <summary>
        /// Does nothing for items that are not gauges. Assigning a new child here means a gauge
        /// item with no gauge record gets an empty one, and edits on this page fill it in.
        /// </summary>
        private void setDataSources(ItemSerial p_currentItemSerial)
        {
            if (p_currentItemSerial.IsItemType(ItemTypes.Gauge) == true)
            {
                if (p_currentItemSerial.Gauge == null)
                    p_currentItemSerial.Gauge = Gauge.CreateChild();
                gaugeBindingSource.DataSource = p_currentItemSerial.Gauge;
                // The inventory defaults are optional; when absent, the default-column editors
                // are cleared of any previous data source.
                if (p_currentItemSerial.InventryGauge != null)
                {
                    inventryGaugeBindingSource.DataSource = p_currentItemSerial.InventryGauge;
                }
                else
                {
                    // Assigning a type keeps the column schema for the bound editors but gives
                    // them no data row.
                    inventryGaugeBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.InventryGauge);
                }
            }
        }

        /// <summary>
        /// The base date can be edited only when an interval exists as an inventory default or a
        /// gauge override. For example, with both null the editor becomes read-only. When there is
        /// no inventory gauge, or the page is read-only, the editor's flag is left as it was.
        /// </summary>
        private void setCertifyIntervalBaseDateReadOnlyProperty(ItemSerial p_currentItemSerial)
        {
            if (p_currentItemSerial.InventryGauge != null && !IsReadOnly)
            {
                bool intervalEntered = p_currentItemSerial.InventryGauge.CertifyInterval != null || p_currentItemSerial.Gauge.OvrCertifyInterval != null;
                certifyIntervalBaseDateDateEdit.Properties.ReadOnly = !intervalEntered;
            }
        }

        /// <summary>
        /// Senders that are not DevExpress editors are ignored.
        /// </summary>
        static void setEditValueToNull(object sender)
        {
            var be = sender as DevExpress.XtraEditors.BaseEdit;

            if (be != null)
                be.EditValue = null;
        }

        /// <summary>
        /// The tab label is updated before any check, so it changes even when the tab ends up
        /// hidden. The tab shows only when the base rule passes, the item is a gauge, and a Gauge
        /// exists after CheckGaugeRecordRequired.
        /// </summary>
        public override bool VisibilityRule(object p_currentDataObject)
        {
            var itemSerial = p_currentDataObject as ItemSerial;
            DisplayGaugeTypeAsTabLabel(itemSerial);

            bool result = false;
            if (base.VisibilityRule(p_currentDataObject))
            {
                if (itemSerial != null && itemSerial.IsItemType(ItemTypes.Gauge) == true)
                {
                    itemSerial.CheckGaugeRecordRequired();
                    if (itemSerial.Gauge != null)
                        result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Uses "Gauge" unless the inventory gauge is flagged as an inspected-tool gauge type, in
        /// which case its GaugeType becomes the tab text.
        /// </summary>
        void DisplayGaugeTypeAsTabLabel(ItemSerial p_itemSerial)
        {
            string assetType = "Gauge";
            if (p_itemSerial != null && p_itemSerial.InventryGauge != null
                && p_itemSerial.InventryGauge.IsInspectedToolGaugeType)
            {
                assetType = p_itemSerial.InventryGauge.GaugeType;
            }

            this.Text = assetType;
        }

        #region EVENTS
        
        /// <summary>
        /// Only the Redo button recalculates. Other buttons on this editor do nothing here.
        /// </summary>
        private void inactiveDaysButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)
            {
                var itemSerial = this.itemSerialBindingSource.Current as ItemSerial;
                SerialItemManager.RecalcInactiveDays(itemSerial);
            }
        }

        /// <summary>
        /// The Delete button clears the sending editor's value through the static helper.
        /// </summary>
        private void OnDeleteSetToNull(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                GaugeInformation.setEditValueToNull(sender);
        }

        /// <summary>
        /// Delete clears the interval overrides through the Gauge object instead of clearing just
        /// one editor's value.
        /// </summary>
        private void onCertifyInterval_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                var gauge = this.gaugeBindingSource.Current as Gauge;
                if (gauge != null)
                    gauge.RemoveCertifyIntervalOverrides();
            }
        }

        /// <summary>
        /// Reacts to any button. The usage dialog opens only for gauges whose calibration
        /// scheduling uses usage days; otherwise a message is shown.
        /// </summary>
        private void usageSinceLastCertifyButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var itemSerial = itemSerialBindingSource.DataSource as ItemSerial;
            if (itemSerial != null)
            {
                bool showForm = SerialItemManager.DoesGaugeUseUsageDaysForCalibrationScheduling(itemSerial);
                if (!showForm)
                {
                    WxMessageBox.Show(BOL.Properties.Resources.IDS_THISGAUGEDOESNOTUSEUSAGE);
                    return;
                }

                displayGaugeUsageForm();
            }
        }

        /// <summary>
        /// The using block disposes the dialog. The gauge's usage is overwritten only when the
        /// dialog returns OK.
        /// </summary>
        void displayGaugeUsageForm()
        {
            var form =
                new GaugeUsageForm
                {
                    StartPosition = FormStartPosition.CenterParent
                };
            using (form)
            {
                form.SetBindingSource(itemSerialBindingSource);
                if (form.ShowDialog(this) == DialogResult.OK)
                    (itemSerialBindingSource.Current as ItemSerial).Gauge.UsageSinceLastCertify = form.Usage;
            }
        }

        /// <summary>
        /// Redo asks the bound Gauge to recalculate its dates. Nothing happens when no Gauge is
        /// current.
        /// </summary>
        private void nextCertifyDateDateEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo)
            {
                var gauge = this.gaugeBindingSource.Current as Gauge;
                if (gauge != null)
                    gauge.RecalcGaugeDates();
            }
        }
        #endregion
    }
}
