/*
 * Turns tag sightings into MQTT data messages through one Messaging instance, which a static field
 * shares across all handlers. Initialize builds that instance, and the Messenger property builds
 * it on demand while it is still null. The remaining members return fixed values or do nothing.
 */
using LPRManagement;
using System;

namespace WeldeNex
{
    public class DorlaViaTagHandler : ILprTagHandler
    {
        private static Messaging _messenger;

        public static Messaging Messenger
        {
            get
            {
                // A failed creation is logged and null is returned, so the next access tries
                // again.
                if (_messenger == null)
                {
                    try
                    {
                        _messenger = new Messaging();
                    }
                    catch (Exception ex)
                    {
                        LPRManager.Logger.Fatal(ex.Message);
                    }
                }

                return _messenger;
            }
        }

        public bool CareAboutLastHistoryNo
        {
            get { return false; }
        }

        public DateTime GetCurrentServerTime()
        {
            return DateTime.Now;
        }

        public bool HandleTag(string readerId, string epc)
        {
            return true;
        }

        public bool Initialize()
        {
            try
            {
                // Replaces any existing instance; a false result tells the caller that the
                // connection could not be made.
                _messenger = new Messaging();
                return true;
            }
            catch (Exception ex)
            {
                LPRManager.Logger.Fatal(ex.Message);
            }
            return false;
        }

        public bool IsRogueReaderActive(string readerId)
        {
            return false;
        }

        public void ReviseHistory(TagSeenInstance tagSeenInstance)
        {
            // Reader name and antenna name are joined with no separator, e.g. "Dock" and "A1" give
            // "DockA1".
            Messenger.PublishDataMessage($"{tagSeenInstance.ReaderName}{tagSeenInstance.GetAntennaName()}", tagSeenInstance.TagNumber);
        }

        public void UpdateHistory(TagSeenInstance tagSeenInstance)
        {
            Messenger.PublishDataMessage($"{tagSeenInstance.ReaderName}{tagSeenInstance.GetAntennaName()}", tagSeenInstance.TagNumber);
        }

        public void HealthCheckReport()
        {
        }
    }
}
