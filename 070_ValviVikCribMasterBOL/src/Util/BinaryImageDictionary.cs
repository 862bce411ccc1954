using System;
using System.Collections.Generic;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using ImageSourceTypes = ValviVik.CribMaster.Data.BinaryImage.ImageSourceTypes;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Named values (a user's profile, a saved view, the kiosk's named structures) kept together
    /// in one image record, found by its type, its employee (none for shared ones) and its name
    /// (the record's FileName). A missing key reads as null.
    /// </summary>
    [Serializable]
    public class BinaryImageDictionary<TImage, TDict> : IEnumerable<KeyValuePair<string, object>>
        where TImage : WORMapperBusinessBase<TImage>, IImageDetail
        where TDict : BinaryImageDictionary<TImage, TDict>, new()
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string key]
        {
            get
            {
                object value;
                return _values.TryGetValue(key, out value) ? value : null;
            }
            set { _values[key] = value; }
        }

        public void Add(string key, object value)
        {
            _values.Add(key, value);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool Contains(string key)
        {
            return _values.ContainsKey(key);
        }

        public void Remove(string key)
        {
            _values.Remove(key);
        }

        public ICollection<string> Keys
        {
            get { return _values.Keys; }
        }

        public int Count
        {
            get { return _values.Count; }
        }

        /// <summary>
        /// The stored values; empty when none are stored.
        /// </summary>
        public static TDict Get(ImageSourceTypes type, string employeeID, string name)
        {
            return Get<TDict>(type, employeeID, name);
        }

        public static X Get<X>(ImageSourceTypes type, string employeeID, string name = null) where X : TDict, new()
        {
            X stored = null;
            TImage record = Find(type, employeeID, name);
            if (record != null)
                stored = BinaryImageHelper<TImage>.DeserializeBinary<object>(record.ImageData) as X;
            return stored ?? new X();
        }

        public void Save(ImageSourceTypes type, string employeeID, string name)
        {
            Save(type, employeeID, name, null);
        }

        /// <summary>
        /// Stores the values in place of those stored under the same type, employee and name.
        /// </summary>
        public void Save(ImageSourceTypes type, string employeeID, string name, string description)
        {
            TImage record = Find(type, employeeID, name) ?? WORMapperBusinessBase<TImage>.Create();
            record.ImageSourceType = (int)type;
            record.EmployeeID = employeeID;
            record.FileName = name;
            record.ImageDescription = description ?? name;
            record.DateCreated = DateTime.Now;
            BinaryImageHelper<TImage>.SerializeBinary(record, this);
            record.Save();
        }

        private static TImage Find(ImageSourceTypes type, string employeeID, string name)
        {
            SQLFilterBuilder filter = BinaryImageHelper<TImage>.GetFilter(type, employeeID, name);
            return WORMapperBusinessBase<TImage>.GetFirst(filter.GetFilterString(), string.Empty, filter.Parameters);
        }
    }

    /// <summary>
    /// Named values kept in the suite's own image records.
    /// </summary>
    [Serializable]
    public class BinaryImageDictionary : BinaryImageDictionary<Data.BinaryImage, BinaryImageDictionary>
    {
    }
}
