using System;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    /// <summary>
    /// The assignments of one work order: who it is assigned to, its craft code and its assigned
    /// and due dates. Assign saves them (an open work order given an employee becomes Assigned
    /// by the work order's own rule, and its save records the status and labor line).
    /// </summary>
    public class WorkOrderAssignments : DelayedBindingControl
    {
        private readonly LabelControl woLabelControl = new LabelControl();
        private readonly ComboBoxEdit employeeComboBoxEdit = new ComboBoxEdit();
        private readonly ComboBoxEdit craftCodeComboBoxEdit = new ComboBoxEdit();
        private readonly DateEdit dateAssignedDateEdit = new DateEdit();
        private readonly DateEdit dateRequiredDateEdit = new DateEdit();
        private readonly SimpleButton assignButton = new SimpleButton();
        private readonly LabelControl resultLabelControl = new LabelControl();

        public WorkOrderAssignments()
        {
            woLabelControl.Location = new Point(12, 12);
            var employeeLabel = new LabelControl { Location = new Point(12, 42), Text = "Assigned to:" };
            employeeComboBoxEdit.Location = new Point(120, 39);
            employeeComboBoxEdit.Width = 200;
            var craftLabel = new LabelControl { Location = new Point(12, 72), Text = "Craft code:" };
            craftCodeComboBoxEdit.Location = new Point(120, 69);
            craftCodeComboBoxEdit.Width = 200;
            var assignedLabel = new LabelControl { Location = new Point(12, 102), Text = "Date assigned:" };
            dateAssignedDateEdit.Location = new Point(120, 99);
            dateAssignedDateEdit.Width = 200;
            var requiredLabel = new LabelControl { Location = new Point(12, 132), Text = "Date due:" };
            dateRequiredDateEdit.Location = new Point(120, 129);
            dateRequiredDateEdit.Width = 200;
            assignButton.Text = "Assign";
            assignButton.Location = new Point(120, 165);
            assignButton.Click += assignButton_Click;
            resultLabelControl.Location = new Point(12, 199);
            Controls.AddRange(new Control[] { woLabelControl, employeeLabel, employeeComboBoxEdit, craftLabel, craftCodeComboBoxEdit, assignedLabel, dateAssignedDateEdit, requiredLabel, dateRequiredDateEdit, assignButton, resultLabelControl });
            Size = new Size(420, 230);
        }

        public WO CurrentWO { get; set; }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Docked after the option page's bar, which then stays above the page instead of over it.
            BringToFront();
        }

        protected override void PrebindControls()
        {
            employeeComboBoxEdit.Properties.Items.Clear();
            foreach (EMPLOYEE employee in WORMapperBusinessBase<EMPLOYEE>.GetList(string.Empty, "ID"))
                employeeComboBoxEdit.Properties.Items.Add(employee.Id);
            craftCodeComboBoxEdit.Properties.Items.Clear();
            foreach (CraftCode craft in WORMapperBusinessBase<CraftCode>.GetList(string.Empty, "CraftCode"))
                craftCodeComboBoxEdit.Properties.Items.Add(craft.CraftCodeMember);
            ShowWO();
        }

        private void ShowWO()
        {
            assignButton.Enabled = CurrentWO != null;
            if (CurrentWO == null)
            {
                woLabelControl.Text = "No work order chosen";
                return;
            }
            woLabelControl.Text = string.Format("Work order {0} {1} ({2})", CurrentWO.WOID, CurrentWO.WODescription, (WOStatus.Statuses)CurrentWO.WOStatusNo.GetValueOrDefault());
            employeeComboBoxEdit.EditValue = CurrentWO.AssignedToEmployee;
            craftCodeComboBoxEdit.EditValue = CurrentWO.WOCraftCode;
            dateAssignedDateEdit.EditValue = CurrentWO.DateAssigned;
            dateRequiredDateEdit.EditValue = CurrentWO.DateRequired;
        }

        private void assignButton_Click(object sender, EventArgs e)
        {
            WO wo = CurrentWO;
            wo.AssignedToEmployee = string.IsNullOrEmpty(employeeComboBoxEdit.Text) ? null : employeeComboBoxEdit.Text;
            wo.WOCraftCode = string.IsNullOrEmpty(craftCodeComboBoxEdit.Text) ? null : craftCodeComboBoxEdit.Text;
            wo.DateAssigned = dateAssignedDateEdit.EditValue as DateTime? ?? (wo.AssignedToEmployee == null ? (DateTime?)null : DateTime.Now);
            wo.DateRequired = dateRequiredDateEdit.EditValue as DateTime?;
            if (!ExceptionHelper.ShowWarningsOrErrors(wo))
                return;
            try
            {
                CurrentWO = wo.Save();
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, "Work Order Assignments");
                return;
            }
            ShowWO();
            resultLabelControl.Text = string.Format("Work order {0} assigned to {1}.", CurrentWO.WOID, CurrentWO.AssignedToEmployee);
        }
    }
}
