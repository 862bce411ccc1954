/*
 * Holds one option-change record with three mapped fields, keyed by OptionChangeNo, for the
 * Wilson/CSLA object mapper. The public property setters raise change-tracking notifications. The
 * IObjectHelper indexer lets the mapper read and write the backing fields by field name without
 * any notification. The key member name returned to the base class matches one of those indexer
 * cases, and instances sort by key number.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using Wilson.ORMapper;

namespace ValviVik.ATR.Data
{
  [Serializable]
  [ForceLocalAttribute]
  [DataObject(true)]
  public class OptionChange : PersistBase<OptionChange>, IObjectHelper, IComparable<OptionChange>
  {
    #region attributes

    int _optionChangeNo;
    string _keyName;
    int _crib;
    #endregion

    #region properties

    [DataObjectField(true, true)]
    public int OptionChangeNo
    {
      get
      {
        return _optionChangeNo;
      }
      set
      {
        // Notifications fire only on a real change: OnPropertyChanging gets the old value and
        // backing-field name before the assignment, and OnPropertyChanged gets the property name
        // after it.
        if (_optionChangeNo != value)
        {
          OnPropertyChanging("OptionChangeNo", _optionChangeNo, "_optionChangeNo");
          _optionChangeNo = value;
          base.OnPropertyChanged("OptionChangeNo");
        }
      }
    }


    public string KeyName
    {
      get
      {
        return _keyName;
      }
      set
      {
        if (_keyName != value)
        {
          OnPropertyChanging("KeyName", _keyName, "_keyName");
          _keyName = value;
          base.OnPropertyChanged("KeyName");
        }
      }
    }


    public int Crib
    {
      get
      {
        return _crib;
      }
      set
      {
        if (_crib != value)
        {
          OnPropertyChanging("Crib", _crib, "_crib");
          _crib = value;
          base.OnPropertyChanged("Crib");
        }
      }
    }


    #endregion

    #region constructors

    protected OptionChange()
    { /* require use of factory methods */ }

    public OptionChange(bool startTracking)
            : base(startTracking)
    { /* require use of factory methods */  }

    #endregion

    #region IWorMapperBase implementation

    public override object GetPrimaryKeyValue()
    {
      return _optionChangeNo;
    }

    protected override string GetPrimaryKeyMember()
    {
      // Must equal the "_optionChangeNo" case of the IObjectHelper indexer, because the mapper
      // addresses fields by this string.
      return "_optionChangeNo";
    }


    #endregion

    #region IObjectHelper implementation

    object IObjectHelper.this[string memberName]
    {
      get
      {
        switch (memberName)
        {
          default:
            throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
          case "_optionChangeNo":
            return _optionChangeNo;
          case "_keyName":
            return _keyName;
          case "_crib":
            return _crib;
        }
      }
      set
      {
        // During loading a null column value is skipped and the field keeps its default; outside
        // loading, a null sent to an int field fails at the unboxing cast.
        if (value == null && IsLoading)
        {
          return;
        }
        switch (memberName)
        {
          default:
            throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
          case "_optionChangeNo":
            _optionChangeNo = (int)value;
            break;
          case "_keyName":
            _keyName = (string)value;
            break;
          case "_crib":
            _crib = (int)value;
            break;
        }
      }
    }


    #endregion

    #region IComparable<OptionChange>

    public int CompareTo(OptionChange other)
    {
      // Orders by key number only: keys 3 and 7 give -1, and equal keys give 0 whatever the other
      // fields hold.
      if (this._optionChangeNo == other._optionChangeNo) return 0;
      if (this._optionChangeNo > other._optionChangeNo) return 1;
      return -1;
    }


    #endregion


  }
}
