using System;
using System.Collections.Generic;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Creates the work orders that preventive-maintenance schedules (WODefSchedule) call for by a
    /// date: active schedules with no open work order whose next date (or its override) has come.
    /// </summary>
    public class WoFromSchedObject
    {
        private readonly List<WODefSchedule> _schedules = new List<WODefSchedule>();

        private WoFromSchedObject()
        {
        }

        public static WoFromSchedObject Create()
        {
            return new WoFromSchedObject();
        }

        public DateTime SchedDate { get; set; }

        public IList<WODefSchedule> Schedules
        {
            get { return _schedules; }
        }

        /// <summary>Takes every schedule that is due by SchedDate and marks it to get a work order.</summary>
        public void SelectAll()
        {
            _schedules.Clear();
            _schedules.AddRange(WORMapperBusinessBase<WODefSchedule>.GetList(
                "(WODefScheduleInactive IS NULL OR WODefScheduleInactive = 0) AND WONo IS NULL AND COALESCE(OverrideNextWODate, NextWODate) <= {0}",
                "WODefScheduleNo", SchedDate));
            foreach (WODefSchedule schedule in _schedules)
                schedule.CreateWO = true;
        }

        /// <summary>
        /// Creates a scheduled-maintenance work order for each marked schedule and links it to the
        /// schedule; returns how many were made. The new orders are not printed here.
        /// </summary>
        public int CreateWorkOrders(bool printWorkOrders, string printerName, TransactionContext context)
        {
            int created = 0;
            string employee = EMPLOYEE.GetCurrentUserId();
            foreach (WODefSchedule schedule in _schedules)
            {
                if (!schedule.CreateWO)
                    continue;
                WO wo = WO.Create(context, schedule.WODefNo, schedule.AssetNo, employee, WOTypes.ScheduledMaintenance, schedule.ReasonCode, null, null);
                schedule.WONo = wo.WONo;
                schedule.LastWODate = SchedDate;
                schedule.NextWODate = null;
                schedule.OverrideNextWODate = null;
                schedule.Update(context);
                created++;
            }
            return created;
        }
    }
}
