/*
 * Lets a user pick access groups in the left grid and then employees or cribs in the right pane,
 * and add or remove those groups' access for them. PrebindControls starts in employee mode and
 * binds three grids to groups, non-global employees and cribs, each with a loader that can refetch
 * its data. Two check buttons switch which right-hand grid is visible, and AddRemoveGroups reads
 * whichever one is showing. Creating groups, deleting them and turning on grid editing all first
 * pass CribGroupHelper.CheckForGroupPermissions, which supplies the message shown on refusal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Layout;
using System.ComponentModel.Design;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.BOL.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    public partial class CribAccessGroupsControl : DelayedBindingControl
    {
        public CribAccessGroupsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting selectEmployeesButton down before binding makes employees the starting target;
        /// its DownChanged handler shows the employee grid and hides the crib grid.
        /// </summary>
        protected override void PrebindControls()
        {
            selectEmployeesButton.Down = true;
            SetupGrids();
        }

        /// <summary>
        /// removeGroups true removes access and false adds it. Picked groups plus picked targets
        /// from the visible grid are sent to CribGroupHelper, with the other side filled from group
        /// membership. Every path ends in one message box.
        /// </summary>
        private void AddRemoveGroups(bool removeGroups)
        {
            List<int> groupIds = new List<int>();

            // GetSelectedRows returns row handles, and each handle's row is read back as a
            // CribGroup to collect its GroupId.
            var rows = groupsCheckGridControl.MainGridView.GetSelectedRows();
            foreach (int row in rows)
            {
                var rowHandle = row;
                CribGroup group = groupsCheckGridControl.MainGridView.GetRow(rowHandle) as CribGroup;
                groupIds.Add(group.GroupId);
            }

            bool usingEmployees = true;
            string errorMessage = string.Empty;

            List<string> employeeIds = new List<string>();
            List<short> cribIds = new List<short>();
            // The group check comes first, so with no groups selected the targets are never read
            // and "No Groups selected." is shown.
            if (groupIds.Any())
            {
                // The employee grid is tested before the crib grid, so employee mode wins whenever
                // that grid is visible.
                if (employeeCheckGridControl.Visible)
                {
                    rows = employeeCheckGridControl.MainGridView.GetSelectedRows();
                    foreach (int row in rows)
                    {
                        var rowHandle = row;
                        EMPLOYEE emp = employeeCheckGridControl.MainGridView.GetRow(rowHandle) as EMPLOYEE;
                        employeeIds.Add(emp.Id);
                    }

                    usingEmployees = true;
                    if (employeeIds.Any())
                    {
                        // In employee mode the picked employees are kept, and cribIds is replaced
                        // by the cribs that belong to the chosen groups.
                        cribIds = CribGroupHelper.GetCribIdsWithinGroups(groupIds);
                    }
                    else
                    {
                        errorMessage = "No Employees selected.";
                    }
                }
                else if (cribCheckGridControl.Visible)
                {
                    rows = cribCheckGridControl.MainGridView.GetSelectedRows();
                    foreach (int row in rows)
                    {
                        var rowHandle = row;
                        Crib cr = cribCheckGridControl.MainGridView.GetRow(rowHandle) as Crib;
                        cribIds.Add(cr.CribMember);
                    }

                    // usingEmployees tells the helper which side the user picked; here the crib
                    // selection is kept and employeeIds comes from the groups' membership.
                    usingEmployees = false;
                    if (cribIds.Any())
                    {
                        employeeIds = CribGroupHelper.GetEmployeeIdsWithinGroups(groupIds);
                    }
                    else
                    {
                        errorMessage = "No Cribs selected.";
                    }
                }
                else
                {
                    errorMessage = "Neither Cribs or Employees selected.";
                }

                if (string.IsNullOrEmpty(errorMessage))
                {
                    bool cancel = false;
                    // The count is taken after employeeIds is filled, so in crib mode it counts
                    // group members. For example, two cribs whose groups hold 1,500 employees
                    // still trigger the prompt, shown as "1,500" under a comma-grouping culture.
                    if (employeeIds.Count > 1000)
                    {
                        string warnMessage =
                            String.Format("This action will affect over 1000 employees ({0:N0} employees). ",
                                employeeIds.Count) +
                            "This may take a minute to complete, if it times out no changes will be saved. \n" +
                            "Are you sure you want to continue?";
                        var res = WxMessageBox.Show(warnMessage, MessageBoxButtons.OKCancel);
                        if (res != DialogResult.OK)
                        {
                            cancel = true;
                            // Cancelling stores a message instead of returning, so the shared
                            // message box at the end reports that nothing changed.
                            errorMessage = "Operation cancelled, no changes were made.";
                        }
                    }

                    if (!cancel)
                    {
                        // The wait form covers only the helper call and is closed right after it
                        // returns.
                        SplashScreenManager.ShowDefaultWaitForm("Making changes...", "Please wait...");
                        if (removeGroups)
                        {
                            // The helper's return value becomes the final message, so whatever it
                            // reports is what the user sees.
                            errorMessage = CribGroupHelper.RemoveAccess(employeeIds.ToList(), cribIds.ToList(),
                                groupIds.ToList(), usingEmployees);
                        }
                        else
                        {
                            errorMessage = CribGroupHelper.AddAccess(employeeIds.ToList(), cribIds.ToList(),
                                groupIds.ToList(), usingEmployees);
                        }

                        SplashScreenManager.CloseDefaultWaitForm();
                    }
                }
            }
            else
            {
                errorMessage = "No Groups selected.";
            }

            // This runs on every path, including the success path, where the box shows whatever
            // string the helper returned.
            WxMessageBox.Show(errorMessage);
        }

        /// <summary>
        /// Each grid gets a BindingSource over its loader and the same loader as DataGenerator, so
        /// ReloadDataSource can refetch from it. All three grids start read-only, and only the
        /// group grid gets an EntityType and an EditManager registration.
        /// </summary>
        private void SetupGrids()
        {
            groupBindingSource =
                new BindingSource(
                    GetAllGroups(), null);
            employeeBindingSource =
                new BindingSource(
                    GetEmployees(), null);
            cribBindingSource =
                new BindingSource(
                    GetAllCribs(), null);

            groupsCheckGridControl.BindingSource = groupBindingSource;
            employeeCheckGridControl.BindingSource = employeeBindingSource;
            cribCheckGridControl.BindingSource = cribBindingSource;

            groupsCheckGridControl.EntityType = typeof(CribGroup);
            groupsCheckGridControl.DataGenerator = GetAllGroups;
            employeeCheckGridControl.DataGenerator = GetEmployees;
            cribCheckGridControl.DataGenerator = GetAllCribs;

            groupGridView.ReloadDataSource();
            employeeGridView.ReloadDataSource();
            cribGridView.ReloadDataSource();

            groupGridView.EnableGridEditing(false, typeof(CribGroup));
            employeeGridView.EnableGridEditing(false, typeof(EMPLOYEE));
            cribGridView.EnableGridEditing(false, typeof(Crib));

            EditManager.Register(groupsCheckGridControl);
        }

        private Csla.WORMapper.WORMapperEditableRootList<CribGroup> GetAllGroups()
        {
            var retVal = CribGroup.GetEditableRootList("1=1");
            return retVal;
        }

        private List<EMPLOYEE> GetEmployees()
        {
            // Employees whose IsGlobalAccess() is true are left out, so they cannot be picked as
            // targets.
            var retVal = EMPLOYEE.GetAll().Where(x => x.IsGlobalAccess() == false).ToList();
            return retVal;
        }

        private Csla.WORMapper.WORMapperBusinessListBase<Crib> GetAllCribs()
        {
            var retVal = Crib.GetAll();
            return retVal;
        }

        /// <summary>
        /// When AddNewObject returns a CribGroup, pressing the edit button runs
        /// BarItemEditGrid_DownChanged, which checks permissions again and turns on editing so the
        /// new row can be filled in.
        /// </summary>
        private void NewGroupButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string errorMessage;
            if (!CribGroupHelper.CheckForGroupPermissions(out errorMessage))
            {
                WxMessageBox.Show(errorMessage);
                return;
            }

            // Nothing happens if the grid's DataSource is not a BindingSource.
            var ds = groupsCheckGridControl.DataSource as BindingSource;
            if (ds != null)
            {
                if (groupsCheckGridControl.MainGridView.AddNewObject(ds, true) is CribGroup)
                {
                    barItemEditGrid.Down = true;
                }
            }
        }

        private void DeleteButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string errorMessage;
            if (!CribGroupHelper.CheckForGroupPermissions(out errorMessage))
            {
                WxMessageBox.Show(errorMessage);
                return;
            }

            // The delete runs only when exactly one group is selected. With none or several
            // selected, it does nothing and shows no message.
            if (groupsCheckGridControl.MainGridView.SelectedRowsCount == 1)
            {
                var res = WxMessageBox.Show(
                    "Deleting this group will remove all employees and cribs from this group (it will not remove crib access).",
                    MessageBoxButtons.OKCancel);
                if (res == DialogResult.OK)
                {
                    var selectedObject = groupsCheckGridControl.MainGridView.GetSelectedObject();
                    // The removal itself goes through the "DeleteObjectRecord" command, with this
                    // control as the sender and the selected group as the object.
                    ValviVik.CribMaster.UI.Commands.Dispatcher.ExecuteCommand("DeleteObjectRecord", this,
                        selectedObject);
                }
            }
        }

        /// <summary>
        /// Only pressing the button has an effect. Releasing it changes nothing, so the grid shown
        /// last stays visible.
        /// </summary>
        private void SelectCribsButton_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (selectCribsButton.Down)
            {
                selectEmployeesButton.Down = false;
                employeeCheckGridControl.Hide();
                cribCheckGridControl.Show();
            }
        }

        private void SelectEmployeesButton_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (selectEmployeesButton.Down)
            {
                selectCribsButton.Down = false;
                cribCheckGridControl.Hide();
                employeeCheckGridControl.Show();
            }
        }

        private void AddGroupsButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddRemoveGroups(false);
        }

        private void RemoveGroupsButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddRemoveGroups(true);
        }

        /// <summary>
        /// If the permission check fails, grid editing is left as it was, while the button keeps
        /// its new down state.
        /// </summary>
        private void BarItemEditGrid_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string errorMessage;
            if (!CribGroupHelper.CheckForGroupPermissions(out errorMessage))
            {
                WxMessageBox.Show(errorMessage);
                return;
            }

            groupsCheckGridControl.MainGridView.EnableGridEditing(barItemEditGrid.Down, typeof(CribGroup));
        }
    }
}
