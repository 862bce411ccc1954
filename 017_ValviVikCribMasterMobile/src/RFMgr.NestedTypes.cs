using System;
using System.Collections.Generic;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// Data class and accompanying structures that is responsible for processing all the workflow for RF communications
    /// </summary>
    public partial class RFMgr
    {
        /// <summary> Container object that includes a link to another page </summary>
        public class LeftNavItem
        {
            /// <summary> DisplayText </summary>
            public string DisplayText = string.Empty;
            /// <summary> LinkTo </summary>
            public string HyperText = string.Empty;
        }

        /// <summary> Container object including the left navigation list </summary>
        public class LeftNav
        {
            /// <summary> Length </summary>
            public int Count()
            {
                // Counts the items currently held in LeftNavItems.
                return LeftNavItems.Count;
            }

            /// <summary> Clear </summary>
            public void Clear()
            {
                LeftNavItems.Clear();
            }

            /// <summary> Add </summary>
            /// <param name="DisplayText"></param>
            /// <param name="HyperText"></param>
            public void Add(string DisplayText, string HyperText)
            {
                // Each call appends a new item, so duplicates are kept and the order of Add calls
                // is the order of the list.
                LeftNavItem li = new LeftNavItem();
                li.DisplayText = DisplayText;
                li.HyperText = HyperText;
                LeftNavItems.Add(li);
            }

            /// <summary> List which contains the left navigation items </summary>
            public List<LeftNavItem> LeftNavItems = new List<LeftNavItem>();
        }

        /// <summary> Open tag </summary>
        private class COpenTag
        {
            /// <summary> Tag </summary>
            public string m_Tag;
            /// <summary> LastSeen </summary>
            public DateTime LastSeen;
            /// <summary> FirstSeen </summary>
            public DateTime FirstSeen;
            /// <summary> Hits </summary>
            public int Hits;

            /// <summary> bReported </summary>
            public bool bReported;
            /// <summary> bStored </summary>
            public bool bStored;
            /// <summary> bOnTarget </summary>
            public bool bOnTarget;
        }

        /// <summary> Debug </summary>
        public class Debug : StaticLogger<Debug>
        {
        }

        /// <summary> Transfers Scroll Object </summary>
        public class TransfersScroll
        {
            /// <summary> Index into the scroll </summary>
            public int CurrentIndex;
            /// <summary> How many in the scroll </summary>
            public int cTotalItems;
            /// <summary> What is the Transfers List? </summary>
            public WORMapperBusinessListBase<Transfers> pTScrollList;
            /// <summary> What is the current Transfer? </summary>
            public Transfers pTransfer;
        }

        /// <summary> DataDict Scroll Object </summary>
        public class DataDictScroll
        {
            /// <summary> Index into the scroll </summary>
            public int CurrentIndex;
            /// <summary> How many in the scroll </summary>
            public int cTotalItems;
            /// <summary> What is our DataDictionary Scroll List? </summary>
            public WORMapperBusinessListBase<DataDictionary> pDDScrollList;
        }

        /// <summary> CribBin Scroll Object </summary>
        public class CribBinScroll
        {
            /// <summary> Index into the scroll </summary>
            public int CurrentIndex;
            /// <summary> How many in the scroll </summary>
            public int cTotalItems;
            /// <summary> Full list </summary>
            public WORMapperBusinessListBase<STATION> pSList;
            /// <summary> What is the Bin at the scroll property? </summary>
            public STATION pStat;
            /// <summary> Array of scrolling binlists </summary>
            public string[] CribBin = new string [2];
        }

        /// <summary> Craft Scroll Object </summary>
        public class ScrollCraft
        {
            /// <summary> Index into the scroll </summary>
            public int CurrentIndex;
            /// <summary> How many in the scroll </summary>
            public int cTotalItems;
            /// <summary> What is our EmployeeCraft List while scrolling? </summary>
            public WORMapperBusinessListBase<EmployeeCraft> pECist;
            /// <summary> What is our EmployeeCraft Record? </summary>
            public EmployeeCraft pEC;
            /// <summary> Array of scrolling crafts </summary>
            public string[] Craft = new string [2];
        }

        /// <summary> Checklist Scroll Object </summary>
        public class CheckListScroll
        {
            /// <summary> Index into the scroll </summary>
            public int CurrentIndex;
            /// <summary> How many in the scroll </summary>
            public int cTotalItems;
            /// <summary> Do we consider this list of asset IDs valid? </summary>
            public bool fOK;
            /// <summary> What is our current checklist scroll list? </summary>
            public WORMapperBusinessListBase<CheckList> pCLList;
            /// <summary> What is our current checklist? </summary>
            public CheckList pCL;
        }

        /// <summary> Links Scroll Object </summary>
        public class LinksScroll
        {
            /// <summary> Index into the scroll </summary>
            public int CurrentIndex;
            /// <summary> How many in the scroll </summary>
            public int cTotalItems;
            /// <summary> What is our Link List? </summary>
            public WORMapperBusinessListBase<LinkedFiles> pLinkList;

            /// <summary> Keep track of the AutoNumber of each URL </summary>
            public int[] TheLinkAutoNo = new int [2];
            /// <summary> Keep track of the link intended for transmission </summary>
            public string[] TheLink = new string [2];
            /// <summary> Keep track of the entire link while in transmission </summary>
            public string[] TheFullLinkName = new string [2];
        }

        /// <summary> checkout no ambiguity structure </summary>
        public class CheckoutNoAmbigStruct
        {
            /// <summary> fEmployee </summary>
            public bool fEmployee;
            /// <summary> fCribBin </summary>
            public bool fCribBin;
            /// <summary> fSerialId </summary>
            public bool fSerialId;
            /// <summary> fUser </summary>
            public bool[] fUser = new bool [6];
        }

        /// <summary> receive no ambig structure </summary>
        public class ReceiveNoAmbigStruct
        {
            /// <summary> fPONumber </summary>
            public bool fPONumber;
            /// <summary> fVendorPONumber </summary>
            public bool fVendorPONumber;
            /// <summary> fVendorID </summary>
            public bool fVendorID;
            /// <summary> fItemName </summary>
            public bool fItemName;
            /// <summary> fCribBin </summary>
            public bool fCribBin;
            /// <summary> fConfirmNumber </summary>
            public bool fConfirmNumber;
        }

        /// <summary> Adhoc action </summary>
        public class RFAction
        {
            /// <summary> The first action and mode of a new terminal </summary>
            public enum RFActionType { MODE_LOGIN = 1 }
            public enum RFModeType { MODE_IDLE = RF_MODE_LOGIN }

            /// <summary> Action type </summary>
            public int Action;
            /// <summary> Optional parameter </summary>
            public int Param;
            /// <summary> Initial prompt </summary>
            public string pPrompt;
            /// <summary> Procedure to call </summary>
            public RFActionProc pProc;
            /// <summary> When true, we should allow the action to pop up as we open the adhoc form for the first time </summary>
            public bool FirstStep;

            /// <summary> Ctor </summary>
            /// <param name="action">Action integer code</param>
            /// <param name="param">Optional parameter</param>
            /// <param name="prompt">Initial prompt text</param>
            /// <param name="pproc">Function handle to the method to call in response to this action</param>
            public RFAction(int action, int param, string prompt, RFActionProc pproc)
            {
                // FirstStep is not set here, so every new action starts with it false.
                Action = action;
                Param = param;
                pPrompt = prompt;
                pProc = pproc;
            }

            /// <summary> RFAction Procedure </summary>
            /// <param name="mgr"></param>
            /// <param name="parm"></param>
            /// <returns></returns>
            public delegate bool RFActionProc(RFMgr mgr, bool parm);
        }
    }
}
