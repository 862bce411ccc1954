/*
 * Defines the persisted detail row that records when a serial ID in a crib bin was counted, along
 * with a command that prepares a station's bin for a serial item count. InitForSerialItemCount
 * sends the station through the CSLA DataPortal to the nested Initializer. Inside one transaction,
 * Initializer makes sure the bin has an item inventory row, deletes detail rows older than the
 * current period, and can copy recent counts from ITEMSERIAL. The returned flag is true only when
 * an item inventory row had to be created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Csla;
using Csla.Serialization;
using Csla.Validation;
using Csla.Reflection;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
  ///<summary>
  /// Conversion of table CYCLECOUNTDETAIL
  ///</summary>
  [Serializable()]
  [DataObject(true)]
  public class CycleCountDetail : PersistBase<CycleCountDetail>, Wilson.ORMapper.IObjectHelper, IComparable<CycleCountDetail>
  {
    #region Business Methods
    /// <summary>
    /// The result comes from the Initializer command's _arg2 after it has run.
    /// </summary>
    public static bool InitForSerialItemCount(STATION s)
    {
      return Initializer.InitForSerialItemCount(s);
    }
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();

      // SerialID and CribBin must be non-empty strings, and DateCounted must hold a value even
      // though its type is nullable.
      ValidationRules.AddRule(CommonRules.StringRequired, "SerialID");
      ValidationRules.AddRule(CommonRules.StringRequired, "CribBin");

      ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<DateTime>, "DateCounted");


    }
    #endregion


    #region Validation

    #endregion

    #region Data Properties
    private Int32 _cycleCountDetailNo;
    /// <summary>
    /// No.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
    [System.ComponentModel.ReadOnly(true)]
    public Int32 CycleCountDetailNo
    {
      get { return _cycleCountDetailNo; }
      internal set
      {
        if (_cycleCountDetailNo != value)
        {
          OnPropertyChanging("CycleCountDetailNo", _cycleCountDetailNo, "_cycleCountDetailNo");
          _cycleCountDetailNo = value;
          PropertyHasChanged("CycleCountDetailNo");
          }
      }
    }

    private string _cribBin;
    /// <summary>
    /// Crib Bin
    /// </summary>
    public string CribBin
    {
      get { return _cribBin; }
      set
      {
        if (_cribBin != value)
        {
          OnPropertyChanging("CribBin", _cribBin, "_cribBin");
          _cribBin = value;
          PropertyHasChanged("CribBin");
          }
      }
    }

    private string _serialID;
    /// <summary>
    /// Serial ID
    /// </summary>
    public string SerialID
    {
      get { return _serialID; }
      set
      {
        if (_serialID != value)
        {
          OnPropertyChanging("SerialID", _serialID, "_serialID");
          _serialID = value;
          PropertyHasChanged("SerialID");
          }
      }
    }

    /// <summary>
    /// Stored without milliseconds so that later comparisons against a period start match what is
    /// saved.
    /// </summary>
    private DateTime? _dateCounted;
    /// <summary>
    /// Date Counted
    /// </summary>
    public DateTime? DateCounted
    {
      get { return _dateCounted; }
      set
      {
        if (_dateCounted != value)
        {
          OnPropertyChanging("DateCounted", _dateCounted, "_dateCounted");
          _dateCounted = value;
          Utilities.StripMilliseconds(ref _dateCounted);
          PropertyHasChanged("DateCounted");
          }
      }
    }

    #endregion

    #region Factory Methods
    protected CycleCountDetail()
    { /* require use of factory methods */ }

    public CycleCountDetail(bool startTracking) : base(startTracking)
    {
     //  This is to comply with ITrackStatus
    }
    #endregion

    #region CSLA interface.

    public override object GetPrimaryKeyValue()
    {
      return _cycleCountDetailNo;
    }

    protected override string GetPrimaryKeyMember()
    {
      return "_cycleCountDetailNo";
    }

    #endregion

    #region IObjectHelper

      /// <summary>
      /// Field access for the ORMapper by field name; the switch covers the four fields, and any
      /// other name throws.
      /// </summary>
      object Wilson.ORMapper.IObjectHelper.this[string memberName]
      {
        get
        {
          switch (memberName)
          {
          case "_cycleCountDetailNo": return _cycleCountDetailNo;
          case "_cribBin": return _cribBin;
          case "_serialID": return _serialID;
          case "_dateCounted": return _dateCounted;
          default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
          }
        }
        set
        {
        // A null arriving during load is skipped and leaves the field unchanged.
        if ((value == null) && IsLoading)
        {
          // This is a temporary hack to allow corrupted 
          // null values to not crash IObjectHelper.
          // Similar code added to PersistBase: 
          // GTFMS-3665
          return;
        }
          switch (memberName)
          {
          case "_cycleCountDetailNo": _cycleCountDetailNo = (Int32)value;break;
          case "_cribBin": _cribBin = (String)value;break;
          case "_serialID": _serialID = (String)value;break;
          case "_dateCounted": _dateCounted = (DateTime?)value;break;
          default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
          }
        }
      }


    #endregion

    #region IComparable<CYCLECOUNTDETAIL> Members

    /// <summary>
    /// Orders by CycleCountDetailNo alone.
    /// </summary>
    public int CompareTo(CycleCountDetail other)
    {
      int retVal;
      if (_cycleCountDetailNo == other._cycleCountDetailNo) retVal = 0;
      else if (_cycleCountDetailNo > other._cycleCountDetailNo) retVal = 1;
      else retVal = -1;
      return retVal;
    }
    #endregion

    /// <summary>
    /// The station is the command argument (_arg), and the bool result (_arg2) stays false unless
    /// an inventory row is created.
    /// </summary>
    [Serializable]
    class Initializer :
      TransactionalCommand<Initializer, STATION, bool>
    {
      public static bool InitForSerialItemCount(STATION s)
      {
        // Builds the command for the station under the Base schema category, runs it through the
        // DataPortal, and reads the flag back from the returned instance.
        return DataPortal.Execute<Initializer>(TransactionalCommand<Initializer, STATION>.CreateCommand(s,SchemaCategory.Base.ToString()))._arg2;
      }

      protected override void Execute(TransactionContext context)
      {
        // BeginDate from the station's statistics marks the start of the current count period and
        // drives both the delete and the insert below.
        CycleCountStatisticsObj statsObject = _arg.GetCycleCountStatisticsObject(true);
        DateTime startDate = statsObject.BeginDate;
        string objCribBin = _arg.CribBin;
        // A null scalar is treated as zero, so the bin counts as having no item inventory row.
        var itemInventory = context.GetScalar<Int32>(@"SELECT COUNT(*) FROM ITEMINVENTORY WHERE CRIBBIN = {0}", objCribBin) ?? 0;
        if (itemInventory == 0) //do not have an entry in item Inventory
        {
          // The row is written through the same transaction context, so it commits or rolls back
          // together with the detail changes.
          ItemInventory iView = Data.ItemInventory.Create(_arg);
          iView.Update(context);
          _arg2 = true;
        }

        // Deletes this bin's detail rows counted before the period start. This runs before the
        // insert, so the insert's NOT IN check only sees rows from the current period, and a
        // serial whose old row was just deleted can be added back if it was counted again.
        Delete(context, "CRIBBIN = {0} AND DATECOUNTED < {1}", objCribBin, startDate);
        // A null option counts as zero, so the copy step is skipped.
        if (statsObject.CacheObject.AutoUpdateSerialIDOption.GetValueOrDefault() != 0)
        {
          // Copies serials in this bin that pass the status filter and were last counted on or
          // after the period start, skipping serial IDs that already have a detail row for the
          // bin; for example, a serial last counted before the start is left out.
          context.ExecuteCommand<CycleCountDetail>(@"INSERT INTO CYCLECOUNTDETAIL(SERIALID, CRIBBIN, DATECOUNTED) " +
            "SELECT SERIALID, CRIBBIN, DATELASTCOUNT FROM ITEMSERIAL WHERE "+ItemSerial.BinQuantityStatusFilter+" AND CRIBBIN={0} " +
            "AND DATELASTCOUNT >= {1} AND SERIALID NOT IN (SELECT SERIALID FROM CYCLECOUNTDETAIL WHERE CRIBBIN={0})", objCribBin, startDate);
        }
      }
    }
  }
}
