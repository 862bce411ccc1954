using System;
using System.Collections.Generic;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.BOL.ATR
{
    /// <summary>
    /// Server-side tag lookup for an RFID portal (003 AccuportMachine): the VRFIDSTATUS rows of
    /// the tags it read, filtered by the crib's reporting settings, optionally recorded in the
    /// last-seen history.
    /// </summary>
    public static class VRFIDStatusManager
    {
        [Serializable]
        public class GetVRFIDStatusListArgs
        {
            public List<string> Tags;
            public string EmployeeId;
            public int Crib;
            public int ClientCrib;
            public bool ReportMyTagsOnly;
            public bool UpdateLastSeenHistory;
            public bool ReportForeignFugitives;
            public string PortState;

            public GetVRFIDStatusListArgs(List<string> tags, string employeeId, int crib, int clientCrib, bool reportMyTagsOnly,
                                          bool updateLastSeenHistory, bool reportForeignFugitives, string portState)
            {
                Tags = tags;
                EmployeeId = employeeId;
                Crib = crib;
                ClientCrib = clientCrib;
                ReportMyTagsOnly = reportMyTagsOnly;
                UpdateLastSeenHistory = updateLastSeenHistory;
                ReportForeignFugitives = reportForeignFugitives;
                PortState = portState;
            }
        }

        /// <summary>
        /// Unknown tags are left out; with ReportMyTagsOnly so are tags of other cribs, and without
        /// ReportForeignFugitives so are serials assigned to a bin of another crib.
        /// </summary>
        [Serializable]
        public class GetVRFIDStatusList : CommandWithArg<List<VRFIDSTATUS>, GetVRFIDStatusList, GetVRFIDStatusListArgs>
        {
            public GetVRFIDStatusList()
            {
            }

            protected override void DataPortal_Execute()
            {
                _result = new List<VRFIDSTATUS>();
                foreach (string tag in _arg.Tags)
                {
                    VRFIDSTATUS status = VRFIDSTATUS.GetFirst("RFID = {0}", "RFID", tag);
                    if (status == null)
                        continue;
                    if (_arg.ReportMyTagsOnly && !IsMine(status.CRIB) && !IsMine(status.HOMECRIB))
                        continue;
                    if (!_arg.ReportForeignFugitives && status.SerialIDIsForeignFugitive(_arg.Crib))
                        continue;
                    if (_arg.UpdateLastSeenHistory)
                        RFID.CheckIntoLastSeen(status.RFIDNO, _arg.PortState, _arg.EmployeeId, _arg.Crib);
                    _result.Add(status);
                }
            }

            private bool IsMine(int? crib)
            {
                return crib == _arg.Crib || crib == _arg.ClientCrib;
            }
        }
    }
}
