/*
 * A Json.NET contract resolver that serializes only the property names it is given; a null list
 * means all properties. The most recently computed property list is exposed through Properties.
 */
namespace CMRestBase.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public class DynamicContractResolver : DefaultContractResolver
    {
        private IList<string> _propertiesToSerialize;
        private IList<JsonProperty> properties;

        public DynamicContractResolver(string[] propertiesToSerialize)
        {
            _propertiesToSerialize = propertiesToSerialize;
        }

        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            properties = base.CreateProperties(type, memberSerialization);
            if (_propertiesToSerialize != null)
            {
                // The filter uses JSON property names and exact, case-sensitive string equality.
                return properties.Where(p => _propertiesToSerialize.Contains(p.PropertyName)).ToList();
            }
            return base.CreateProperties(type, memberSerialization);
        }

        public IList<JsonProperty> Properties => properties;
    }
}
