/*
 * Edits a TransportManager's delivery settings with DevExpress editors that all bind through
 * transportManagerBindingSource. The editors are a read-only decorated address, a file-type
 * lookup, a scheme combo, and three tab pages for email, file and web settings.
 * UpdateBindingSource, or SetTransportManager, which wraps a manager in a new BindingSource,
 * parses the manager's DecoratedFileName into its fields and binds it. It then refills the
 * previous-emails list and shows the tab page for the manager's Scheme. Changing the scheme combo
 * switches pages, picking a previous email writes it into the manager's recipients, and Reset
 * re-parses the decorated name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.BOL.Managers;
using Csla;

namespace ValviVik.CribMaster.UI.Controls
{
    public class WxEMailAddressFormatControl : DelayedBindingControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutControlGroup;
        private DevExpress.XtraEditors.TextEdit originalAddressText;
        private DevExpress.XtraLayout.LayoutControlItem originalAddressLci;
        private DevExpress.XtraEditors.SimpleButton resetButton;
        private DevExpress.XtraLayout.LayoutControlItem resetButtonLci;
        private DevExpress.XtraEditors.ComboBoxEdit TransportTypeComboBox;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage EMailTabPage;
        private DevExpress.XtraTab.XtraTabPage FileTabPage;
        private DevExpress.XtraLayout.LayoutControlItem xtraTabControlLci;
        private DevExpress.XtraLayout.LayoutControlItem TransportTypeComboBoxLci;
        private DevExpress.XtraTab.XtraTabPage WebTabPage;
        private DevExpress.XtraLayout.LayoutControl WebTabPageLc;
        private DevExpress.XtraEditors.TextEdit optFilenameText;
        private DevExpress.XtraEditors.TextEdit pathText;
        private DevExpress.XtraEditors.TextEdit passwordText;
        private DevExpress.XtraEditors.TextEdit usernameText;
        private DevExpress.XtraEditors.TextEdit addressText;
        private DevExpress.XtraLayout.LayoutControlGroup WebTabPageLcg;
        private DevExpress.XtraLayout.LayoutControlItem addressTextLci;
        private DevExpress.XtraLayout.LayoutControlItem usernameTextLci;
        private DevExpress.XtraLayout.LayoutControlItem passwordTextLci;
        private DevExpress.XtraLayout.LayoutControlItem pathTextLci;
        private DevExpress.XtraLayout.LayoutControlItem optFilenameTextLci;
        private DevExpress.XtraLayout.LayoutControl EMailTabPageLc;
        private DevExpress.XtraEditors.ComboBoxEdit Last5EmailsComboBox;
        private DevExpress.XtraLayout.LayoutControlGroup EMailTabPageLcg;
        private DevExpress.XtraLayout.LayoutControlItem Last5EmailsComboBoxLci;
        private DevExpress.XtraEditors.TextEdit subjectText;
        private DevExpress.XtraEditors.MemoEdit EMailsMemoEdit;
        private DevExpress.XtraLayout.LayoutControlItem EMailsMemoEditLci;
        private DevExpress.XtraLayout.LayoutControlItem subjectTextLci;
        private DevExpress.XtraLayout.LayoutControl FileTabPageLc;
        private DevExpress.XtraLayout.LayoutControlGroup FileTabPageLcg;
        private DevExpress.XtraEditors.TextEdit filenameText;
        private DevExpress.XtraLayout.LayoutControlItem filenameTextLci;

        /// <summary>
        /// Every bound editor reads and writes through this source. Its DataSource starts as the
        /// TransportManager type, and UpdateBindingSource replaces it with an instance, which the
        /// event handlers cast back before use.
        /// </summary>
        private BindingSource transportManagerBindingSource;
        private BindingSource fileExportTypeListBindingSource;
        private DevExpress.XtraEditors.LookUpEdit fileTypeLookupEdit;
        private DevExpress.XtraLayout.LayoutControlItem fileTypeLookupEditLci;
        private DevExpress.XtraEditors.TextEdit fileFilenameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

        public WxEMailAddressFormatControl()
        {
            this.InitializeComponent();

            // Items are the enum values themselves, so the SelectedValueChanged handler can cast
            // EditValue straight back to TransportScheme.
            this.TransportTypeComboBox.Properties.Items.Add(TransportScheme.EMail);
            this.TransportTypeComboBox.Properties.Items.Add(TransportScheme.File);
            this.TransportTypeComboBox.Properties.Items.Add(TransportScheme.HTTP);
            this.TransportTypeComboBox.Properties.Items.Add(TransportScheme.HTTPPOST);
            this.TransportTypeComboBox.Properties.Items.Add(TransportScheme.HTTPXMLPOST);
            this.TransportTypeComboBox.Properties.Items.Add(TransportScheme.ODBC);

            this.Last5EmailsComboBox.EditValueChanged += Last5EmailsComboBox_EditValueChanged;
        }


        protected override void PrebindControls()
        {
            fileExportTypeListBindingSource.DataSource = ValviVik.CribMaster.BOL.Util.FileExportTypeList.GetList();
            // DropDownRows equals the entry count, so the dropdown shows every export type without
            // scrolling.
            fileTypeLookupEdit.Properties.DropDownRows = ValviVik.CribMaster.BOL.Util.FileExportTypeList.GetList().Count;
        }


        /// <summary>
        /// Exposes the same BindingSource that all editors in this control bind to.
        /// </summary>
        public BindingSource TransportManagerBindingSource
        {
            get { return this.transportManagerBindingSource; }
        }


        protected override void UpdateBindingSource(System.Windows.Forms.BindingSource src)
        {
            // The reference check skips a manager that is already bound, so repeated current-item
            // notifications do not re-parse it or rebuild the previous-emails list.
            if (src.Current is TransportManager &&
                src.Current != this.transportManagerBindingSource.DataSource)
            {
                TransportManager tm = (TransportManager)src.Current;
                // Parsing comes before DataSource is assigned, so the bindings read the
                // already-split address fields when they refresh.
                tm.ParseRawAddress(tm.DecoratedFileName);

                this.transportManagerBindingSource.DataSource = tm;
                // Clearing first leaves only this manager's previous emails in the list.
                this.Last5EmailsComboBox.Properties.Items.Clear();
                this.Last5EmailsComboBox.Properties.Items.AddRange(tm.PreviousFiveEmails);

                // Selects the page from the bound Scheme directly, so the page does not depend on
                // whether the combo raises its change event during binding.
                SynchronizeTabControl(tm.Scheme);
            }
        }


        // NOTE: this is a convenience method in case the user (programmer) does not want to
        // allow/require a container object to own both the schedule & export managers.  In
        // that circumstance, this Control can function as a simple data type editor.
        public void SetTransportManager(TransportManager tm)
        {
            System.Windows.Forms.BindingSource newBS = new System.Windows.Forms.BindingSource();
            // A BindingSource whose DataSource is a single object exposes that object as Current,
            // so UpdateBindingSource's TransportManager check passes.
            newBS.DataSource = tm;
            this.UpdateBindingSource(newBS);
        }


        private void TransportTypeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            TransportScheme newValue = (TransportScheme)((sender as ComboBoxEdit).EditValue);
            this.SynchronizeTabControl(newValue);
        }


        protected void SynchronizeTabControl(TransportScheme newScheme)
        {
            // Out-of-range numbers return early and leave the page and enabled state as they were;
            // for example, (TransportScheme)99 changes nothing.
            if (Enum.IsDefined(typeof(TransportScheme), newScheme) == false)
            {
                return;
            }

            switch (newScheme)
            {
                case TransportScheme.EMail:
                    this.xtraTabControl1.SelectedTabPage = this.EMailTabPage;
                    if (this.xtraTabControl1.Enabled == false) this.xtraTabControl1.Enabled = true;
                    break;
                case TransportScheme.File:
                    this.xtraTabControl1.SelectedTabPage = this.FileTabPage;
                    if (this.xtraTabControl1.Enabled == false) this.xtraTabControl1.Enabled = true;
                    break;
                // The three HTTP variants and ODBC all share the web page's address, username,
                // password, path and filename fields.
                case TransportScheme.HTTP:
                case TransportScheme.HTTPPOST:
                case TransportScheme.HTTPXMLPOST:
                case TransportScheme.ODBC:
                    this.xtraTabControl1.SelectedTabPage = this.WebTabPage;
                    if (this.xtraTabControl1.Enabled == false) this.xtraTabControl1.Enabled = true;
                    break;
                // Only defined members without a named case reach this branch; it shows the email
                // page but disables the whole tab control.
                default:
                    xtraTabControl1.SelectedTabPage = EMailTabPage;
                    xtraTabControl1.Enabled = false;
                    break;
            }
        }


        #region Event Handling Methods

        private void EMailTabPage_Enter(object sender, EventArgs e)
        {
        }


        private void Last5EmailsComboBox_EditValueChanged(object sender, EventArgs e)
        {
            // The chosen entry replaces, rather than appends to, both the memo text and the
            // manager's EMailRecipients.
            this.EMailsMemoEdit.EditValue = Last5EmailsComboBox.Text;
            (transportManagerBindingSource.DataSource as TransportManager).EMailRecipients = Last5EmailsComboBox.Text;
        }


        private void resetButton_Click(object sender, EventArgs e)
        {
            // Runs the same parse as UpdateBindingSource, restoring the fields from
            // DecoratedFileName; a manager instance must already be bound.
            TransportManager tm = transportManagerBindingSource.DataSource as TransportManager;
            tm.ParseRawAddress(tm.DecoratedFileName);
        }


        #endregion


        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the two BindingSources, which were created with
            // this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Tab headers are hidden, so only SynchronizeTabControl changes the visible page.
        /// FileFilename is bound twice, by fileFilenameTextEdit on the email page and by
        /// filenameText on the file page, so both edit one value. fileTypeLookupEdit stores an
        /// entry's Key in FileExportType and displays its Value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.fileTypeLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.transportManagerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.fileExportTypeListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.TransportTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.resetButton = new DevExpress.XtraEditors.SimpleButton();
            this.originalAddressText = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.EMailTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.EMailTabPageLc = new DevExpress.XtraLayout.LayoutControl();
            this.fileFilenameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.subjectText = new DevExpress.XtraEditors.TextEdit();
            this.EMailsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.Last5EmailsComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.EMailTabPageLcg = new DevExpress.XtraLayout.LayoutControlGroup();
            this.Last5EmailsComboBoxLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.EMailsMemoEditLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.subjectTextLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.FileTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.FileTabPageLc = new DevExpress.XtraLayout.LayoutControl();
            this.filenameText = new DevExpress.XtraEditors.TextEdit();
            this.FileTabPageLcg = new DevExpress.XtraLayout.LayoutControlGroup();
            this.filenameTextLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.WebTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.WebTabPageLc = new DevExpress.XtraLayout.LayoutControl();
            this.optFilenameText = new DevExpress.XtraEditors.TextEdit();
            this.pathText = new DevExpress.XtraEditors.TextEdit();
            this.passwordText = new DevExpress.XtraEditors.TextEdit();
            this.usernameText = new DevExpress.XtraEditors.TextEdit();
            this.addressText = new DevExpress.XtraEditors.TextEdit();
            this.WebTabPageLcg = new DevExpress.XtraLayout.LayoutControlGroup();
            this.addressTextLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.usernameTextLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordTextLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.pathTextLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.optFilenameTextLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.mainLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.originalAddressLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabControlLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.TransportTypeComboBoxLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.resetButtonLci = new DevExpress.XtraLayout.LayoutControlItem();
            this.fileTypeLookupEditLci = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypeLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.transportManagerBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileExportTypeListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransportTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalAddressText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.EMailTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EMailTabPageLc)).BeginInit();
            this.EMailTabPageLc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileFilenameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EMailsMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Last5EmailsComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EMailTabPageLcg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Last5EmailsComboBoxLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EMailsMemoEditLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectTextLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.FileTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FileTabPageLc)).BeginInit();
            this.FileTabPageLc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filenameText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileTabPageLcg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filenameTextLci)).BeginInit();
            this.WebTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WebTabPageLc)).BeginInit();
            this.WebTabPageLc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optFilenameText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usernameText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WebTabPageLcg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressTextLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usernameTextLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathTextLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optFilenameTextLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalAddressLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransportTypeComboBoxLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetButtonLci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypeLookupEditLci)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mainLayoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.mainLayoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mainLayoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.mainLayoutControl.Controls.Add(this.fileTypeLookupEdit);
            this.mainLayoutControl.Controls.Add(this.TransportTypeComboBox);
            this.mainLayoutControl.Controls.Add(this.resetButton);
            this.mainLayoutControl.Controls.Add(this.originalAddressText);
            this.mainLayoutControl.Controls.Add(this.xtraTabControl1);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.Root = this.mainLayoutControlGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(714, 445);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "mainLayoutControl";
            // 
            // fileTypeLookupEdit
            // 
            this.fileTypeLookupEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "FileExportType", true));
            this.fileTypeLookupEdit.Location = new System.Drawing.Point(89, 39);
            this.fileTypeLookupEdit.Name = "fileTypeLookupEdit";
            this.fileTypeLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fileTypeLookupEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Type of file to export")});
            this.fileTypeLookupEdit.Properties.DataSource = this.fileExportTypeListBindingSource;
            this.fileTypeLookupEdit.Properties.DisplayMember = "Value";
            this.fileTypeLookupEdit.Properties.NullText = "";
            this.fileTypeLookupEdit.Properties.ShowFooter = false;
            this.fileTypeLookupEdit.Properties.ShowHeader = false;
            this.fileTypeLookupEdit.Properties.ValueMember = "Key";
            this.fileTypeLookupEdit.Size = new System.Drawing.Size(620, 20);
            this.fileTypeLookupEdit.StyleController = this.mainLayoutControl;
            this.fileTypeLookupEdit.TabIndex = 1;
            // 
            // transportManagerBindingSource
            // 
            this.transportManagerBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Managers.TransportManager);
            // 
            // fileExportTypeListBindingSource
            // 
            this.fileExportTypeListBindingSource.DataSource = typeof(ValviVik.CribMaster.BOL.Util.FileExportTypeList);
            // 
            // TransportTypeComboBox
            // 
            this.TransportTypeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "Scheme", true));
            this.TransportTypeComboBox.Location = new System.Drawing.Point(89, 70);
            this.TransportTypeComboBox.Name = "TransportTypeComboBox";
            this.TransportTypeComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.TransportTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TransportTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.TransportTypeComboBox.Size = new System.Drawing.Size(620, 20);
            this.TransportTypeComboBox.StyleController = this.mainLayoutControl;
            this.TransportTypeComboBox.TabIndex = 2;
            this.TransportTypeComboBox.SelectedValueChanged += new EventHandler(this.TransportTypeComboBox_SelectedValueChanged);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(668, 6);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(41, 22);
            this.resetButton.StyleController = this.mainLayoutControl;
            this.resetButton.TabIndex = 0;
            this.resetButton.Text = "Reset";
            this.resetButton.Click += this.resetButton_Click;
            // 
            // originalAddressText
            //
            this.originalAddressText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "DecoratedFileName", true));
            this.originalAddressText.Location = new System.Drawing.Point(89, 6);
            this.originalAddressText.Name = "originalAddressText";
            this.originalAddressText.Properties.ReadOnly = true;
            this.originalAddressText.Size = new System.Drawing.Size(568, 20);
            this.originalAddressText.StyleController = this.mainLayoutControl;
            this.originalAddressText.TabIndex = 0;
            this.originalAddressText.TabStop = false;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(6, 101);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.EMailTabPage;
            this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.Size = new System.Drawing.Size(703, 339);
            this.xtraTabControl1.TabIndex = 3;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.EMailTabPage,
            this.FileTabPage,
            this.WebTabPage});
            // 
            // EMailTabPage
            // 
            this.EMailTabPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.EMailTabPage.Controls.Add(this.EMailTabPageLc);
            this.EMailTabPage.Name = "EMailTabPage";
            this.EMailTabPage.Size = new System.Drawing.Size(694, 330);
            this.EMailTabPage.Text = "EMail";
            this.EMailTabPage.Enter += EMailTabPage_Enter;
            // 
            // EMailTabPageLc
            // 
            this.EMailTabPageLc.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.EMailTabPageLc.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.EMailTabPageLc.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.EMailTabPageLc.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.EMailTabPageLc.Controls.Add(this.fileFilenameTextEdit);
            this.EMailTabPageLc.Controls.Add(this.subjectText);
            this.EMailTabPageLc.Controls.Add(this.EMailsMemoEdit);
            this.EMailTabPageLc.Controls.Add(this.Last5EmailsComboBox);
            this.EMailTabPageLc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EMailTabPageLc.Location = new System.Drawing.Point(0, 0);
            this.EMailTabPageLc.Name = "EMailTabPageLc";
            this.EMailTabPageLc.Root = this.EMailTabPageLcg;
            this.EMailTabPageLc.Size = new System.Drawing.Size(694, 330);
            this.EMailTabPageLc.TabIndex = 0;
            this.EMailTabPageLc.Text = "layoutControl2";
            // 
            // fileFilenameTextEdit
            // 
            this.fileFilenameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "FileFilename", true));
            this.fileFilenameTextEdit.Location = new System.Drawing.Point(105, 304);
            this.fileFilenameTextEdit.Name = "fileFilenameTextEdit";
            this.fileFilenameTextEdit.Size = new System.Drawing.Size(583, 20);
            this.fileFilenameTextEdit.StyleController = this.EMailTabPageLc;
            this.fileFilenameTextEdit.TabIndex = 8;
            // 
            // subjectText
            // 
            this.subjectText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "EMailSubject", true));
            this.subjectText.Location = new System.Drawing.Point(105, 273);
            this.subjectText.Name = "subjectText";
            this.subjectText.Size = new System.Drawing.Size(583, 20);
            this.subjectText.StyleController = this.EMailTabPageLc;
            this.subjectText.TabIndex = 2;
            // 
            // EMailsMemoEdit
            // 
            this.EMailsMemoEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "EMailRecipients", true));
            this.EMailsMemoEdit.Location = new System.Drawing.Point(105, 38);
            this.EMailsMemoEdit.Name = "EMailsMemoEdit";
            this.EMailsMemoEdit.Size = new System.Drawing.Size(583, 224);
            this.EMailsMemoEdit.StyleController = this.EMailTabPageLc;
            this.EMailsMemoEdit.TabIndex = 1;
            // 
            // Last5EmailsComboBox
            // 
            this.Last5EmailsComboBox.Location = new System.Drawing.Point(105, 7);
            this.Last5EmailsComboBox.Name = "Last5EmailsComboBox";
            this.Last5EmailsComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Last5EmailsComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.Last5EmailsComboBox.Size = new System.Drawing.Size(583, 20);
            this.Last5EmailsComboBox.StyleController = this.EMailTabPageLc;
            this.Last5EmailsComboBox.TabIndex = 0;
            // 
            // EMailTabPageLcg
            //
            this.EMailTabPageLcg.CustomizationFormText = "layoutControlGroup2";
            this.EMailTabPageLcg.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.Last5EmailsComboBoxLci,
            this.EMailsMemoEditLci,
            this.subjectTextLci,
            this.layoutControlItem2});
            this.EMailTabPageLcg.Location = new System.Drawing.Point(0, 0);
            this.EMailTabPageLcg.Name = "EMailTabPageLcg";
            this.EMailTabPageLcg.Size = new System.Drawing.Size(694, 330);
            this.EMailTabPageLcg.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.EMailTabPageLcg.Text = "EMailTabPageLcg";
            this.EMailTabPageLcg.TextVisible = false;
            // 
            // Last5EmailsComboBoxLci
            // 
            this.Last5EmailsComboBoxLci.Control = this.Last5EmailsComboBox;
            this.Last5EmailsComboBoxLci.CustomizationFormText = "Previous 5:";
            this.Last5EmailsComboBoxLci.Location = new System.Drawing.Point(0, 0);
            this.Last5EmailsComboBoxLci.Name = "Last5EmailsComboBoxLci";
            this.Last5EmailsComboBoxLci.Size = new System.Drawing.Size(692, 31);
            this.Last5EmailsComboBoxLci.Text = "Previous 5:";
            this.Last5EmailsComboBoxLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.Last5EmailsComboBoxLci.TextSize = new System.Drawing.Size(93, 13);
            // 
            // EMailsMemoEditLci
            // 
            this.EMailsMemoEditLci.Control = this.EMailsMemoEdit;
            this.EMailsMemoEditLci.CustomizationFormText = "Address(es):";
            this.EMailsMemoEditLci.Location = new System.Drawing.Point(0, 31);
            this.EMailsMemoEditLci.Name = "EMailsMemoEditLci";
            this.EMailsMemoEditLci.Size = new System.Drawing.Size(692, 235);
            this.EMailsMemoEditLci.Text = "Address(es):";
            this.EMailsMemoEditLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.EMailsMemoEditLci.TextSize = new System.Drawing.Size(93, 13);
            //
            // subjectTextLci
            //
            this.subjectTextLci.Control = this.subjectText;
            this.subjectTextLci.CustomizationFormText = "Subject:";
            this.subjectTextLci.Location = new System.Drawing.Point(0, 266);
            this.subjectTextLci.Name = "subjectTextLci";
            this.subjectTextLci.Size = new System.Drawing.Size(692, 31);
            this.subjectTextLci.Text = "Subject:";
            this.subjectTextLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.subjectTextLci.TextSize = new System.Drawing.Size(93, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.fileFilenameTextEdit;
            this.layoutControlItem2.CustomizationFormText = "Filename (Optional)";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 297);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(692, 31);
            this.layoutControlItem2.Text = "Filename (Optional)";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(93, 13);
            // 
            // FileTabPage
            // 
            this.FileTabPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileTabPage.Controls.Add(this.FileTabPageLc);
            this.FileTabPage.Name = "FileTabPage";
            this.FileTabPage.Size = new System.Drawing.Size(694, 330);
            this.FileTabPage.Text = "File";
            // 
            // FileTabPageLc
            // 
            this.FileTabPageLc.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.FileTabPageLc.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.FileTabPageLc.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.FileTabPageLc.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.FileTabPageLc.Controls.Add(this.filenameText);
            this.FileTabPageLc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileTabPageLc.Location = new System.Drawing.Point(0, 0);
            this.FileTabPageLc.Name = "FileTabPageLc";
            this.FileTabPageLc.Root = this.FileTabPageLcg;
            this.FileTabPageLc.Size = new System.Drawing.Size(694, 330);
            this.FileTabPageLc.TabIndex = 1;
            this.FileTabPageLc.Text = "layoutControl3";
            // 
            // filenameText
            // 
            this.filenameText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "FileFilename", true));
            this.filenameText.Location = new System.Drawing.Point(58, 7);
            this.filenameText.Name = "filenameText";
            this.filenameText.Size = new System.Drawing.Size(630, 20);
            this.filenameText.StyleController = this.FileTabPageLc;
            this.filenameText.TabIndex = 0;
            // 
            // FileTabPageLcg
            // 
            this.FileTabPageLcg.CustomizationFormText = "layoutControlGroup3";
            this.FileTabPageLcg.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.filenameTextLci});
            this.FileTabPageLcg.Location = new System.Drawing.Point(0, 0);
            this.FileTabPageLcg.Name = "FileTabPageLcg";
            this.FileTabPageLcg.Size = new System.Drawing.Size(694, 330);
            this.FileTabPageLcg.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.FileTabPageLcg.Text = "FileTabPageLcg";
            this.FileTabPageLcg.TextVisible = false;
            // 
            // filenameTextLci
            // 
            this.filenameTextLci.Control = this.filenameText;
            this.filenameTextLci.CustomizationFormText = "Filename:";
            this.filenameTextLci.Location = new System.Drawing.Point(0, 0);
            this.filenameTextLci.Name = "filenameTextLci";
            this.filenameTextLci.Size = new System.Drawing.Size(692, 328);
            this.filenameTextLci.Text = "Filename:";
            this.filenameTextLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.filenameTextLci.TextSize = new System.Drawing.Size(46, 13);
            // 
            // WebTabPage
            // 
            this.WebTabPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.WebTabPage.Controls.Add(this.WebTabPageLc);
            this.WebTabPage.Name = "WebTabPage";
            this.WebTabPage.Size = new System.Drawing.Size(694, 330);
            this.WebTabPage.Text = "Web";
            // 
            // WebTabPageLc
            // 
            this.WebTabPageLc.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            this.WebTabPageLc.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            this.WebTabPageLc.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            this.WebTabPageLc.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            this.WebTabPageLc.Controls.Add(this.optFilenameText);
            this.WebTabPageLc.Controls.Add(this.pathText);
            this.WebTabPageLc.Controls.Add(this.passwordText);
            this.WebTabPageLc.Controls.Add(this.usernameText);
            this.WebTabPageLc.Controls.Add(this.addressText);
            this.WebTabPageLc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebTabPageLc.Location = new System.Drawing.Point(0, 0);
            this.WebTabPageLc.Name = "WebTabPageLc";
            this.WebTabPageLc.Root = this.WebTabPageLcg;
            this.WebTabPageLc.Size = new System.Drawing.Size(694, 330);
            this.WebTabPageLc.TabIndex = 2;
            this.WebTabPageLc.Text = "layoutControl1";
            // 
            // optFilenameText
            // 
            this.optFilenameText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "WebFilename", true));
            this.optFilenameText.Location = new System.Drawing.Point(107, 131);
            this.optFilenameText.Name = "optFilenameText";
            this.optFilenameText.Size = new System.Drawing.Size(581, 20);
            this.optFilenameText.StyleController = this.WebTabPageLc;
            this.optFilenameText.TabIndex = 4;
            // 
            // pathText
            // 
            this.pathText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "WebPath", true));
            this.pathText.Location = new System.Drawing.Point(107, 100);
            this.pathText.Name = "pathText";
            this.pathText.Size = new System.Drawing.Size(581, 20);
            this.pathText.StyleController = this.WebTabPageLc;
            this.pathText.TabIndex = 3;
            // 
            // passwordText
            // 
            this.passwordText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "WebPassword", true));
            this.passwordText.Location = new System.Drawing.Point(107, 69);
            this.passwordText.Name = "passwordText";
            this.passwordText.Size = new System.Drawing.Size(581, 20);
            this.passwordText.StyleController = this.WebTabPageLc;
            this.passwordText.TabIndex = 2;
            // 
            // usernameText
            // 
            this.usernameText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "WebUsername", true));
            this.usernameText.Location = new System.Drawing.Point(107, 38);
            this.usernameText.Name = "usernameText";
            this.usernameText.Size = new System.Drawing.Size(581, 20);
            this.usernameText.StyleController = this.WebTabPageLc;
            this.usernameText.TabIndex = 1;
            // 
            // addressText
            // 
            this.addressText.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.transportManagerBindingSource, "WebAddress", true));
            this.addressText.Location = new System.Drawing.Point(107, 7);
            this.addressText.Name = "addressText";
            this.addressText.Size = new System.Drawing.Size(581, 20);
            this.addressText.StyleController = this.WebTabPageLc;
            this.addressText.TabIndex = 0;
            // 
            // WebTabPageLcg
            // 
            this.WebTabPageLcg.CustomizationFormText = "WebTabPageLcg";
            this.WebTabPageLcg.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.addressTextLci,
            this.usernameTextLci,
            this.passwordTextLci,
            this.pathTextLci,
            this.optFilenameTextLci});
            this.WebTabPageLcg.Location = new System.Drawing.Point(0, 0);
            this.WebTabPageLcg.Name = "WebTabPageLcg";
            this.WebTabPageLcg.Size = new System.Drawing.Size(694, 330);
            this.WebTabPageLcg.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.WebTabPageLcg.Text = "WebTabPageLcg";
            this.WebTabPageLcg.TextVisible = false;
            // 
            // addressTextLci
            // 
            this.addressTextLci.Control = this.addressText;
            this.addressTextLci.CustomizationFormText = "Address:";
            this.addressTextLci.Location = new System.Drawing.Point(0, 0);
            this.addressTextLci.Name = "addressTextLci";
            this.addressTextLci.Size = new System.Drawing.Size(692, 31);
            this.addressTextLci.Text = "Address:";
            this.addressTextLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.addressTextLci.TextSize = new System.Drawing.Size(95, 13);
            // 
            // usernameTextLci
            // 
            this.usernameTextLci.Control = this.usernameText;
            this.usernameTextLci.CustomizationFormText = "Username:";
            this.usernameTextLci.Location = new System.Drawing.Point(0, 31);
            this.usernameTextLci.Name = "usernameTextLci";
            this.usernameTextLci.Size = new System.Drawing.Size(692, 31);
            this.usernameTextLci.Text = "Username:";
            this.usernameTextLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.usernameTextLci.TextSize = new System.Drawing.Size(95, 13);
            // 
            // passwordTextLci
            // 
            this.passwordTextLci.Control = this.passwordText;
            this.passwordTextLci.CustomizationFormText = "Password:";
            this.passwordTextLci.Location = new System.Drawing.Point(0, 62);
            this.passwordTextLci.Name = "passwordTextLci";
            this.passwordTextLci.Size = new System.Drawing.Size(692, 31);
            this.passwordTextLci.Text = "Password:";
            this.passwordTextLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.passwordTextLci.TextSize = new System.Drawing.Size(95, 13);
            // 
            // pathTextLci
            // 
            this.pathTextLci.Control = this.pathText;
            this.pathTextLci.CustomizationFormText = "Path:";
            this.pathTextLci.Location = new System.Drawing.Point(0, 93);
            this.pathTextLci.Name = "pathTextLci";
            this.pathTextLci.Size = new System.Drawing.Size(692, 31);
            this.pathTextLci.Text = "Path:";
            this.pathTextLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.pathTextLci.TextSize = new System.Drawing.Size(95, 13);
            // 
            // optFilenameTextLci
            // 
            this.optFilenameTextLci.Control = this.optFilenameText;
            this.optFilenameTextLci.CustomizationFormText = "Filename: (optional)";
            this.optFilenameTextLci.Location = new System.Drawing.Point(0, 124);
            this.optFilenameTextLci.Name = "optFilenameTextLci";
            this.optFilenameTextLci.Size = new System.Drawing.Size(692, 204);
            this.optFilenameTextLci.Text = "Filename: (optional)";
            this.optFilenameTextLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.optFilenameTextLci.TextSize = new System.Drawing.Size(95, 13);
            // 
            // mainLayoutControlGroup
            // 
            this.mainLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.mainLayoutControlGroup.GroupBordersVisible = false;
            this.mainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.originalAddressLci,
            this.xtraTabControlLci,
            this.TransportTypeComboBoxLci,
            this.resetButtonLci,
            this.fileTypeLookupEditLci});
            this.mainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControlGroup.Name = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.Size = new System.Drawing.Size(714, 445);
            this.mainLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutControlGroup.Text = "mainLayoutControlGroup";
            this.mainLayoutControlGroup.TextVisible = false;
            // 
            // originalAddressLci
            // 
            this.originalAddressLci.Control = this.originalAddressText;
            this.originalAddressLci.CustomizationFormText = "Original Address";
            this.originalAddressLci.Location = new System.Drawing.Point(0, 0);
            this.originalAddressLci.Name = "originalAddressLci";
            this.originalAddressLci.Size = new System.Drawing.Size(662, 33);
            this.originalAddressLci.Text = "Original Address";
            this.originalAddressLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.originalAddressLci.TextSize = new System.Drawing.Size(78, 13);
            // 
            // xtraTabControlLci
            // 
            this.xtraTabControlLci.Control = this.xtraTabControl1;
            this.xtraTabControlLci.CustomizationFormText = "xtraTabControlLci";
            this.xtraTabControlLci.Location = new System.Drawing.Point(0, 95);
            this.xtraTabControlLci.Name = "xtraTabControlLci";
            this.xtraTabControlLci.Size = new System.Drawing.Size(714, 350);
            this.xtraTabControlLci.Text = "xtraTabControlLci";
            this.xtraTabControlLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.xtraTabControlLci.TextSize = new System.Drawing.Size(0, 0);
            this.xtraTabControlLci.TextToControlDistance = 0;
            this.xtraTabControlLci.TextVisible = false;
            // 
            // TransportTypeComboBoxLci
            // 
            this.TransportTypeComboBoxLci.Control = this.TransportTypeComboBox;
            this.TransportTypeComboBoxLci.CustomizationFormText = "Transport Type:";
            this.TransportTypeComboBoxLci.Location = new System.Drawing.Point(0, 64);
            this.TransportTypeComboBoxLci.Name = "TransportTypeComboBoxLci";
            this.TransportTypeComboBoxLci.Size = new System.Drawing.Size(714, 31);
            this.TransportTypeComboBoxLci.Text = "Transport Type:";
            this.TransportTypeComboBoxLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.TransportTypeComboBoxLci.TextSize = new System.Drawing.Size(78, 13);
            // 
            // resetButtonLci
            // 
            this.resetButtonLci.Control = this.resetButton;
            this.resetButtonLci.CustomizationFormText = "layoutControlItem2";
            this.resetButtonLci.Location = new System.Drawing.Point(662, 0);
            this.resetButtonLci.Name = "resetButtonLci";
            this.resetButtonLci.Size = new System.Drawing.Size(52, 33);
            this.resetButtonLci.Text = "resetButtonLci";
            this.resetButtonLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.resetButtonLci.TextSize = new System.Drawing.Size(0, 0);
            this.resetButtonLci.TextToControlDistance = 0;
            this.resetButtonLci.TextVisible = false;
            // 
            // fileTypeLookupEditLci
            // 
            this.fileTypeLookupEditLci.Control = this.fileTypeLookupEdit;
            this.fileTypeLookupEditLci.CustomizationFormText = "File Type:";
            this.fileTypeLookupEditLci.Location = new System.Drawing.Point(0, 33);
            this.fileTypeLookupEditLci.Name = "fileTypeLookupEditLci";
            this.fileTypeLookupEditLci.Size = new System.Drawing.Size(714, 31);
            this.fileTypeLookupEditLci.Text = "File Type:";
            this.fileTypeLookupEditLci.TextLocation = DevExpress.Utils.Locations.Left;
            this.fileTypeLookupEditLci.TextSize = new System.Drawing.Size(78, 13);
            // 
            // WxEMailAddressFormatControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "WxEMailAddressFormatControl";
            this.Size = new System.Drawing.Size(714, 445);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileTypeLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.transportManagerBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileExportTypeListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransportTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalAddressText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.EMailTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EMailTabPageLc)).EndInit();
            this.EMailTabPageLc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileFilenameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EMailsMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Last5EmailsComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EMailTabPageLcg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Last5EmailsComboBoxLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EMailsMemoEditLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectTextLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.FileTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FileTabPageLc)).EndInit();
            this.FileTabPageLc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filenameText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileTabPageLcg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filenameTextLci)).EndInit();
            this.WebTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WebTabPageLc)).EndInit();
            this.WebTabPageLc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optFilenameText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usernameText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WebTabPageLcg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressTextLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usernameTextLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathTextLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optFilenameTextLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.originalAddressLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransportTypeComboBoxLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resetButtonLci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypeLookupEditLci)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
