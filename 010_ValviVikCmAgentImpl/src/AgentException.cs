/*
 * Carries the context of an agent failure along with its message and optional inner exception: an
 * event log severity, whether an e-mail notification should be sent, and the action and key
 * strings that the failure concerns.
 */
using System;
using ValviVik.CribMaster.Data;

namespace ValviVik.CmAgentImpl
{
	public class AgentException : Exception
    {
        /// <summary>
        /// Severity can be set only from inside this assembly, while the other three properties
        /// stay writable by any caller after construction.
        /// </summary>
        public EventLogTypes Severity { get; internal set; }
        public Boolean SendEMailNotification { get; set; }
        public String Action { get; set; }
        public String Key { get; set; }

        public AgentException(EventLogTypes severity, Boolean sendEMailNotification,
            String action, String key, String message, Exception exception)
            : base(message, exception)
        {
            this.Severity = severity;
            this.SendEMailNotification = sendEMailNotification;
            this.Action = action;
            this.Key = key;
        }

        /// <summary>
        /// Chains to the full constructor with a null inner exception.
        /// </summary>
        public AgentException(EventLogTypes severity, Boolean sendEMailNotification,
            String action, String key, String message)
            : this(severity, sendEMailNotification, action, key, message, null)
        {
        }
    }
}
