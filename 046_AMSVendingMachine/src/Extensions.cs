using Csla.WORMapper;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;

namespace AMSVendingMachine
{
    internal static class Extensions
    {
        // CribBin is in the form "C-X-Y" where X is the machine number and Y is the module number,
        // or "C-X-Y-Gxx" for a grouped bin, where G means grouped and xx is the number of bins in the group.
        // Return the motor number (psn) for the specified crib-bin.
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        internal static int GetProductSelectionNumber(this string cribBin, bool groupedNumber)
        {
            // If it has "L" in it, it's a locker BIN so PSN is not relevant. 
            if (cribBin.Contains('L') || cribBin.Contains('l'))
                return -1;

            string parseable = cribBin; // We don't need to remove the bin number...
            MachineManager.OnLogEvent(null, "Attempting to parse crib-bin {0}", cribBin);
            string[] words = parseable.Split('-');
            words = words.Where(w => !string.IsNullOrEmpty(w)).ToArray(); // Get rid of empty strings if they exist...
            // Only C-X-Y or C-X-Y-Gxx forms parse; anything else yields -1.
            if (words.Length != 3 && words.Length != 4)
                return -1;

            int machineNo;
            int moduleNo;
            if (int.TryParse(words[1], out machineNo) && int.TryParse(words[2], out moduleNo))
            {
                //Logic for grouped bin dwarven dance...
                if (words.Length == 4 && cribBin.IsGrouped() && groupedNumber)
                {
                    string group = words[3]; // This is Gxx or GWxx where W is the wide indicator and xx is the number of bins in the group.
                    int W = 0; // Don't want to wrosk with goofy stuff, but take it into account anyway...
                    int binCount = 0;
                    // group[1] needs at least two characters; a bare "G" throws here, and a
                    // non-number after G throws in int.Parse.
                    if (group[1] == 'W' || group[1] == 'w')
                    {
                        W = 1; // It's wide!
                        binCount = int.Parse(group.Substring(2));
                    }
                    else
                        binCount = int.Parse(group.Substring(1));

                    if (binCount <= 0) // Protect against Divide by Zero...
                        binCount = 1;

                    if (binCount > 1) // Yanno, we could just have a one bin grouped bin...
                    {
                        // Example: capacity 30 in a G3 bin gives binSize 10, the stock held by
                        // each motor of the group.
                        int binSize = WORMapperBusinessBase<STATION>.Get(cribBin).BinCapacity.GetValueOrDefault() / binCount; // what's the size of the bin...
                        if (binSize == 0)
                            binSize = 1; // Just to prevend divide-by-zeros...

                        int currentBinQty = AMSMachine._currentBinQty; // How many r left in that bah?
                        // Example: 25 left with binSize 10 gives 2, so the vend moves two motors
                        // on; 20 left gives 2 then 1, since an exact multiple means the last motor
                        // is full.
                        int tranQty = currentBinQty / binSize;

                        if (currentBinQty % binSize == 0)
                            tranQty--;

                        // A count that reaches the group size falls back to the first motor rather than
                        // running off the group.
                        if (tranQty >= binCount)
                            tranQty = 0;

                        if (tranQty < 0)
                            tranQty = 0;

                        for (int i = 0; i < tranQty; i++)
                        {
                            moduleNo++; // Get'em next..
                            if (W > 0)
                                moduleNo++; // Get 'em NEXT next motor, too... (motor they'd be on if they weren't wide-motors).
                            // Moving past module 10 wraps to module 1 on the machine below
                            // (machine number minus one), never lower than 1.
                            if (moduleNo > 10) // Wrap modules, as there are only ten modules on the machine.
                            {
                                moduleNo = 1;
                                machineNo--;
                            }
                        }
                        if (machineNo < 1)
                            machineNo = 1;
                    }
                }
                // Motor number is machine*10 + module - 1, so C-2-3 is motor 22.
                machineNo = machineNo * 10;
                moduleNo = moduleNo - 1;
                MachineManager.OnLogEvent(null, "We've decided that cribbin {0} is actually motor # {1}", cribBin, machineNo + moduleNo);
                return machineNo + moduleNo;
            }
            else
                return -1;
        }

        // If the motor to the right of this motor does not contain
        // a psn that's in this list, that's an errorr and it is double wide, but
        // if it's not wide, the psn to the right would (should) be in the list,
        // unless it is double wide and mis-configured. Misconfiguration *will* 
        // cause a catastrope... So we have to test
        // for it and make sure they are notifified on mis-configurations...
        internal static bool IsDoubleWide(this string cribBin, IEnumerable<string> allCribBins)
        {
            var psn = cribBin.GetProductSelectionNumber(false);
            // An unparseable bin gives psn -1, so it tests motor 0 and can be reported wide.
            return ((psn + 1) % 10 != 0) && (!(psn + 1).ContainsPSN(allCribBins));
        }

        // This methof just checks a crib-bin to see if it's a grouped bin.
        internal static bool IsGrouped(this string cribBin)
        {
            // Any G, in any part of the string, counts as grouped.
            return cribBin.Contains('G') || cribBin.Contains('g');
        }

        // This method iterates through the .st list of crib-bins to determine
        // if the specified psn is in the list (meaning it's a one-thirder in the
        // support group configuration) or not (meaning it's wide)...
        internal static bool ContainsPSN(this int psn, IEnumerable<string> cribBins)
        {
            foreach (string cribBin in cribBins)
            {
                // Each call parses every bin and logs each parse.
                if (cribBin.GetProductSelectionNumber(false) == psn)
                    return true;
            }
            return false;
        }
    }
}
