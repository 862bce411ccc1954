/*
 * Wraps an optional LocalRFID row and an optional live RFIDTagInfo reading behind one set of
 * display properties. Without a row the tag is foreign, and each property falls back to a fixed
 * value: empty strings, "FOREIGN", Foreign status, OldForeign type, or the tag's FirstSeen time.
 * RFID and LiveReadCount prefer the live reading whenever TagInfo is set.
 */
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data;
using System;
using System.Collections.Generic;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// This class abstracts access to the LocalRfid table for use when display live data
    /// This abstraction also enables a non-persistent tag to be represented by the same class and interface
    /// </summary>
    public class LiveLocalRfid
    {
        private LocalRFID _localRfid;

        public LiveLocalRfid(LocalRFID rfid)
        {
            _localRfid = rfid;
        }

        /// <summary>
        /// Foreign means only that no LocalRFID row was supplied; TagInfo plays no part.
        /// </summary>
        public Boolean IsForeign {
            get
            {
                return (_localRfid == null);
            }
        }

        /// <summary>
        /// Prefers the live tag number, then the stored RFID, then an empty string.
        /// </summary>
        public String RFID 
        {
            get
            {
                if (TagInfo == null)
                {
                    if (_localRfid == null)
                    {
                        return String.Empty;
                    }
                    else
                    {
                        return _localRfid.RFID;
                    }
                }
                else
                {
                    return TagInfo.TagNumber;
                }
            }
        }

        public int? AssignedCrib
        {
            get
            {
                if (_localRfid != null)
                {
                    return _localRfid.AssignedCrib;
                }
                else
                {
                    return null;
                }
            }
        }

        public String CribBin
        {
            get
            {
                if (_localRfid != null)
                {
                    return _localRfid.EffectiveCribBin;
                }
                else
                {
                    return "FOREIGN";
                }
            }
        }

        public String ItemNumber 
        { 
            get
            {
                if (_localRfid != null)
                {
                    return _localRfid.ItemNumber;
                }
                else
                {
                    return String.Empty;
                }
            } 
        }

        public String SerialID 
        {
            get
            {
                if (_localRfid != null)
                {
                    return _localRfid.SerialID;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// TagInfo is read without a null check here, so a foreign instance needs TagInfo set
        /// first.
        /// </summary>
        public DateTime? LastTransaction 
        { 
            get
            {
                if (_localRfid != null)
                {
                    return _localRfid.LastTransaction;
                }
                else
                {
                    return TagInfo.FirstSeen;
                }
            }
        }

        public LocalRFID.RFIDStatus GetStatus 
        { 
            get
            {
                if (_localRfid != null)
                {
                    return _localRfid.GetStatus;
                }
                else
                {
                    return LocalRFID.RFIDStatus.Foreign;
                }
            }
        }

        public RFID.TagTypes TagType 
        {
            get
            {
                if (_localRfid != null)
                {
                    return _localRfid.TagType;
                }
                else
                {
                    return CribMaster.Data.RFID.TagTypes.OldForeign;
                }
            }
        }

        public String LastEmployeeName
        {
            get
            {
                if (_localRfid != null)
                {
                    return _localRfid.LastEmployeeName;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// A foreign tag has no stored history, so its first sighting serves as the status change
        /// time as well.
        /// </summary>
        public DateTime? LastStatusChange 
        {
            get
            {
                if (_localRfid != null)
                {
                    return _localRfid.LastStatusChange;
                }
                else
                {
                    return TagInfo.FirstSeen;
                }
            }
        }

        /// <summary>
        /// Can be assigned after construction. It then switches RFID and LiveReadCount to live
        /// values and supplies the timestamps for foreign tags.
        /// </summary>
        public ValviVik.ATR.Hardware.RFIDTagInfo TagInfo { get; set; }

        /// <summary>
        /// Uses the stored read count, null as 0, when there is no live reading; this path needs a
        /// LocalRFID row.
        /// </summary>
        public int LiveReadCount
        {
            get
            {
                if (TagInfo == null)
                {
                    return _localRfid.ReadCount.GetValueOrDefault(0);
                }
                else
                {
                    return TagInfo.Reply;
                }
            }
        }
    }
}
