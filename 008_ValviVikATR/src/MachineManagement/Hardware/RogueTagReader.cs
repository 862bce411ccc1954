using System;
using System.Collections.Generic;
using ValviVik.ATR.Hardware;

namespace ValviVik.ATR.MachineManagement.Hardware
{
    /// <summary>
    /// Passes on the tag lists of readers that no machine or service has configured (rogue
    /// readers) to whoever listens, e.g. the LPR engine.
    /// </summary>
    public static class RogueTagReader
    {
        public static event Action<IRFIDTagReader, List<RFIDTagInfo>> RogueTagReport;

        public static void RogueReport(IRFIDTagReader reader, List<RFIDTagInfo> tags)
        {
            var handler = RogueTagReport;
            if (handler != null)
                handler(reader, tags);
        }
    }
}
