/*
 * A dialog collects an address, recipient name, subject, message and a list of attachment paths,
 * then sends them over SMTP through TransportManager when OK is clicked. The attachment paths live
 * in a BindingList bound to the grid, so rows added by the browse button or the grid's bottom
 * new-item row, and rows deleted by the Delete key or the cell's delete button, show up in both.
 * The browse button and the in-cell find button share one file dialog helper. OK shows a success
 * or failure box and then closes the dialog with DialogResult.OK in either case.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Forms
{
    public partial class AdHocSendForm : XtraForm
    {
        /// <summary>
        /// Data source of the attachments grid; each entry holds one path in its Filename property.
        /// </summary>
        BindingList<DummyFilename> _blFilenames;


        public AdHocSendForm()
        {
            InitializeComponent();

            this._blFilenames = new BindingList<DummyFilename>();
            // AllowNew lets the grid's new-item row create entries, which BindingList builds with
            // DummyFilename's parameterless constructor.
            this._blFilenames.AllowNew = true;
            this._blFilenames.AllowEdit = true;
            this._blFilenames.AllowRemove = true;

            attachmentsGridControl.DataSource = this._blFilenames;
            // Must match the DummyFilename.Filename property name, or the column shows nothing.
            this.gridColumn1.FieldName = "Filename";

            this.repositoryItemButtonEdit1.ButtonClick += new ButtonPressedEventHandler(filenameEdit_ButtonClick);
        }


        private void filenameEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Index 0 is the plain first editor button, index 1 the predefined Delete button, in
            // the order the designer adds them.
            switch (e.Button.Index)
            {
                case 0: // Find file
                    string buttonOwnerName = ((TextEdit)((DevExpress.XtraGrid.Views.Grid.GridView)attachmentsGridView).ActiveEditor).Text;
                    
                    // For a cell holding C:\docs\a.txt the dialog opens in C:\docs; an empty cell
                    // is passed on as is.
                    if (!String.IsNullOrEmpty(buttonOwnerName))
                    {
                        // Attempt to find directory of full filename
                        buttonOwnerName = System.IO.Path.GetDirectoryName(buttonOwnerName);
                    }

                    // Single selection here, because the pick replaces just this one cell.
                    string[] filenames = GetFileAttachments(buttonOwnerName, false);

                    // A cancelled dialog returns null, so the cell keeps its text.
                    if (filenames != null && filenames.Length == 1)
                    {
                        ((TextEdit)((DevExpress.XtraGrid.Views.Grid.GridView)attachmentsGridView).ActiveEditor).Text = filenames[0];
                    }
                    break;

                case 1: // Delete file
                    ((DevExpress.XtraGrid.Views.Grid.GridView)attachmentsGridView).DeleteRow(((DevExpress.XtraGrid.Views.Grid.GridView)attachmentsGridView).FocusedRowHandle);
                    break;
            }
        }


        private void attachmentsGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ((DevExpress.XtraGrid.Views.Grid.GridView)attachmentsGridView).DeleteSelectedRows();

                // Don't let row handle
                e.Handled = true;
            }
        }


        private void attachmentBrowseButton_Click(object sender, EventArgs e)
        {
            string[] filenames = GetFileAttachments();

            if (filenames != null)
            {
                foreach (string filename in filenames)
                {
                    // Each new file is added before the next is checked, so duplicates within one
                    // pick are also skipped.
                    if (!IsFileAlreadyInList(filename))
                    {
                        this._blFilenames.Add(new DummyFilename(filename));
                    }
                }
            }
        }


        private bool IsFileAlreadyInList(string filename)
        {
            foreach (DummyFilename dfn in this._blFilenames)
            {
                // Ordinal ignore-case, so C:\A.TXT and c:\a.txt count as the same file.
                if (dfn.Filename.Equals(filename, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }



        private string[] GetFileAttachments()
        {
            // No starting path lets the dialog pick its own folder, and several files may be
            // chosen.
            return this.GetFileAttachments(null, true);
        }


        private string[] GetFileAttachments(string startingPath)
        {
            return this.GetFileAttachments(startingPath, true);
        }


        /// <summary>
        /// Returns every chosen path when the user confirms, or null on cancel; the dialog is
        /// disposed either way.
        /// </summary>
        private string[] GetFileAttachments(string startingPath, bool multiSelect)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            using (ofd)
            {
                ofd.Title = "Select files to attach";
                ofd.Multiselect = multiSelect;
                ofd.ShowReadOnly = false;
                ofd.SupportMultiDottedExtensions = true;
                ofd.ValidateNames = true;
                ofd.CheckFileExists = true;
                ofd.CheckPathExists = true;

                // A null path is turned into an empty string before it is handed to the dialog.
                ofd.InitialDirectory = (startingPath == null) ? String.Empty : startingPath;
                ofd.Filter = "All files (*.*)|*.*";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    return ofd.FileNames;
                }

                return null;
            }
        }


        private void okButton_Click(object sender, EventArgs e)
        {
            TransportManager tm = TransportManager.Create(TransportScheme.SMTP);

            tm.ParseRawAddress(this.emailTextEdit.Text);
            tm.EMailRecipientName = this.nameTextEdit.Text;
            tm.EMailSubject = this.subjectTextEdit.Text;
            tm.EMailMessage = this.messageMemoEdit.Text;

            // Attachments are added in grid order, with empty new-row entries passed along as they
            // are.
            foreach (DummyFilename dfn in this._blFilenames)
            {
                tm.AddFile(dfn.Filename, 0, false);
            }

            if (tm.Send())
            {
                XtraMessageBox.Show("EMail was sent without errors.", "Success", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else
            {
                XtraMessageBox.Show("Error sending EMail.", "Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs after either message box, so the caller sees OK even when sending failed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        /// <summary>
        /// Row object for the attachments grid; a row made from the new-item row starts with an
        /// empty path.
        /// </summary>
        class DummyFilename
        {
            public DummyFilename()
            {
                this.Filename = string.Empty;
            }


            public DummyFilename(string defaultFilename)
            {
                this.Filename = defaultFilename;
            }


            public string Filename { get; set; }
        }
    }
}
