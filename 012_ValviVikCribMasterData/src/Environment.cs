using System;
using System.Collections.Generic;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// The stand-alone data managers of the schema categories (one per category, made on first
    /// use).
    /// </summary>
    public static class Environment
    {
        private static readonly Dictionary<SchemaCategory, DataManager> _managers = new Dictionary<SchemaCategory, DataManager>();

        /// <summary>The object space of a schema category's database (its key is the category's name).</summary>
        public static ObjectSpace GetObjectSpace(SchemaCategory category)
        {
            return Csla.WORMapper.Cfg.GetObjectSpace(category.ToString());
        }

        public static DataManager GetDataManager(SchemaCategory category)
        {
            lock (_managers)
            {
                DataManager manager;
                if (!_managers.TryGetValue(category, out manager))
                {
                    manager = new DataManager();
                    _managers.Add(category, manager);
                }
                return manager;
            }
        }
    }
}
