using System;
using System.Collections.Generic;
using Csla.WORMapper;
using ValviVik.ATR.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.ATR.BOL
{
    public class EmailNotificationManager
    {
        /// <summary>
        /// Keys are stored upper-cased, so ids differing only in case share one entry. The
        /// dictionary is static and lives for the process.
        /// </summary>
        private static Dictionary<string, bool> _notifications = new Dictionary<string,bool>();

        /// <summary>
        /// Given an id, if the id hasn't been found in the dictionary, then it will record that it
        /// has/is about to send an email and will attempt to send an email alert. 
        /// </summary>
        /// <returns>Always false</returns>
        public static bool AttemptToSendEmail(string id, string emailSubject, string emailBody, string emailAddress="")
        {
            bool bResult = false;
            
            // When disconnected nothing is sent and no entry is recorded, so a later call can
            // still send the alert.
            if ( ATRLiteManager.Connected )
            {

                try
                {
                    // An email goes out if the id is unseen or was reset to false through
                    // SetNotified.
                    if (!_notifications.ContainsKey(id.ToUpper()) || (_notifications.ContainsKey(id.ToUpper()) && !_notifications[id.ToUpper()]))
                    {
                        ValviVik.CribMaster.Data.Crib crib = ValviVik.CribMaster.Data.Crib.Get(ATRLiteManager.Global.ClientCrib);

                        string toAddress = emailAddress;
                        // An explicit address wins; otherwise the client crib's ATR alert address
                        // is used. With neither, nothing is sent or recorded.
                        if (String.IsNullOrEmpty(toAddress) && crib != null)
                        {
                            toAddress = crib.ATRAlertEmailAddress;
                        }

                        if (!String.IsNullOrEmpty(toAddress))
                        {
                            ValviVik.CribMaster.BOL.Util.AgentSendMailCommand.SendEmailMessage(toAddress, emailSubject, emailBody);

                            // Add it to a dictionary of messages, so they won't
                            // be notified of, say, a low stock level again (unless
                            // they want to be), until they confirm receipt of an alert email.
                            _notifications[id.ToUpper()] = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a mail error, marks the station disconnected.
                    ATRLiteManager.SetDisconnected(ex);
                }
            }
            return bResult;
        }

        public static bool IsNotified(string id)
        {
            if (_notifications.ContainsKey(id.ToUpper()) && _notifications[id.ToUpper()])
                return true;

            return false;
        }

        /// <summary>
        /// Only ids already present can be reset; unknown ids are ignored.
        /// </summary>
        public static void SetNotified(string id, bool bNotified)
        {
            if (_notifications.ContainsKey(id.ToUpper()))
                _notifications[id.ToUpper()] = bNotified;
        }
    }

}
