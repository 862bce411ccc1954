// Shared locker-machine types that the scale locker names from ValviVik.ATR.Machines (no part holds that
// namespace): the parsed form of a locker bin code and the serial status the kiosk gives a serial that
// was put back without a transaction.
using System;

namespace ValviVik.ATR.Machines
{
    /// <summary>
    /// A locker bin code: crib-locker[-joined][G grouped], e.g. "01-05" (locker 5), "01-05-2" (lockers 5 and
    /// 6 joined as one), "01-05-G3" (three lockers grouped), "01-05-2G3" (both). Joined and Grouped default to 1.
    /// </summary>
    public class BinOpenInfo
    {
        public BinOpenInfo(string cribBin)
        {
            string[] parts = cribBin.Split('-');
            if (parts.Length < 2)
                throw new Exception("Wrong bin format");
            StartingLocker = Int32.Parse(parts[1]);
            Joined = 1;
            Grouped = 1;
            if (parts.Length > 2)
            {
                string[] joinedGrouped = parts[2].Split('G', 'g');
                int value;
                if (joinedGrouped[0].Length > 0 && Int32.TryParse(joinedGrouped[0], out value))
                    Joined = value;
                if (joinedGrouped.Length == 2 && Int32.TryParse(joinedGrouped[1], out value))
                    Grouped = value;
            }
        }

        public int StartingLocker { get; private set; }

        public int Joined { get; private set; }

        public int Grouped { get; private set; }
    }

    public enum SerialIDStatusType
    {
        /// <summary>
        /// A serial booked back in by the kiosk before the scale confirmed it (LocalSerial.Status).
        /// </summary>
        FAKE_RETURNED = 99
    }
}
