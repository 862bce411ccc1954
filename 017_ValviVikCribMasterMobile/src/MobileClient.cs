using System;
using System.Configuration;
using System.Net.Sockets;
using System.Text;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Mobile
{
    /// <summary>
    /// This class encapsulates the DataModule (or MobileMgr) which retains
    /// a list of MobileClient objects. 
    /// </summary>
    public class MobileClient : ICRXClient, IMobileClient
    {
        /// <summary>
        /// Acceptance state the CRX reports once the handshake is complete; below this, packets are
        /// still handshake traffic.
        /// </summary>
        private const int ACCEPT_AOK = 5;

        #region Public Members
        /// <summary>
        /// Cleared by MobileMgr on an 'X' message or when another connection logs in with the same
        /// device ID; the socket loop exits when this turns false.
        /// </summary>
        public bool Active = true;
        #endregion

        #region Enumerations
        public enum EncryptStatusType
        {
            unknown,		// no handshake yet
            handshaking,	// in the process of a handshake
            valid	        // the device is encrypting
        };
        #endregion
        #region Private Members
        private EncryptStatusType _encryptStatus;
        private int _clientID;
        /// <summary>
        /// Guards the one-time device ID extraction in ProcessMessage; it is set before the ID is
        /// read, so extraction is attempted only once per connection.
        /// </summary>
        private int fLive;                                      // set to 1 as soon as we have a deviceID

        // message buster to handle messages longer than one read from the device, 
        // maintain it by PC as used by TCPClientForm
        private byte[] _incoming;
        /// <summary>
        /// Number of valid bytes at the start of _incoming; the array may be longer than this after
        /// messages are shifted out.
        /// </summary>
        private int _count;
        private string _deviceID = String.Empty;
        private MobileMgr _mobileMgr;
        private string _rawSocket;

        private RFMgr _rfMgr;
        private TcpClient _client;
        private CrxBase _CRX;
        #endregion

        #region Public Members
        /// <summary>
        /// This is the locally unique ID for this object within its process space.
        /// It is NOT the unique Id used for data storage and retrieval.
        /// </summary>
        public int ClientUniqueID { get { return _clientID; } internal set { _clientID = value; } }
        /// <summary>
        /// This property references the MobileMgr headquarters' class to which
        /// this object belongs to
        /// </summary>
        public MobileMgr MobileMgr { get { return _mobileMgr; } }
        /// <summary>
        /// This is the unique string value used to uniquely identify the client radio
        /// </summary>
        public string ClientID { get { return _deviceID; } protected set { _deviceID = value; } }
        /// <summary>
        /// This American National Standard (ANS) (what other term do you
        /// use to describe that which is not unicode characters -- ANSI
        /// isn't right!!)string message buffer is used as the buffer to collect
        /// incoming messages until the space Z or crlf is received
        /// </summary>
        public String RawSocket { get { if (_rawSocket == null) { _rawSocket = string.Empty; } return _rawSocket; } set { _rawSocket = value; } }
        /// <summary>
        /// The radio frequency communication manager serving this client.
        /// </summary>
        internal RFMgr RFMgr { get { return _rfMgr; } }
        #endregion

        #region Private Methods
        /// <summary>
        /// This is a utility routine to gather up the fragmented packets
        /// emitted from the radio device.
        /// </summary>
        /// <param name="message">char array of incoming message</param>
        /// <param name="msgLen">number of bytes read from radio device</param>
        /// <returns>Complete packet from the device which is "byte encrypted"
        /// considered to be cleared of the code base encryption</returns>
        private byte[] AddIncomingMessage(byte[] message, int msgLen)
        {
            // First fragment: the buffer is sized exactly to it, so the next fragment will
            // normally take the growth branch.
            if (_incoming == null)
            {
                _incoming = new byte[msgLen];
                Array.Copy(message, _incoming, msgLen);
                _count = msgLen;
            }
            else if (msgLen + _count < _incoming.Length)
            {
                // Appends in place when there is spare room left behind by earlier left shifts.
                // With _count 10, msgLen 5 and a buffer of 20, bytes land at 10..14 and _count
                // becomes 15.
                Array.Copy(message, 0, _incoming, _count, msgLen);
                _count = msgLen + _count;
            }
            else
            {
                // Grows to exactly the bytes held plus the new fragment; only the first _count
                // bytes of the old buffer are carried over.
                var newincoming = new byte[_count + msgLen];
                Array.Copy(_incoming, newincoming, _count);
                Array.Copy(message, 0, newincoming, _count, msgLen);
                _count = msgLen + _count;
                _incoming = newincoming;
            }
            return _incoming;
        }

        /// <summary>
        /// Scan the incoming buffer for the delimiting byte which is "line-feed" or
        /// "10" in ASCII code base.
        /// </summary>
        /// <param name="ch">character to look for in _incoming</param>
        /// <returns>-1 on not found. Zero-based index if there. For example,
        /// if the byte is in the first byte, then 0 is returned.</returns>
        private int Find(byte ch)
        {
            if (_incoming != null)
            {
                // Scans only up to _count, so stale bytes beyond the live data never produce a
                // false match.
                for (int i = 0; i < _count; i++)
                {
                    if (_incoming[i] == ch)
                        return i;
                }
            }
            return -1;
        }
        #endregion

        #region Public Methods
        #region Construction
        public MobileClient(MobileMgr mgr, TcpClient client)
        {
            _client = client;

            // Construct the CRX which does low level packet manipulation and encryption.
            // Inject this instance which satisfies the ICRXClient. The Crx calls back
            // to this object for a few utility type functions.
            _CRX = new CrxBase(this);

            _mobileMgr = mgr;

            // create the radio frequency communication manager
            _rfMgr = new RFMgr(this);
        }
        #endregion

        #region SocketMgr  
        /// <summary>
        /// This property suffices the need to see the real TcpClient
        /// for sake of closing.
        /// </summary>
        public TcpClient TcpClient { get { return _client; } }
        /// <summary>
        /// This is the main workhorse of the device communication. It receives
        /// incoming bytes (potentially encrypted) from the device, reveals their
        /// decrypted (plaintext in ASCII code base) 
        /// </summary>
        /// <param name="message">message read from the client</param>
        /// <param name="bytesRead">count of bytes read from client</param>
        /// <returns>true if successful, false otherwise</returns>
        /// <remarks>
        /// Mods 7.9.01<br/>
        /// Process the append commands after crlf is found<br/>
        /// Append the entire file from source to dest
        /// </remarks>
        public bool ProcessMessage(byte[] message, int bytesRead)
        {
            // Reused below as the loop flag for both the byte-level and string-level message
            // splitting passes.
            var bTest = true;

            // the radio has negotiated encryption or not. The first 4-5 bytes are sacred except
            // for the witness string. We are lucky here if the witness code meets the standards
            // of devices who did not first negotiate encryption.

            // The KP3 devices is not handling inbound packets properly before the 
            // first packet is sent from the http server. The Inear devices require
            // this op.
            // The resulting bad byte(s) end up being in front (at the beginning)
            // of the very first message. The end result is the senseless hang 
            // after the applet loads.
            // This mini-op looks specifically for a 13 bytes (16 minus the crlf and
            // 1 extraneous byte) because that is how the Inear and KP3 prematurely
            // send out their first message.
            if (_CRX.AcceptanceState != ACCEPT_AOK && EnableSocketWorkaround == true)
            {
                // This insures that the "bypass" of the "garbage" on the very first packet
                // does not appear using the standard encrypted communication.
                if (SanitizeMessage(message, ref bytesRead) < 0)
                {
                    // signals to trash this packet
                    return true;
                }
            }
            // log incoming byte stream.
            byte[] copy = null;
            // Keeps the length as read, before the CRX can change bytesRead, so the failure log
            // reports the bytes actually received.
            var nCount = bytesRead;
            // The copy is taken before AutoCryptServer runs because that call may rewrite message
            // in place.
            if (MobileMgr.Logger.IsDebugEnabled)
            {
                copy = new byte[message.Length];
                message.CopyTo(copy, 0);
            }

            // we can be in one of four states, just get handshake started, or
            // we have responded, or we failed the handshake cause the device
            // received the incorrect response, or finally the device doesn't
            // want to handshake at all, so we're in the fourth state.
            // Warning this step also handles the "de-encryption"
            if (_CRX.AutoCryptServer(message, ref bytesRead, message.Length) == 0)
            {
                // Mods 07/03/01
                // The server will keep sending by defualt, so if decryption fails we
                // kill the client's connection.
                if (copy != null)
                {
                    // Logs at most MaxLogBytes bytes as hex and appends "..." when the packet was
                    // longer.
                    MobileMgr.Logger.LogError("Device #{0} [{1}] - Decryption failure: {2}{3}",
                                              ClientUniqueID, ClientID,
                                              MobileMgr.ByteArrayToString(copy, Math.Min(nCount, MobileMgr.MaxLogBytes)),
                                              nCount > MobileMgr.MaxLogBytes ? "..." : string.Empty);
                }
                else
                {
                    MobileMgr.Logger.LogError("Device #{0} [{1}] - Decryption failure", ClientUniqueID, ClientID);
                }

                // alert process on the other end that we got a bad decrypt.
                return false;
            }
            // While the handshake is still in progress, nothing is treated as application data,
            // but the connection stays open.
            if (_CRX.AcceptanceState != ACCEPT_AOK)
            {
                // keep pipe open for more communication
                return true;
            }

            // At this point, in the communication, the Client's ID is not known.
            // The application is waiting to be started in the client.
            // This is our first writeable opportunity, to send the 
            // WirelessMgr on its way to configuring itself with its unique settings.
            if (fLive == 0)
            {
                // Set before extraction, so a failed or empty extraction is not retried on later
                // packets.
                fLive = 1;
                // device sends us device ID

                // not that we need anything more than what is returned at this point,
                // but we track this fact. The fact that we are here now is only partially
                // correct. An erroneous client may have "woken" us up. The fact that we 
                // HAVE a device ID is the real marker.
                string deviceId = _CRX.ExtractDeviceID();
                ClientID = deviceId;
                // Hot may be null; the device ID is then only stored on this client.
                if (RFMgr.Hot != null)
                {
                    RFMgr.Hot.DeviceID = _deviceID;
                }
            }

            // see if we are still in encrypt/decryp mode because we had a clean handshake.
            // and we have an encrypted message.
            // this method is also handling fragmentation
            if (_CRX.fDynaCrypt != 0)
            {
                // assemble incoming message in correct order
                this.AddIncomingMessage(message, bytesRead);

                // seek carriage return (since each logical message terminates with a CR&LF)
                bTest = true;
                // Splits on LF before decrypting, so each encrypted line is decrypted on its own;
                // bytes after the last LF wait in _incoming for the next read.
                while (bTest)
                {
                    // seek (logical LF or 0x0d, eol)
                    int index = Find(0x0a);
                    if (index == -1)
                    {
                        bTest = false;
                    }
                    else
                    {
                        // The slice includes the LF, so a line ending at index 7 gives an 8-byte
                        // message.
                        var incomingMessage = new byte[index + 1];
                        Array.Copy(_incoming, 0, incomingMessage, 0, index + 1);
                        // shift incoming message buffer to the left discarding message which was just copied
                        // state unknown if eof if all message is copied
                        if (_count == index + 1)
                        {
                            _incoming = null;
                            _count = 0;
                        }
                        else
                        {
                            // Shifts the remainder left without shrinking the array. With _count
                            // 20 and LF at index 7, bytes 8..19 move to 0..11 and _count becomes
                            // 12.
                            Array.Copy(_incoming, index + 1, _incoming, 0, _count - (index + 1));
                            _count = _count - (index + 1);
                        }

                        // process the incomingMessage into stream and test for message termination.
                        int index1 = index + 1; // hack
                        // Decrypt may change the length, so only index1 bytes after the call are
                        // turned into text.
                        _CRX.Decrypt(incomingMessage, ref index1);
                        var encoder = new ASCIIEncoding();
                        // assemble incoming socket stream
                        RawSocket += encoder.GetString(incomingMessage, 0, index1);

                        // finally revealed one of our messages
                    } // end logical else
                }
            }
            else
            {
                // always append incoming stream to the raw socket buffer!
                RawSocket += Encoding.ASCII.GetString(message, 0, bytesRead);
            }

            // Second pass, over text: every complete LF-terminated line in RawSocket is
            // dispatched, and any trailing partial line stays buffered.
            bTest = true;
            while (bTest)
            {
                int loc = RawSocket.IndexOf("\n");
                if (loc == -1)
                {
                    bTest = false;
                }
                else
                {
                    var incomingMessage = RawSocket.Substring(0, loc + 1);

                    // Removes the line including its LF, leaving only the unconsumed tail.
                    RawSocket = RawSocket.Length == loc + 1
                                    ? string.Empty
                                    : RawSocket.Substring(loc + 1);

                    // sign off message
                    if (incomingMessage[0] == 'Z')
                    {
                        // A line starting with 'Z' is the device signing off; returning false
                        // makes the caller close the socket, and any later lines in RawSocket are
                        // not parsed.
                        return false;
                    }
                    _mobileMgr.ParseMessages(this, incomingMessage);
                } // end new else
            }
            return true;
        }

        /// <summary>
        /// Read from configuration once and cached for the life of the process.
        /// </summary>
        private static bool? _EnableSocketWorkaround;

        /// <summary>
        /// This property is used to determine if the Mobile Manager should be
        /// using the work-around for certain model types of radios that start
        /// their packet transmission a little out of kilter. We have need to
        /// remove the first few offending bytes.
        /// </summary>
        private static bool EnableSocketWorkaround
        {
            get
            {
                if (!_EnableSocketWorkaround.HasValue)
                {
                    // Only the literal "false", in any case, turns the workaround off; a missing
                    // or other value leaves it on.
                    if (string.Equals(ConfigurationManager.AppSettings["EnableSocketWorkaround"], "false",
                        StringComparison.OrdinalIgnoreCase))
                    {
                        _EnableSocketWorkaround = false;
                    }
                    else
                    {
                        _EnableSocketWorkaround = true;
                    }
                }
                return _EnableSocketWorkaround.Value;
            }
        }

        /// <summary>
        /// This method abstracts into a separate function the obscure "work-around"
        /// need for certain radios whose initial transmission of their very first
        /// packet is a little out of line. We look for the 1-2-1-2 pattern
        /// of CrLf then CrLf in the first 13 bytes (or so) of the inbound message.
        /// Anything we may find in that first working will end up getting truncated
        /// and moved past to the true beginning of the message. This prevents the
        /// the very first packet from killing our radio because of a bad checksum.
        /// </summary>
        /// <param name="message">inbound message to modify by value</param>
        /// <param name="bytesRead">number of bytes in the message; adjusted when
        /// bytes are trimmed. The reference is needed by the RawSocket buffer management.</param>
        /// <returns>-1 if we need to skip trash the packet. Zero is default
        /// meaning the data is still in original state. One indicates that
        /// we have had to adjust the "message" array passed in.</returns>
        private int SanitizeMessage(byte[] message, ref int bytesRead)
        {
            // Used only before the handshake completes. A packet of exactly 13 bytes is always
            // dropped whole, and -1 tells the caller to keep the connection open.
            if (bytesRead == 13)
            {
                // ignore any 13 bytes incoming packet in its entirety.
                MobileMgr.Logger.LogWarn("Device #{0} [{1}] - Completely ignoring incoming packet of length {2}",
                                         ClientUniqueID, ClientID, bytesRead);
                return -1;
            }

            // Searches backward for a CR LF pair, starting 4 bytes before the end and never
            // checking index 1 or below, so the last CR LF found in that range is used.
            for (int i = bytesRead - 4; i > 1; i--)
            {
                if (message[i] == 10 && message[i - 1] == 13)
                {
                    var offset = i + 1;

                    // The bytes after the pair are kept when it lies within the first 13 bytes, or
                    // when it lies before position 120 and exactly 120 bytes follow it. With 130
                    // bytes read and LF at index 9, offset is 10, and the last 120 bytes are moved
                    // to the front.
                    if (offset < 120 && bytesRead - offset == 120 || offset <= 13)
                    {
                        bytesRead = bytesRead - offset;
                        Array.Copy(message, offset, message, 0, bytesRead);

                        MobileMgr.Logger.LogWarn("Device #{0} [{1}] - ignoring possible pre-handshake bytes *before* position {2}",
                            ClientUniqueID, ClientID, offset);
                    }
                    else
                    {
                        // Otherwise everything after the CR LF is cut off, so the packet ends with
                        // that pair.
                        bytesRead = offset;

                        MobileMgr.Logger.LogWarn("Device #{0} [{1}] - ignoring possible pre-handshake bytes after position {2}",
                            ClientUniqueID, ClientID, bytesRead);
                    }
                    return 1;
                }
            }
            // No CR LF in the searched range: the packet is passed on unchanged.
            return 0;
        }

        /// <summary>
        /// Returns the device ID, which stays empty until the handshake has completed.
        /// </summary>
        public override String ToString()
        {
            return _deviceID;
        }
        #endregion

        #region RFProxy
        /// <summary>
        /// This method does the primitive network write operation that
        /// the Crx calls when it needs to emit packets to the client.
        /// </summary>
        /// <param name="pData">Bytes to send to the radio</param>
        /// <param name="nBytes">Length of payload in the <see cref="pData"/></param>
        public void Write(byte[] pData, int nBytes)
        {
            // Gets a reference to the NetworkStream already created in HandleClientComm 
            var stream = _client.GetStream();

            // sends pData out on the network stream
            stream.Write(pData, 0, nBytes);

            // Logs after the write but before Flush, so a failed write throws before anything is
            // logged.
            if (MobileMgr.Logger.IsDebugEnabled)
            {
                MobileMgr.Logger.LogDebug("Device #{0} - {1} bytes written: {2}{3}",
                            ClientUniqueID, nBytes, MobileMgr.ByteArrayToString(pData, Math.Min(nBytes, MobileMgr.MaxLogBytes)),
                            nBytes > MobileMgr.MaxLogBytes ? "..." : string.Empty);
            }

            stream.Flush();
        }

        /// <summary>
        /// Send message through the Crx's wringer, expects client to be fully 
        /// handshaken and in the proper encrypt/decrypt mode. 
        /// </summary>
        /// <param name="message">message to send to device</param>
        public void SendMessage(String message)
        {
            int nSize;
            var ba = Encoding.ASCII.GetBytes(message);
            // Once dynamic encryption is on, every outbound message must go through Encrypt; nSize
            // can differ from the plaintext length.
            if (_CRX.fDynaCrypt != 0)
            {
                // encrypt it into our outgoing buffer
                // note that cryptoout is the new byte array and nSize
                // is the greater of the 2 buffer lengths
                var cryptoout = _CRX.Encrypt(ba, ba.Length, out nSize);
                Write(cryptoout, nSize);
            }
            else
            {
                Write(ba, ba.Length);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Declare the event to support knowing that the client is closing.
        /// </summary>
        public event EventHandler OnClosing;

        /// <summary>
        /// Method sends off the event that this client is closed and supports.
        /// </summary>
        internal void SignalOnClosing()
        {
            // Invoked on the socket thread that handles this client; any exception thrown by a
            // handler propagates to that caller.
            if (OnClosing != null)
                OnClosing(this, EventArgs.Empty);
        }
        #endregion

        #endregion
    }
}
