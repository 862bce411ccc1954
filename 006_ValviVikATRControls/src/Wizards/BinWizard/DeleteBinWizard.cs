/*
 * Runs a delete wizard for a crib bin. A BinChooserControl on the chooser page lists stations,
 * greys out ("ghosts") bins that cannot be deleted, and enables Finish for the current selection.
 * On Finish, DeleteSelectedBin re-reads the record and checks its references. If the bin is
 * deletable, the user confirms and the bin is deleted; otherwise the tables still referencing it
 * are listed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Csla.WORMapper.Util;
using DevExpress.XtraEditors;
using ValviVik.ATR.Controls.Screens;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.ATR.Controls.Wizards.BinWizard
{
    public partial class DeleteBinWizard : XtraUserControl
    {
        /// <summary>
        /// {0} receives the selected record's CribBin; shown in the OK/Cancel confirmation before
        /// deletion.
        /// </summary>
        private static readonly String _deleteMessage =
            "You are about to delete CribBin {0}.\r\n" +
            "All references to this bin will be cleared or deleted.\r\n" +
            "This action cannot be undone.";

        /// <summary>
        /// {0} receives the CribBin; referencing table names are appended after it, one per line.
        /// </summary>
        private static readonly String _notifyMessage =
           "CribBin {0} is referenced by the following database tables\r\n" +
           "and cannot be deleted until the references are removed in CribMaster:\r\n";

        private BinChooserControl binChooserControl1;

        public DeleteBinWizard()
        {
            // Turns off the global UI timeout while this wizard is constructed and in use.
            UIController.Global.UseTimeout = false;

            this.InitializeComponent();
            this.binChooserControl1 = new BinChooserControl();
            this.binChooserControl1.Dock = DockStyle.Fill;
            // Ghosting is decided per bin by CanDeleteObject, so undeletable bins appear disabled
            // with an explanation.
            this.binChooserControl1.GhostHandler += new EventHandler<BinChooserControl.ChooserGhostEventArgs>( this.binChooserControl1_GhostHandler );
            this.binChooserControl1.StationBindingSource.CurrentChanged += StationBindingSource_CurrentChanged;

            this.binChooserPage.AllowBack = false;
            // Finish stays disabled until a current-station change enables it through
            // StationBindingSource_CurrentChanged.
            this.binChooserPage.AllowNext = false;
            this.binChooserPage.Controls.Add( this.binChooserControl1 );
            // Opens directly on the chooser page, bypassing the welcome page.
            this.wizardControl1.SelectedPage = this.binChooserPage;
        }

        private void binChooserControl1_GhostHandler( Object sender, BinChooserControl.ChooserGhostEventArgs e )
        {
            String msg;
            // Ghost is the inverse of CanDeleteObject, and its out message becomes the ghost text.
            e.Ghost = !e.Selected.CanDeleteObject( out msg );
            e.GhostMessage = msg;
        }

        private void StationBindingSource_CurrentChanged( Object sender, EventArgs e )
        {
            STATION selrec = ( ( BindingSource )sender ).Current as STATION;
            // A null or non-STATION current item leaves AllowNext at its previous value.
            if( selrec != null )
            {
                this.binChooserPage.AllowNext = this.binChooserControl1.AllowNext( selrec.CribBin );
            }
        }

        private void wizardControl1_NextClick( Object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e )
        {
            if( e.Page == this.binChooserPage )
            {
                this.DeleteSelectedBin();
                // Marking the click handled keeps the wizard from advancing to the completion
                // page. A successful delete switches screens instead.
                e.Handled = true;
            }
        }

        private void wizardControl1_PrevClick( Object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e )
        {
            // Allows the standard previous behavior.
        }

        // Primary CANCEL handling
        private void wizardControl1_CancelClick( Object sender, CancelEventArgs e )
        {
            // Cancel leaves the wizard and returns to the ATR setup mode screen.
            UIController.Global.SwitchScreens( typeof( ATRSetupModeScreen ) );
        }

        private void DeleteSelectedBin()
        {
            var selrec = this.binChooserControl1.StationBindingSource.Current as STATION;
            if( selrec != null )
            {
                // The record is re-read so the reference check runs against current data, not the
                // possibly stale row in the binding source.
                selrec = selrec.Refresh();
                TableReferenceObject referenceObject = new TableReferenceObject( selrec );
                referenceObject.RefreshReferences();
                ForeignKeyReferenceList refList = referenceObject.GetReferenceList();

                if( referenceObject.CanDelete )
                {
                    if( UIController.Global.UserInteractionRequest
                        ( String.Format( _deleteMessage, selrec.CribBin ),
                        "Confirm Record Deletion",
                        MessageBoxButtons.OKCancel ) == DialogResult.OK )
                    {
                        referenceObject.DeleteObject();
                        // Reached only on OK. Cancel keeps the user on the chooser page.
                        UIController.Global.SwitchScreens( typeof( ATRSetupModeScreen ) );
                    }
                }
                else
                {
                    StringBuilder message = new StringBuilder();

                    message.AppendFormat( _notifyMessage, selrec.CribBin );

                    // Only required references are listed, each table once. For example,
                    // references {A required, A required, B optional} list just "A".
                    foreach( String tableRef in refList.Where( x => x.IsRequired ).Select( x => x.Table ).Distinct() )
                    {
                        message.AppendLine( tableRef );
                    }

                    UIController.Global.UserInteractionRequest( message.ToString(), "Record referenced in other tables", MessageBoxButtons.OK );
                }
            }
        }
    }
}
