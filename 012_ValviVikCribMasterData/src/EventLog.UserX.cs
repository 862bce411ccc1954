using System;

namespace ValviVik.CribMaster.Data
{
    public partial class EventLog
    {
        /// <summary>
        /// Logs an event in the name of the given user (the employee it concerns) instead of the current one.
        /// </summary>
        public static void LogAnEventWithUserX(string messageFormat, EventLogTypes eventType, string action, string key, string userID, params object[] extraParams)
        {
            EventLog item = Create(Csla.WORMapper.Util.DateTimeHelper.Now, messageFormat, eventType, action, key, extraParams);
            item.EventLogUserID = item.GetSafeCopy("EventLogUserID", userID);
            item.Save();
        }
    }
}
