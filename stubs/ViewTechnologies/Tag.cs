// Stand-in for the View Technologies (VT) interface, an outside tag-tracking system that is not here. A Tag
// gathers the attributes sent for one RFID tag; Assign hands them to the in-process registry below in place
// of the VT system, and Delete withdraws what was assigned for the tag earlier.
using System.Collections.Generic;

namespace ViewTechnologies
{
    public class Tag
    {
        private static readonly Dictionary<string, Dictionary<string, string>> _assigned = new Dictionary<string, Dictionary<string, string>>();
        private readonly Dictionary<string, string> _attributes = new Dictionary<string, string>();

        public Tag(string tagId)
        {
            TagId = tagId;
        }

        public string TagId { get; private set; }

        public void AddAttribute(string name, string value)
        {
            _attributes[name] = value;
        }

        /// <summary>Withdraws the tag and the attributes it was assigned with.</summary>
        public void Delete()
        {
            lock (_assigned)
                _assigned.Remove(TagId ?? string.Empty);
        }

        /// <summary>Assigns the tag with the attributes added so far.</summary>
        public void Assign()
        {
            lock (_assigned)
                _assigned[TagId ?? string.Empty] = new Dictionary<string, string>(_attributes);
        }
    }
}
