// Stand-in for the View Technologies (VT) interface, an outside tag-tracking system that is not here. A Zone
// is one area the VT system tracks tags in, known by its id and name. The VT system defines its zones; the
// stand-in holds them in the in-process list All, which starts empty and is filled by whoever hosts it.
using System.Collections.Generic;

namespace ViewTechnologies
{
    public class Zone
    {
        /// <summary>The zones the VT system knows.</summary>
        public static readonly List<Zone> All = new List<Zone>();

        public Zone(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public int id { get; private set; }

        public string name { get; private set; }

        public override string ToString()
        {
            return name;
        }
    }
}
