/*
 * Lets the user tick craft codes for the current employee in a checkbox grid and writes each tick
 * or untick back to that employee's craft list. PrebindControls loads all craft codes sorted by
 * CRAFTCODE and wires the grid's selection event. Outside the designer it also hooks the parent
 * property page's refresh, so the list is reloaded and re-marked after a refresh. The selection
 * handler is unhooked when the control's handle is destroyed, and the employee's existing codes
 * are re-checked each time the bound employee changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;
using static ValviVik.CribMaster.BOL.WxUser.SecurityManager;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL;
using SecurityManager = ValviVik.CribMaster.BOL.WxUser.SecurityManager;

namespace ValviVik.CribMaster.UI.PropertyPage.EmployeeTabs {
    public  partial class EmployeeCraftCodesCntrl : ValviVik.CribMaster.UI.Controls.DelayedBindingControl {

        public EmployeeCraftCodesCntrl() {
            InitializeComponent();
        }

        /// <summary>
        /// Null when no binding source is set or its current item is not an EMPLOYEE, so every
        /// caller checks for null before using it.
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
                SelectCraftCodes();
            }
        }

        /// <summary>
        /// The tab is visible only when the base rule passes and the user has Employee:Employee
        /// Access. Even then it needs the PM license or the Options/EnableItemLimits setting set to
        /// true. A missing setting counts as false, so without a license the tab stays hidden.
        /// </summary>
        public override bool VisibilityRule(object currentDataObject) {
            bool result = false;
            if( base.VisibilityRule(currentDataObject) && SecurityManager.Global.CurrentUserHasAccessTo("Employee:Employee Access")) {
                result = ContextHelper.IsPMLicensed || Data.Util.GlobalSettingsCache.Get<bool>("Options", "EnableItemLimits", false);
            }
            return result;
        }

        protected override void PrebindControls() {
            LoadCraftCodeList();
            // The designer leaves the grid's DataSource null, so the grid shows rows only from
            // this point, after the list has been loaded.
            craftCodeCheckGridControl.DataSource = craftCodeBindingSource;
            craftCodeCheckGridControl.SelectionChanged += new Util.GridCheckMarksSelection.CheckEventHandler(checkGridControl1_SelectionChanged);
            // This pairs with the unhook in EmployeeCraftCodesCntrl_HandleDestroyed, so grid
            // selection events stop calling into this control once its handle is gone.
            this.HandleDestroyed += new EventHandler(EmployeeCraftCodesCntrl_HandleDestroyed);
            // The parent lookup runs only at run time, so in the designer no property page refresh
            // is hooked.
            if (!this.DesignMode) {
                var ppc = ControlFactory.FindParentControl< ValviVik.CribMaster.UI.Controls.PropertyPageControl >(this);
                if (ppc != null) {
                    ppc.OnRefreshed += new EventHandler(ppc_OnRefreshed);
                }
            }
        }

        private void ppc_OnRefreshed(object sender, EventArgs e) {
            // A refresh replaces the grid's data, so the current employee's codes are checked
            // again against the new rows.
            LoadCraftCodeList();
            if (this.CurrentEmployee != null) {
                SelectCraftCodes();
            }
        }

        private void LoadCraftCodeList() {
            craftCodeBindingSource.DataSource = CraftCode.GetAll("CRAFTCODE");
        }

        void EmployeeCraftCodesCntrl_HandleDestroyed(object sender, EventArgs e) {
            craftCodeCheckGridControl.SelectionChanged -= new Util.GridCheckMarksSelection.CheckEventHandler(checkGridControl1_SelectionChanged);
        }

        private void SelectCraftCodes() {
            // Earlier checks are cleared, then each link in EmployeeCraftList checks the row whose
            // key equals its CraftCode.
            this.craftCodeCheckGridControl.CheckHelper.ClearSelection();

            foreach( var ec in this.CurrentEmployee.EmployeeCraftList ) {
                craftCodeCheckGridControl.SelectRowByKey(ec.CraftCode, true);
            }
        }

        void checkGridControl1_SelectionChanged(object sender, Util.GridCheckMarksSelection.CheckEventArgs e) {
            var currentEmployee = this.CurrentEmployee;
            if (currentEmployee != null) {
                switch (e.Type) {

                    case GridCheckMarksSelection.SelectionType.Select:
                        currentEmployee.AddCraftCode(e.Target as CraftCode);
                        break;

                    case GridCheckMarksSelection.SelectionType.Deselect:
                        currentEmployee.RemoveCraftCode(e.Target as CraftCode);
                        break;

                    case GridCheckMarksSelection.SelectionType.SelectAll:
                        foreach (var row in (e.Target as System.Collections.ICollection)) {
                            currentEmployee.AddCraftCode(row as CraftCode);
                        }
                        break;
                    case GridCheckMarksSelection.SelectionType.DeselectAll:
                        // DeselectAll does not call RemoveCraftCode; it sets DeferredDelete on
                        // each existing link and leaves the items in the list.
                        foreach (var row in currentEmployee.EmployeeCraftList) {
                            row.DeferredDelete = true;
                        }
                        break;
                }
            }

        }
    }
}
