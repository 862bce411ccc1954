using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// The access tab of an employee: the security groups, ticked where the employee belongs to
    /// the group, for the primary crib and for the other cribs. A tick changes the employee's
    /// groups, which are written when the employee is saved.
    /// </summary>
    public class EmployeeAccessCntrl : ReadOnlyCapableBindingControl
    {
        private readonly DevExpress.XtraLayout.LayoutControl layoutControl1;
        private readonly CheckGridControl primaryCheckGridControl;
        private readonly CheckGridControl secondaryCheckGridControl;

        public EmployeeAccessCntrl()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
            primaryCheckGridControl = CreateGrid("primaryCheckGridControl");
            secondaryCheckGridControl = CreateGrid("secondaryCheckGridControl");
            layoutControl1.Root.AddItem("Security groups (primary crib)", primaryCheckGridControl, null, DevExpress.XtraLayout.Utils.InsertType.Bottom).TextLocation = DevExpress.Utils.Locations.Top;
            layoutControl1.Root.AddItem("Security groups (other cribs)", secondaryCheckGridControl, null, DevExpress.XtraLayout.Utils.InsertType.Bottom).TextLocation = DevExpress.Utils.Locations.Top;
            Controls.Add(layoutControl1);
            MainLayoutControl = layoutControl1;
            Name = "EmployeeAccessCntrl";
        }

        private static CheckGridControl CreateGrid(string name)
        {
            return new CheckGridControl
            {
                Name = name,
                AllowEdit = false,
                EnableCheckBoxes = true,
                ColumnNames = new[] { "SecurityGrpName" },
                ColumnViewName = "SECURITYGRP",
                SortOrder = "SecurityGrpName",
                MinimumSize = new System.Drawing.Size(200, 150)
            };
        }

        private EMPLOYEE CurrentEmployee
        {
            get { return BindingSource != null ? BindingSource.Current as EMPLOYEE : null; }
        }

        protected override void PrebindControls()
        {
            primaryCheckGridControl.DataSource = new BindingSource { DataSource = SecurityGrp.GetAll("SecurityGrpName") };
            secondaryCheckGridControl.DataSource = new BindingSource { DataSource = SecurityGrp.GetAll("SecurityGrpName") };
            primaryCheckGridControl.SelectionChanged += primaryCheckGridControl_SelectionChanged;
            secondaryCheckGridControl.SelectionChanged += secondaryCheckGridControl_SelectionChanged;
            HandleDestroyed += (s, e) =>
            {
                primaryCheckGridControl.SelectionChanged -= primaryCheckGridControl_SelectionChanged;
                secondaryCheckGridControl.SelectionChanged -= secondaryCheckGridControl_SelectionChanged;
            };
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (CurrentEmployee != null)
            {
                SelectGroups(primaryCheckGridControl, SecurityScope.Primary);
                SelectGroups(secondaryCheckGridControl, SecurityScope.Secondary);
            }
        }

        protected override void OnSetReadOnly(bool bReadOnly)
        {
            primaryCheckGridControl.SetReadOnly(bReadOnly);
            secondaryCheckGridControl.SetReadOnly(bReadOnly);
        }

        private void SelectGroups(CheckGridControl grid, SecurityScope scope)
        {
            grid.CheckHelper.ClearSelection();
            var groups = scope == SecurityScope.Primary ? CurrentEmployee.PrimarySecurityGroupList : CurrentEmployee.SecondarySecurityGroupList;
            foreach (SecurityGrp grp in groups)
            {
                int id = grp.SecurityGrpId;
                grid.SelectRowByFunction(o => ((SecurityGrp)o).SecurityGrpId == id, true);
            }
        }

        private void primaryCheckGridControl_SelectionChanged(object sender, GridCheckMarksSelection.CheckEventArgs e)
        {
            ChangeGroups(e, SecurityScope.Primary);
        }

        private void secondaryCheckGridControl_SelectionChanged(object sender, GridCheckMarksSelection.CheckEventArgs e)
        {
            ChangeGroups(e, SecurityScope.Secondary);
        }

        private void ChangeGroups(GridCheckMarksSelection.CheckEventArgs e, SecurityScope scope)
        {
            EMPLOYEE employee = CurrentEmployee;
            if (employee == null)
            {
                return;
            }
            switch (e.Type)
            {
                case GridCheckMarksSelection.SelectionType.Select:
                    employee.AddSecurityGroup(e.Target as SecurityGrp, scope);
                    break;
                case GridCheckMarksSelection.SelectionType.Deselect:
                    employee.RemoveSecurityGroup(e.Target as SecurityGrp, scope);
                    break;
                case GridCheckMarksSelection.SelectionType.SelectAll:
                    foreach (object row in (System.Collections.ICollection)e.Target)
                    {
                        employee.AddSecurityGroup(row as SecurityGrp, scope);
                    }
                    break;
                case GridCheckMarksSelection.SelectionType.DeselectAll:
                    employee.RemoveAllSecurityGroups(scope);
                    break;
            }
        }
    }
}
