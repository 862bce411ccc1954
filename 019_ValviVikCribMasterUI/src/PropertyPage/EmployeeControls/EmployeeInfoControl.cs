/*
 * Shows and edits one employee record on a property page by binding DevExpress editors to a
 * BindingSource whose current item is the employee. PrebindControls fills lookup lists, hides
 * layout rows that the global settings or a missing fingerprint reader make irrelevant, applies
 * security limits, and subscribes to the static EMPLOYEE.PasswordChanged event, which
 * OnHandleDestroyed removes again. Each time the host changes record, UpdateBindingSource repoints
 * the editors and re-runs CheckPasswordAccess. A typed password is confirmed through a dialog, and
 * the expire checkbox writes PasswordExpiration through a guard counter so that setting it from
 * code does not write back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Csla.WORMapper;
using Csla.WORMapper.Util;

using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Biometrics;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    public class EmployeeInfoControl : PropertyPageWithProtectedKeyControl
    {
        /// <summary>
        /// The "as" cast yields null when there is no current item or it is not an EMPLOYEE, so
        /// callers below check for null before use.
        /// </summary>
        private EMPLOYEE CurrentEmployee { get { return eMPLOYEEBindingSource.Current as EMPLOYEE; } }
        private PasswordManager _pwdMgr;
        /// <summary>
        /// Expiration captured by CheckPasswordAccess for the shown record; unchecking the expire
        /// box puts this value back.
        /// </summary>
        private DateTime? _prevPasswordExpiration;
        /// <summary>
        /// Non-zero while CheckPasswordAccess sets the expire checkbox from code, which tells
        /// checkEditExpirePassword_CheckedChanged to leave the employee untouched.
        /// </summary>
        private int       _nLockoutDateChange = 0;
        private System.ComponentModel.IContainer components;


        public EmployeeInfoControl() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribing to a static event makes the event hold a reference to this control, so the
        /// matching removal in OnHandleDestroyed is required to release it and to stop the handler
        /// running for a dead control.
        /// </summary>
        protected override void PrebindControls()
        {
            comboBoxFOD.Properties.Items.AddRange(EmployeeFODControlList.GetList());
            _pwdMgr = new PasswordManager();
            EMPLOYEE.PasswordChanged += new EMPLOYEE.PasswordChangedEventHandler(EMPLOYEE_PasswordChanged);

            // The site lookup gets data only when site filtering or crib security is on. Otherwise
            // the site row is hidden and an empty spacer of the employee ID item's width takes its
            // place, so the rows beside it keep their positions.
            if (GlobalSettingsCache.EnableSiteFiltering || GlobalSettingsCache.CribSecurity)
            {
                employeeSiteIDLookUpEdit.Properties.DataSource = SiteProfile.SiteProfileCache.GetList();
            }
            else
            {
                DevExpress.XtraLayout.EmptySpaceItem esItem = new DevExpress.XtraLayout.EmptySpaceItem();
                esItem.Name = "EmployeeSiteIDSpacer";
                esItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
                esItem.MaxSize = layoutControlEmployeeID.MaxSize;

                // The spacer goes in above the site item before that item is hidden, so the slot
                // it leaves stays filled.
                layoutControlGroup1.AddItem(esItem, layoutControlSiteID, DevExpress.XtraLayout.Utils.InsertType.Top);
                layoutControlSiteID.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                layoutControlExpiration.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
                layoutControlExpireCheckbox.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;

                esItem.Width = layoutControlEmployeeID.Width;
                // With the designer's password item width of 398, the expiration item becomes 199
                // wide, leaving room for the expire checkbox beside it.
                layoutControlExpiration.Width = layoutControlPassword.Width / 2;
            }

            // Without site filtering, the Local ID row, its spacer and the default language item
            // are hidden. A spacer is inserted above the access level item instead.
            if (GlobalSettingsCache.EnableSiteFiltering)
            {
                defaultLocaleLookUpEdit.Properties.Assign(ColumnEditHelper.GetLanguageLookupEditor());
            }
            else
            {
                layoutControlItem22.Visibility = 
                    emptySpaceItemLocalID.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                var size = layoutControlAccessLevel.Size;

                layoutControlItemDefaultLanguage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                DevExpress.XtraLayout.EmptySpaceItem esItem = new DevExpress.XtraLayout.EmptySpaceItem();
                esItem.Name = "AccessLevelSpacer";

                this.layoutControlGroup1.AddItem(esItem, this.layoutControlAccessLevel, DevExpress.XtraLayout.Utils.InsertType.Top);

                // The access level size is read before the insertion and then applied to both
                // items, so the access level item keeps its size (398 by 28 from the designer) and
                // the spacer matches it.
                layoutControlAccessLevel.Size = size;
                esItem.Size = size;
            }

            // CurrentEmployee may still be null here, and then only the reader check decides.
            // Registration is also hidden from users who may not change this employee's password.
            if (!FingerPrintReader.ReaderAttached() || 
                (CurrentEmployee != null && !CurrentEmployee.CurrentUserCanChangePassword()))
            {
                layoutControlFingerprintRegistration.Visibility =
                    layoutControlRegisterButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            CheckBadgeAccess();
            CheckLaborAccess();

            var lookup = ColumnEditHelper.StaticHelper.GetEditor(typeof(EMPLOYEE), "EmployeeAccessLevel");

            employeeAccessLevelgridLookUpEdit.Properties.Assign(lookup.GetCustomEditor());

            // Hands the employee ID editor's properties to the base class as its key field.
            KeyField = idTextEdit.Properties;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // A new delegate with the same target and method removes the one added in
            // PrebindControls, because delegates compare by target and method.
            EMPLOYEE.PasswordChanged -= new EMPLOYEE.PasswordChangedEventHandler(EMPLOYEE_PasswordChanged);

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The static event fires for any EMPLOYEE instance, so the sender check limits the handler
        /// to the employee on this page. The new password goes to a PasswordChanger with a
        /// credential for that employee. The expire-immediately option is taken from
        /// PasswordManager only when the user edits someone else's password.
        /// </summary>
        void EMPLOYEE_PasswordChanged(object sender, EventArgs e)
        {
            if (sender == CurrentEmployee)
            {
                PasswordChanger pwdMgr = PasswordChanger.Create();
                pwdMgr.NewPasswd = CurrentEmployee.Password;
                pwdMgr.Credential = WxCredential.Create(CurrentEmployee, false);
                pwdMgr.InstructionText = "Confirm Password Change";

                if (EMPLOYEE.GetCurrentUserId() != CurrentEmployee.Id)
                {
                    pwdMgr.ExpirePasswordImmediately = PasswordManager.GetExpireChangedPasswordOption();
                }

                // AutoSave is false, so the dialog does not save. On OK the prepared changer is
                // attached to the employee for later use.
                ChangePasswd passwdDlg = new ChangePasswd(pwdMgr){AutoSave = false};
                using (passwdDlg)
                {
                    passwdDlg.StartPosition = FormStartPosition.CenterScreen;
                    if (passwdDlg.ShowDialog() == DialogResult.OK)
                    {
                        CurrentEmployee.PasswordChanger = pwdMgr;
                    }
                    else
                    {
                        // On cancel the typed value is replaced with EmployeePassword and the
                        // textbox is rewritten, which throws away the edit.
                        CurrentEmployee.Password = CurrentEmployee.EmployeePassword;
                        employeePasswordTextEdit.Text = CurrentEmployee.Password;
                    }
                }

            }
        }

        protected override void UpdateBindingSource(System.Windows.Forms.BindingSource src)
        {
            // The editors and the custom fields panel share the host's current object.
            // CheckPasswordAccess has to run after this so that CurrentEmployee refers to the new
            // record.
            eMPLOYEEBindingSource.DataSource = src.Current;
            customFieldsPanel1.DataSource = src.Current;

            CheckPasswordAccess();
        }

        private void beginTimeTimeEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The designer gives this editor a Delete button and AllowNullInput, so pressing
            // Delete clears the time to null instead of a default time.
            if (e.Button.Kind == ButtonPredefines.Delete)
                beginTimeTimeEdit.EditValue = null;
        }

        private void endTimeTimeEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
                endTimeTimeEdit.EditValue = null;
        }

        private void CheckBadgeAccess()
        {
            // The badge is masked and read-only only when the HideBadgeNumber option is set (false
            // if missing) and the current user lacks "Misc:Security" access.
            if (GlobalSettingsCache.Get("Options", "HideBadgeNumber", false) && !SecurityManager.Global.CurrentUserHasAccessTo("Misc:Security"))
            {
                badgeNumberTextEdit.Properties.ReadOnly = true;
                badgeNumberTextEdit.Properties.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Sets the password editors from the current user's rights over this employee. When the
        /// user may change the password, the editor is masked unless the encryption option is None;
        /// the '\0' character turns the mask off so the password shows as plain text.
        /// </summary>
        private void CheckPasswordAccess()
        {
            if ((CurrentEmployee != null) && CurrentEmployee.CurrentUserCanChangePassword())
            {
                employeePasswordTextEdit.Properties.ReadOnly = false;
                passwordExpirationDateEdit.Enabled = checkEditExpirePassword.Enabled = true;
                if (_pwdMgr.GetEncryptionOption != PasswordManager.EncryptionOption.None)
                    employeePasswordTextEdit.Properties.PasswordChar = '*';
                else
                    employeePasswordTextEdit.Properties.PasswordChar = '\0';
            }
            else
            {
                employeePasswordTextEdit.Properties.ReadOnly = true;
                employeePasswordTextEdit.Properties.PasswordChar = '*';
                passwordExpirationDateEdit.Enabled = checkEditExpirePassword.Enabled = false;
            }

            if (CurrentEmployee != null)
            {
                // Example: an expiration 30 days ahead leaves the box unchecked and is stored
                // here. If the user then checks the box, the expiration becomes today; unchecking
                // it restores the stored date.
                _prevPasswordExpiration = CurrentEmployee.PasswordExpiration;
                try
                {
                    // The counter is raised inside try and lowered in finally, so an exception
                    // while setting the box cannot leave user changes ignored for good.
                    _nLockoutDateChange++;
                    if (CurrentEmployee.PasswordExpiration == DateTimeHelper.CurrentDate)
                        checkEditExpirePassword.Checked = true;
                    else
                        checkEditExpirePassword.Checked = false;
                }
                finally
                {
                    _nLockoutDateChange--;
                }
            }
        }

        private void CheckLaborAccess()
        {
            // Without "Employee:Labor Rate" access, the labor rate editor is protected through
            // ControlHelper.
            if (!SecurityManager.Global.CurrentUserHasAccessTo("Employee:Labor Rate"))
                ControlHelper.ProtectEditField(employeeLaborRateSpinEdit, true);
        }

        private void passwordExpirationDateEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
                passwordExpirationDateEdit.EditValue = null;
        }

        private void checkEditExpirePassword_CheckedChanged(object sender, EventArgs e)
        {
            // Writes to the employee only for user clicks. Calls from CheckPasswordAccess run with
            // the counter at 1 and are ignored.
            if (_nLockoutDateChange == 0)
            {
                if (checkEditExpirePassword.Checked)
                    CurrentEmployee.PasswordExpiration = DateTimeHelper.CurrentDate;
                else
                    CurrentEmployee.PasswordExpiration = _prevPasswordExpiration;
            }
        }

        private void employeeSiteIDLookUpEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                employeeSiteIDLookUpEdit.EditValue = null;
        }

        private void employeeAccessLevelgridLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the enrollment control in a modal form whose client area matches the control's
        /// size, read before the control is embedded.
        /// </summary>
        private void button_RegisterFinger_Click(object sender, EventArgs e)
        {
            FingerprintEnrollmentControl frm = new FingerprintEnrollmentControl(CurrentEmployee, null);
            var size = frm.Size;
            using (XtraForm dlg = ControlFactory.CreateControlForm("Enroll User", frm, false, false))
            {
                dlg.MaximizeBox = false;
                dlg.MinimizeBox = false;
                dlg.ShowIcon = false;
                dlg.Size = ControlFactory.GetFormSizeByClientSize(dlg, size);
                dlg.ShowDialog();
                // The employee is reloaded only after a finished enrollment, so the read-only
                // biometrics field can show the new state. CleanupForm runs after the dialog
                // closes, whatever the result.
                if(frm.EnrollmentCompleted)
                {
                    EMPLOYEE.Refresh(CurrentEmployee);
                }
                frm.CleanupForm();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns eMPLOYEEBindingSource.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.button_RegisterFinger = new DevExpress.XtraEditors.SimpleButton();
            this.biometricRegistrationTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.eMPLOYEEBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.employeeAccessLevelgridLookUpEdit = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.employeeLocalIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.employeeSiteIDLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.supervisorNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.supervisorPopupGridEdit = new ValviVik.CribMaster.UI.Controls.PopupGridEdit();
            this.defaultLocaleLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.endTimeTimeEdit = new DevExpress.XtraEditors.TimeEdit();
            this.beginTimeTimeEdit = new DevExpress.XtraEditors.TimeEdit();
            this.comboBoxFOD = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkEditExpirePassword = new DevExpress.XtraEditors.CheckEdit();
            this.customFieldsPanel1 = new ValviVik.CribMaster.UI.Controls.CustomFieldsPanel();
            this.employeeInactiveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.supplierLoginCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.pOApprovalLimitSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableTextEdit();
            this.employeeEMailAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.badgeNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordExpirationDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.employeePasswordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.employeeLaborRateSpinEdit = new ValviVik.CribMaster.UI.Controls.NullableTextEdit();
            this.lastNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.firstNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.idTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlEmployeeID = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlLastName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDefaultLanguage = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlSiteID = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlExpiration = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlExpireCheckbox = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlFingerprintRegistration = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlRegisterButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlAccessLevel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemLocalID = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpacerBiometrics = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.biometricRegistrationTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eMPLOYEEBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeAccessLevelgridLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeLocalIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeSiteIDLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.supervisorNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.supervisorPopupGridEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.supervisorPopupGridEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultLocaleLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeTimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beginTimeTimeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxFOD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExpirePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeInactiveCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.supplierLoginCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOApprovalLimitSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeEMailAddressTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.badgeNumberTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordExpirationDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordExpirationDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeePasswordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeLaborRateSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.idTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlEmployeeID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLastName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDefaultLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSiteID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlExpiration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlExpireCheckbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlFingerprintRegistration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlRegisterButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlAccessLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemLocalID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpacerBiometrics)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.button_RegisterFinger);
            this.layoutControl1.Controls.Add(this.biometricRegistrationTextEdit);
            this.layoutControl1.Controls.Add(this.employeeAccessLevelgridLookUpEdit);
            this.layoutControl1.Controls.Add(this.employeeLocalIDTextEdit);
            this.layoutControl1.Controls.Add(this.employeeSiteIDLookUpEdit);
            this.layoutControl1.Controls.Add(this.supervisorNameTextEdit);
            this.layoutControl1.Controls.Add(this.supervisorPopupGridEdit);
            this.layoutControl1.Controls.Add(this.defaultLocaleLookUpEdit);
            this.layoutControl1.Controls.Add(this.endTimeTimeEdit);
            this.layoutControl1.Controls.Add(this.beginTimeTimeEdit);
            this.layoutControl1.Controls.Add(this.comboBoxFOD);
            this.layoutControl1.Controls.Add(this.checkEditExpirePassword);
            this.layoutControl1.Controls.Add(this.customFieldsPanel1);
            this.layoutControl1.Controls.Add(this.employeeInactiveCheckEdit);
            this.layoutControl1.Controls.Add(this.supplierLoginCheckEdit);
            this.layoutControl1.Controls.Add(this.pOApprovalLimitSpinEdit);
            this.layoutControl1.Controls.Add(this.employeeEMailAddressTextEdit);
            this.layoutControl1.Controls.Add(this.badgeNumberTextEdit);
            this.layoutControl1.Controls.Add(this.passwordExpirationDateEdit);
            this.layoutControl1.Controls.Add(this.employeePasswordTextEdit);
            this.layoutControl1.Controls.Add(this.employeeLaborRateSpinEdit);
            this.layoutControl1.Controls.Add(this.lastNameTextEdit);
            this.layoutControl1.Controls.Add(this.firstNameTextEdit);
            this.layoutControl1.Controls.Add(this.idTextEdit);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(972, 199, 562, 500);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(758, 771);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // button_RegisterFinger
            // 
            this.button_RegisterFinger.Location = new System.Drawing.Point(680, 127);
            this.button_RegisterFinger.Name = "button_RegisterFinger";
            this.button_RegisterFinger.Size = new System.Drawing.Size(63, 27);
            this.button_RegisterFinger.StyleController = this.layoutControl1;
            this.button_RegisterFinger.TabIndex = 34;
            this.button_RegisterFinger.Text = "Register";
            this.button_RegisterFinger.Click += new System.EventHandler(this.button_RegisterFinger_Click);
            // 
            // biometricRegistrationTextEdit
            // 
            this.biometricRegistrationTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "BiometricRegistration", true));
            this.biometricRegistrationTextEdit.Location = new System.Drawing.Point(468, 127);
            this.biometricRegistrationTextEdit.Name = "biometricRegistrationTextEdit";
            this.biometricRegistrationTextEdit.Properties.ReadOnly = true;
            this.biometricRegistrationTextEdit.Size = new System.Drawing.Size(181, 22);
            this.biometricRegistrationTextEdit.StyleController = this.layoutControl1;
            this.biometricRegistrationTextEdit.TabIndex = 33;
            // 
            // eMPLOYEEBindingSource
            // 
            this.eMPLOYEEBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.EMPLOYEE);
            // 
            // employeeAccessLevelgridLookUpEdit
            // 
            this.employeeAccessLevelgridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "EmployeeAccessLevel", true));
            this.employeeAccessLevelgridLookUpEdit.EditValue = "";
            this.employeeAccessLevelgridLookUpEdit.Location = new System.Drawing.Point(468, 275);
            this.employeeAccessLevelgridLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.employeeAccessLevelgridLookUpEdit.Name = "employeeAccessLevelgridLookUpEdit";
            this.employeeAccessLevelgridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.employeeAccessLevelgridLookUpEdit.Properties.View = this.gridLookUpEdit1View;
            this.employeeAccessLevelgridLookUpEdit.Size = new System.Drawing.Size(275, 22);
            this.employeeAccessLevelgridLookUpEdit.StyleController = this.layoutControl1;
            this.employeeAccessLevelgridLookUpEdit.TabIndex = 32;
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // employeeLocalIDTextEdit
            // 
            this.employeeLocalIDTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "EmployeeLocalID", true));
            this.employeeLocalIDTextEdit.Location = new System.Drawing.Point(132, 71);
            this.employeeLocalIDTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.employeeLocalIDTextEdit.Name = "employeeLocalIDTextEdit";
            this.employeeLocalIDTextEdit.Size = new System.Drawing.Size(213, 22);
            this.employeeLocalIDTextEdit.StyleController = this.layoutControl1;
            this.employeeLocalIDTextEdit.TabIndex = 30;
            // 
            // employeeSiteIDLookUpEdit
            // 
            this.employeeSiteIDLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "EmployeeSiteID", true));
            this.employeeSiteIDLookUpEdit.Location = new System.Drawing.Point(132, 43);
            this.employeeSiteIDLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.employeeSiteIDLookUpEdit.Name = "employeeSiteIDLookUpEdit";
            this.employeeSiteIDLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.employeeSiteIDLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.employeeSiteIDLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SiteID", "Site ID"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SiteName", 30, "Name"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SiteCompanyName", 40, "Company")});
            this.employeeSiteIDLookUpEdit.Properties.DisplayMember = "SiteID";
            this.employeeSiteIDLookUpEdit.Properties.NullText = "";
            this.employeeSiteIDLookUpEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.employeeSiteIDLookUpEdit.Properties.ValueMember = "SiteID";
            this.employeeSiteIDLookUpEdit.Size = new System.Drawing.Size(213, 22);
            this.employeeSiteIDLookUpEdit.StyleController = this.layoutControl1;
            this.employeeSiteIDLookUpEdit.TabIndex = 29;
            this.employeeSiteIDLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.employeeSiteIDLookUpEdit_ButtonClick);
            // 
            // supervisorNameTextEdit
            // 
            this.supervisorNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "SupervisorName", true));
            this.supervisorNameTextEdit.Location = new System.Drawing.Point(351, 244);
            this.supervisorNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.supervisorNameTextEdit.Name = "supervisorNameTextEdit";
            this.supervisorNameTextEdit.Properties.ReadOnly = true;
            this.supervisorNameTextEdit.Size = new System.Drawing.Size(392, 22);
            this.supervisorNameTextEdit.StyleController = this.layoutControl1;
            this.supervisorNameTextEdit.TabIndex = 28;
            // 
            // supervisorPopupGridEdit
            // 
            this.supervisorPopupGridEdit.AutoMinPopupSize = true;
            this.supervisorPopupGridEdit.AutoUpdateOnPopupClosed = false;
            this.supervisorPopupGridEdit.ColumnNames = null;
            this.supervisorPopupGridEdit.ColumnProfileKey = "EMPLOYEE-POPUPGRIDEDIT";
            this.supervisorPopupGridEdit.DataBindings.Add(new System.Windows.Forms.Binding("DisplayText", this.eMPLOYEEBindingSource, "Supervisor", true));
            this.supervisorPopupGridEdit.DataSource = null;
            this.supervisorPopupGridEdit.DisplayMember = null;
            this.supervisorPopupGridEdit.DisplayText = null;
            this.supervisorPopupGridEdit.EditValue = null;
            this.supervisorPopupGridEdit.Filter = null;
            this.supervisorPopupGridEdit.Location = new System.Drawing.Point(132, 244);
            this.supervisorPopupGridEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.supervisorPopupGridEdit.Name = "supervisorPopupGridEdit";
            this.supervisorPopupGridEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.supervisorPopupGridEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.supervisorPopupGridEdit.Properties.CloseOnLostFocus = false;
            this.supervisorPopupGridEdit.Properties.CloseOnOuterMouseClick = false;
            this.supervisorPopupGridEdit.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.DoubleClick;
            this.supervisorPopupGridEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.supervisorPopupGridEdit.Size = new System.Drawing.Size(213, 25);
            this.supervisorPopupGridEdit.StyleController = null;
            this.supervisorPopupGridEdit.TabIndex = 27;
            this.supervisorPopupGridEdit.TableName = "EMPLOYEE";
            this.supervisorPopupGridEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            // 
            // defaultLocaleLookUpEdit
            // 
            this.defaultLocaleLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "DefaultLocale", true));
            this.defaultLocaleLookUpEdit.Location = new System.Drawing.Point(132, 275);
            this.defaultLocaleLookUpEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.defaultLocaleLookUpEdit.Name = "defaultLocaleLookUpEdit";
            this.defaultLocaleLookUpEdit.Size = new System.Drawing.Size(213, 22);
            this.defaultLocaleLookUpEdit.StyleController = this.layoutControl1;
            this.defaultLocaleLookUpEdit.TabIndex = 31;
            // 
            // endTimeTimeEdit
            // 
            this.endTimeTimeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "EndTimeValue", true));
            this.endTimeTimeEdit.EditValue = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.endTimeTimeEdit.Location = new System.Drawing.Point(468, 160);
            this.endTimeTimeEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.endTimeTimeEdit.Name = "endTimeTimeEdit";
            this.endTimeTimeEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.endTimeTimeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.endTimeTimeEdit.Properties.Mask.EditMask = "t";
            this.endTimeTimeEdit.Size = new System.Drawing.Size(275, 22);
            this.endTimeTimeEdit.StyleController = this.layoutControl1;
            this.endTimeTimeEdit.TabIndex = 25;
            this.endTimeTimeEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.endTimeTimeEdit_ButtonClick);
            // 
            // beginTimeTimeEdit
            // 
            this.beginTimeTimeEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "BeginTimeValue", true));
            this.beginTimeTimeEdit.EditValue = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.beginTimeTimeEdit.Location = new System.Drawing.Point(132, 160);
            this.beginTimeTimeEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.beginTimeTimeEdit.Name = "beginTimeTimeEdit";
            this.beginTimeTimeEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.beginTimeTimeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.beginTimeTimeEdit.Properties.Mask.EditMask = "t";
            this.beginTimeTimeEdit.Size = new System.Drawing.Size(213, 22);
            this.beginTimeTimeEdit.StyleController = this.layoutControl1;
            this.beginTimeTimeEdit.TabIndex = 24;
            this.beginTimeTimeEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beginTimeTimeEdit_ButtonClick);
            // 
            // comboBoxFOD
            // 
            this.comboBoxFOD.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "EmployeeFODControlLevel", true));
            this.comboBoxFOD.Location = new System.Drawing.Point(387, 329);
            this.comboBoxFOD.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxFOD.Name = "comboBoxFOD";
            this.comboBoxFOD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxFOD.Size = new System.Drawing.Size(356, 22);
            this.comboBoxFOD.StyleController = this.layoutControl1;
            this.comboBoxFOD.TabIndex = 23;
            // 
            // checkEditExpirePassword
            // 
            this.checkEditExpirePassword.Location = new System.Drawing.Point(554, 43);
            this.checkEditExpirePassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkEditExpirePassword.Name = "checkEditExpirePassword";
            this.checkEditExpirePassword.Properties.Caption = "Expire password immediately";
            this.checkEditExpirePassword.Size = new System.Drawing.Size(189, 20);
            this.checkEditExpirePassword.StyleController = this.layoutControl1;
            this.checkEditExpirePassword.TabIndex = 22;
            this.checkEditExpirePassword.CheckedChanged += new System.EventHandler(this.checkEditExpirePassword_CheckedChanged);
            // 
            // customFieldsPanel1
            // 
            this.customFieldsPanel1.AutoUpdateDatasource = true;
            this.customFieldsPanel1.DataSource = null;
            this.customFieldsPanel1.Location = new System.Drawing.Point(15, 357);
            this.customFieldsPanel1.MainLayoutControl = null;
            this.customFieldsPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.customFieldsPanel1.Name = "customFieldsPanel1";
            this.customFieldsPanel1.Size = new System.Drawing.Size(728, 399);
            this.customFieldsPanel1.TabIndex = 20;
            this.customFieldsPanel1.TableName = "EMPLOYEE";
            this.customFieldsPanel1.VisibilityIndex = 0;
            // 
            // employeeInactiveCheckEdit
            // 
            this.employeeInactiveCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "EmployeeInactive", true));
            this.employeeInactiveCheckEdit.Location = new System.Drawing.Point(15, 329);
            this.employeeInactiveCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.employeeInactiveCheckEdit.Name = "employeeInactiveCheckEdit";
            this.employeeInactiveCheckEdit.Properties.Caption = "Inactive Employee";
            this.employeeInactiveCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.employeeInactiveCheckEdit.Properties.ValueChecked = ((byte)(1));
            this.employeeInactiveCheckEdit.Properties.ValueUnchecked = ((byte)(0));
            this.employeeInactiveCheckEdit.Size = new System.Drawing.Size(249, 20);
            this.employeeInactiveCheckEdit.StyleController = this.layoutControl1;
            this.employeeInactiveCheckEdit.TabIndex = 18;
            // 
            // supplierLoginCheckEdit
            // 
            this.supplierLoginCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "SupplierLogin", true));
            this.supplierLoginCheckEdit.Location = new System.Drawing.Point(15, 303);
            this.supplierLoginCheckEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.supplierLoginCheckEdit.Name = "supplierLoginCheckEdit";
            this.supplierLoginCheckEdit.Properties.Caption = "External Supplier Access Only (cannot login to the standard CribMaster)";
            this.supplierLoginCheckEdit.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.supplierLoginCheckEdit.Properties.ValueChecked = ((short)(1));
            this.supplierLoginCheckEdit.Properties.ValueUnchecked = ((short)(0));
            this.supplierLoginCheckEdit.Size = new System.Drawing.Size(728, 20);
            this.supplierLoginCheckEdit.StyleController = this.layoutControl1;
            this.supplierLoginCheckEdit.TabIndex = 17;
            // 
            // pOApprovalLimitSpinEdit
            // 
            this.pOApprovalLimitSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "POApprovalLimit", true));
            this.pOApprovalLimitSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pOApprovalLimitSpinEdit.Location = new System.Drawing.Point(468, 188);
            this.pOApprovalLimitSpinEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pOApprovalLimitSpinEdit.Name = "pOApprovalLimitSpinEdit";
            this.pOApprovalLimitSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.pOApprovalLimitSpinEdit.Properties.DisplayFormat.FormatString = "c2";
            this.pOApprovalLimitSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pOApprovalLimitSpinEdit.Properties.EditFormat.FormatString = "c2";
            this.pOApprovalLimitSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.pOApprovalLimitSpinEdit.Size = new System.Drawing.Size(275, 22);
            this.pOApprovalLimitSpinEdit.StyleController = this.layoutControl1;
            this.pOApprovalLimitSpinEdit.TabIndex = 16;
            // 
            // employeeEMailAddressTextEdit
            // 
            this.employeeEMailAddressTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "EmployeeEMailAddress", true));
            this.employeeEMailAddressTextEdit.Location = new System.Drawing.Point(132, 216);
            this.employeeEMailAddressTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.employeeEMailAddressTextEdit.Name = "employeeEMailAddressTextEdit";
            this.employeeEMailAddressTextEdit.Size = new System.Drawing.Size(213, 22);
            this.employeeEMailAddressTextEdit.StyleController = this.layoutControl1;
            this.employeeEMailAddressTextEdit.TabIndex = 14;
            // 
            // badgeNumberTextEdit
            // 
            this.badgeNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "BadgeNumber", true));
            this.badgeNumberTextEdit.Location = new System.Drawing.Point(468, 99);
            this.badgeNumberTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.badgeNumberTextEdit.Name = "badgeNumberTextEdit";
            this.badgeNumberTextEdit.Size = new System.Drawing.Size(275, 22);
            this.badgeNumberTextEdit.StyleController = this.layoutControl1;
            this.badgeNumberTextEdit.TabIndex = 13;
            // 
            // passwordExpirationDateEdit
            // 
            this.passwordExpirationDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "PasswordExpiration", true));
            this.passwordExpirationDateEdit.EditValue = null;
            this.passwordExpirationDateEdit.Location = new System.Drawing.Point(468, 43);
            this.passwordExpirationDateEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.passwordExpirationDateEdit.Name = "passwordExpirationDateEdit";
            this.passwordExpirationDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.passwordExpirationDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.passwordExpirationDateEdit.Size = new System.Drawing.Size(80, 22);
            this.passwordExpirationDateEdit.StyleController = this.layoutControl1;
            this.passwordExpirationDateEdit.TabIndex = 12;
            this.passwordExpirationDateEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.passwordExpirationDateEdit_ButtonClick);
            // 
            // employeePasswordTextEdit
            // 
            this.employeePasswordTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "Password", true));
            this.employeePasswordTextEdit.EditValue = "";
            this.employeePasswordTextEdit.Location = new System.Drawing.Point(468, 15);
            this.employeePasswordTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.employeePasswordTextEdit.Name = "employeePasswordTextEdit";
            this.employeePasswordTextEdit.Size = new System.Drawing.Size(275, 22);
            this.employeePasswordTextEdit.StyleController = this.layoutControl1;
            this.employeePasswordTextEdit.TabIndex = 11;
            // 
            // employeeLaborRateSpinEdit
            // 
            this.employeeLaborRateSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "EmployeeLaborRate", true));
            this.employeeLaborRateSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.employeeLaborRateSpinEdit.Location = new System.Drawing.Point(132, 188);
            this.employeeLaborRateSpinEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.employeeLaborRateSpinEdit.Name = "employeeLaborRateSpinEdit";
            this.employeeLaborRateSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.employeeLaborRateSpinEdit.Properties.DisplayFormat.FormatString = "c2";
            this.employeeLaborRateSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.employeeLaborRateSpinEdit.Properties.EditFormat.FormatString = "c2";
            this.employeeLaborRateSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.employeeLaborRateSpinEdit.Size = new System.Drawing.Size(213, 22);
            this.employeeLaborRateSpinEdit.StyleController = this.layoutControl1;
            this.employeeLaborRateSpinEdit.TabIndex = 10;
            // 
            // lastNameTextEdit
            // 
            this.lastNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "LastName", true));
            this.lastNameTextEdit.EditValue = "";
            this.lastNameTextEdit.Location = new System.Drawing.Point(132, 127);
            this.lastNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lastNameTextEdit.Name = "lastNameTextEdit";
            this.lastNameTextEdit.Size = new System.Drawing.Size(213, 22);
            this.lastNameTextEdit.StyleController = this.layoutControl1;
            this.lastNameTextEdit.TabIndex = 7;
            // 
            // firstNameTextEdit
            // 
            this.firstNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "FirstName", true));
            this.firstNameTextEdit.EditValue = "";
            this.firstNameTextEdit.Location = new System.Drawing.Point(132, 99);
            this.firstNameTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.firstNameTextEdit.Name = "firstNameTextEdit";
            this.firstNameTextEdit.Size = new System.Drawing.Size(213, 22);
            this.firstNameTextEdit.StyleController = this.layoutControl1;
            this.firstNameTextEdit.TabIndex = 6;
            // 
            // idTextEdit
            // 
            this.idTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.eMPLOYEEBindingSource, "Id", true));
            this.idTextEdit.EditValue = "";
            this.idTextEdit.Location = new System.Drawing.Point(132, 15);
            this.idTextEdit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.idTextEdit.Name = "idTextEdit";
            this.idTextEdit.Size = new System.Drawing.Size(213, 22);
            this.idTextEdit.StyleController = this.layoutControl1;
            this.idTextEdit.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlEmployeeID,
            this.layoutControlItem3,
            this.layoutControlLastName,
            this.layoutControlItem7,
            this.layoutControlItem11,
            this.layoutControlItem1,
            this.layoutControlItem15,
            this.layoutControlItem16,
            this.layoutControlItem19,
            this.layoutControlItem17,
            this.layoutControlItem18,
            this.layoutControlItemDefaultLanguage,
            this.layoutControlPassword,
            this.layoutControlSiteID,
            this.layoutControlExpiration,
            this.layoutControlItem10,
            this.layoutControlExpireCheckbox,
            this.layoutControlItem20,
            this.layoutControlFingerprintRegistration,
            this.layoutControlRegisterButton,
            this.layoutControlItem13,
            this.layoutControlAccessLevel,
            this.layoutControlItem14,
            this.emptySpaceItem2,
            this.layoutControlItem22,
            this.emptySpaceItemLocalID,
            this.emptySpacerBiometrics});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(758, 771);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlEmployeeID
            // 
            this.layoutControlEmployeeID.Control = this.idTextEdit;
            this.layoutControlEmployeeID.CustomizationFormText = "Employee ID";
            this.layoutControlEmployeeID.Location = new System.Drawing.Point(0, 0);
            this.layoutControlEmployeeID.Name = "layoutControlEmployeeID";
            this.layoutControlEmployeeID.Size = new System.Drawing.Size(336, 28);
            this.layoutControlEmployeeID.Text = "Employee ID:";
            this.layoutControlEmployeeID.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.firstNameTextEdit;
            this.layoutControlItem3.CustomizationFormText = "First Name";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 84);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(336, 28);
            this.layoutControlItem3.Text = "First Name:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlLastName
            // 
            this.layoutControlLastName.Control = this.lastNameTextEdit;
            this.layoutControlLastName.CustomizationFormText = "Last Name";
            this.layoutControlLastName.Location = new System.Drawing.Point(0, 112);
            this.layoutControlLastName.Name = "layoutControlLastName";
            this.layoutControlLastName.Size = new System.Drawing.Size(336, 33);
            this.layoutControlLastName.Text = "Last Name:";
            this.layoutControlLastName.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.employeeLaborRateSpinEdit;
            this.layoutControlItem7.CustomizationFormText = "Labor Rate";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 173);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(336, 28);
            this.layoutControlItem7.Text = "Labor Rate:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.employeeEMailAddressTextEdit;
            this.layoutControlItem11.CustomizationFormText = "EMail Address";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 201);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(336, 28);
            this.layoutControlItem11.Text = "EMail Address:";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.customFieldsPanel1;
            this.layoutControlItem1.CustomizationFormText = "Custom Fields";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 342);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(734, 405);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.employeeInactiveCheckEdit;
            this.layoutControlItem15.CustomizationFormText = "Employee Inactive";
            this.layoutControlItem15.Location = new System.Drawing.Point(0, 314);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(255, 28);
            this.layoutControlItem15.Text = "Employee Inactive:";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.comboBoxFOD;
            this.layoutControlItem16.CustomizationFormText = " FOD Control";
            this.layoutControlItem16.Location = new System.Drawing.Point(255, 314);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(479, 28);
            this.layoutControlItem16.Text = " FOD Control:";
            this.layoutControlItem16.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.beginTimeTimeEdit;
            this.layoutControlItem19.CustomizationFormText = "Start Time:";
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 145);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(336, 28);
            this.layoutControlItem19.Text = "Start Time:";
            this.layoutControlItem19.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.supervisorPopupGridEdit;
            this.layoutControlItem17.CustomizationFormText = "Supervisor:";
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 229);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(336, 31);
            this.layoutControlItem17.Text = "Supervisor:";
            this.layoutControlItem17.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.supervisorNameTextEdit;
            this.layoutControlItem18.CustomizationFormText = "Supervisor Name:";
            this.layoutControlItem18.Location = new System.Drawing.Point(336, 229);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(398, 31);
            this.layoutControlItem18.Text = "Supervisor Name:";
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // layoutControlItemDefaultLanguage
            // 
            this.layoutControlItemDefaultLanguage.Control = this.defaultLocaleLookUpEdit;
            this.layoutControlItemDefaultLanguage.CustomizationFormText = "Default Language:";
            this.layoutControlItemDefaultLanguage.Location = new System.Drawing.Point(0, 260);
            this.layoutControlItemDefaultLanguage.Name = "layoutControlItemDefaultLanguage";
            this.layoutControlItemDefaultLanguage.Size = new System.Drawing.Size(336, 28);
            this.layoutControlItemDefaultLanguage.Text = "Default Language:";
            this.layoutControlItemDefaultLanguage.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlPassword
            // 
            this.layoutControlPassword.Control = this.employeePasswordTextEdit;
            this.layoutControlPassword.CustomizationFormText = "Employee Password";
            this.layoutControlPassword.Location = new System.Drawing.Point(336, 0);
            this.layoutControlPassword.Name = "layoutControlPassword";
            this.layoutControlPassword.Size = new System.Drawing.Size(398, 28);
            this.layoutControlPassword.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.layoutControlPassword.Text = "Password:";
            this.layoutControlPassword.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlSiteID
            // 
            this.layoutControlSiteID.BestFitWeight = 200;
            this.layoutControlSiteID.Control = this.employeeSiteIDLookUpEdit;
            this.layoutControlSiteID.CustomizationFormText = "Site ID:";
            this.layoutControlSiteID.Location = new System.Drawing.Point(0, 28);
            this.layoutControlSiteID.Name = "layoutControlSiteID";
            this.layoutControlSiteID.Size = new System.Drawing.Size(336, 28);
            this.layoutControlSiteID.Text = "Site ID:";
            this.layoutControlSiteID.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlExpiration
            // 
            this.layoutControlExpiration.Control = this.passwordExpirationDateEdit;
            this.layoutControlExpiration.CustomizationFormText = "Expiration";
            this.layoutControlExpiration.Location = new System.Drawing.Point(336, 28);
            this.layoutControlExpiration.Name = "layoutControlExpiration";
            this.layoutControlExpiration.Size = new System.Drawing.Size(203, 28);
            this.layoutControlExpiration.Text = "Expiration:";
            this.layoutControlExpiration.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.badgeNumberTextEdit;
            this.layoutControlItem10.CustomizationFormText = "Badge Number";
            this.layoutControlItem10.Location = new System.Drawing.Point(336, 84);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(398, 28);
            this.layoutControlItem10.Text = "Badge Number:";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlExpireCheckbox
            // 
            this.layoutControlExpireCheckbox.Control = this.checkEditExpirePassword;
            this.layoutControlExpireCheckbox.CustomizationFormText = "layoutControlItem12";
            this.layoutControlExpireCheckbox.Location = new System.Drawing.Point(539, 28);
            this.layoutControlExpireCheckbox.Name = "layoutControlExpireCheckbox";
            this.layoutControlExpireCheckbox.Size = new System.Drawing.Size(195, 28);
            this.layoutControlExpireCheckbox.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlExpireCheckbox.TextVisible = false;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.endTimeTimeEdit;
            this.layoutControlItem20.CustomizationFormText = "End Time:";
            this.layoutControlItem20.Location = new System.Drawing.Point(336, 145);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(398, 28);
            this.layoutControlItem20.Text = "End Time:";
            this.layoutControlItem20.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlFingerprintRegistration
            // 
            this.layoutControlFingerprintRegistration.Control = this.biometricRegistrationTextEdit;
            this.layoutControlFingerprintRegistration.Location = new System.Drawing.Point(336, 112);
            this.layoutControlFingerprintRegistration.Name = "layoutControlFingerprintRegistration";
            this.layoutControlFingerprintRegistration.Size = new System.Drawing.Size(304, 33);
            this.layoutControlFingerprintRegistration.Text = "Biometrics:";
            this.layoutControlFingerprintRegistration.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlRegisterButton
            // 
            this.layoutControlRegisterButton.Control = this.button_RegisterFinger;
            this.layoutControlRegisterButton.Location = new System.Drawing.Point(665, 112);
            this.layoutControlRegisterButton.Name = "layoutControlRegisterButton";
            this.layoutControlRegisterButton.Size = new System.Drawing.Size(69, 33);
            this.layoutControlRegisterButton.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlRegisterButton.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.pOApprovalLimitSpinEdit;
            this.layoutControlItem13.CustomizationFormText = "P.O. Approval Limit";
            this.layoutControlItem13.Location = new System.Drawing.Point(336, 173);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(398, 28);
            this.layoutControlItem13.Text = "P.O. Approval Limit:";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlAccessLevel
            // 
            this.layoutControlAccessLevel.Control = this.employeeAccessLevelgridLookUpEdit;
            this.layoutControlAccessLevel.CustomizationFormText = "Access Level:";
            this.layoutControlAccessLevel.Location = new System.Drawing.Point(336, 260);
            this.layoutControlAccessLevel.Name = "layoutControlAccessLevel";
            this.layoutControlAccessLevel.Size = new System.Drawing.Size(398, 28);
            this.layoutControlAccessLevel.Text = "Access Level:";
            this.layoutControlAccessLevel.TextSize = new System.Drawing.Size(114, 16);
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.supplierLoginCheckEdit;
            this.layoutControlItem14.CustomizationFormText = "Supplier Login";
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 288);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(734, 26);
            this.layoutControlItem14.Text = "Supplier Login:";
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(336, 201);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(398, 28);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem22
            // 
            this.layoutControlItem22.Control = this.employeeLocalIDTextEdit;
            this.layoutControlItem22.CustomizationFormText = "Local ID:";
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(336, 28);
            this.layoutControlItem22.Text = "Local ID:";
            this.layoutControlItem22.TextSize = new System.Drawing.Size(114, 16);
            // 
            // emptySpaceItemLocalID
            // 
            this.emptySpaceItemLocalID.AllowHotTrack = false;
            this.emptySpaceItemLocalID.Location = new System.Drawing.Point(336, 56);
            this.emptySpaceItemLocalID.Name = "emptySpaceItemLocalID";
            this.emptySpaceItemLocalID.Size = new System.Drawing.Size(398, 28);
            this.emptySpaceItemLocalID.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpacerBiometrics
            // 
            this.emptySpacerBiometrics.AllowHotTrack = false;
            this.emptySpacerBiometrics.Location = new System.Drawing.Point(640, 112);
            this.emptySpacerBiometrics.Name = "emptySpacerBiometrics";
            this.emptySpacerBiometrics.Size = new System.Drawing.Size(25, 33);
            this.emptySpacerBiometrics.TextSize = new System.Drawing.Size(0, 0);
            // 
            // EmployeeInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "EmployeeInfoControl";
            this.Size = new System.Drawing.Size(758, 771);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.biometricRegistrationTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eMPLOYEEBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeAccessLevelgridLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeLocalIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeSiteIDLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.supervisorNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.supervisorPopupGridEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.supervisorPopupGridEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultLocaleLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeTimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beginTimeTimeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxFOD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditExpirePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeInactiveCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.supplierLoginCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOApprovalLimitSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeEMailAddressTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.badgeNumberTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordExpirationDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordExpirationDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeePasswordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeLaborRateSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lastNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.idTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlEmployeeID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLastName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDefaultLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlSiteID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlExpiration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlExpireCheckbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlFingerprintRegistration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlRegisterButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlAccessLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemLocalID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpacerBiometrics)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlEmployeeID;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlLastName;
        /// <summary>
        /// Every editor binds through this source, and CurrentEmployee reads its Current item.
        /// Before UpdateBindingSource its DataSource is only the EMPLOYEE type.
        /// </summary>
        private System.Windows.Forms.BindingSource eMPLOYEEBindingSource;
        private DevExpress.XtraEditors.CheckEdit employeeInactiveCheckEdit;
        private DevExpress.XtraEditors.CheckEdit supplierLoginCheckEdit;
        private ValviVik.CribMaster.UI.Controls.NullableTextEdit pOApprovalLimitSpinEdit;
        private DevExpress.XtraEditors.TextEdit employeeEMailAddressTextEdit;
        private DevExpress.XtraEditors.TextEdit badgeNumberTextEdit;
        private DevExpress.XtraEditors.DateEdit passwordExpirationDateEdit;
        private DevExpress.XtraEditors.TextEdit employeePasswordTextEdit;
        private ValviVik.CribMaster.UI.Controls.NullableTextEdit employeeLaborRateSpinEdit;
        private DevExpress.XtraEditors.TextEdit lastNameTextEdit;
        private DevExpress.XtraEditors.TextEdit firstNameTextEdit;
        private DevExpress.XtraEditors.TextEdit idTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlPassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlExpiration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private ValviVik.CribMaster.UI.Controls.CustomFieldsPanel customFieldsPanel1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.CheckEdit checkEditExpirePassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlExpireCheckbox;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxFOD;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraEditors.TimeEdit beginTimeTimeEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraEditors.TimeEdit endTimeTimeEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
        private ValviVik.CribMaster.UI.Controls.PopupGridEdit supervisorPopupGridEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraEditors.TextEdit supervisorNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
        private DevExpress.XtraEditors.LookUpEdit employeeSiteIDLookUpEdit;
        /// <summary>
        /// Hidden by PrebindControls, with a spacer put in its place, unless site filtering or crib
        /// security is on.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlSiteID;
        private DevExpress.XtraEditors.TextEdit employeeLocalIDTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
        private DevExpress.XtraEditors.LookUpEdit defaultLocaleLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDefaultLanguage;
        private DevExpress.XtraEditors.GridLookUpEdit employeeAccessLevelgridLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlAccessLevel;
        private SimpleButton button_RegisterFinger;
        private TextEdit biometricRegistrationTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlFingerprintRegistration;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlRegisterButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemLocalID;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpacerBiometrics;



    }
}
