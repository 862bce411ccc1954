/*
 * A Windows Forms control that edits one employee's security-group memberships and item access
 * codes through two check-box grids. PrebindControls loads all security groups into the first grid
 * and one of two access-code tables into the second, then wires events. UpdateBindingSource takes
 * the employee from the bound source and ticks the rows that match that employee's group list for
 * the scope chosen by checkEdit1 and that employee's access-code string. A group tick first passes
 * SelectionChanging, which can cancel it based on the signed-in user's rights, and
 * SelectionChanged then writes it to the employee. A tick in the second grid rebuilds the
 * employee's whole access-code string. _currentEmployee, _scopeType and _forceRefresh are shared
 * by these paths.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Helpers;
using DevExpress.XtraTreeList.Registrator;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

using Csla.WORMapper;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using static ValviVik.CribMaster.Data.FunctionNames;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.ATR.Controls.Screens
{
    public class EmployeeAccess : ValviVik.CribMaster.UI.Controls.DelayedBindingControl
    {
        /// <summary>
        /// Scope whose group list the first grid shows and edits. It starts as Primary, which
        /// matches checkEdit1's initial EditValue of true, and checkEdit1_CheckedChanged switches
        /// it.
        /// </summary>
        private SecurityScope _scopeType = ValviVik.CribMaster.Data.SecurityScope.Primary;
        /// <summary>
        /// Function-name list bound to functionNames_BindableListBindingSource. Its two permission
        /// events are attached in PrebindControls and detached when the handle is destroyed.
        /// </summary>
        private BindableList _functionList;
        private IList<ACCESSCODEEX> _accessCodeExList;
        private IList<ACCESSCODE> _accessCodeList;
        private EMPLOYEE _currentEmployee = null;
        private Bitmap _user_remove, _user_add;
        /// <summary>
        /// Set by ForceUpdateBindingSource so that the next UpdateBindingSource reloads the ticks
        /// even when the same employee is still current. It is cleared after that reload.
        /// </summary>
        private bool _forceRefresh = false;
        private DevExpress.Utils.ImageCollection images = DevExpress.Utils.Controls.ImageHelper.CreateImageCollectionFromResources(
            "DevExpress.XtraEditors.Images.CheckBoxes.gif", typeof(RepositoryItemCheckEdit).Assembly, new Size(18, 18), Color.Magenta);
        protected EMPLOYEE CurrentEmployee
        {
            get {return _currentEmployee;}
        }
        /// <summary>
        /// Loads every ACCESSCODEEX record on the first read and caches the list for the life of
        /// the control, so later reads do not query again.
        /// </summary>
        private IList<ACCESSCODEEX> AccessCodeExList
        {
            get
            {
                if (_accessCodeExList == null)
                {
                    _accessCodeExList = WORMapperBusinessBase<ACCESSCODEEX>.GetAll("ACCESSCODEEX");
                }
                return _accessCodeExList;
            }
        }
        /// <summary>
        /// Loads every ACCESSCODE record on the first read and caches the list, in the same way as
        /// AccessCodeExList.
        /// </summary>
        private IList<ACCESSCODE> AccessCodeList
        {
            get
            {
                if (_accessCodeList == null)
                {
                    _accessCodeList = WORMapperBusinessBase<ACCESSCODE>.GetAll("ACCESSCODE");
                }
                return _accessCodeList;
            }
        }

        public EmployeeAccess()
        {
            InitializeComponent();
            // Translation is skipped in the designer, where the localization helper is not called.
            if (!DesignMode)
            {
                CribMaster.Localization.MultiLanguageHelper.Translate(this);
                CribMaster.Localization.MultiLanguageHelper.Translate(layoutControlGroup3);
            }
        }

        /// <summary>
        /// Detaches the handlers that PrebindControls attached, so the group grid and the function
        /// list stop calling into this control once its window handle is gone.
        /// </summary>
        private void EmployeeAcessCntrl_HandleDestroyed(object sender, EventArgs e)
        {
            checkGridControl1.SelectionChanged -=
                    new GridCheckMarksSelection.CheckEventHandler(checkGridControl1_SelectionChanged);
            _functionList.GetNodePermissionEvent -= new BindableList.GetNodePermissionEventHandler(_functionList_GetNodePermissionEvent);
            _functionList.SetNodePermissionEvent -= new BindableList.GetNodePermissionEventHandler(_functionList_SetNodePermissionEvent);
        }
        /// <summary>
        /// The control is shown only when the base rule passes and the signed-in user holds
        /// "Employee:Employee Access".
        /// </summary>
        public override bool VisibilityRule(object currentDataObject)
        {
            bool bRtn = base.VisibilityRule(currentDataObject);
            return (bRtn && CribMaster.BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Employee:Employee Access"));
        }
        protected override void PrebindControls()
        {
            _user_remove = new Bitmap(Properties.Resources.disconnected_32);
            _user_remove.MakeTransparent(Color.White);
            _user_add = new Bitmap(Properties.Resources.ok_32);
            _user_add.MakeTransparent(Color.White);
            securityGrpBindingSource.DataSource = WORMapperBusinessBase<SecurityGrp>.GetAll("SECURITYGRPNAME");
            checkGridControl1.DataSource = securityGrpBindingSource.DataSource;
            // This setting decides which access-code table fills the second grid.
            // SelectAccessCodes and GetAccessCodes read the same setting, so the grid rows and the
            // stored string format always come from the same branch.
            if (ATR.BOL.Properties.Settings.Default.UseExtendedItemAccessCodes == true)
            {
                checkGridControl2.DataSource = AccessCodeExList;
                checkGridControl2.ColumnNames = new string[] { "AccessCodeEx", "AccessCodeExDescription" };
                checkGridControl2.ColumnViewName = "ACCESSCODEEX";
            }
            else
            {
                checkGridControl2.DataSource = AccessCodeList;
                checkGridControl2.ColumnNames = new string[] { "AccessCode", "AccessCodeDescription" };
                checkGridControl2.ColumnViewName = "ACCESSCODE";
            }

            checkGridControl1.SelectionChanged +=
                new GridCheckMarksSelection.CheckEventHandler(checkGridControl1_SelectionChanged);

            this.HandleDestroyed += new EventHandler(EmployeeAcessCntrl_HandleDestroyed);
            // One statement assigns the list both to the field and to the binding source. The
            // handlers below rely on the field.
            functionNames_BindableListBindingSource.DataSource= _functionList = FunctionNames.GetBindableList();
            _functionList.GetNodePermissionEvent += new BindableList.GetNodePermissionEventHandler(_functionList_GetNodePermissionEvent);
            _functionList.SetNodePermissionEvent += new BindableList.GetNodePermissionEventHandler(_functionList_SetNodePermissionEvent);

            // With crib security off, the scope checkbox is hidden, so the user cannot change
            // _scopeType from its initial value.
            if (!GlobalSettingsCache.CribSecurity)
            {
                layoutControlGroupPrivileges.Text = CommonResources.ATRMessage.Crib_Privileges;
                layoutControlItemShowPrimary.Visibility = LayoutVisibility.Never;
            }

            // Only users without Misc:Security get the row styling that dims the groups they may
            // not change. Users who hold it see every row normally.
            if (!CribMaster.BOL.WxUser.SecurityManager.Global.CurrentUserHasAccessTo("Misc:Security"))
            {
                checkGridControl1.GridControl.MainGridView.RowCellStyle += new RowCellStyleEventHandler(CribAccessView_RowCellStyle);
            }

            // Don't want to do any of the following strings when in designer. Log error and blank screen will come up
            if (!DesignMode)
            {
                layoutControlGroup3.Text = CommonResources.Keywords.ItemAccess;

                CribMaster.Localization.MultiLanguageHelper.Translate(checkGridControl1.GridControl);
                CribMaster.Localization.MultiLanguageHelper.Translate(checkGridControl2.GridControl);
            }
            
            checkGridControl1.GridControl.MainGridView.OptionsView.ColumnAutoWidth = true;
            checkGridControl2.GridControl.MainGridView.OptionsView.ColumnAutoWidth = true;
            // Called with null arguments so that _scopeType, the group title and the group ticks
            // match checkEdit1's initial state.
            checkEdit1_CheckedChanged(null, null);
            SelectAccessCodes();
        }

        /// <summary>
        /// Handles only data rows, which have a handle of 0 or more. It dims each group that the
        /// signed-in user fails CheckCanChangeGroup for in the current scope, so the styling
        /// matches what SelectionChanging will refuse.
        /// </summary>
        void CribAccessView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            WxGridView view = sender as WxGridView;
            if (e.RowHandle >= 0)
            {
                SecurityGrp grp = view.GetRow(e.RowHandle) as SecurityGrp;
                if (grp != null 
                        && !CheckCanChangeGroup(CribMaster.BOL.WxUser.SecurityManager.Global.CurrentEmployee, grp.SecurityGrpId))
                {
                    e.CombineAppearance(view.InactiveTextAppearance);
                }
            }
        }

        void _functionList_SetNodePermissionEvent(object sender, NodePermissionEventArgs e)
        {
        }


        /// <summary>
        /// Answers the function list's question about whether the current employee holds a
        /// permission. GrantType picks one of four permission collections, and the permission's
        /// Ordinal indexes into it. A set entry marks the permission Explicit. Otherwise AssignType
        /// is left as the caller set it, and with no current employee nothing changes.
        /// </summary>
        private void _functionList_GetNodePermissionEvent(object sender, NodePermissionEventArgs e)
        {
            if (CurrentEmployee != null)
            {
                switch (e.GrantType)
                {
                    case GrantType.Primary:
                        if (CurrentEmployee.Permissions[e.PermissionObject.Ordinal])
                        {
                            e.AssignType = PermissionAssignType.Explicit;
                        }
                        break;
                    case GrantType.PrimaryDeny:
                        if (CurrentEmployee.PrimaryDenyPermissions[e.PermissionObject.Ordinal])
                        {
                            e.AssignType = PermissionAssignType.Explicit;
                        }
                        break;
                    case GrantType.Secondary:
                        if (CurrentEmployee.SecondaryPermissions[e.PermissionObject.Ordinal])
                        {
                            e.AssignType = PermissionAssignType.Explicit;
                        }
                        break;
                    case GrantType.SecondaryDeny:
                        if (CurrentEmployee.SecondaryDenyPermissions[e.PermissionObject.Ordinal])
                        {
                            e.AssignType = PermissionAssignType.Explicit;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        public override void ForceUpdateBindingSource()
        {
            // The flag is set before the base call, so the reload in UpdateBindingSource is not
            // skipped when the same employee is still bound.
            _forceRefresh = true;
            base.ForceUpdateBindingSource();
        }

        /// <summary>
        /// Acts only when the current item is an EMPLOYEE. It reloads when that item is a different
        /// object (a reference comparison, since Current is typed object) or when a refresh was
        /// forced. Otherwise the existing ticks stay as they are.
        /// </summary>
        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src.Current is EMPLOYEE)
            {
                if (src.Current != CurrentEmployee || _forceRefresh)
                {
                    _currentEmployee = src.Current as EMPLOYEE;
                    SelectGroups(_currentEmployee, _scopeType);
                    SelectAccessCodes();
                    _forceRefresh = false;
                }
            }
        }
        private void SelectGroups()
        {
            SelectGroups(CurrentEmployee, _scopeType);
        }
        private void SelectGroups(EMPLOYEE emp, SecurityScope scope)
        {
            // Ticks the grid rows found in the employee's primary or secondary group list, chosen
            // by the scope argument.
            checkGridControl1.SelectRows(scope == SecurityScope.Primary ? emp.PrimarySecurityGroupList : emp.SecondarySecurityGroupList, true);
        }
        /// <summary>
        /// Ticks each known code found in the employee's string. In extended mode the code is
        /// searched with commas around it: ",A1,B2," contains ",B2," but not ",B,", so a code never
        /// matches inside a longer one. In plain mode the code is searched as a substring of the
        /// concatenated codes. A null string leaves every row unticked. Refresh runs once after the
        /// loop.
        /// </summary>
        private void SelectAccessCodes()
        {
            if (ATR.BOL.Properties.Settings.Default.UseExtendedItemAccessCodes == true)
            {
                foreach (ACCESSCODEEX accessCodeEx in AccessCodeExList)
                {
                    bool bSelected = (CurrentEmployee.AccessCodeEx != null
                        && CurrentEmployee.AccessCodeEx.Contains("," + accessCodeEx.AccessCodeEx + ","));
                    checkGridControl2.SelectRow(accessCodeEx, bSelected, false);

                }
            }
            else
            {
                foreach (ACCESSCODE accessCode in AccessCodeList)
                {
                    bool bSelected = (CurrentEmployee.AccessCode != null
                        && CurrentEmployee.AccessCode.Contains(accessCode.AccessCode));
                    checkGridControl2.SelectRow(accessCode, bSelected, false);
                }
            }
            checkGridControl2.Refresh();
        }
        /// <summary>
        /// Rebuilds the employee's string from the grid's whole current selection, not just the row
        /// that changed. In extended mode, A1 and B2 give ",A1,B2,", the form that
        /// SelectAccessCodes searches. In plain mode the codes are joined with no separator, for
        /// example "AB". An empty selection stores null.
        /// </summary>
        private void GetAccessCodes()
        {
            StringBuilder sb = new StringBuilder();
            if (ATR.BOL.Properties.Settings.Default.UseExtendedItemAccessCodes == true)
            {
                bool first = false;
                foreach (ACCESSCODEEX accessCodeEx in checkGridControl2.CheckHelper.Selection)
                {
                    // The flag marks the first code, so the leading comma is written exactly once.
                    if (first == false) { sb.Append(","); first = true; }
                    sb.Append(accessCodeEx.AccessCodeEx + ",");
                }
                if (sb.Length > 0)
                {
                    CurrentEmployee.AccessCodeEx = sb.ToString();
                }
                else
                {
                    CurrentEmployee.AccessCodeEx = null;
                }
            }
            else
            {
                foreach (ACCESSCODE accessCode in checkGridControl2.CheckHelper.Selection)
                {
                    sb.Append(accessCode.AccessCode);
                }
                if (sb.Length > 0)
                {
                    CurrentEmployee.AccessCode = sb.ToString();
                }
                else
                {
                    CurrentEmployee.AccessCode = null;
                }
            }
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // Checked maps to Primary and unchecked maps to Secondary. The title and the group
            // ticks are then redone for that scope.
            this._scopeType = checkEdit1.Checked ? ValviVik.CribMaster.Data.SecurityScope.Primary : ValviVik.CribMaster.Data.SecurityScope.Secondary;

            if (_scopeType == ValviVik.CribMaster.Data.SecurityScope.Primary)
            {
                layoutControlGroupPrivileges.Text = CommonResources.ATRMessage.Primary_Crib_Privileges;
            }
            else
            {
                layoutControlGroupPrivileges.Text = CommonResources.ATRMessage.Nonprimary_Crib_Privileges;
            }

            SelectGroups();
        }

        /// <summary>
        /// Writes group tick changes to the employee in the current scope. SelectAll adds each
        /// group in the target collection, and DeselectAll clears every group of that scope. With
        /// no current employee nothing is written.
        /// </summary>
        private void checkGridControl1_SelectionChanged(object sender, GridCheckMarksSelection.CheckEventArgs e)
        {
            EMPLOYEE current = CurrentEmployee;
            if (current != null)
            {
                switch (e.Type)
                {
                    case GridCheckMarksSelection.SelectionType.Select:
                        current.AddSecurityGroup(e.Target as ValviVik.CribMaster.Data.SecurityGrp, _scopeType);
                        break;
                    case GridCheckMarksSelection.SelectionType.Deselect:
                        current.RemoveSecurityGroup(e.Target as ValviVik.CribMaster.Data.SecurityGrp, _scopeType);
                        break;
                    case GridCheckMarksSelection.SelectionType.SelectAll:
                        foreach (object grp in (System.Collections.ICollection)e.Target )
                        {
                            current.AddSecurityGroup(grp as ValviVik.CribMaster.Data.SecurityGrp, _scopeType);
                        }
                        break;
                    case GridCheckMarksSelection.SelectionType.DeselectAll:
                        current.RemoveAllSecurityGroups(_scopeType);
                        break;
                    default:
                        break;
                }
            }
        }

        private void checkGridControl2_SelectionChanged(object sender, GridCheckMarksSelection.CheckEventArgs e)
        {
            // Any tick change in the access-code grid rebuilds the full string, not just the
            // changed code.
            GetAccessCodes();
        }

        private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Every column except the first is painted as a check box. The box is checked unless
            // the cell value equals the int 0, and the painted cell is marked handled so the
            // default drawing is skipped.
            if (e.Column.AbsoluteIndex != 0)
            {
                this.DrawCheckBox(e, !object.Equals(e.CellValue, 0));
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        protected void DrawCheckBox(CustomDrawNodeCellEventArgs e, bool Checked)
        {
            // Uses the check painter of the control's look and feel and centres the glyph in the
            // cell bounds.
            CheckEditViewInfo info = (CheckEditViewInfo)e.EditViewInfo;
            CheckObjectPainter painter = CheckPainterHelper.GetPainter(LookAndFeel);
            CheckObjectInfoArgs ea = new CheckObjectInfoArgs(e.Cache, info.PaintAppearance);
            ea.Bounds = e.Bounds;
            ea.BackAppearance = info.PaintAppearance;
            ea.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            painter.CalcObjectBounds(ea);      // required to register appearance changes 
            BindableObject obj = _functionList[e.Node.Id];
            ea.CheckState = Checked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            painter.DrawObject(ea);
        }

        private void treeList1_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
        }

        /// <summary>
        /// Vets a group tick before it applies, using the signed-in user's rights. bCheckSecondary
        /// is true only when crib security is on and the primary scope is shown, and then
        /// membership in that group's secondary scope also counts. Select and Deselect check only
        /// the target group. SelectAll and DeselectAll check every group in the source and stop at
        /// the first failure. Any refusal cancels the change and beeps.
        /// </summary>
        private void checkGridControl1_SelectionChanging(object sender, GridCheckMarksSelection.SelectionChangingEventArgs e)
        {
            EMPLOYEE current = CurrentEmployee;
            EMPLOYEE admin = CribMaster.BOL.WxUser.SecurityManager.Global.CurrentEmployee;
            bool bCheckSecondary = (GlobalSettingsCache.CribSecurity
                && _scopeType == ValviVik.CribMaster.Data.SecurityScope.Primary);
            if (current != null)
            {
                SecurityGrp grp;
                switch (e.Type)
                {
                    case GridCheckMarksSelection.SelectionType.Select:
                    case GridCheckMarksSelection.SelectionType.Deselect:
                        grp = e.Target as ValviVik.CribMaster.Data.SecurityGrp;
                        e.Cancel = !CheckCanChangeGroup(admin, grp.SecurityGrpId, bCheckSecondary);
                        break;
                    case GridCheckMarksSelection.SelectionType.SelectAll:
                        // Walks every group in the source, not just the visible selection. No
                        // group is added unless the user passes the check for every group in the list.
                        foreach (object grp2 in (System.Collections.ICollection)securityGrpBindingSource.DataSource)
                        {
                            grp = grp2 as ValviVik.CribMaster.Data.SecurityGrp;
                            e.Cancel = !CheckCanChangeGroup(admin, grp.SecurityGrpId, bCheckSecondary);
                            if (e.Cancel) break;
                        }
                        if (!e.Cancel)
                        {
                            // Runs only after every group passed the check, so a refused SelectAll
                            // adds no group at all.
                            foreach (object grp2 in (System.Collections.ICollection)securityGrpBindingSource.DataSource)
                            {
                                current.AddSecurityGroup(grp2 as ValviVik.CribMaster.Data.SecurityGrp, _scopeType);
                            }
                        }
                        break;
                    case GridCheckMarksSelection.SelectionType.DeselectAll:
                        foreach (object grp3 in (System.Collections.ICollection)securityGrpBindingSource.DataSource)
                        {
                            grp = grp3 as ValviVik.CribMaster.Data.SecurityGrp;
                            e.Cancel = !CheckCanChangeGroup(admin, grp.SecurityGrpId, bCheckSecondary);
                            if (e.Cancel) break;
                        }
                        // Runs only after every group passed the check, so a refused DeselectAll
                        // leaves the employee's groups unchanged.
                        if (!e.Cancel)
                        {
                            current.RemoveAllSecurityGroups(_scopeType);
                        }
                        break;
                    default:
                        break;
                }
                if (e.Cancel)
                {
                    System.Media.SystemSounds.Beep.Play();
                }
            }
        }

        // If current user is not a member of this group, then the user admin cannot be 
        // in a primary group that is different from the current user.
        // And cannot change the security group if it is not a member in the current scope.
        // If the current user has Misc:Security then
        // and can change any group at any area
        private bool CheckCanChangeGroup(EMPLOYEE user, int SecurityGrpId)
        {
            // This overload lets secondary membership count whenever the primary scope is shown,
            // without also requiring crib security as SelectionChanging does.
            return CheckCanChangeGroup(user, SecurityGrpId, _scopeType == ValviVik.CribMaster.Data.SecurityScope.Primary);
        }
        /// <summary>
        /// Returns true if the user belongs to the group in the current scope, or in the secondary
        /// scope when bCheckSecondary is set, or holds Misc:Security in the current scope. For
        /// example, a user who is in group 5 only as secondary, editing primary, passes with
        /// bCheckSecondary true. With it false, that user passes only through Misc:Security.
        /// </summary>
        private bool CheckCanChangeGroup(EMPLOYEE user, int SecurityGrpId, bool bCheckSecondary)
        {
            if (((bCheckSecondary && (user.FindSecurityGroup(SecurityGrpId, ValviVik.CribMaster.Data.SecurityScope.Secondary) != null))
                || (user.FindSecurityGroup(SecurityGrpId, _scopeType) != null))
                || (user.HasPermission("Misc:Security", _scopeType)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void barItemCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The click only moves focus to this control.
            this.Focus();
        }

        #region RenderCheckBoxes
        /// <summary>
        /// Check-edit repository item whose only change is to return EmployeePermissionCheckPainter
        /// as its painter.
        /// </summary>
        private class RepositoryItemCheckEditPermission : RepositoryItemCheckEdit
        {
            public override DevExpress.XtraEditors.Drawing.BaseEditPainter CreatePainter()
            {
                return new EmployeePermissionCheckPainter();
            }
        }

        /// <summary>
        /// Draws a plain check box and overlays a bitmap when the state is Checked. The bitmap is
        /// static and shared by all instances, and it is loaded and made transparent for white on
        /// the first construction.
        /// </summary>
        private class EmployeePermissionCheckPainter : CheckEditPainter
        {
            private static Bitmap _user_remove;

            public EmployeePermissionCheckPainter()
            {
                if (_user_remove == null)
                {
                    _user_remove = new Bitmap(Properties.Resources.re_assign_32);
                    _user_remove.MakeTransparent(Color.White);
                }
            }
            protected override void DrawCheck(ControlGraphicsInfoArgs args)
            {
                CheckEditViewInfo info = (CheckEditViewInfo)args.ViewInfo;
                // ButtonState.Normal draws the box without a tick, so the overlay image alone
                // shows the checked state.
                args.Paint.DrawCheckBox(args.Graphics, info.CheckInfo.GlyphRect, System.Windows.Forms.ButtonState.Normal);
                if (info.CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    args.Graphics.DrawImage(_user_remove, info.CheckInfo.GlyphRect.Location);
                }
            }
        }
        #endregion
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Container for the binding sources and the layout converter, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource functionNames_BindableListBindingSource;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private System.Windows.Forms.BindingSource aCCESSCODEBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private System.Windows.Forms.BindingSource securityGrpBindingSource;
        private DevExpress.XtraLayout.Converter.LayoutConverter layoutConverter1;
        private DevExpress.XtraLayout.LayoutControl EmployeeAcessCntrlConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPrivileges;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemShowPrimary;
        private ValviVik.CribMaster.UI.Controls.CheckGridControl checkGridControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private ValviVik.CribMaster.UI.Controls.CheckGridControl checkGridControl2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: on the left a privileges group holds the scope checkbox above the
        /// security-group grid, and on the right an item-access group holds the access-code grid,
        /// with a splitter between the two. The columns of the group grid are fixed here, while
        /// those of the access-code grid are set later in PrebindControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.functionNames_BindableListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.EmployeeAcessCntrlConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.checkGridControl2 = new ValviVik.CribMaster.UI.Controls.CheckGridControl();
            this.checkGridControl1 = new ValviVik.CribMaster.UI.Controls.CheckGridControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupPrivileges = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemShowPrimary = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.aCCESSCODEBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.securityGrpBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutConverter1 = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.functionNames_BindableListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeAcessCntrlConvertedLayout)).BeginInit();
            this.EmployeeAcessCntrlConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPrivileges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShowPrimary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCCESSCODEBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.securityGrpBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // functionNames_BindableListBindingSource
            // 
            this.functionNames_BindableListBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.FunctionNames.BindableObject);
            // 
            // checkEdit1
            // 
            this.checkEdit1.EditValue = true;
            this.checkEdit1.Location = new System.Drawing.Point(24, 44);
            this.checkEdit1.Margin = new System.Windows.Forms.Padding(2);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Show Primary Crib Privileges";
            this.checkEdit1.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Inactive;
            this.checkEdit1.Size = new System.Drawing.Size(249, 19);
            this.checkEdit1.StyleController = this.EmployeeAcessCntrlConvertedLayout;
            this.checkEdit1.TabIndex = 1;
            this.checkEdit1.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // EmployeeAcessCntrlConvertedLayout
            // 
            this.EmployeeAcessCntrlConvertedLayout.Controls.Add(this.checkGridControl2);
            this.EmployeeAcessCntrlConvertedLayout.Controls.Add(this.checkGridControl1);
            this.EmployeeAcessCntrlConvertedLayout.Controls.Add(this.checkEdit1);
            this.EmployeeAcessCntrlConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmployeeAcessCntrlConvertedLayout.Location = new System.Drawing.Point(0, 0);
            this.EmployeeAcessCntrlConvertedLayout.Margin = new System.Windows.Forms.Padding(2);
            this.EmployeeAcessCntrlConvertedLayout.Name = "EmployeeAcessCntrlConvertedLayout";
            this.EmployeeAcessCntrlConvertedLayout.Root = this.layoutControlGroup1;
            this.EmployeeAcessCntrlConvertedLayout.Size = new System.Drawing.Size(547, 425);
            this.EmployeeAcessCntrlConvertedLayout.TabIndex = 5;
            // 
            // checkGridControl2
            // 
            this.checkGridControl2.AllowEdit = false;
            this.checkGridControl2.AssociationList = null;
            this.checkGridControl2.DataMember = null;
            this.checkGridControl2.DataSource = null;
            this.checkGridControl2.EnableCheckBoxes = true;
            this.checkGridControl2.Location = new System.Drawing.Point(307, 44);
            this.checkGridControl2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkGridControl2.Name = "checkGridControl2";
            this.checkGridControl2.Size = new System.Drawing.Size(216, 351);
            this.checkGridControl2.SortOrder = null;
            this.checkGridControl2.TabIndex = 9;
            this.checkGridControl2.SelectionChanged += new ValviVik.CribMaster.UI.Util.GridCheckMarksSelection.CheckEventHandler(this.checkGridControl2_SelectionChanged);
            // 
            // checkGridControl1
            // 
            this.checkGridControl1.AllowEdit = false;
            this.checkGridControl1.AssociationList = null;
            this.checkGridControl1.ColumnNames = new string[] { "SecurityGrpName", "SecurityGrpDescription" };
            this.checkGridControl1.ColumnViewName = "SECURITYGRP";
            this.checkGridControl1.DataMember = null;
            this.checkGridControl1.DataSource = null;
            this.checkGridControl1.EnableCheckBoxes = true;
            this.checkGridControl1.Location = new System.Drawing.Point(24, 67);
            this.checkGridControl1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkGridControl1.Name = "checkGridControl1";
            this.checkGridControl1.Size = new System.Drawing.Size(249, 328);
            this.checkGridControl1.SortOrder = null;
            this.checkGridControl1.TabIndex = 8;
            this.checkGridControl1.SelectionChanging += new ValviVik.CribMaster.UI.Util.GridCheckMarksSelection.SelectChangingEventHandler(this.checkGridControl1_SelectionChanging);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(547, 425);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3,
            this.layoutControlGroupPrivileges,
            this.splitterItem1,
            this.splitterItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "groupControl1item";
            this.layoutControlGroup2.Size = new System.Drawing.Size(527, 405);
            this.layoutControlGroup2.Text = "layoutControlGroup1";
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Item Access";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup3.Location = new System.Drawing.Point(283, 0);
            this.layoutControlGroup3.Name = "groupControl2item";
            this.layoutControlGroup3.Size = new System.Drawing.Size(244, 399);
            this.layoutControlGroup3.Text = "Item Access";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.checkGridControl2;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(220, 355);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroupPrivileges
            // 
            this.layoutControlGroupPrivileges.CustomizationFormText = "Primary Crib Privileges";
            this.layoutControlGroupPrivileges.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemShowPrimary,
            this.layoutControlItem3});
            this.layoutControlGroupPrivileges.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupPrivileges.Name = "layoutControlGroupPrivileges";
            this.layoutControlGroupPrivileges.Size = new System.Drawing.Size(277, 399);
            this.layoutControlGroupPrivileges.Text = "Primary Crib Privileges";
            // 
            // layoutControlItemShowPrimary
            // 
            this.layoutControlItemShowPrimary.Control = this.checkEdit1;
            this.layoutControlItemShowPrimary.CustomizationFormText = "checkEdit1item";
            this.layoutControlItemShowPrimary.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemShowPrimary.Name = "layoutControlItemShowPrimary";
            this.layoutControlItemShowPrimary.Size = new System.Drawing.Size(253, 23);
            this.layoutControlItemShowPrimary.Text = "layoutControlItemShowPrimary";
            this.layoutControlItemShowPrimary.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemShowPrimary.TextToControlDistance = 0;
            this.layoutControlItemShowPrimary.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.checkGridControl1;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(253, 332);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 399);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(527, 6);
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.CustomizationFormText = "splitterItem2";
            this.splitterItem2.Location = new System.Drawing.Point(277, 0);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(6, 399);
            // 
            // aCCESSCODEBindingSource
            // 
            this.aCCESSCODEBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.ACCESSCODEEX);
            // 
            // securityGrpBindingSource
            // 
            this.securityGrpBindingSource.DataSource = typeof(ValviVik.CribMaster.Data.SecurityGrp);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "gridColumn1";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "gridColumn2";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // EmployeeAccess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.EmployeeAcessCntrlConvertedLayout);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "EmployeeAccess";
            this.Size = new System.Drawing.Size(547, 425);
            ((System.ComponentModel.ISupportInitialize)(this.functionNames_BindableListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeAcessCntrlConvertedLayout)).EndInit();
            this.EmployeeAcessCntrlConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPrivileges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemShowPrimary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCCESSCODEBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.securityGrpBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion


    }
}
