namespace ValviVik.CribMaster.Data
{
    public partial class SystemValue
    {
        /// <summary>
        /// The SVType of a group of system values (the SVType = 0 rows name the groups).
        /// </summary>
        public enum SVTypes
        {
            BinType = 1,
            EventLogType = 2,
            ReservationType = 3,
            ResOrder = 4,
            UsageType = 5,
            FODControl = 6,
            EmployeeFODControl = 7,
            RFIDTagStatus = 8,
            ReportSensitivity = 9,
            AssemblyStatus = 10,
            ASNType = 11,
            ASNDetailStatus = 12,
            ASNResponseStatus = 13,
            LoginEventType = 30,
            AutoScrapOption = 37,
            RecoveryBillStatus = 38,
            RequestStatus = 39,
            RequestDetailStatus = 40,
            StatsType = 41,
            EmployeeAccessLevel = 42,
        }

        /// <summary>
        /// Reservation types (SVNumber of the ReservationType group).
        /// </summary>
        public enum ResTypes
        {
            Normal = 0,
            Special = 1,
        }
    }
}
