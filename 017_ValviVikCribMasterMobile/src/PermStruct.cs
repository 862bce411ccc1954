/*
 * Groups a fixed set of public boolean switches, one per mobile operation such as issue, return,
 * count, transfer and work order actions, into a single object with no logic of its own.
 */
using ValviVik.CribMaster.BOL;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// Fields are plain bools, so a new instance has every switch false until something assigns
    /// them.
    /// </summary>
    public class PermStruct
    {
        public bool fIssue;
        public bool fReIssue;
        public bool fReturn;
        public bool fReceive;
        public bool fInspect;
        public bool fCount;
        public bool fAdjust;
        public bool fCalibrate;
        public bool fToCalibrate;
        public bool fToCheckedIn;
        public bool fToCheckedOut;
        public bool fToInactive;
        public bool fScrap;
        public bool fScrapFOD;
        public bool fScrapMode;
        public bool fKits;
        public bool fOrder;
        public bool fForceOrder;
        public bool fAssignWO;
        public bool fRelocate;
        public bool fTransfer;
        public bool fWOService;
        public bool fWOEdit;
        public bool fWOClose;
        public bool fWOLabor;
        public bool fWOLocation;

        public bool fBulkIssue;
    }
}
