/*
 * Wraps a ClientCommunicator as a TCP client that connects, sends drawer and grid messages, and
 * passes communicator callbacks on to subscribers through three events. LogIn creates the
 * communicator when none is held and hooks its Disconnected event. A failed connect and LogOut
 * both clear the field, so each send checks it for null and raises error 300 instead of sending.
 * Callbacks arriving through the ICommHandler members become VmEventArgs or VmErrorEventArgs
 * raised on OnTCPMsg or OnTCPErr. Each raise copies the backing delegate into a local before the
 * null check.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Runtime.CompilerServices;

namespace Ralnotro.MatrixTCPIP
{
    public class MatrixClient : ICommHandler
    {
        private ClientCommunicator m_communicator;

        /// <summary>
        /// Backing delegates for the public events below; raising through a local copy keeps a
        /// concurrent remove from nulling the field between the check and the call.
        /// </summary>
        private EventHandler<VmEventArgs> OnTCPMsgEvent;
        private EventHandler<VmErrorEventArgs> OnTCPErrEvent;
        private EventHandler OnTCPDisconnectedEvent;

        public event EventHandler<VmEventArgs> OnTCPMsg
        {
            // Synchronized locks the instance during add and remove, so subscription changes from
            // several threads are serialized.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnTCPMsgEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnTCPMsgEvent -= value; }
        }

        public event EventHandler<VmErrorEventArgs> OnTCPErr
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnTCPErrEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnTCPErrEvent -= value; }
        }

        public event EventHandler OnTCPDisconnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnTCPDisconnectedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnTCPDisconnectedEvent -= value; }
        }

        public MatrixClient()
        {
        }

        public bool LogIn(string hostName, int port, string userName, string password)
        {
            bool bRes = false;

            // An existing communicator is reused; a new one is built and hooked only when a failed
            // connect or LogOut has cleared the field.
            if (null == m_communicator)
            {
                m_communicator = new ClientCommunicator(this);
                m_communicator.Disconnected += new EventHandler(communicator_Disconnected);
            }

            bRes = m_communicator.Connect(hostName, port);

            // Connect's result and IsConnected are checked separately: error 300 is raised only
            // when Connect returned true yet no connection is up, while a false from Connect just
            // returns false with no event.
            if (!m_communicator.IsConnected)
            {
                // Clearing the field makes later sends report error 300 and lets the next LogIn
                // build a fresh communicator.
                m_communicator = null;
                if (bRes)
                {
                    //No Connection to the server
                    EventHandler<VmErrorEventArgs> ev = OnTCPErrEvent;
                    if (ev != null)
                        ev(this, new VmErrorEventArgs(300, "No connection to the server", "Dll"));
                }
                return false;
            }

            return true;
        }

        void communicator_Disconnected(object sender, EventArgs e)
        {
            EventHandler ev = OnTCPDisconnectedEvent;
            if (ev != null)
                ev(this, null);
        }

        void communicator_OnDLLError(object sender, VmErrorEventArgs e)
        {
            EventHandler<VmErrorEventArgs> ev = OnTCPErrEvent;
            if (ev != null)
                ev(this, e);
        }

        /// <summary>
        /// The flag is set before Disconnect runs, so it is already in place during the disconnect;
        /// the field is then dropped and a later LogIn creates a new communicator.
        /// </summary>
        public void LogOut()
        {
            if (m_communicator != null)
            {
                m_communicator.logoffClient = true;
                m_communicator.Disconnect();
                m_communicator = null;
            }
        }

        public void DisconnectFromServer()
        {
            EventHandler<VmErrorEventArgs> ev;
            // Unlike LogOut, this keeps m_communicator, so later sends still go to it.
            if (m_communicator != null)
                m_communicator.DisconnectServer();
            else
            {
                //No Connection to the server
                ev = OnTCPErrEvent;
                if (ev != null)
                    ev(this, new VmErrorEventArgs(300, "No connection to the server", "Dll"));
            }
        }

        /// <summary>
        /// Returns what Send reports; after a failed LogIn the field is null, so this raises error
        /// 300 and returns false without sending.
        /// </summary>
        public bool SendTCP_IP(MessageID CommandID, int DrawerID, int ColID, int RowID)
        {
            EventHandler<VmErrorEventArgs> ev;
            if (m_communicator == null)
            {
                //No Connection to the server
                ev = OnTCPErrEvent;
                if (ev != null)
                    ev(this, new VmErrorEventArgs(300, "No connection to the server", "Dll"));
                return false;
            }
            else
                return m_communicator.Send(new DataMessage(CommandID, DrawerID, ColID, RowID));
        }

        /// <summary>
        /// Same null check as above, but the drawer's grid bytes are sent as a GridBitsMessage.
        /// </summary>
        public bool SendTCP_IP(int drawerID, byte[] gridBits)
        {
            EventHandler<VmErrorEventArgs> ev;
            if (m_communicator == null)
            {
                //No Connection to the server
                ev = OnTCPErrEvent;
                if (ev != null)
                    ev(this, new VmErrorEventArgs(300, "No connection to the server", "Dll"));
                return false;
            }
            else
                return m_communicator.Send(new GridBitsMessage(drawerID, gridBits));
        }

        #region ICommHandler Members

        /// <summary>
        /// The message must actually be an ErrorMessage; its error id supplies both the numeric
        /// code and, through ToString, the description text.
        /// </summary>
        void ICommHandler.OnMessageError(DataMessage msg)
        {
            EventHandler<VmErrorEventArgs> ev = OnTCPErrEvent;
            if (ev != null)
                ev(this, new VmErrorEventArgs((int)((ErrorMessage)(object)msg).GetErrorID,
                    ((ErrorMessage)(object)msg).GetErrorID.ToString(), "MatrixServer"));
        }

        void ICommHandler.OnMessageReceived(DataMessage msg)
        {
            EventHandler<VmEventArgs> ev = OnTCPMsgEvent;
            if (ev != null)
                ev(this, new VmEventArgs(msg));
        }

        void ICommHandler.OnMessageSent(DataMessage msg)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Acks are accepted without notifying subscribers.
        /// </summary>
        void ICommHandler.OnAckReceived(ACKMessage ack)
        {
        }

        void ICommHandler.OnAckSent(ACKMessage ack)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Exceptions are only logged, not raised on OnTCPErr.
        /// </summary>
        void ICommHandler.OnError(Exception ex)
        {
            Logger.Exception(ex);
        }

        void ICommHandler.OnWrongFormat()
        {
            //Wrong message format
            EventHandler<VmErrorEventArgs> ev = OnTCPErrEvent;
            if (ev != null)
                ev(this, new VmErrorEventArgs(301, "Wrong message format", "Dll"));
        }

        void ICommHandler.OnWrongConnectionServer()
        {
            //No Connection to the server
            EventHandler<VmErrorEventArgs> ev = OnTCPErrEvent;
            if (ev != null)
                ev(this, new VmErrorEventArgs(300, "No connection to the server", "Dll"));

        }

        /// <summary>
        /// Throws out to whichever code invoked the handler instead of raising an OnTCPErr event.
        /// </summary>
        void ICommHandler.OnWrongChecksum()
        {
            throw new IOException("Wrong message checksum");
        }

        /// <summary>
        /// Passes the communicator's id, description and source straight through, unlike the fixed
        /// codes 300 and 301 used above.
        /// </summary>
        void ICommHandler.OnDllError(int errID, string decription, string sourceType)
        {
            EventHandler<VmErrorEventArgs> ev = OnTCPErrEvent;
            if (ev != null)
                ev(this, new VmErrorEventArgs(errID, decription, sourceType));
        }

        #endregion
    }
}
