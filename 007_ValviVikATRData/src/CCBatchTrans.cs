/*
 * Maps one card batch transaction row for the Wilson OR mapper, holding the CCUser key, an
 * optional transaction ID, price, item fields and a receipt email. PersistBase supplies change
 * tracking, and the IObjectHelper indexer gives the mapper access to fields by name. Setters raise
 * changing and changed notifications only when a value really differs, and CompareTo sorts by the
 * primary key.
 */
using System;
using Wilson.ORMapper;
using Csla;
using Csla.WORMapper;
using ValviVik.ATR.Data.Util;

namespace ValviVik.ATR.Data
{
  [Serializable()]
  [ForceLocal]
  [System.ComponentModel.DataObject(true)]
  public class CCBatchTrans : PersistBase<CCBatchTrans>, IObjectHelper, IComparable<CCBatchTrans>
  {
    /// <summary>
    /// AtrLiteTrans.ApprovalStatus values, the numbers that the card handling stores there.
    /// </summary>
    public enum ApprovalStatuses : byte
    {
      /// <summary>
      /// Stored as a byte; only 0 and 1 are named, so any other stored number cast to this enum has
      /// no name.
      /// </summary>
      Declined = 0,
      Approved = 1,
    }

    #region Fields

    /// <summary>
    /// Primary key; GetPrimaryKeyMember returns this field's name, and the indexer keys use the
    /// same spelling.
    /// </summary>
    private int _cCBatchTransNo;
    /// <summary>
    /// Key of the related CCUser row; as a non-nullable int, a null column during load leaves it at
    /// 0.
    /// </summary>
    private int _cCUserNo;
    private int? _aTRLiteTransID;
    private decimal? _totalPrice;
    private string _itemNumber;
    private string _itemDescription;
    private string _receiptEmailAddress;

    #endregion Fields

    #region Properties

    /// <summary>
    /// DataObjectField(true, true) marks the property as key and identity for data-bound designers;
    /// unlike BinaryImageNo, this setter is public.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    public int CCBatchTransNo
    {
      get { return _cCBatchTransNo; }
      set
      {
        if (_cCBatchTransNo != value)
        {
          OnPropertyChanging("CCBatchTransNo", _cCBatchTransNo, "_cCBatchTransNo");
          _cCBatchTransNo = value;
          OnPropertyChanged("CCBatchTransNo");
        }
      }
    }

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

    public int? ATRLiteTransID
    {
      get { return _aTRLiteTransID; }
      set
      {
        if (_aTRLiteTransID != value)
        {
          OnPropertyChanging("ATRLiteTransID", _aTRLiteTransID, "_aTRLiteTransID");
          _aTRLiteTransID = value;
          OnPropertyChanged("ATRLiteTransID");
        }
      }
    }

    public decimal? TotalPrice
    {
      get { return _totalPrice; }
      set
      {
        // Nullable comparison: null and 0 are different values, so changing between them raises
        // notifications.
        if (_totalPrice != value)
        {
          OnPropertyChanging("TotalPrice", _totalPrice, "_totalPrice");
          _totalPrice = value;
          OnPropertyChanged("TotalPrice");
        }
      }
    }

    public string ItemNumber
    {
      get { return _itemNumber; }
      set
      {
        if (_itemNumber != value)
        {
          OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
          _itemNumber = value;
          OnPropertyChanged("ItemNumber");
        }
      }
    }

    public string ItemDescription
    {
      get { return _itemDescription; }
      set
      {
        if (_itemDescription != value)
        {
          OnPropertyChanging("ItemDescription", _itemDescription, "_itemDescription");
          _itemDescription = value;
          OnPropertyChanged("ItemDescription");
        }
      }
    }

    public string ReceiptEmailAddress
    {
      get { return _receiptEmailAddress; }
      set
      {
        if (_receiptEmailAddress != value)
        {
          OnPropertyChanging("ReceiptEmailAddress", _receiptEmailAddress, "_receiptEmailAddress");
          _receiptEmailAddress = value;
          OnPropertyChanged("ReceiptEmailAddress");
        }
      }
    }

    #endregion Properties

    #region Constructors

    protected CCBatchTrans()
    {
    }

    public CCBatchTrans(bool startTracking)
      : base(startTracking)
    {
    }

    #endregion Constructors

    #region Mapping

    public override object GetPrimaryKeyValue()
    {
      return _cCBatchTransNo;
    }

    protected override string GetPrimaryKeyMember()
    {
      return "_cCBatchTransNo";
    }

    object IObjectHelper.this[string memberName]
    {
      get
      {
        switch (memberName)
        {
          case "_cCBatchTransNo": return _cCBatchTransNo;
          case "_cCUserNo": return _cCUserNo;
          case "_aTRLiteTransID": return _aTRLiteTransID;
          case "_totalPrice": return _totalPrice;
          case "_itemNumber": return _itemNumber;
          case "_itemDescription": return _itemDescription;
          case "_receiptEmailAddress": return _receiptEmailAddress;
          default:
            throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
        }
      }
      set
      {
        // Null columns are skipped while loading; a null passed outside loading fails the unboxing
        // casts for the two int keys.
        if (value == null && this.IsLoading)
          return;

        switch (memberName)
        {
          case "_cCBatchTransNo": _cCBatchTransNo = (int)value; break;
          case "_cCUserNo": _cCUserNo = (int)value; break;
          case "_aTRLiteTransID": _aTRLiteTransID = (int?)value; break;
          case "_totalPrice": _totalPrice = (decimal?)value; break;
          case "_itemNumber": _itemNumber = (string)value; break;
          case "_itemDescription": _itemDescription = (string)value; break;
          case "_receiptEmailAddress": _receiptEmailAddress = (string)value; break;
          default:
            throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
        }
      }
    }

    #endregion Mapping

    #region Comparison

    /// <summary>
    /// Ascending by CCBatchTransNo, e.g. 7 against 3 gives 1; a null argument throws because
    /// other's field is read.
    /// </summary>
    public int CompareTo(CCBatchTrans other)
    {
      if (_cCBatchTransNo == other._cCBatchTransNo)
        return 0;
      return _cCBatchTransNo > other._cCBatchTransNo ? 1 : -1;
    }

    #endregion Comparison

    #region Class Referential Integrity

    #endregion

  }
}
