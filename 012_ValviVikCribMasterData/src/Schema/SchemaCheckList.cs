/*
 * Builds a read-only list of SchemaCheck results, one for each mapped entity in the "Base"
 * database and, when it is configured, in "CNS". The fetch unlocks the list, loads both keys and
 * locks it again. LoadClasses sorts the entity names and skips mappings with no table or whose
 * table ends in SESSIONDATA. CheckForeignKeySizes delegates to a new SchemaChangeMgr for the Base
 * category.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.Data.Schema
{
    [Serializable]
    public class SchemaCheckList : ReadOnlyListBase<SchemaCheckList, SchemaCheck>
    {
        public static SchemaCheckList GetList()
        {
            return DataPortal.Fetch<SchemaCheckList>(null);
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            // ReadOnlyListBase rejects Add while IsReadOnly is true, so the flag is cleared during
            // loading and set again afterwards.
            IsReadOnly = false;

            LoadClasses("Base");

            if (!Cfg.IsEmptyDatabaseConfiguration("CNS"))
            {
                LoadClasses("CNS");
            }
            IsReadOnly = true;
        }

        private void LoadClasses(string databaseKey)
        {
            ObjectSpace os = Cfg.GetObjectSpace(databaseKey);
            if (os == null)
            {
                // A key with no object space adds no entries.
                return;
            }

            List<String> objectNames = DatabaseHelper.GetMappedEntityTypes(databaseKey);
            // Entries are ordered by entity name within each key, and all Base entries come before
            // CNS entries.
            objectNames.Sort();

            foreach (String name in objectNames)
            {
                string tableName = os.Context.Mappings[name].Table;
                // The suffix test ignores case, so both USERSESSIONDATA and usersessiondata are
                // skipped.
                if (!string.IsNullOrEmpty(tableName)
                    && !tableName.EndsWith("SESSIONDATA", StringComparison.OrdinalIgnoreCase))
                {
                    // With false, GetType returns null instead of throwing when the type cannot be
                    // resolved.
                    Type type = Type.GetType(os.Context.Mappings[name].Type, false);

                    SchemaCheck result = SchemaCheck.Create(tableName, type, databaseKey);
                    this.Add(result);
                }
            }
        }
        
        /// <summary>
        /// Checks to ensure that any referenes have compatible field types and that
        /// the referenced field size >= referencing field size. 
        /// throws an exception otherwise
        /// </summary>
        public bool CheckForeignKeySizes()
        {
            // Enum.Parse with ignoreCase true converts "Base" into the SchemaCategory value.
            SchemaChangeMgr mgr = new SchemaChangeMgr(
                (SchemaCategory)Enum.Parse(typeof(SchemaCategory), "Base", true)
            );
            return mgr.CheckForeignKeySizes();
        }

    }
}
