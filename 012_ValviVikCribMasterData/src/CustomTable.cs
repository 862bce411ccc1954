/*
 * Generic base for lookup tables of a string code with a description, keyed by the code. The
 * constraint T : CustomTable<T> makes T the concrete subclass, so PersistBase and IComparable work
 * with the derived type. The mapper reads and writes the two fields through the IObjectHelper
 * indexer by field-name string, and CompareTo sorts rows by code.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Wilson.ORMapper;
using Csla;
using Csla.DataPortalClient;

namespace ValviVik.CribMaster.Data
{
	#region CustomTable
	/// <summary>
	/// An object of type <see cref="CustomTable" /> contains the data for a CustomTable.
	/// </summary>
	/// <completionlist cref="ValviVik.CribMaster.Data.CustomTable" />
      [System.Serializable]
      [System.ComponentModel.DataObject(true)]
	public class CustomTable<T> : PersistBase<T>, IObjectHelper, IComparable<T>  where T : CustomTable<T>
	{
        private string _code;
        private string _codeDescription;

	    #region Database Members
    
        /// <summary>
        /// DataObjectField(true, false) flags Code as a key that is not an identity, so its value
        /// is supplied rather than generated.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
		public string Code
		{
			get { return _code; }
			set 
			{ 
				if ( _code != value)
				{
                    OnPropertyChanging("Code", _code, "_code");
					_code = value;
					OnPropertyChanged("Code");
				}
			}
		}

        /// <summary>
        /// This property also carries the key flag, but GetPrimaryKeyValue and CompareTo use only
        /// _code.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        [Csla.Indexable]
		public string CodeDescription
		{
			get { return _codeDescription; }
			set
			{
				if (_codeDescription != value)
				{
					OnPropertyChanging("CodeDescription", _codeDescription, "_codeDescription");
					_codeDescription = value;
					OnPropertyChanged("CodeDescription");
				}
			}
		}
		#endregion 

		#region Constructors
		/// <summary>
		/// The constructor is protected, so only subclasses can create instances.
		/// </summary>
		protected CustomTable() { /* require use of factory methods */ }
		#endregion

		#region Business Methods
		public override object GetPrimaryKeyValue() 
	    {
            return _code; 
	    }

         protected override string GetPrimaryKeyMember()
        {
            return "_code";
        }
		#endregion 

        #region IObjectHelper Members

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_code":
                        return _code;
                    case "_codeDescription":
                        return _codeDescription;
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null while loading is skipped, leaving the field at its current value.
                if (value == null && IsLoading)
                    return;

                switch (memberName)
                {
                    case "_code":
                        _code = (string)value;
                        break;
                    case "_codeDescription":
                        _codeDescription = (string)value;
                        break;
                    default:
                        throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion

        #region IComparable<CustomTable> Members

        public int CompareTo(T other)
        {
            // string.Compare is culture-sensitive and ranks null below any string: a null code
            // against "A" gives a negative result. The cast reaches the base's private field
            // through T.
            return string.Compare(this._code, ((CustomTable<T>)other)._code);
        }
        #endregion
    }
	#endregion
}
