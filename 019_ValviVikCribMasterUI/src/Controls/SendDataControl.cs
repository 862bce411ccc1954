using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace ValviVik.CribMaster.UI.Controls
{
	/// <summary>
	/// User control to allow the user various options related to sending data to print, fax or e-mail.
	/// </summary>
	/// <remarks>
	/// The default print path will output data to the local client computer print destination.
	/// The default fax path will output data to the local client computer fax destination.
	/// The default e-mail path will output data to the local client computer using
	///      the standard e-mail client.
	/// 
	/// The user may select the 'Server Print' option to redirect Print output to the 
	/// CribMaster server for output there. This is obviously only relevant when the server
	/// is the remote server, but may be useful there.
	/// 
	/// The user may select the 'Server Fax' option to redirect Fax output to the CribMaster
	/// server machine for output (via the Captaris Fax Server.) This option would only
	/// rarely be selected and have any meaning since the user will select individual
	/// fax numbers as the destinations and those are not in any way impacted by this 
	/// setting.
	/// 
	/// The user may select the 'Server Send' option to redirect EMail output to the
	/// CribMaster server for output via the server's e-mail client. Most often the user
	/// will want to check this option if the network is sufficiently slow that attaching
	/// a print output file to an e-mail might not work reliably.
	/// </remarks>
	public partial class SendDataControl 
        : DelayedBindingControl
	{
		public SendDataControl()
		{
			InitializeComponent();

            // Any value above zero turns off server sending. Clearing the box as well as disabling
            // it keeps a stale checked state from surviving.
            if ((ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Advanced", "DisableServerEMail", 0) > 0))
            {
                EMailServerChkEdit.Checked = false;
                this.EMailServerChkEdit.Enabled = false;
            }

            // These setters hide the layout items, not just the editors. They must run after
            // InitializeComponent has created those items.
            FaxVisible = false;     //  we dont use fax; hide those items by default
            EdiVisible = false;     // There is no direct way for CribMaster to do this
        }


		#region Properties
		public DevExpress.XtraEditors.CheckEdit SendCheckBox
		{
			get { return this.EMailChkEdit; }
		}
		public DevExpress.XtraEditors.CheckEdit ServerPrintCheckBox
		{
			get { return this.printServerChkEdit; }
		}
		public DevExpress.XtraEditors.CheckEdit ServerSendCheckBox
		{
			get { return this.EMailServerChkEdit; }
		}
		#endregion

        #region Data Binding
        protected override void PrebindControls()
        {
        }


        protected override void UpdateBindingSource(BindingSource src)
        {
            // This is an exact type match, so subclasses and any other data source are ignored and
            // the current binding stays.
            if (src.DataSource.GetType() == typeof(ValviVik.CribMaster.BOL.Managers.TransportManager))
            {
                this.transportManagerBindingSource.DataSource = src.DataSource;
            }
        }

        /// <summary>
        /// The calling form may replace the internal TransportManager with an external
        /// instance of a transport manager that it has already worked with externally.
        /// This is how the parent form gets data back from subordiniate controls.
        /// </summary>
        /// <param name="tm"></param>
        public void SetTransportManager(ValviVik.CribMaster.BOL.Managers.TransportManager tm)
        {
            // This replaces the bound instance. Later OK clicks then save through the caller's
            // TransportManager.
            this.transportManagerBindingSource.DataSource = tm;
        }

        #endregion

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // OwnerEdit is null when the popup is not attached to an editor, so there is nothing
            // to cancel.
            if (this.EMailAddrPopupContainer.OwnerEdit != null)
            {
                this.EMailAddrPopupContainer.OwnerEdit.CancelPopup();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Without an owning editor the popup is not open, and OK does nothing, not even the
            // local save.
            if (this.EMailAddrPopupContainer.OwnerEdit != null)
            {
                // Commit pending edits from the popup's format control into the TransportManager
                // first, so the address built below reflects what the user just entered.
                this.transportManagerBindingSource.EndEdit();
                this.EMailAddrPopupContainer.OwnerEdit.ClosePopup();
                ValviVik.CribMaster.BOL.Managers.TransportManager tm =
                    (ValviVik.CribMaster.BOL.Managers.TransportManager)this.transportManagerBindingSource.DataSource;
                // DecoratedFileName is bound to the address box, so rebuilding it here refreshes
                // the address shown once the popup closes.
                tm.DecoratedFileName = tm.BuildRawAddress();
                // The format is saved only through OK. Cancel and other ways of closing the popup
                // never call this.
                tm.SaveLocalData();
            }
        }

        private void EMailAddrPopupEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Commit any text typed directly into the address box before the format control gets
            // the binding source, so the popup opens on the current values.
            this.transportManagerBindingSource.EndEdit();
            this.wxEMailAddressFormatControl1.SetBindingSource(this.transportManagerBindingSource);
            e.Cancel = false;
        }

        private bool _faxVisible; public bool FaxVisible
        {
            get { return _faxVisible; }
            set
            {
                _faxVisible = value;
                this.faxChkEditLci.Visibility = _faxVisible ? LayoutVisibility.Always : LayoutVisibility.Never;
                this.faxServerChkEditLci.Visibility = _faxVisible ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
        }

        private bool _ediVisible; public bool EdiVisible
        {
            get { return _ediVisible; }
            set
            {
                _ediVisible = value;
                this.EDIChkEditLci.Visibility = _ediVisible ? LayoutVisibility.Always : LayoutVisibility.Never;
                this.EDIServerChkEditLci.Visibility = _ediVisible ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
        }

        public string BannerText
        {
            get
            {
                return this.dialogBannerLabel.Text;
            }
            set
            {
                this.dialogBannerLabel.Text = value;
                // A null or empty banner hides its whole layout row, so no blank strip is left at
                // the top.
                dialogBannerLci.Visibility = System.String.IsNullOrEmpty(value) ?
                    LayoutVisibility.Never : LayoutVisibility.Always;
            }
        }

   

        private void EMailAddrPopupEdit_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            // This runs on every close, but only an accepted close commits. Cancel discards pending
            // edits and never rebuilds or saves the address.
            if (e.AcceptValue)
            {
                this.transportManagerBindingSource.EndEdit();
            }
            else
            {
                this.transportManagerBindingSource.CancelEdit();
            }
        }

        private void InstructionsText_Click(object sender, EventArgs e)
        {

        }
    }
}
