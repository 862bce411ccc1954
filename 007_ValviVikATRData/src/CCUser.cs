/*
 * Maps one stored card user row (token, cardholder name, number, expiry, email, card type) for the
 * Wilson OR mapper, using PersistBase change tracking and the IObjectHelper indexer for access to
 * fields by name. AddBusinessRules attaches a uniqueness rule to Token, and ExpDateToString
 * formats the expiry as four digits. Setters notify only on real changes, and CompareTo sorts by
 * the primary key.
 */
using System;
using Wilson.ORMapper;
using Csla;
using Csla.WORMapper;
using Csla.Validation;
using ValviVik.ATR.Data.Util;

namespace ValviVik.ATR.Data
{
  [Serializable()]
  [ForceLocal]
  [System.ComponentModel.DataObject(true)]
  public class CCUser : PersistBase<CCUser>, IObjectHelper, IComparable<CCUser>
  {
    #region Fields

    private int _cCUserNo;
    /// <summary>
    /// The only property given a validation rule in this class.
    /// </summary>
    private string _token;
    private string _cCName;
    private string _cCNumber;
    private DateTime? _cCExp;
    private string _cCEmailAddress;
    private string _cCCardType;

    #endregion Fields

    #region Business Rules

    /// <summary>
    /// Calls the base first so inherited rules stay registered, then attaches the CCUser.UniqueName
    /// handler to the Token property.
    /// </summary>
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();
      ValidationRules.AddRule<CCUser>(
        new RuleHandler<CCUser, RuleArgs>(CCUser.UniqueName),
        "Token" );
    }

    /// <summary>
    /// Builds two-digit month plus the last two digits of the four-digit year, e.g. month 3 of year
    /// 2031 gives "03" and "31", so "0331"; a null expiry gives an empty string.
    /// </summary>
    public string ExpDateToString()
    {
      if (!this.CCExp.HasValue)
      {
        return string.Empty;
      }
      return String.Format(
        "{0}{1}",
        this.CCExp.Value.Month.ToString("D2"),
        this.CCExp.Value.Year.ToString("D4").Substring(2,2));
    }

    #endregion Business Rules

    #region Properties

    [System.ComponentModel.DataObjectField(true, true)]
    public int CCUserNo
    {
      get { return _cCUserNo; }
      set
      {
        if (_cCUserNo != value)
        {
          OnPropertyChanging("CCUserNo", _cCUserNo, "_cCUserNo");
          _cCUserNo = value;
          OnPropertyChanged("CCUserNo");
        }
      }
    }

    public string Token
    {
      get { return _token; }
      set
      {
        if (_token != value)
        {
          OnPropertyChanging("Token", _token, "_token");
          _token = value;
          OnPropertyChanged("Token");
        }
      }
    }

    public string CCName
    {
      get { return _cCName; }
      set
      {
        if (_cCName != value)
        {
          OnPropertyChanging("CCName", _cCName, "_cCName");
          _cCName = value;
          OnPropertyChanged("CCName");
        }
      }
    }

    public string CCNumber
    {
      get { return _cCNumber; }
      set
      {
        if (_cCNumber != value)
        {
          OnPropertyChanging("CCNumber", _cCNumber, "_cCNumber");
          _cCNumber = value;
          OnPropertyChanged("CCNumber");
        }
      }
    }

    public DateTime? CCExp
    {
      get { return _cCExp; }
      set
      {
        if (_cCExp != value)
        {
          OnPropertyChanging("CCExp", _cCExp, "_cCExp");
          _cCExp = value;
          // Adjusts the stored expiry after the equality check, so listeners notified next see the
          // adjusted value.
          Util.Utilities.StripMilliseconds(ref _cCExp);
          OnPropertyChanged("CCExp");
        }
      }
    }

    public string CCEmailAddress
    {
      get { return _cCEmailAddress; }
      set
      {
        if (_cCEmailAddress != value)
        {
          OnPropertyChanging("CCEmailAddress", _cCEmailAddress, "_cCEmailAddress");
          _cCEmailAddress = value;
          OnPropertyChanged("CCEmailAddress");
        }
      }
    }

    public string CCCardType
    {
      get { return _cCCardType; }
      set
      {
        if (_cCCardType != value)
        {
          OnPropertyChanging("CCCardType", _cCCardType, "_cCCardType");
          _cCCardType = value;
          OnPropertyChanged("CCCardType");
        }
      }
    }

    #endregion Properties

    #region Constructors

    protected CCUser()
    {
    }

    public CCUser(bool startTracking)
      : base(startTracking)
    {
    }

    #endregion Constructors

    #region Mapping

    public override object GetPrimaryKeyValue()
    {
      return _cCUserNo;
    }

    protected override string GetPrimaryKeyMember()
    {
      return "_cCUserNo";
    }

    object IObjectHelper.this[string memberName]
    {
      get
      {
        switch (memberName)
        {
          case "_cCUserNo": return _cCUserNo;
          case "_token": return _token;
          case "_cCName": return _cCName;
          case "_cCNumber": return _cCNumber;
          case "_cCExp": return _cCExp;
          case "_cCEmailAddress": return _cCEmailAddress;
          case "_cCCardType": return _cCCardType;
          default:
            throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
        }
      }
      set
      {
        // Null columns are skipped while loading; outside loading, a null for _cCUserNo would fail
        // its unboxing cast.
        if (value == null && this.IsLoading)
          return;

        switch (memberName)
        {
          case "_cCUserNo": _cCUserNo = (int)value; break;
          case "_token": _token = (string)value; break;
          case "_cCName": _cCName = (string)value; break;
          case "_cCNumber": _cCNumber = (string)value; break;
          case "_cCExp": _cCExp = (DateTime?)value; break;
          case "_cCEmailAddress": _cCEmailAddress = (string)value; break;
          case "_cCCardType": _cCCardType = (string)value; break;
          default:
            throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
        }
      }
    }

    #endregion Mapping

    #region Comparison

    /// <summary>
    /// Ascending by CCUserNo, e.g. equal keys give 0; a null argument throws because other's field
    /// is read.
    /// </summary>
    public int CompareTo(CCUser other)
    {
      if (_cCUserNo == other._cCUserNo)
        return 0;
      return _cCUserNo > other._cCUserNo ? 1 : -1;
    }

    #endregion Comparison

    #region Class Referential Integrity

    #endregion

  }
}
