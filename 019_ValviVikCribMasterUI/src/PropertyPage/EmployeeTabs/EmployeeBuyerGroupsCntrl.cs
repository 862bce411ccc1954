/*
 * Shows every buyer group in a check-mark grid and keeps the checks in step with the bound
 * employee's buyer group associations. PrebindControls loads the full buyer group list as the
 * grid's rows. UpdateBindingSource then binds the grid's AssociationList to the current employee's
 * EmployeeBuyerGroupList and checks the groups that employee already has. Check events from the
 * grid come back through buyerGroupCheckGridControl_SelectionChanged, which adds or removes
 * associations on that employee.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;
using static ValviVik.CribMaster.BOL.WxUser.SecurityManager;
using Csla.WORMapper;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeTabs {
    [ControlPermission("Employee:Employee Access")]
    public partial class  EmployeeBuyerGroupsCntrl : ValviVik.CribMaster.UI.Controls.DelayedBindingControl {

        public EmployeeBuyerGroupsCntrl() {
            InitializeComponent();
        }

        /// <summary>
        /// Null when no binding source is set or its current item is not an EMPLOYEE; binding and
        /// event handling then do nothing.
        /// </summary>
        private EMPLOYEE CurrentEmployee {
            get {
                if (this.BindingSource != null) {
                    return this.BindingSource.Current as EMPLOYEE;
                }
                return null;
            }
        }

        protected override void UpdateBindingSource(BindingSource src) {
            if (this.CurrentEmployee != null) {
                // Clearing first is needed because WinForms rejects a second binding to the same
                // AssociationList property when the employee changes.
                this.buyerGroupCheckGridControl.DataBindings.Clear();
                this.buyerGroupCheckGridControl.DataBindings.Add("AssociationList", this.CurrentEmployee, "EmployeeBuyerGroupList");
                SelectBuyerGroups();
            }
        }


        protected override void PrebindControls() {
            buyerGroupBindingSource.DataSource = BuyerGroup.GetAll();
        }
        
        // called from UpdateBindingSource to mark any associated records with CheckMarks.
        private void SelectBuyerGroups() {
            // Removes checks left from the previously shown employee before marking this one's
            // groups by BuyerGroupID.
            this.buyerGroupCheckGridControl.CheckHelper.ClearSelection();

            foreach ( var eb in this.CurrentEmployee.EmployeeBuyerGroupList ) {
                this.buyerGroupCheckGridControl.SelectRowByKey(eb.BuyerGroupID, true);
            }
        }

        private void buyerGroupCheckGridControl_SelectionChanged(object sender, Util.GridCheckMarksSelection.CheckEventArgs e) {
            var currentEmployee = this.CurrentEmployee;
            if (currentEmployee != null) {

                switch (e.Type) {

                    case GridCheckMarksSelection.SelectionType.Select:
                        currentEmployee.AddBuyerGroup(e.Target as BuyerGroup);
                        break;

                    case GridCheckMarksSelection.SelectionType.Deselect:
                        currentEmployee.RemoveBuyerGroup(e.Target as BuyerGroup);
                        break;

                    case GridCheckMarksSelection.SelectionType.SelectAll:
                        // For SelectAll the event target is a collection of rows, and each row is
                        // added as a buyer group.
                        foreach (var row in (e.Target as System.Collections.ICollection)) {
                            currentEmployee.AddBuyerGroup( row as BuyerGroup );
                        }
                        break;
                    case GridCheckMarksSelection.SelectionType.DeselectAll:
                        // Flags every existing association with DeferredDelete rather than calling
                        // RemoveBuyerGroup for each row.
                        foreach( var row in currentEmployee.EmployeeBuyerGroupList) {
                            row.DeferredDelete = true;
                        }
                        break;
                }

            }
        }
    }

}
