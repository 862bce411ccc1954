namespace ValviVik.CribMaster.Data
{
    public partial class STATION
    {
        /// <summary>
        /// The BinType column: 0 is an ordinary bin; values 1..Max are the special kinds.
        /// </summary>
        public enum BinTypes : byte
        {
            Normal = 0,
            Standard = 0,
            Temporary = 1,
            Primary = 2,
            Secondary = 3,
            Beacon = 4,
            Container = 5,
            Max = 5,
            // the agent's names: a usage bin draws on its primary bin, equipment usage bins are removed when empty
            Active = Normal,
            Usage = 6,
            UsageEquipment = 7,
            // New values: tool bins and the summary bins of primary and secondary bins.
            Tool = 8,
            PrimarySummary = 9,
            SecondarySummary = 10,
        }
    }
}
