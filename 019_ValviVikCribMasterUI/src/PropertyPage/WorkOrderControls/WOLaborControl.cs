/*
 * Edits one WOLabor record through wOLaborBindingSource. UpdateBindingSource points that source at
 * the outer source's current WOLabor, then refreshes the craft-code and task lookups and moves
 * focus. Craft codes are limited to those linked to the chosen employee, and that list is reloaded
 * only when its filter changes. The employee popup loads employees through a filter built from the
 * work order and its craft code, and it reloads only when that filter differs from the one last
 * used. Buttons stamp start and end times, and the duration editors read plain numbers as hours.
 */
using System;
using System.Windows.Forms;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;
using ValviVik.CribMaster.BOL.Util;

namespace ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls
{
    public partial class WOLaborControl : DelayedBindingControl
    {
        /// <summary>
        /// Last record that received initial focus, so rebinding the same record does not move the
        /// caret again.
        /// </summary>
        private WOLabor _previous;

        /// <summary>
        /// Filter behind the current craft-code list; a new lookup is fetched only when a freshly
        /// built filter is not equal to this one.
        /// </summary>
        private SQLFilterBuilder _craftCodeFilter;

        /// <summary>
        /// Filter used for the last employee load; OnGetForceReload compares against it.
        /// </summary>
        private SQLFilterBuilder _lastEmployeeFilter;

        public WOLaborControl()
        {
            InitializeComponent();
        }

        private WOLabor CurrentObject
        {
            get { return wOLaborBindingSource.Current as WOLabor; }
        }

        protected override void PrebindControls()
        {
            // Hides the cost-center user fields when the WOLabor user table context is not in use.
            if (!UserTableInfoList.GlobalList.IsUsed(UserTableInfo.context.WOLabor))
            {
                layoutControlItemCostCenters.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            ColumnEditHelper.InitTableLookupEditor(wOLaborCraftCodeGridLookUpEdit.Properties, typeof (CraftCode), "Craft Code");

            //Pay Types//
            wOLaborPayTypeLookUpEdit.Properties.DataSource = WOLaborPayTypeList.GetList();

            // Tasks //
            ColumnEditHelper.InitTableLookupEditor(wOTaskNoGridLookUpEdit.Properties, typeof (WOTask), "Task ID");
            // After InitTableLookupEditor, the editor displays TaskID, its first grid column is
            // bound to TaskID, and the task may be cleared to null.
            wOTaskNoGridLookUpEdit.Properties.DisplayMember = "TaskID";
            wOTaskNoGridLookUpEditView.Columns[0].FieldName = "TaskID";
            wOTaskNoGridLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;

            SetInitialFocus();
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if (src.Current is WOLabor)
            {
                // Items that are not a WOLabor are ignored. DataSource must be set first, because
                // the steps below read CurrentObject from wOLaborBindingSource.
                wOLaborBindingSource.DataSource = src.Current;
                CheckCraftCodeList();
                if (CurrentObject.WOObject != null)
                {
                    wOTaskNoGridLookUpEdit.Properties.DataSource = CurrentObject.WOObject.WOTaskList;
                }

                SetInitialFocus();

            }
        }

        private void SetInitialFocus()
        {
            // Chooses focus only for a new, non-null record: with no employee it selects the
            // employee name box, with a start time already set it selects end time, and otherwise
            // it selects duration.
            if (!Equals(CurrentObject, _previous) && CurrentObject != null)
            {
                _previous = CurrentObject;
                if (String.IsNullOrEmpty(CurrentObject.WOLaborEmployeeID))
                {
                    employeeNameTextEdit.Select();
                }
                else if (CurrentObject.WOLaborStartTime.HasValue)
                {
                    wOLaborEndTimeDateEdit.Select();
                }
                else
                {
                    durationTimeSpanDurationEdit.Select();
                }
            }
        }

        private void CheckCraftCodeList()
        {
            if (CurrentObject != null)
            {
                SQLFilterBuilder fb = new SQLFilterBuilder();
                // Restricts craft codes to those that have an EMPLOYEECRAFT row for the record's
                // employee ID.
                fb.AppendFormat("EXISTS (SELECT * FROM EMPLOYEECRAFT WHERE EMPLOYEECRAFT.CRAFTCODE=CRAFTCODE.CRAFTCODE AND EMPLOYEECRAFT.EMPLOYEEID={0})", CurrentObject.WOLaborEmployeeID);
                if (!fb.Equals(_craftCodeFilter))
                {
                    wOLaborCraftCodeGridLookUpEdit.Properties.DataSource = ObjectListFactory.GetLookupList(typeof(CraftCode), fb);
                    _craftCodeFilter = fb;
                }
            }
        }

        private void setStartTimeToCurrentButton_Click(object sender, EventArgs e)
        {
            var obj = CurrentObject;
            if (obj != null)
            {
                obj.WOLaborStartTime = DateTimeHelper.CurrentTime;
            }
        }

        private void setEndTimeToCurrentButton_Click(object sender, EventArgs e)
        {
            var obj = CurrentObject;
            if (obj != null)
            {
                obj.WOLaborEndTime = DateTimeHelper.CurrentTime;
            }
        }

        /// <summary>
        /// Shared by both duration editors. Numeric text is taken as hours, so "1.5" becomes
        /// 1:30:00. Text that does not parse leaves Handled false, and the editor's own parsing
        /// applies.
        /// </summary>
        void wOLaborStartTimeDateEdit_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            decimal val;
            if (e.Value != null && decimal.TryParse(e.Value.ToString(), out val))
            {
                e.Value = TimeSpan.FromHours((double)val);
                e.Handled = true;
            }
        }

        private void wOLaborEmployeeIDPopupGridEdit_Validated(object sender, EventArgs e)
        {
            // A changed employee changes the craft-code filter, so the list is rebuilt here.
            CheckCraftCodeList();
        }

        private void wOLaborEmployeeIDPopupGridEdit_GetDataEvent(object sender, GetDataEventArgs args)
        {
            WO wo = CurrentObject.WOObject;
            if (wo != null)
            {
                SQLFilterBuilder fb = WO.SetEmployeeFilter(wo, wo.WOCraftCode);
                ObjectList items = ObjectListFactory.GetLookupList(typeof(EMPLOYEE), fb, string.Empty);
                args.DataSource = items;
                _lastEmployeeFilter = fb;
            }
        }

        private void wOLaborEmployeeIDPopupGridEdit_OnGetForceReload(object sender, GetResultEventArgs args)
        {
            WO wo = CurrentObject.WOObject;
            if (wo != null)
            {
                SQLFilterBuilder fb = WO.SetEmployeeFilter(wo, wo.WOCraftCode);
                // True asks the popup to reload because the work order's employee filter has
                // changed. When there is no work order, Result is left as it was.
                args.Result = !fb.Equals(_lastEmployeeFilter);
            }
        }

        private void wOLaborEmployeeIDPopupGridEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The Plus ("Current User") button fills in the current user's employee ID.
            if (e.Button.Kind == ButtonPredefines.Plus)
            {
                CurrentObject.WOLaborEmployeeID = EMPLOYEE.GetCurrentUserId();
            }
        }
    }
}
