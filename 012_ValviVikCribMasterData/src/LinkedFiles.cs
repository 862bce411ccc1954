/*
 * Represents a file or web link attached to a record of another table: a TableType number names
 * the table and a KeyName string names the record. Setters store a value only when it differs,
 * surrounding the change with OnPropertyChanging and OnPropertyChanged. The IObjectHelper indexer
 * lets the mapper read and write the five fields by field name. PrepareLinkName turns a stored
 * name into what a device is given: a web address unchanged, or an existing file as a full path.
 * Instances order by key.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A file linked to a record (by table type and key).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class LinkedFiles : PersistBase<LinkedFiles>, Wilson.ORMapper.IObjectHelper, IComparable<LinkedFiles>
    {
        /// <summary>
        /// The TableType numbers that name what a file's KeyName is the key of.
        /// </summary>
        public enum TableTypes
        {
            /// <summary>
            /// Aliases share values, so Enum.ToString on 0 may return any of Item, INVENTRY or ITEM
            /// and should not be relied on for display.
            /// </summary>
            Item = 0,
            INVENTRY = 0,
            ITEM = 0,
            Serials = 2,
            ITEMSERIAL = 2,
            CribBins = 11,
            STATION = 11,
        }

        #region fields
        private int _linkedFilesNo;
        private int? _tableType;
        private string _keyName;
        private string _description;
        private string _fileName;
        #endregion

        #region Public Properties
        /// <summary>
        /// Marked as primary key and identity for data-binding designers.
        /// </summary>
        [DataObjectField(true, true)]
        public int LinkedFilesNo
        {
            get { return _linkedFilesNo; }
            set
            {
                if (!(_linkedFilesNo == value))
                {
                    OnPropertyChanging("LinkedFilesNo", _linkedFilesNo, "_linkedFilesNo");
                    _linkedFilesNo = value;
                    OnPropertyChanged("LinkedFilesNo");
                }
            }
        }

        // The name the kiosk's copy of this table gives the key.
        public int Id
        {
            get { return LinkedFilesNo; }
        }

        /// <summary>
        /// Stored as int?, so compare with a cast: TableType == (int)TableTypes.Serials holds for
        /// 2.
        /// </summary>
        public int? TableType
        {
            get { return _tableType; }
            set
            {
                if (!(System.Object.Equals(_tableType, value)))
                {
                    OnPropertyChanging("TableType", _tableType, "_tableType");
                    _tableType = value;
                    OnPropertyChanged("TableType");
                }
            }
        }

        public string KeyName
        {
            get { return _keyName; }
            set
            {
                if (!(_keyName == value))
                {
                    OnPropertyChanging("KeyName", _keyName, "_keyName");
                    _keyName = value;
                    OnPropertyChanged("KeyName");
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (!(_description == value))
                {
                    OnPropertyChanging("Description", _description, "_description");
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// The name a device is given for a linked file: a web address as it is, a file by its
        /// full path when it exists; empty otherwise.
        /// </summary>
        public static string PrepareLinkName(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                return string.Empty;
            // Trimming first lets padded names pass both the web-address test and File.Exists.
            fileName = fileName.Trim();
            // Any string containing :// is returned trimmed, with no check that it exists.
            if (fileName.Contains("://"))
                return fileName;
            // A relative name is checked and expanded against the process's current directory, so
            // the same value can give a path in one working directory and empty in another. A
            // directory name gives empty, since File.Exists is false for directories.
            return System.IO.File.Exists(fileName) ? System.IO.Path.GetFullPath(fileName) : string.Empty;
        }

        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (!(_fileName == value))
                {
                    OnPropertyChanging("FileName", _fileName, "_fileName");
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }

        #endregion

        protected LinkedFiles() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _linkedFilesNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_linkedFilesNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_linkedFilesNo": return _linkedFilesNo;
                    case "_tableType": return _tableType;
                    case "_keyName": return _keyName;
                    case "_description": return _description;
                    case "_fileName": return _fileName;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // Nulls during loading are skipped, leaving _linkedFilesNo as it was rather than
                // failing the unboxing to int.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_linkedFilesNo": _linkedFilesNo = (int)value; break;
                    // Needs a boxed int; a boxed short or long throws InvalidCastException.
                    case "_tableType": _tableType = (int?)value; break;
                    case "_keyName": _keyName = (string)value; break;
                    case "_description": _description = (string)value; break;
                    case "_fileName": _fileName = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(LinkedFiles other)
        {
            // Ascending by key; other must not be null.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_linkedFilesNo, other._linkedFilesNo);
        }
    }
}
