using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
#if UseSQLite
using System.Data.SQLite;
#else
#endif

using System.Xml.Serialization;
using System.IO;


using System.Collections;
using Csla;
using Csla.Server;
using Csla.Core;
using Csla.Data;

using System.Windows.Forms;

#region ATR Data

using Csla.WORMapper;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Util;

#endregion

namespace ValviVik.ATR.BOL
{
    public partial class DataDownloader
    {

        #region DbtoLocal mergers
        internal partial class LinkedFilesMerger : CribMaster.Util.ListMergeEngine<ATR.Data.LinkedFiles, CribMaster.Data.LinkedFiles>
        {
            #region Constructor

            public bool Mergable
            {
                get { return _rightList != null && _leftList != null; }
            }

            #endregion

            #region overrides

            protected override int Compare(ValviVik.ATR.Data.LinkedFiles leftItem, ValviVik.CribMaster.Data.LinkedFiles rightItem)
            {
                return leftItem.Id.CompareTo(rightItem.Id);
            }


            public override void DoMerge()
            {
                base.DoMerge();

                // save all linked files has been added or updated.
                for (int dataIndex = 0; dataIndex < _leftList.Count; dataIndex++)
                {
                    try 
                    { 
                        _leftList.SaveItem(dataIndex);
                    }
                    catch
                    {
                        Utilities.PerformanceManager.TaskError++;
                    }
                }

                Utilities.PerformanceManager.TaskCount = _leftList.Count;
            }

            protected override IEnumerable<ValviVik.ATR.Data.LinkedFiles> GetLeftList()
            {
                return _leftList.OrderBy(l => l.Id);
            }

            protected override IEnumerable<ValviVik.CribMaster.Data.LinkedFiles> GetRightList()
            {
                return _rightList.OrderBy(l => l.Id);
            }


            protected override ListMergeEngine<ValviVik.ATR.Data.LinkedFiles, CribMaster.Data.LinkedFiles>.AdvanceFlag MatchedItem(ValviVik.ATR.Data.LinkedFiles leftItem, ValviVik.CribMaster.Data.LinkedFiles rightItem)
            {
                try
                {
                    if (leftItem.FileName == string.Empty)
                        leftItem.FileName = null;

                    leftItem.KeyName = rightItem.KeyName;

                    // added below codes to support to update the FileName (on ValviVik4 side, files have to called UpdateFileName) when data mismatch.
                    string localFile = LocalLinks.LocalFileExist(rightItem.FileName);
                    leftItem.FileName = (string.IsNullOrEmpty(localFile)) ? rightItem.FileName : localFile;
                    leftItem.TableType = rightItem.TableType;

                    if (ATRLiteManager.Global.IsSupportedImage(rightItem.FileName))
                    {
                        // If file content is modified and LocalLinks.LocalFileExist on ValviVik4 side is disable,
                        // so File.exist(FileName) on ATR side will always be true and cannot support to download modified image from ValviVik4 to Local/ATR. 
                        leftItem.FileName = LocalLinks.GetFile(rightItem.FileName, ATRLiteManager.Connected);

                        if (string.IsNullOrEmpty(leftItem.FileName))
                        {
                            localFile = LocalLinks.LocalFileExist(rightItem.FileName);
                            leftItem.FileName = (string.IsNullOrEmpty(localFile)) ? rightItem.FileName : localFile;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Info("LinkedFilesMerger-{0}", ex);
                    Utilities.PerformanceManager.TaskError++;
                }

                Utilities.PerformanceManager.TaskUpdate++;
                return AdvanceFlag.AdvanceBoth;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.LinkedFiles, CribMaster.Data.LinkedFiles>.AdvanceFlag UnmatchedLeftItem(ValviVik.ATR.Data.LinkedFiles leftItem)
            {
                leftItem.Delete();
                Utilities.PerformanceManager.TaskDelete++;
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.LinkedFiles, CribMaster.Data.LinkedFiles>.AdvanceFlag UnmatchedRightItem(ValviVik.CribMaster.Data.LinkedFiles rightItem)
            {
                try
                {
                    ValviVik.ATR.Data.LinkedFiles o = ValviVik.ATR.Data.LinkedFiles.Create();

                    o.Id = rightItem.Id;
                    o.KeyName = rightItem.KeyName;
                    
                    // added below codes to support to update the FileName (on ValviVik4 side, files have to called UpdateFileName) when data mismatch.
                    o.FileName = rightItem.FileName;
                    o.TableType = rightItem.TableType;

                    if (ATRLiteManager.Global.IsSupportedImage(rightItem.FileName))
                    {
                        o.FileName = LocalLinks.GetFile(rightItem.FileName, ATRLiteManager.Connected);

                        if (string.IsNullOrEmpty(o.FileName))
                        {
                            o.FileName = rightItem.FileName;
                        }
                    }

                    o = o.Save();
                    Utilities.PerformanceManager.TaskAdd++;
                }
                catch (Exception)
                {
                    Utilities.PerformanceManager.TaskError++;
                }
                return base.UnmatchedRightItem(rightItem);
            }

            #endregion
        }

        internal class WoMerger : CribMaster.Util.ListMergeEngine<STATION, CribMaster.Data.WO>
        {
            #region Properties

            public bool Mergable { get; private set; }
            #endregion

            // Work orders are not kept locally (Mergable stays false), so there is nothing to merge.
            protected override IEnumerable<STATION> GetLeftList() { throw new NotSupportedException("Work orders are not merged."); }
            protected override IEnumerable<CribMaster.Data.WO> GetRightList() { return FetchWorkOrders(); }
            protected override int Compare(STATION leftItem, CribMaster.Data.WO rightItem) { throw new NotSupportedException("Work orders are not merged."); }
        }

        internal class CHECKOUTMerger : CribMaster.Util.ListMergeEngine<ValviVik.ATR.Data.CHECKOUT, CribMaster.Data.CHECKOUT>
        {
            #region Constructor

            public CHECKOUTMerger()
            {
                _leftList = ATR.Data.CHECKOUT.GetEditableRootList("", "ID");

                try
                {
                    _rightList = DataDownloader.FetchCHECKOUT();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }

            }

            public bool Mergable
            {
                get { return _rightList != null && _leftList != null; }
            }

            #endregion

            #region overrides

            protected override int Compare(ValviVik.ATR.Data.CHECKOUT leftItem, ValviVik.CribMaster.Data.CHECKOUT rightItem)
            {

                if (leftItem.Id == null)
                    return -1;

                return leftItem.Id.Value.CompareTo(rightItem.Id);
            }


            public override void DoMerge()
            {
                base.DoMerge();

                // save all the checkout has been added or updated.
                for (int checkoutIndex = 0; checkoutIndex < _leftList.Count; checkoutIndex++)
                {
                    try { _leftList.SaveItem(checkoutIndex); }
                    catch (Exception ex)
                    {
                        ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "This checkout record couldn't be saved: {0}\r\n{1}\r\n{2}"
                            , _leftList[checkoutIndex]
                            , ex.Message
                            , ex.StackTrace), ex);

                        Utilities.PerformanceManager.TaskError++;
                    }
                }
            }

            WORMapperEditableRootList<ATR.Data.CHECKOUT> _leftList;
            IEnumerable<CribMaster.Data.CHECKOUT> _rightList;

            protected override IEnumerable<ValviVik.ATR.Data.CHECKOUT> GetLeftList()
            {
                return _leftList;
            }

            protected override IEnumerable<ValviVik.CribMaster.Data.CHECKOUT> GetRightList()
            {
                return _rightList;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.CHECKOUT, CribMaster.Data.CHECKOUT>.AdvanceFlag MatchedItem(ValviVik.ATR.Data.CHECKOUT leftItem, ValviVik.CribMaster.Data.CHECKOUT rightItem)
            {
                try { ATR.Data.CHECKOUT.MatchInfo(leftItem, rightItem); }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Info("CHECKOUTMerger-{0}", ex);
                }
                return AdvanceFlag.AdvanceBoth;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.CHECKOUT, CribMaster.Data.CHECKOUT>.AdvanceFlag UnmatchedLeftItem(ValviVik.ATR.Data.CHECKOUT leftItem)
            {
                leftItem.Delete();
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.CHECKOUT, CribMaster.Data.CHECKOUT>.AdvanceFlag UnmatchedRightItem(ValviVik.CribMaster.Data.CHECKOUT rightItem)
            {
                try
                {
                    CHECKOUT.Create(rightItem).Save();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "This checkout record couldn't be added: {0}\r\n{1}\r\n{2}"
                            , rightItem
                            , ex.Message
                            , ex.StackTrace), ex);

                    Utilities.PerformanceManager.TaskError++;
                }
                return base.UnmatchedRightItem(rightItem);
            }

            #endregion
        }

        internal class ToolBagMerger : CribMaster.Util.ListMergeEngine<ATR.Data.ToolBag, CribMaster.Data.ToolBag>
        {
            #region Constructor

            public ToolBagMerger(int? ToolBagNo = null)
            {
                _leftList = ATR.Data.ToolBag.GetEditableRootList("", "ToolBagNo");

                try{
                
                _rightList = DataDownloader.FetchToolBag(ToolBagNo);
                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }
            }

            public bool Mergable
            {
                get { return _rightList != null && _leftList != null; }
            }

            #endregion

            #region overrides

            protected override int Compare(ValviVik.ATR.Data.ToolBag leftItem, ValviVik.CribMaster.Data.ToolBag rightItem)
            {

                if (leftItem.ToolBagNo != rightItem.ToolBagNo)
                    return System.Collections.Comparer.Default.Compare(leftItem.ToolBagNo, rightItem.ToolBagNo);

                return 0;
            }


            public override void DoMerge()
            {
                base.DoMerge();

                // save all the ToolBag has been added or updated.
                for (int dataIndex = 0; dataIndex < _leftList.Count; dataIndex++)
                {
                    try { _leftList.SaveItem(dataIndex); }
                    catch (Exception ex)
                    {
                        ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "This ToolBag record couldn't be saved: {0}\r\n{1}\r\n{2}"
                            , _leftList[dataIndex]
                            , ex.Message
                            , ex.StackTrace), ex);

                        Utilities.PerformanceManager.TaskError++;
                    }
                }
            }

            WORMapperEditableRootList<ATR.Data.ToolBag> _leftList;
            IEnumerable<CribMaster.Data.ToolBag> _rightList;

            protected override IEnumerable<ValviVik.ATR.Data.ToolBag> GetLeftList()
            {
                return _leftList;
            }

            protected override IEnumerable<ValviVik.CribMaster.Data.ToolBag> GetRightList()
            {
                return _rightList;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.ToolBag, CribMaster.Data.ToolBag>.AdvanceFlag MatchedItem(ValviVik.ATR.Data.ToolBag leftItem, ValviVik.CribMaster.Data.ToolBag rightItem)
            {
                try { ATR.Data.ToolBag.MatchInfo(leftItem, rightItem); }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Info("ToolBagMerger-{0}", ex);
                }
                return AdvanceFlag.AdvanceBoth;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.ToolBag, CribMaster.Data.ToolBag>.AdvanceFlag UnmatchedLeftItem(ValviVik.ATR.Data.ToolBag leftItem)
            {
                leftItem.Delete();
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.ToolBag, CribMaster.Data.ToolBag>.AdvanceFlag UnmatchedRightItem(ValviVik.CribMaster.Data.ToolBag rightItem)
            {
                try
                {
                    ATR.Data.ToolBag.Create(rightItem).Save();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "This ToolBag record couldn't be added: {0}\r\n{1}\r\n{2}"
                            , rightItem
                            , ex.Message
                            , ex.StackTrace), ex);

                    Utilities.PerformanceManager.TaskError++;
                }
                return base.UnmatchedRightItem(rightItem);
            }

            #endregion
        }

        internal class ToolBagDetailMerger : CribMaster.Util.ListMergeEngine<ATR.Data.ToolBagDetail, CribMaster.Data.ToolBagDetail>
        {
            #region Constructor

            public ToolBagDetailMerger()
            {
                _leftList = ATR.Data.ToolBagDetail.GetEditableRootList("", "ToolBagDetailNo");

                try
                {
                    _rightList = DataDownloader.FetchToolBagDetail();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }
            }

            public bool Mergable
            {
                get { return _rightList != null && _leftList != null; }
            }

            #endregion

            #region overrides

            protected override int Compare(ValviVik.ATR.Data.ToolBagDetail leftItem, ValviVik.CribMaster.Data.ToolBagDetail rightItem)
            {

                if (leftItem.ToolBagDetailNo != rightItem.ToolBagDetailNo)
                    return System.Collections.Comparer.Default.Compare(leftItem.ToolBagDetailNo, rightItem.ToolBagDetailNo);

                return 0;
            }


            public override void DoMerge()
            {
                base.DoMerge();

                // save all the ToolBagDetail has been added or updated.
                for (int dataIndex = 0; dataIndex < _leftList.Count; dataIndex++)
                {
                    try { _leftList.SaveItem(dataIndex); }
                    catch (Exception ex)
                    {
                        ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "This ToolBagDetail record couldn't be saved: {0}\r\n{1}\r\n{2}"
                            , _leftList[dataIndex]
                            , ex.Message
                            , ex.StackTrace), ex);

                        Utilities.PerformanceManager.TaskError++;
                    }
                }
            }

            WORMapperEditableRootList<ATR.Data.ToolBagDetail> _leftList;
            IEnumerable<CribMaster.Data.ToolBagDetail> _rightList;

            protected override IEnumerable<ValviVik.ATR.Data.ToolBagDetail> GetLeftList()
            {
                return _leftList;
            }

            protected override IEnumerable<ValviVik.CribMaster.Data.ToolBagDetail> GetRightList()
            {
                return _rightList;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.ToolBagDetail, CribMaster.Data.ToolBagDetail>.AdvanceFlag MatchedItem(ValviVik.ATR.Data.ToolBagDetail leftItem, ValviVik.CribMaster.Data.ToolBagDetail rightItem)
            {
                try { ATR.Data.ToolBagDetail.MatchInfo(leftItem, rightItem); }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Info("ToolBagDetailMerger-{0}", ex);
                }
                return AdvanceFlag.AdvanceBoth;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.ToolBagDetail, CribMaster.Data.ToolBagDetail>.AdvanceFlag UnmatchedLeftItem(ValviVik.ATR.Data.ToolBagDetail leftItem)
            {
                leftItem.Delete();
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.ToolBagDetail, CribMaster.Data.ToolBagDetail>.AdvanceFlag UnmatchedRightItem(ValviVik.CribMaster.Data.ToolBagDetail rightItem)
            {
                try
                {
                    ATR.Data.ToolBagDetail.Create(rightItem).Save();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "This ToolBagDetail record couldn't be added: {0}\r\n{1}\r\n{2}"
                            , rightItem
                            , ex.Message
                            , ex.StackTrace), ex);

                    Utilities.PerformanceManager.TaskError++;
                }
                return base.UnmatchedRightItem(rightItem);
            }

            #endregion
        }

        internal class KeywordMerger : CribMaster.Util.ListMergeEngine<ATR.Data.Keyword, CribMaster.Data.Keyword>
        {
            #region Constructor

            public KeywordMerger()
            {
                _leftList = ATR.Data.Keyword.GetEditableRootList("", "KeywordNo");

                try{
                
                _rightList = DataDownloader.FetchKeywords();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }
            }

            public bool Mergable
            {
                get { return _rightList != null && _leftList != null; }
            }

            #endregion

            #region overrides

            protected override int Compare(ValviVik.ATR.Data.Keyword leftItem, ValviVik.CribMaster.Data.Keyword rightItem)
            {

                if (leftItem.KeywordNo != rightItem.KeywordNo)
                    return System.Collections.Comparer.Default.Compare(leftItem.KeywordNo, rightItem.KeywordNo);

                return 0;
            }


            public override void DoMerge()
            {
                base.DoMerge();

                // save all the Keyword has been added or updated.
                for (int dataIndex = 0; dataIndex < _leftList.Count; dataIndex++)
                {
                    try { _leftList.SaveItem(dataIndex); }
                    catch (Exception ex)
                    {
                        ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "Keyword record couldn't be saved: {0}\r\n{1}\r\n{2}"
                            , _leftList[dataIndex]
                            , ex.Message
                            , ex.StackTrace), ex);

                        Utilities.PerformanceManager.TaskError++;
                    }
                }
            }

            WORMapperEditableRootList<ATR.Data.Keyword> _leftList;
            IEnumerable<CribMaster.Data.Keyword> _rightList;

            protected override IEnumerable<ValviVik.ATR.Data.Keyword> GetLeftList()
            {
                return _leftList;
            }

            protected override IEnumerable<ValviVik.CribMaster.Data.Keyword> GetRightList()
            {
                return _rightList;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.Keyword, CribMaster.Data.Keyword>.AdvanceFlag MatchedItem(ValviVik.ATR.Data.Keyword leftItem, ValviVik.CribMaster.Data.Keyword rightItem)
            {
                try { ATR.Data.Keyword.MatchInfo(leftItem, rightItem); }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Info("KeywordMerger-{0}", ex);
                }
                return AdvanceFlag.AdvanceBoth;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.Keyword, CribMaster.Data.Keyword>.AdvanceFlag UnmatchedLeftItem(ValviVik.ATR.Data.Keyword leftItem)
            {
                leftItem.Delete();
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.Keyword, CribMaster.Data.Keyword>.AdvanceFlag UnmatchedRightItem(ValviVik.CribMaster.Data.Keyword rightItem)
            {
                try
                {
                    ATR.Data.Keyword.Create(rightItem).Save();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "Keyword record couldn't be added: {0}\r\n{1}\r\n{2}"
                            , rightItem
                            , ex.Message
                            , ex.StackTrace), ex);

                    Utilities.PerformanceManager.TaskError++;
                }
                return base.UnmatchedRightItem(rightItem);
            }

            #endregion
        }

        internal class LinkedKeywordMerger : CribMaster.Util.ListMergeEngine<ATR.Data.LinkedKeyword, CribMaster.Data.LinkedKeyword>
        {
            #region Constructor

            public LinkedKeywordMerger()
            {
                _leftList = ATR.Data.LinkedKeyword.GetEditableRootList("", "LinkedKeywordNo");

                try
                {
                    _rightList = DataDownloader.FetchLinkedKeywords();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }
            }

            public bool Mergable
            {
                get { return _rightList != null && _leftList != null; }
            }

            #endregion

            #region overrides

            protected override int Compare(ValviVik.ATR.Data.LinkedKeyword leftItem, ValviVik.CribMaster.Data.LinkedKeyword rightItem)
            {

                if (leftItem.LinkedKeywordNo != rightItem.LinkedKeywordNo)
                    return System.Collections.Comparer.Default.Compare(leftItem.LinkedKeywordNo, rightItem.LinkedKeywordNo);

                return 0;
            }


            public override void DoMerge()
            {
                base.DoMerge();

                // save all the LinkedKeyword has been added or updated.
                for (int dataIndex = 0; dataIndex < _leftList.Count; dataIndex++)
                {
                    try { _leftList.SaveItem(dataIndex); }
                    catch (Exception ex)
                    {
                        ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "LinkedKeyword record couldn't be saved: {0}\r\n{1}\r\n{2}"
                            , _leftList[dataIndex]
                            , ex.Message
                            , ex.StackTrace), ex);

                        Utilities.PerformanceManager.TaskError++;
                    }
                }
            }

            WORMapperEditableRootList<ATR.Data.LinkedKeyword> _leftList;
            IEnumerable<CribMaster.Data.LinkedKeyword> _rightList;

            protected override IEnumerable<ValviVik.ATR.Data.LinkedKeyword> GetLeftList()
            {
                return _leftList;
            }

            protected override IEnumerable<ValviVik.CribMaster.Data.LinkedKeyword> GetRightList()
            {
                return _rightList;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.LinkedKeyword, CribMaster.Data.LinkedKeyword>.AdvanceFlag MatchedItem(ValviVik.ATR.Data.LinkedKeyword leftItem, ValviVik.CribMaster.Data.LinkedKeyword rightItem)
            {
                try
                {
                    ATR.Data.LinkedKeyword.MatchInfo(leftItem, rightItem);
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Info("LinkedKeyword-{0}", ex);
                }
                return AdvanceFlag.AdvanceBoth;
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.LinkedKeyword, CribMaster.Data.LinkedKeyword>.AdvanceFlag UnmatchedLeftItem(ValviVik.ATR.Data.LinkedKeyword leftItem)
            {
                leftItem.Delete();
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override ListMergeEngine<ValviVik.ATR.Data.LinkedKeyword, CribMaster.Data.LinkedKeyword>.AdvanceFlag UnmatchedRightItem(ValviVik.CribMaster.Data.LinkedKeyword rightItem)
            {
                try
                {
                    ATR.Data.LinkedKeyword.Create(rightItem).Save();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "Keyword record couldn't be added: {0}\r\n{1}\r\n{2}"
                            , rightItem
                            , ex.Message
                            , ex.StackTrace), ex);

                    Utilities.PerformanceManager.TaskError++;
                }
                return base.UnmatchedRightItem(rightItem);
            }

            #endregion
        }

        internal class LotNumberMerger : CribMaster.Util.ListMergeEngine<ATR.Data.LocalLotNumber, CribMaster.Data.LotNumber>
        {
            #region Constructor

            public LotNumberMerger(int? LotNumberNo = null)
            {
                _leftList = ATR.Data.LocalLotNumber.GetEditableRootList("", "LotNo");

                try
                {
                    _rightList = DataDownloader.FetchLotNumber(LotNumberNo);
                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                }
            }

            public bool Mergable
            {
                get { return _rightList != null && _leftList != null; }
            }

            #endregion

            #region overrides

            protected override int Compare(ATR.Data.LocalLotNumber leftItem, ValviVik.CribMaster.Data.LotNumber rightItem)
            {

                if (leftItem.LotNo != rightItem.LotNo)
                    return System.Collections.Comparer.Default.Compare(leftItem.LotNo, rightItem.LotNo);

                return 0;
            }


            public override void DoMerge()
            {
                base.DoMerge();

                // save all the LotNumber has been added or updated.
                for (int dataIndex = 0; dataIndex < _leftList.Count; dataIndex++)
                {
                    try { _leftList.SaveItem(dataIndex); }
                    catch (Exception ex)
                    {
                        ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "This LotNumber record couldn't be saved: {0}\r\n{1}\r\n{2}"
                            , _leftList[dataIndex]
                            , ex.Message
                            , ex.StackTrace), ex);

                        Utilities.PerformanceManager.TaskError++;
                    }
                }
            }

            WORMapperEditableRootList<ATR.Data.LocalLotNumber> _leftList;
            IEnumerable<CribMaster.Data.LotNumber> _rightList;

            protected override IEnumerable<ATR.Data.LocalLotNumber> GetLeftList()
            {
                return _leftList;
            }

            protected override IEnumerable<ValviVik.CribMaster.Data.LotNumber> GetRightList()
            {
                return _rightList;
            }

            protected override ListMergeEngine<ATR.Data.LocalLotNumber, CribMaster.Data.LotNumber>.AdvanceFlag MatchedItem(ATR.Data.LocalLotNumber leftItem, ValviVik.CribMaster.Data.LotNumber rightItem)
            {
                try
                {
                    ATR.Data.LocalLotNumber.MatchInfo(leftItem, rightItem);
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.Info("LotNumberMerger-{0}", ex);
                }
                return AdvanceFlag.AdvanceBoth;
            }

            protected override ListMergeEngine<ATR.Data.LocalLotNumber, CribMaster.Data.LotNumber>.AdvanceFlag UnmatchedLeftItem(ATR.Data.LocalLotNumber leftItem)
            {
                leftItem.Delete();
                return base.UnmatchedLeftItem(leftItem);
            }

            protected override ListMergeEngine<ATR.Data.LocalLotNumber, CribMaster.Data.LotNumber>.AdvanceFlag UnmatchedRightItem(ValviVik.CribMaster.Data.LotNumber rightItem)
            {
                try
                {
                    ATR.Data.LocalLotNumber.Create(rightItem).Save();
                }
                catch (Exception ex)
                {
                    ATRLiteManager.Logger.ErrorFormat(string.Format(
                            "This LotNumber record couldn't be added: {0}\r\n{1}\r\n{2}"
                            , rightItem
                            , ex.Message
                            , ex.StackTrace), ex);

                    Utilities.PerformanceManager.TaskError++;
                }
                return base.UnmatchedRightItem(rightItem);
            }

            #endregion
        }
        #endregion
        #region Some helpers
        #endregion
    }
}
