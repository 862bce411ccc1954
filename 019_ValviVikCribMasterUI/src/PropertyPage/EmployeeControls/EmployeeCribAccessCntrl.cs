using System;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeControls
{
    /// <summary>
    /// The crib access tab of an employee: the cribs, ticked where the employee has access
    /// (an EmployeeCrib row). A tick added or taken away changes the employee's EmployeeCribList,
    /// which is saved with the employee.
    /// </summary>
    public class EmployeeCribAccessCntrl : DelayedBindingControl
    {
        private readonly BindingSource cribBindingSource = new BindingSource();
        private readonly CheckGridControl cribCheckGridControl;

        public EmployeeCribAccessCntrl()
        {
            cribCheckGridControl = new CheckGridControl
            {
                Name = "cribCheckGridControl",
                Dock = DockStyle.Fill,
                AllowEdit = false,
                EnableCheckBoxes = true,
                ColumnNames = new[] { "CribMember", "Name", "SiteID" },
                ColumnViewName = "CRIB",
                SortOrder = "CRIB"
            };
            Controls.Add(cribCheckGridControl);
            Name = "EmployeeCribAccessCntrl";
        }

        private EMPLOYEE CurrentEmployee
        {
            get { return BindingSource != null ? BindingSource.Current as EMPLOYEE : null; }
        }

        protected override void PrebindControls()
        {
            cribBindingSource.DataSource = Crib.GetAll("CRIB");
            cribCheckGridControl.DataSource = cribBindingSource;
            cribCheckGridControl.SelectionChanged += cribCheckGridControl_SelectionChanged;
            HandleDestroyed += (s, e) => cribCheckGridControl.SelectionChanged -= cribCheckGridControl_SelectionChanged;
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (CurrentEmployee != null)
            {
                SelectCribs();
            }
        }

        public override bool IsReadOnly
        {
            get { return base.IsReadOnly; }
            set
            {
                base.IsReadOnly = value;
                cribCheckGridControl.SetReadOnly(value);
            }
        }

        private void SelectCribs()
        {
            // Ticks of the previous employee are cleared before this employee's cribs are marked;
            // a row marked for delete is no access.
            cribCheckGridControl.CheckHelper.ClearSelection();
            foreach (EmployeeCrib ec in CurrentEmployee.EmployeeCribList)
            {
                if (!ec.DeferredDelete)
                {
                    int crib = ec.Crib;
                    cribCheckGridControl.SelectRowByFunction(o => ((Crib)o).CribMember == crib, true);
                }
            }
        }

        private void cribCheckGridControl_SelectionChanged(object sender, GridCheckMarksSelection.CheckEventArgs e)
        {
            EMPLOYEE employee = CurrentEmployee;
            if (employee == null)
            {
                return;
            }
            switch (e.Type)
            {
                case GridCheckMarksSelection.SelectionType.Select:
                    employee.AddCrib(e.Target as Crib);
                    break;
                case GridCheckMarksSelection.SelectionType.Deselect:
                    employee.RemoveCrib(e.Target as Crib);
                    break;
                case GridCheckMarksSelection.SelectionType.SelectAll:
                    foreach (object row in (System.Collections.ICollection)e.Target)
                    {
                        employee.AddCrib(row as Crib);
                    }
                    break;
                case GridCheckMarksSelection.SelectionType.DeselectAll:
                    foreach (EmployeeCrib row in employee.EmployeeCribList)
                    {
                        row.DeferredDelete = true;
                    }
                    break;
            }
        }
    }
}
