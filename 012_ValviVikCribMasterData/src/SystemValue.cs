/*
 * Represents one stored system value (number, type, name, description) as a persisted business
 * object. The mapper reads and writes its fields by member name through the IObjectHelper indexer,
 * while the public setters raise change notifications. A key rule rejects a (SVType, SVNumber)
 * pair that already exists. The object can be turned into a pair keyed by number for lookup lists,
 * and it sorts by number.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Xml.Serialization;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using Wilson.ORMapper;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	[Serializable()]
	[System.ComponentModel.DataObject(true)]    
	public partial class SystemValue : PersistBase<SystemValue>, INameValueBase<int, string>, IObjectHelper, IComparable<SystemValue>
  {   

    private int _sVNumber;
    private int _sVType;
    private string _sVName;
    private string _sVDescription;

    #region " Rules "

    protected override void AddKeyValidationRules()
    {
      ValidationRules.AddRule(UniqueSystemValue, "SVType");
      // Marking SVNumber as dependent makes a change to SVNumber re-run the SVType rule, because
      // uniqueness spans both fields.
      ValidationRules.AddDependentProperty("SVType", "SVNumber", true);
    }

    protected static bool UniqueSystemValue(SystemValue target, RuleArgs e)
    {
      // Checking only new or key-changed objects stops an unchanged saved record from matching
      // itself as a duplicate.
      if (target.IsNew || target.IsDirtyProperty("SVType") || target.IsDirtyProperty("SVNumber"))
      {
        // Any existing match fails the rule. For example, if a stored row has SVType 3 and
        // SVNumber 7, a new object with those values gets a count of 1 and is rejected.
        if (Count("SVType={0} AND SVNumber={1}", target._sVType, target._sVNumber) > 0)
        {
          e.Description = string.Format("System Value with SVType {0}, SVNumber {1} already exists. Value must be unique.",target.SVType, target.SVNumber );
          return false;
        }
      }     
      return true;
    }

    #endregion  

    public NameValueListBase<int, string>.NameValuePair ToNameValuePair()
    {
      // The pair holds only the number and the name. Values of different types that share a number
      // therefore produce equal keys.
      return new NameValueListBase<int, string>.NameValuePair(_sVNumber, _sVName);
    }

    #region " Properties "

    [System.ComponentModel.DataObjectField(true, false)]
    [System.ComponentModel.ReadOnly(true)]
    [DisplayColumn("No.", 1)]    
    public int SVNumber
    {
      get
      {        
        return _sVNumber;
      }
      internal set
      {
        // Assigning an equal value skips both notifications, so the object is not marked as
        // changed.
        if (_sVNumber != value)
        {
          OnPropertyChanging("SVNumber", _sVNumber, "_sVNumber");
          _sVNumber = value;
          OnPropertyChanged("SVNumber");
        }
      }
    }

		[System.ComponentModel.DataObjectField(true, false)]
		[System.ComponentModel.ReadOnly(true)]
		public int SVType
		{
			get
			{
				return _sVType;
			}
			internal set
			{
				if (_sVType != value)
				{
					OnPropertyChanging("SVType", _sVType, "_sVType");
					_sVType = value;
					OnPropertyChanged("SVType");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Assembly Status", 0)]		
		public string SVName
		{
			get
			{
				return _sVName;
			}
			internal set
			{
				if (_sVName != value)
				{
					OnPropertyChanging("SVName", _sVName, "_sVName");
					_sVName = value;
					OnPropertyChanged("SVName");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]		
		public string SVDescription
		{
			get
			{
				return _sVDescription;
			}
			internal set
			{
				if (_sVDescription != value)
				{
					OnPropertyChanging("SVDescription", _sVDescription, "_sVDescription");
					_sVDescription = value;
					OnPropertyChanged("SVDescription");
				}
			}
		}

		#endregion			

    #region " Constructors "

    protected SystemValue() { }

    #endregion

    #region " IObjectHelper interface implementation "

    public override object GetPrimaryKeyValue()
    {
      return _sVNumber;
    }

    protected override string GetPrimaryKeyMember()
    {
      // This is the field name the indexer below recognises, so it must match one of its cases.
      return "_sVNumber";
    }

    object IObjectHelper.this[string memberName]
    {
      get
      {
        switch (memberName)
        {
					case "_sVNumber":	
					    return _sVNumber;
					case "_sVType":	
					    return _sVType;
					case "_sVName":	
					    return _sVName;
					case "_sVDescription":	
					    return _sVDescription;
					default:
					    throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
      }
      set
      {
        // While loading, a null column leaves the field at its current value. A null cast to int
        // would otherwise throw.
        if (value == null && IsLoading)
          return;
        switch (memberName)
        {
					case "_sVNumber":	
					    // Unboxing requires a boxed int here. Any other numeric type throws an
					    // InvalidCastException.
					    _sVNumber = (int)value;
					    break;
					case "_sVType":	
					    _sVType = (int)value;
					    break;
					case "_sVName":	
					    _sVName = (string)value;
					    break;
					case "_sVDescription":	
					    _sVDescription = (string)value;
					    break;
          default:
            throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
        }
      }
    }
    #endregion

    #region " IComparable interface "

    public int CompareTo(SystemValue other)
    {
      // Ordering uses SVNumber alone. For example, 5 against 9 gives -1, and equal numbers of
      // different types compare as 0.
      if (_sVNumber == other._sVNumber)     
          return 0;       
      else if (_sVNumber > other._sVNumber)
        return 1;                
      return -1;   
    }
    #endregion    
	}
}
