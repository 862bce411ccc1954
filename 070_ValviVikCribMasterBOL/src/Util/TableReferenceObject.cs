using System.Linq;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// A record and the rows of other tables that refer to it: a record that required references
    /// still point at cannot be deleted.
    /// </summary>
    public class TableReferenceObject
    {
        private readonly object _record;
        private ForeignKeyReferenceList _references;

        public TableReferenceObject(object record)
        {
            _record = record;
        }

        /// <summary>Reads the references to the record again.</summary>
        public void RefreshReferences()
        {
            object key = ((IPrimaryKey)_record).GetPrimaryKeyValue();
            _references = DataPortal.Fetch<ForeignKeyReferenceList>(new ForeignKeyReferenceList.Criteria(_record.GetType(), key));
        }

        public ForeignKeyReferenceList GetReferenceList()
        {
            if (_references == null)
                RefreshReferences();
            return _references;
        }

        /// <summary>Whether no required reference points at the record.</summary>
        public bool CanDelete
        {
            get { return !GetReferenceList().Any(r => r.IsRequired && r.Count > 0); }
        }

        /// <summary>Deletes the record.</summary>
        public void DeleteObject()
        {
            var record = (Csla.Core.BusinessBase)_record;
            record.Delete();
            ((Csla.Core.ISavable)record).Save();
        }
    }
}
