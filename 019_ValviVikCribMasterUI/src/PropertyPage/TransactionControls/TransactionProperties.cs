/*
 * Shows one transaction in a property page, binding most editors to the current TRANS and the
 * comment group to that transaction's new-or-most-recent TRANSDETAIL. The base class hooks are
 * overridden here: PrebindControls fills the reason code list, and UpdateBindingSource rebinds
 * both sources. The "use current price" checkbox writes NewPrice, and `_lastTrans` lets it be
 * cleared only when a different transaction arrives. The ellipsis buttons open the related
 * record's property page through the "PropertyPageByKey" command.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Commands;

namespace ValviVik.CribMaster.UI.PropertyPage.TransactionControls
{
    public partial class TransactionProperties : ValviVik.CribMaster.UI.Controls.DelayedBindingControl
    {
        /// <summary>
        /// Transaction bound on the previous rebind, compared by reference so that rebinding the
        /// same record keeps the checkbox state.
        /// </summary>
        private TRANS _lastTrans = null;

        public TransactionProperties() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The lookup's ValueMember is TransReasonCode, so the cached list must expose that column
        /// to match the detail's bound value.
        /// </summary>
        protected override void PrebindControls()
        {
            // populate the reason code lookup
            this.transReasonCodeLookUpEdit.Properties.DataSource = ValviVik.CribMaster.Data.TransReason.ReasonCodeCache.GetList();
        }

        /// <summary>
        /// Expects src.Current to be a non-null TRANS, because the direct cast and the
        /// NewOrMostRecentDetail access both depend on it.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
            this.tRANSBindingSource.DataSource = src.Current;

            TRANS currTrans = (TRANS)src.Current;
            this.tRANSDETAILBindingSource.DataSource = currTrans.NewOrMostRecentDetail;

            // reset the 'use current price' checkbox as needed
            TRANS t = tRANSBindingSource.Current as TRANS;
            // When the box was checked and a new transaction arrives, unchecking it raises
            // EditValueChanged, which writes OriginalPrice into the new transaction's NewPrice.
            if (t != this._lastTrans)
            {
                this.checkEditUseCurrentPrice.Checked = false;
                this._lastTrans = t;
            }
        }

        private void checkEditUseCurrentPrice_EditValueChanged(object sender, EventArgs e)
        {
            TRANS t = this.tRANSBindingSource.Current as TRANS;
            if (t != null)
            {
                // Checking copies CurrentPrice into NewPrice, and unchecking writes OriginalPrice
                // back, replacing any price typed by hand.
                if (this.checkEditUseCurrentPrice.Checked)
                {
                    t.NewPrice = t.CurrentPrice;
                }
                else
                {
                    t.NewPrice = t.OriginalPrice;
                }
            }
        }

        /// <summary>
        /// Only the ellipsis button acts; it opens the INVENTRY page keyed by Item. The handlers
        /// below follow the same pattern for STATION, EMPLOYEE, ItemSerial and the issued-to
        /// employee.
        /// </summary>
        private void itemButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                TRANS t = tRANSBindingSource.Current as TRANS;
                if (t != null)
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(INVENTRY), t.Item));
            }
        }

        private void cribBinButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                TRANS t = tRANSBindingSource.Current as TRANS;
                if (t != null)
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this,
                                              new PropertyPageViewByKeyCommand.CommandArgs(typeof (STATION), t.CribBin));
            }
        }

        private void employeeButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                TRANS t = tRANSBindingSource.Current as TRANS;
                if (t != null)
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(EMPLOYEE), t.Employee));
            }
        }

        private void serialIDButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                TRANS t = tRANSBindingSource.Current as TRANS;
                if (t != null)
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), t.SerialID));
            }
        }

        /// <summary>
        /// This editor also has a default button, which this handler ignores. Its ellipsis opens
        /// the EMPLOYEE page keyed by IssuedTo rather than by Employee.
        /// </summary>
        private void issuedToPopupGridEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
            {
                TRANS t = tRANSBindingSource.Current as TRANS;
                if (t != null)
                    Dispatcher.ExecuteCommand("PropertyPageByKey", this, new PropertyPageViewByKeyCommand.CommandArgs(typeof(EMPLOYEE), t.IssuedTo));
            }
        }
       
    }
}
