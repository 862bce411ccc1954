// Stand-in for Wilson ORMapper (not served by any registry): the mapping of entity types to tables,
// read from a plain XML file. Written from the callers' uses, not from the maker's code.
//
// Format (one <entity> per mapped type; member = the name the entity's IObjectHelper takes,
// field = the column, alias = the property name, defaulting to the field):
//   <mappings>
//     <entity type="Ns.VENDOR" table="VENDOR" keyMember="_vendorNumber" keyType="User" readOnly="false">
//       <attribute member="_vendorNumber" field="VendorNumber" alias="VendorNumber" />
//       <attribute member="_name" field="Name" persistType="ReadOnly" />
//       <lookup member="_cribName" field="Name" alias="CribName" table="CRIB" source="Crib" dest="Crib" />
//     </entity>
//   </mappings>
// type: the full (or assembly-qualified) type name, looked for in the assembly that builds the
// ObjectSpace, then in every loaded one. keyMember may list several members separated by commas.
// keyType: None, Auto (database assigns, read back after insert), User or Manual (set by the
// program), Database (database fills it when left empty), System (a new Guid when empty); default
// User when keyMember is given, else None. readOnly="true" maps a view. persistType: Persist (default)
// or ReadOnly. A lookup is read from "table" joined on source (this table's columns) = dest (its
// columns), comma separated, and is never written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Wilson.ORMapper.Internals
{
    /// <summary>Sets a member on an entity.</summary>
    public delegate void MemberSetter(object target, object value);

    /// <summary>One mapped member of an entity.</summary>
    [Serializable]
    public abstract class FieldMap
    {
        private Type _memberType;
        private FieldInfo _fieldInfo;
        private PropertyInfo _propertyInfo;

        protected FieldMap(Type entityType, string member, string field, object nullValue, string alias, string parameter, PersistType persistType)
        {
            Member = member;
            Field = field;
            NullValue = nullValue;
            FieldAlias = string.IsNullOrEmpty(alias) ? field : alias;
            Parameter = parameter;
            PersistType = persistType;
            ConcurrencyType = ConcurrencyType.Client;
            for (Type t = entityType; t != null && _fieldInfo == null; t = t.BaseType)
                _fieldInfo = t.GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (_fieldInfo == null && entityType != null)
                _propertyInfo = entityType.GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            _memberType = _fieldInfo != null ? _fieldInfo.FieldType : _propertyInfo != null ? _propertyInfo.PropertyType : typeof(object);
        }

        public string Member { get; private set; }
        public string Field { get; private set; }
        public string FieldAlias { get; private set; }
        public string PropertyName { get { return FieldAlias; } }
        public string Parameter { get; private set; }
        internal object NullValue { get; private set; }
        internal PersistType PersistType { get; private set; }
        public ConcurrencyType ConcurrencyType { get; set; }
        public Type MemberType { get { return _memberType; } }
        public virtual bool IsLookup { get { return false; } }
        /// <summary>True when the entity has no member of this name: the value goes through IObjectHelper only.</summary>
        public bool IsCustom { get { return _fieldInfo == null && _propertyInfo == null; } }
        [field: NonSerialized]
        public MemberSetter FastSetter { get; set; }

        public void SetCustomMemberType(Type memberType)
        {
            if (memberType != null)
                _memberType = memberType;
        }

        public static MemberSetter CreateSetter(Type type, string memberName)
        {
            FieldInfo fi = null;
            for (Type t = type; t != null && fi == null; t = t.BaseType)
                fi = t.GetField(memberName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (fi != null)
                return (target, value) => fi.SetValue(target, QueryHelper.ChangeType(value, fi.FieldType));
            PropertyInfo pi = type.GetProperty(memberName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (pi != null)
                return (target, value) => pi.SetValue(target, QueryHelper.ChangeType(value, pi.PropertyType), null);
            throw new MissingMemberException(type.FullName, memberName);
        }

        internal object GetValue(object entity)
        {
            IObjectHelper helper = entity as IObjectHelper;
            if (helper != null)
                return helper[Member];
            if (_fieldInfo != null) return _fieldInfo.GetValue(entity);
            if (_propertyInfo != null) return _propertyInfo.GetValue(entity, null);
            throw new MissingMemberException(entity.GetType().FullName, Member);
        }

        internal void SetValue(object entity, object value)
        {
            object converted = QueryHelper.ChangeType(value, MemberType);
            if (converted == null && MemberType.IsValueType && Nullable.GetUnderlyingType(MemberType) == null)
                converted = NullValue != null ? QueryHelper.ChangeType(NullValue, MemberType) : Activator.CreateInstance(MemberType);
            if (FastSetter != null) { FastSetter(entity, converted); return; }
            IObjectHelper helper = entity as IObjectHelper;
            if (helper != null) { helper[Member] = converted; return; }
            if (_fieldInfo != null) { _fieldInfo.SetValue(entity, converted); return; }
            if (_propertyInfo != null) { _propertyInfo.SetValue(entity, converted, null); return; }
            throw new MissingMemberException(entity.GetType().FullName, Member);
        }

        public override string ToString() { return Member + " -> " + Field; }
    }

    /// <summary>A member stored in a column of the entity's own table.</summary>
    [Serializable]
    public class AttributeMap : FieldMap
    {
        public AttributeMap(Type entityType, string member, string field, object nullValue, string alias, string parameter, PersistType persistType)
            : base(entityType, member, field, nullValue, alias, parameter, persistType) { }
    }

    /// <summary>A read-only member taken from another table, joined on source = dest columns.</summary>
    [Serializable]
    public class LookupMap : FieldMap
    {
        public LookupMap(Type entityType, string member, string field, object nullValue, string alias, string parameter, string table, string[] source, string[] dest, string tableHint)
            : base(entityType, member, field, nullValue, alias, parameter, PersistType.ReadOnly)
        {
            if (source.Length != dest.Length)
                throw new ArgumentException("A lookup needs as many source as dest columns: " + member);
            Table = table;
            Source = source;
            Dest = dest;
            TableHint = tableHint;
        }

        public string Table { get; private set; }
        public string[] Source { get; private set; }
        public string[] Dest { get; private set; }
        public string TableHint { get; set; }
        public override bool IsLookup { get { return true; } }
        /// <summary>Name the joined table goes by in queries; set when the commands are built.</summary>
        internal string JoinAlias { get; set; }
    }

    /// <summary>The mapping of one entity type.</summary>
    public class EntityMap
    {
        private readonly List<FieldMap> _fields = new List<FieldMap>();
        private readonly Hashtable _aliases = new Hashtable(StringComparer.OrdinalIgnoreCase);
        private string[] _keyMembers;

        internal EntityMap(string typeName, Type entityType, string table, string[] keyMembers, KeyType keyType, bool readOnly)
        {
            Type = typeName;
            EntityType = entityType;
            Table = table;
            _keyMembers = keyMembers ?? new string[0];
            KeyType = keyType;
            ReadOnly = readOnly;
        }

        /// <summary>Type name as the mapping gives it.</summary>
        public string Type { get; private set; }
        internal Type EntityType { get; private set; }
        public string Table { get; private set; }
        public KeyType KeyType { get; private set; }
        public bool ReadOnly { get; private set; }
        public List<FieldMap> Fields { get { return _fields; } }
        public int FieldCount { get { return _fields.Count; } }
        public FieldMap this[int index] { get { return _fields[index]; } }
        /// <summary>Field maps by alias (property name).</summary>
        public Hashtable AliasHashTable { get { return _aliases; } }

        public FieldMap[] KeyFields
        {
            get
            {
                return _keyMembers.Select(m => _fields.FirstOrDefault(f => f.Member == m))
                    .Where(f => f != null).ToArray();
            }
        }

        public bool ContainsMember(string member)
        {
            return _fields.Any(f => f.Member == member);
        }

        public FieldMap GetFieldMap(string name)
        {
            return GetFieldMap(name, true);
        }

        /// <summary>Finds a field map by alias, then member, then column name.</summary>
        public FieldMap GetFieldMap(string name, bool caseSensitive)
        {
            StringComparison cmp = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return _fields.FirstOrDefault(f => string.Equals(f.FieldAlias, name, cmp))
                ?? _fields.FirstOrDefault(f => string.Equals(f.Member, name, cmp))
                ?? _fields.FirstOrDefault(f => string.Equals(f.Field, name, cmp));
        }

        public FieldMap AddField(string member, string field, object nullValue, string alias, string parameter, PersistType persistType, CustomProvider provider)
        {
            return AddField(member, field, nullValue, alias, parameter, persistType, provider, true);
        }

        /// <summary>Adds a column mapping. A mapping already made for the same alias is replaced, or, with
        /// setPropertyIfNonExistent false, kept and returned (so mapping again after a reset adds nothing).</summary>
        public FieldMap AddField(string member, string field, object nullValue, string alias, string parameter, PersistType persistType, CustomProvider provider, bool setPropertyIfNonExistent)
        {
            string key = string.IsNullOrEmpty(alias) ? field : alias;
            FieldMap existing = (FieldMap)_aliases[key];
            if (existing != null)
            {
                if (!setPropertyIfNonExistent)
                    return existing;
                _fields.Remove(existing);
            }
            if (string.IsNullOrEmpty(parameter))
                parameter = provider.GetParameterDefault(field);
            FieldMap map = new AttributeMap(EntityType, member, field, nullValue, alias, parameter, persistType);
            _fields.Add(map);
            _aliases[map.FieldAlias] = map;
            return map;
        }

        /// <summary>Adds a lookup; source and dest are comma separated column lists.</summary>
        public FieldMap AddLookup(string member, string field, object nullValue, string alias, string parameter, string table, string source, string dest, string tableHint, CustomProvider provider)
        {
            if (string.IsNullOrEmpty(parameter))
                parameter = provider.GetParameterDefault(field);
            LookupMap map = new LookupMap(EntityType, member, field, nullValue, alias, parameter, table,
                Split(source), Split(dest), tableHint);
            FieldMap existing = (FieldMap)_aliases[map.FieldAlias];
            if (existing != null)
                _fields.Remove(existing);
            _fields.Add(map);
            _aliases[map.FieldAlias] = map;
            return map;
        }

        /// <summary>Makes the given member the only key field, with the given key type.</summary>
        public void OverrideKey(string member, KeyType keyType)
        {
            _keyMembers = new[] { member };
            KeyType = keyType;
        }

        internal static string[] Split(string list)
        {
            return (list ?? string.Empty).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }

        internal bool IsKeyMember(FieldMap f)
        {
            return Array.IndexOf(_keyMembers, f.Member) >= 0;
        }

        public override string ToString() { return Type + " -> " + Table; }
    }

    /// <summary>All entity maps of an ObjectSpace.</summary>
    public class Mappings
    {
        private readonly Dictionary<string, EntityMap> _byName = new Dictionary<string, EntityMap>(StringComparer.Ordinal);
        private readonly Dictionary<Type, EntityMap> _byType = new Dictionary<Type, EntityMap>();
        private readonly Dictionary<Type, Commands> _commands = new Dictionary<Type, Commands>();
        private readonly List<string> _types = new List<string>();
        private readonly CustomProvider _provider;

        internal Mappings(CustomProvider provider)
        {
            _provider = provider;
        }

        /// <summary>The names of the mapped types, as the mapping gives them.</summary>
        public IList<string> Types { get { return _types; } }

        public EntityMap this[Type type]
        {
            get
            {
                EntityMap map;
                if (type == null) return null;
                for (Type t = type; t != null; t = t.BaseType)
                    if (_byType.TryGetValue(t, out map))
                        return map;
                return null;
            }
        }

        public EntityMap this[string typeName]
        {
            get
            {
                EntityMap map;
                if (typeName != null && _byName.TryGetValue(typeName, out map))
                    return map;
                return _byType.Values.FirstOrDefault(m => m.EntityType.FullName == typeName || m.EntityType.Name == typeName);
            }
        }

        public Commands Commands(Type type)
        {
            EntityMap map = this[type];
            if (map == null) return null;
            lock (_commands)
            {
                Commands cmds;
                if (!_commands.TryGetValue(map.EntityType, out cmds))
                {
                    cmds = new Commands(map, _provider);
                    _commands[map.EntityType] = cmds;
                }
                return cmds;
            }
        }

        /// <summary>Rebuilds the commands of a type after its map changed.</summary>
        internal void RefreshCommands(Type type)
        {
            EntityMap map = this[type];
            if (map != null)
                lock (_commands) _commands.Remove(map.EntityType);
        }

        public void RefreshCommands(string typeName)
        {
            EntityMap map = this[typeName];
            if (map != null)
                RefreshCommands(map.EntityType);
        }

        internal void Add(EntityMap map)
        {
            _byName[map.Type] = map;
            _byType[map.EntityType] = map;
            _types.Add(map.Type);
        }

        /// <summary>Reads the XML mapping (format at the top of this file).</summary>
        internal void Load(Stream stream, Assembly[] hintAssemblies)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("entity"))
            {
                string typeName = Attr(e, "type");
                Type type = ResolveType(typeName, hintAssemblies);
                if (type == null)
                    throw new TypeLoadException("Mapped type not found: " + typeName);
                string[] keys = EntityMap.Split(Attr(e, "keyMember"));
                string keyTypeText = Attr(e, "keyType");
                KeyType keyType = string.IsNullOrEmpty(keyTypeText)
                    ? (keys.Length == 0 ? KeyType.None : KeyType.User)
                    : (KeyType)Enum.Parse(typeof(KeyType), keyTypeText, true);
                bool readOnly = string.Equals(Attr(e, "readOnly"), "true", StringComparison.OrdinalIgnoreCase);
                EntityMap map = new EntityMap(typeName, type, Attr(e, "table") ?? type.Name, keys, keyType, readOnly);
                foreach (XmlNode n in e.ChildNodes)
                {
                    XmlElement f = n as XmlElement;
                    if (f == null) continue;
                    string member = Attr(f, "member");
                    string field = Attr(f, "field") ?? Attr(f, "alias") ?? member;
                    string alias = Attr(f, "alias");
                    string nullValue = Attr(f, "nullValue");
                    if (f.Name == "attribute")
                    {
                        string pt = Attr(f, "persistType");
                        map.AddField(member, field, nullValue, alias, Attr(f, "parameter"),
                            string.IsNullOrEmpty(pt) ? PersistType.Persist : (PersistType)Enum.Parse(typeof(PersistType), pt, true), _provider);
                    }
                    else if (f.Name == "lookup")
                    {
                        map.AddLookup(member, field, nullValue, alias, Attr(f, "parameter"), Attr(f, "table"),
                            Attr(f, "source"), Attr(f, "dest"), Attr(f, "tableHint"), _provider);
                    }
                }
                Add(map);
            }
        }

        private static string Attr(XmlElement e, string name)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : null;
        }

        private static Type ResolveType(string name, Assembly[] hints)
        {
            Type t = System.Type.GetType(name, false);
            if (t != null) return t;
            foreach (Assembly a in (hints ?? new Assembly[0]).Concat(AppDomain.CurrentDomain.GetAssemblies()))
            {
                if (a == null) continue;
                t = a.GetType(name, false);
                if (t != null) return t;
            }
            return null;
        }
    }
}
