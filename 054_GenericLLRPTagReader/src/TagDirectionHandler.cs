using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.Hardware;

namespace GenericLLRPTagReader
{
    /// <summary>
    /// Works out which way a tag passed the reader from the order of the antennas that saw it.
    /// TagDirectionString lists the antennas in the order of direction 1 (e.g. "1,2"); the reverse
    /// order is direction 2. Sightings older than TagDirectionThreshold seconds (when above zero)
    /// start a new pass. A direction carries the antenna of the pass's sighting before the last one, which the
    /// reader has already reported (the last one is reported after the direction).
    /// </summary>
    public class TagDirectionHandler
    {
        class Pass
        {
            public DateTime Started;
            public List<int> Antennas = new List<int>();
        }

        readonly Dictionary<string, Pass> _passes = new Dictionary<string, Pass>(StringComparer.OrdinalIgnoreCase);

        public event Action<RFIDTagDirection> TagDirectionEvent;

        public string TagDirectionString { get; set; }
        public string Direction1Name { get; set; }
        public string Direction2Name { get; set; }
        public int TagDirectionThreshold { get; set; }

        public void UpdateStatistic(RFIDTagInfo tag)
        {
            if (tag == null) return;
            int[] order = (TagDirectionString ?? "").Where(char.IsDigit).Select(c => c - '0').ToArray();
            if (order.Length < 2) return;

            RFIDTagDirection direction = null;
            lock (_passes)
            {
                Pass pass;
                if (!_passes.TryGetValue(tag.TagNumber, out pass) ||
                    (TagDirectionThreshold > 0 && tag.LastSeen.Subtract(pass.Started).TotalSeconds > TagDirectionThreshold))
                {
                    pass = new Pass { Started = tag.LastSeen };
                    _passes[tag.TagNumber] = pass;
                }
                if (pass.Antennas.Count == 0 || pass.Antennas[pass.Antennas.Count - 1] != tag.LastAntenna)
                    pass.Antennas.Add(tag.LastAntenna);

                int location = EndsWith(pass.Antennas, order) ? 1 : EndsWith(pass.Antennas, order.Reverse().ToArray()) ? 2 : 0;
                if (location != 0)
                {
                    _passes.Remove(tag.TagNumber);
                    direction = new RFIDTagDirection
                    {
                        EPC = tag.TagNumber,
                        LastAntenna = pass.Antennas[pass.Antennas.Count - 2],
                        Location = location,
                        DirectionMessage = location == 1 ? Direction1Name : Direction2Name
                    };
                }
            }
            if (direction != null && TagDirectionEvent != null)
                TagDirectionEvent(direction);
        }

        static bool EndsWith(List<int> seen, int[] order)
        {
            if (seen.Count < order.Length) return false;
            for (int i = 0; i < order.Length; i++)
                if (seen[seen.Count - order.Length + i] != order[i]) return false;
            return true;
        }
    }
}
