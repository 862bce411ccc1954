using System;
using ValviVik.ATR.Hardware;

namespace LPRManagement
{
    /// <summary>
    /// The provider plug-in's side of the LPR engine: which tags count, and where sightings go.
    /// </summary>
    public interface ILprTagHandler
    {
        /// <summary>
        /// True when the handler hands back history numbers (SetLastHistoryNo) that must be
        /// known before a sighting is inserted again or revised.
        /// </summary>
        bool CareAboutLastHistoryNo { get; }

        DateTime GetCurrentServerTime();

        /// <summary>
        /// True when the tag seen by the reader is to be recorded.
        /// </summary>
        bool HandleTag(string readerId, string epc);

        bool Initialize();

        bool IsRogueReaderActive(string readerId);

        void UpdateHistory(TagSeenInstance tagSeenInstance);

        void ReviseHistory(TagSeenInstance tagSeenInstance);

        void HealthCheckReport();
    }

    /// <summary>
    /// A provider that records the direction a tag passed a reader.
    /// </summary>
    public interface ILprTagDirectionHandler
    {
        void HandleTagDirection(RFIDTagDirection tagDirection, int lastSeenHistoryNo);
    }
}
