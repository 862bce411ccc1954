using System;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// REPRESENTS A RF MOBILE CLIENT APP
    /// </summary>
    public interface IMobileClient
    {
        /// <summary>
        /// Raised when the client closes.
        /// </summary>
        event EventHandler OnClosing;

        /// <summary> Send a message to the client, what the message is depends on the context </summary>
        /// <param name="message">message to send</param>
        void SendMessage(string message);

        /// <summary> Identifier for the client </summary>
        string ClientID { get;  }
    }
}
