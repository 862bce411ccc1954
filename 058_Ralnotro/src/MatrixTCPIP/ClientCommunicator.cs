using System;
using System.Net.Sockets;

namespace Ralnotro.MatrixTCPIP
{
    /// <summary>
    /// Client end of the controller link. Connect opens the socket and starts the receive loop;
    /// when the link ends without a log off, Disconnected is raised.
    /// </summary>
    public class ClientCommunicator : Communicator
    {
        public bool logoffClient = false;

        public event EventHandler Disconnected;

        public ClientCommunicator(ICommHandler handler)
            : base(handler)
        {
        }

        public bool Connect(string host, int port)
        {
            currentIP = host;
            currentPort = port;
            logoffClient = false;
            try
            {
                m_tcpClient = new TcpClient();
                m_tcpClient.Connect(currentIP, currentPort);
                m_tcpStream = m_tcpClient.GetStream();
            }
            catch (Exception ex)
            {
                Logger.Error("Cannot connect to " + host + ":" + port + ": " + ex.Message);
                Close();
                return false;
            }
            StartReceiveThread();
            return true;
        }

        /// <summary>Closes the link at the host's request (log off): no Disconnected event.</summary>
        public void Disconnect()
        {
            logoffClient = true;
            Close();
        }

        /// <summary>Drops the link to the controller; the receive loop then raises Disconnected.</summary>
        public void DisconnectServer()
        {
            Close();
        }

        protected override void ReceiveProc()
        {
            while (true)
            {
                try
                {
                    HandleIncomingMessages();
                }
                catch (Exception ex)
                {
                    // A frame that failed (wrong checksum) is not acknowledged, so the controller sends
                    // it again; the loop goes on while the link is up.
                    if (logoffClient || LinkClosed())
                        break;
                    m_handler.OnError(ex);
                }
            }
            Close();
            m_receiveThread = null;
            if (!logoffClient)
            {
                Logger.Error("Disconnected from " + currentIP + ":" + currentPort);
                EventHandler ev = Disconnected;
                if (ev != null)
                    ev(this, EventArgs.Empty);
            }
        }

        /// <summary>A closed TcpClient cannot tell IsConnected, so it is dropped.</summary>
        private void Close()
        {
            CloseStream();
            m_tcpClient = null;
        }

        private bool LinkClosed()
        {
            try
            {
                return m_tcpClient.Client.Poll(0, SelectMode.SelectRead) && m_tcpClient.Available == 0;
            }
            catch (Exception)
            {
                return true;
            }
        }
    }
}
