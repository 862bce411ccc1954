using log4net;
using System.IO.Ports;
using HidSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace RalriBex
{
    /// <summary>
    /// This receives P2PE data from a supported reader.
    /// </summary>
    public class SEIDTechReader
    {   ///<value> routingNumber passed from P2PE</value>
        string m_routingNumber;

        ///<value> Last Four digits passed from P2PE</value>
        string m_lastFourDigits;

        ///<value> Expiration date passed from P2PE</value>
        string m_expDate;

        ///<value> Cardholder name passed from P2PE</value>
        string m_nameOnCard;

        ///<value> Packet contents passed from P2PE</value>
        string m_payload;

        ///<value> Error status</value>
        bool m_inError = false;

        /// <value>
        /// A property that sets or returns the routingNumber field which is the BIN
        /// from the card to be submitted as part of the Point to Point Encryption.
        /// </value>
        public string RoutingNumber { get => m_routingNumber; set => m_routingNumber = value; }

        /// <value>
        /// A property that sets or returns the m_lastFourDigits field which contains the
        /// last four digits of the payment card that was passed from the encrypting device
        /// as part of the Point to Point Encryption.
        /// </value>
        public string LastFourDigits { get => m_lastFourDigits; set => m_lastFourDigits = value; }

        /// <value>
        /// A property that sets or returns the m_expDate field which contains
        /// the card expiration date that was passed from the encrypting device 
        /// as part of the Point to Point Encryption.
        /// </value>
        public string ExpDate { get => m_expDate; set => m_expDate = value; }

        /// <value>
        /// A property that sets or returns the m_nameOnCard which contains the name
        /// of the cardholder that was passed from the encrypting device as part of 
        /// the Point to Point Encryption.
        /// </value>
        public string NameOnCard { get => m_nameOnCard; set => m_nameOnCard = value; }

        /// <value>
        /// A property that sets or returns the m_payload which contains the data packet that was passed from the encrypting device as part of 
        /// the Point to Point Encryption.
        /// </value>
        public string Payload { get => m_payload; set => m_payload = value; }

        /// <value>
        /// A property that sets or returns the m_inError which contains the current operational error state of the class
        /// </value>
        public bool inError { get => m_inError; set => m_inError = value; }

        public SEIDTechReader()
        {
        }
    }
}
