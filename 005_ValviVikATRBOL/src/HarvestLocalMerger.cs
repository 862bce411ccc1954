/*
 * Reconciles the locally stored RFID tags against the tags that the RFID machines report right
 * now, and updates each stored tag's status. The constructor takes a snapshot of both lists, each
 * sorted by upper-cased tag number. The inherited merge engine then pairs items through Compare
 * and calls one of three handlers. A tag in both lists is marked returned. A stored tag that was
 * returned but is no longer harvested is marked issued. A harvested tag with no stored entry may
 * be added as returned. Each handler logs its own failure and lets the merge go on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster.Util;

namespace ValviVik.ATR.BOL
{
  /// <summary>
  /// Merges a list of currently harvested tags with currently stored (local) tags to determine the status of the stored Local tags.
  /// </summary>
  class HarvestLocalMerger
    : ListMergeEngine<LocalRFID, RFIDTagInfo>
  {
    private IEnumerable<LocalRFID>
      _leftList;
    private IList<RFIDTagInfo>
      _rightList;


    public HarvestLocalMerger()
    {
      // The cache list is flattened across every RFID machine and then ordered with the same
      // upper-case key that Compare ignores case on, so both sides walk in matching order.
      _leftList = new List<LocalRFID>(
            ATRLiteRFID.GlobalManager.LocalRFIDCache.GetList(false)
            .OrderBy(r => r.RFID.ToUpper()));

      // The anonymous pair keeps the machine next to each tag only while sorting; just the tag
      // info is kept.
      _rightList = new List<RFIDTagInfo>(
         MachineManager.GlobalManager.GetRfidMachines().SelectMany(m => m.GetCurrentTags(), (m, t) => new { m, t })
         .OrderBy(a => a.t.TagNumber.ToUpper())
         .Select(a => a.t));
    }
    /// <summary>
    /// Case-insensitive, so "ab12" and "AB12" compare as 0 and are handled as one matched pair.
    /// </summary>
    protected override int Compare(LocalRFID leftItem, RFIDTagInfo rightItem)
    {
      return string.Compare(leftItem.RFID, rightItem.TagNumber, true);
    }

    protected override IEnumerable<LocalRFID> GetLeftList()
    {
      // The list is sorted again here with the same key as in the constructor, so the order the
      // engine sees always agrees with Compare.
      return _leftList.OrderBy(r => r.RFID.ToUpper());
    }

    protected override IEnumerable<RFIDTagInfo> GetRightList()
    {
      return _rightList.OrderBy(r => r.TagNumber.ToUpper());
    }

    protected override AdvanceFlag MatchedItem(LocalRFID leftItem, RFIDTagInfo rightItem)
    {
      try
      {
        // This starts as the connection state and is passed by ref to StatusChange, which may
        // update it.
        bool sync = ATRLiteManager.Connected;
        // This is set to null first because the first branch never assigns it, yet it is checked
        // below.
        Exception ex = null;

        //
        // If item currently not returned on ATRLOCAL, perform a "shadow" return.
        //
        if ((short)LocalRFID.RFIDStatus.Return != leftItem.Status)
        {
          // StopTransaction is cleared only for the shadow return and then restored, so the
          // previous setting survives this call.
          bool doSync = ATRLiteRFID.GlobalManager.StopTransaction;
          ATRLiteRFID.GlobalManager.StopTransaction = false;
          leftItem = ATRLiteRFID.GlobalManager.CreateTagReturn(leftItem, leftItem.LastEmployee, true);
          ATRLiteRFID.GlobalManager.StopTransaction = doSync;
        }
        //
        // If item is brand new, perform a "shadow" return.
        //
        else if (! leftItem.Status.HasValue)
        {
          leftItem.StatusChange(LocalRFID.RFIDStatus.Return, ATRLiteManager.DefaultEmployee, ATRLiteManager.Global.ClientCrib, null, LocalDateTimeHelper.CurrentTime, ref sync, out ex);
        }

        if (ex != null)
          ATRLiteManager.SetDisconnected(ex);

        // The written cache entry replaces the local reference.
        leftItem = ATRLiteRFID.GlobalManager.LocalRFIDCache.WriteCache(leftItem);

      }
      catch (Exception e)
      {
        ATRLiteManager.Logger.Error(string.Format("HarvestLocalMerge failed for matched pair of tags: {0}", leftItem.RFID), e);
      }
      // The pair is consumed even when processing failed, so one bad tag cannot stall the merge.
      return AdvanceFlag.AdvanceBoth;
    }

    protected override AdvanceFlag UnmatchedLeftItem(LocalRFID leftItem)
    {
      try
      {
        // Only stored tags whose status is Return and that are missing from the harvest are
        // changed, to Issue; all other stored tags are left alone.
        if (null != leftItem && (short)LocalRFID.RFIDStatus.Return == leftItem.Status)
        {
          AtrLiteTrans atrLiteTrans = null;
          //
          // This item requires a manual transaction.
          //
          if (! ATRLiteManager.Global.Initialized)
          {
            atrLiteTrans = AtrLiteTrans.Create();
            atrLiteTrans.EmployeeID = ATRLiteManager.DefaultEmployee;
            atrLiteTrans.Mode = (byte)AtrLiteTrans.Modes.Issue;
            atrLiteTrans.RFIDNo = leftItem.RFIDNo;
            atrLiteTrans.TransTime = LocalDateTimeHelper.CurrentTime;
            atrLiteTrans.UpdateStatus = (byte)LocalRFID.RFIDStatus.Return;
            atrLiteTrans.User1 = ATRLiteManager.Global.CurrentUser1;
            atrLiteTrans.User2 = ATRLiteManager.Global.CurrentUser2;
            atrLiteTrans.User3 = ATRLiteManager.Global.CurrentUser3;
            atrLiteTrans.User4 = ATRLiteManager.Global.CurrentUser4;
            atrLiteTrans.User5 = ATRLiteManager.Global.CurrentUser5;
            atrLiteTrans.User6 = ATRLiteManager.Global.CurrentUser6;
            atrLiteTrans = atrLiteTrans.Save();

            leftItem.LastTransaction = LocalDateTimeHelper.CurrentTime;
          }

          bool sync = ATRLiteManager.Connected;
          Exception ex;
          // A failure reported through ex marks the manager as disconnected rather than throwing.
          leftItem.StatusChange(LocalRFID.RFIDStatus.Issue, ATRLiteManager.DefaultEmployee, ATRLiteManager.Global.ClientCrib, atrLiteTrans, LocalDateTimeHelper.CurrentTime, ref sync, out ex);
          
          if (ex != null)
            ATRLiteManager.SetDisconnected(ex);

          leftItem = ATRLiteRFID.GlobalManager.LocalRFIDCache.WriteCache(leftItem);
        }
      }
      catch (Exception e)
      {
        ATRLiteManager.Logger.Error(string.Format("HarvestLocalMerge failed for unmatched Local tag: {0}", leftItem.RFID), e);
      }
      return base.UnmatchedLeftItem(leftItem);
    }

    protected override AdvanceFlag UnmatchedRightItem(RFIDTagInfo rightItem)
    {
      try
      {
        // When the setting limits reporting to this client's own tags, unknown harvested tags are
        // ignored.
        if (! Properties.Settings.Default.RFIDReportMyTagsOnly)
        {
          // A new cache entry is created for the unknown tag and recorded as returned to the
          // client crib.
          LocalRFID l = ATRLiteRFID.GlobalManager.LocalRFIDCache.AddNew(rightItem.TagNumber);
          bool sync = ATRLiteManager.Connected;
          Exception ex;
          l.StatusChange(LocalRFID.RFIDStatus.Return, ATRLiteManager.DefaultEmployee, ATRLiteManager.Global.ClientCrib, null, LocalDateTimeHelper.CurrentTime, ref sync, out ex);
          if (ex != null)
            ATRLiteManager.SetDisconnected(ex);

          l = ATRLiteRFID.GlobalManager.LocalRFIDCache.WriteCache(l);
        }
      }
      catch (Exception e)
      {
        ATRLiteManager.Logger.Error(string.Format("HarvestLocalMerge failed for unmatched harvested tag: {0}", rightItem.TagNumber), e);
      }
      return base.UnmatchedRightItem(rightItem);
    }
  }
}
