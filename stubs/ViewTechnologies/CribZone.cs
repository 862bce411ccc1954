// Stand-in for the View Technologies (VT) interface, an outside tag-tracking system that is not here. A
// CribZone links a crib to a VT zone; Assign hands the link to the in-process registry below in place of the
// VT system, and Delete withdraws it.
using System.Collections.Generic;

namespace ViewTechnologies
{
    public class CribZone
    {
        private static readonly HashSet<KeyValuePair<int, int>> _assigned = new HashSet<KeyValuePair<int, int>>();

        private readonly int _crib;
        private readonly int _zoneId;

        public CribZone(int crib, int zoneId)
        {
            _crib = crib;
            _zoneId = zoneId;
        }

        /// <summary>Links the crib to the zone.</summary>
        public void Assign()
        {
            lock (_assigned)
                _assigned.Add(new KeyValuePair<int, int>(_crib, _zoneId));
        }

        /// <summary>Withdraws the link of the crib to the zone.</summary>
        public void Delete()
        {
            lock (_assigned)
                _assigned.Remove(new KeyValuePair<int, int>(_crib, _zoneId));
        }
    }
}
