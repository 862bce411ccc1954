/*
 * Implements a framed send-and-acknowledge protocol over a TCP stream. Send writes a frame and
 * waits for its acknowledgement, resending up to three times. The receive loop, run on a
 * background thread through StartReceiveThread and the subclass's ReceiveProc, reads frames and
 * acknowledges incoming data messages. When an ACK arrives, it acknowledges and removes the
 * matching pending message from m_sentMessages. Sending callers and the receive thread share that
 * list and guard it by locking the list itself. Subclasses must set m_tcpClient and m_tcpStream
 * before sending or starting reception.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using Microsoft.VisualBasic;

namespace Ralnotro.MatrixTCPIP
{

public abstract class Communicator
{
    /// <summary>
    /// Milliseconds given to WaitForAck per attempt; with three attempts a single Send can wait
    /// about 6000 ms before failing.
    /// </summary>
    protected const int ACK_TIMEOUT = 2000;
    protected string currentIP = "127.0.0.1";
    protected int currentPort = 8001;
    protected TcpClient m_tcpClient = null;
    protected Stream m_tcpStream = null;
    protected List<Message> m_sentMessages = null;
    protected Thread m_receiveThread = null;
    protected ICommHandler m_handler = null;
    protected abstract void ReceiveProc();

    public Communicator(ICommHandler handler)
    {
        m_handler = handler;
        m_sentMessages = new List<Message>();
    }

    protected void StartReceiveThread()
    {
        // The null check makes repeated calls start at most one receive thread per instance.
        if (m_receiveThread == null)
        {
            m_receiveThread = new Thread(ReceiveProc);
            // A background thread does not keep the process alive on exit.
            m_receiveThread.IsBackground = true;
            m_receiveThread.Start();
        }
    }

    public virtual bool Send(Message message)
    {
        if (!IsConnected)
        {
            Logger.Error("Cannot send message: No connection");
            return false;
        }

        // Each attempt resends the same message object, and the loop ends on acknowledgement, on a
        // lost connection or after the third attempt.
        bool ackReceived = false;
        int trial = 0;
        do
        {
            SendMessage(message);
            ackReceived = message.WaitForAck(ACK_TIMEOUT);
            // A dropped connection ends the retries early without reporting error 302.
            if (!ackReceived && !IsConnected)
                return false;
            trial += 1;
        } while (!ackReceived && trial < 3);

        if (!ackReceived)
        {
            // Removing the unacknowledged message keeps a late ACK with the same command number
            // from matching it.
            lock (m_sentMessages)
            {
                m_sentMessages.Remove(message);
            }
            m_handler.OnDllError(302, "No acknowledge on message " + message.CommandNumber, "Dll");
            return false;
        }

        return true;
    }

    private void SendMessage(Message msg)
    {
        // Only data messages are tracked for acknowledgement, and the reference check keeps a
        // resent message from being added twice.
        if (msg is DataMessage)
        {
            lock (m_sentMessages)
            {
                if (!m_sentMessages.Exists(m => ReferenceEquals(m, msg)))
                    m_sentMessages.Add(msg);
            }
        }

        // The frame is the start byte, the serialized body, an optional checksum and the stop
        // byte, all within a fixed 256-byte buffer.
        byte[] buffer = new byte[256];
        var stream = new MemoryStream(buffer);
        using (var writer = new BinaryWriter(stream))
        {
            writer.Write(msg.Start);
            msg.Serialize(writer);
            if (msg.HasChecksum)
                writer.Write(MessageFactory.CalcChecksum(buffer, 1, (int)stream.Position - 1));
            writer.Write(msg.Stop);

            try
            {
                // Send failures are only logged here; Send then sees no ACK and retries or reports
                // the error.
                lock (Logger.Access)
                {
                    SendData(buffer, (int)stream.Position);
                    Logger.Info(msg.PreparationCommString, false);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Disconnected: " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Returns the index of the first pending message with the same command number, or -1; the
    /// caller holds the lock on m_sentMessages.
    /// </summary>
    protected int FindSource(Message ackMessage)
    {
        for (int i = 0; i <= m_sentMessages.Count - 1; i++)
        {
            if (m_sentMessages[i].CommandNumber == ackMessage.CommandNumber)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Fills buffer from index 0 with one frame and sets length to the bytes read. readSuccessful
    /// is cleared if any bytes were discarded first, and the caller then skips the frame.
    /// </summary>
    protected Message ReceiveMessage(byte[] buffer, ref int length, ref bool readSuccessful)
    {
        length = 0;
        Message msg = null;

        while (true)
        {
            while (true)
            {
                // Scans one byte at a time for one of the two accepted start bytes; every other
                // byte is dropped and reported as wrong format.
                length = ReadData(buffer, 0, 1);

                if (length == 0)
                    throw new IOException("Connection closed");

                if (length == 1 && (buffer[0] == 0x02 || buffer[0] == 0x06))
                    break;

                readSuccessful = false;
                m_handler.OnWrongFormat();
            }

            // The start byte plus two more bytes are enough for MessageFactory to build the
            // message and work out its length.
            length += ReadExactly(buffer, length, 2);
            msg = MessageFactory.CreateRawMessage(buffer, 0);

            if (msg != null)
            {
                int cmdLength = msg.CalcLength();
                // E.g. a command length of 10 with a checksum gives 13. A value below the 3 bytes
                // already read, or larger than the buffer, is rejected and the scan starts over.
                int frameLength = cmdLength + 2 + (msg.HasChecksum ? 1 : 0);
                if (frameLength < length || frameLength > buffer.Length)
                {
                    readSuccessful = false;
                    m_handler.OnWrongFormat();
                    continue;
                }
                // A single read may return fewer bytes than requested, so reading repeats until the
                // frame is complete.
                length += ReadExactly(buffer, length, frameLength - length);
                break;
            }
        }

        return msg;
    }

    /// <summary>
    /// Loops forever, and exceptions from ReceiveMessage when the stream closes or fails propagate
    /// to the caller.
    /// </summary>
    protected void HandleIncomingMessages()
    {
        byte[] buffer = new byte[256];

        while (true)
        {
            int length = 0;
            bool readSuccessful = true;
            Message msg = ReceiveMessage(buffer, ref length, ref readSuccessful);
            bool success = false;

            // Frames preceded by discarded bytes are neither deserialized nor acknowledged.
            if (readSuccessful)
                success = MessageFactory.DeserializeMessage(msg, buffer, 0, length, m_handler);

            if (success)
            {
                lock (Logger.Access)
                {
                    Logger.Info(msg.PreparationCommString, true);
                }

                if (msg is DataMessage)
                {
                    // Each incoming data message is acknowledged with its command number before
                    // the handler sees it.
                    SendMessage(new ACKMessage((int)msg.CommandNumber));

                    if (msg is ErrorMessage)
                        m_handler.OnMessageError((DataMessage)msg);
                    else
                        m_handler.OnMessageReceived((DataMessage)msg);
                }
                else if (msg is ACKMessage)
                {
                    // ACKs with no matching pending message still reach the handler.
                    lock (m_sentMessages)
                    {
                        int source = FindSource(msg);
                        if (source != -1)
                        {
                            DataMessage originalMessage = (DataMessage)m_sentMessages[source];
                            originalMessage.Ack();
                            m_sentMessages.RemoveAt(source);
                        }
                    }

                    m_handler.OnAckReceived((ACKMessage)msg);
                }
            }
        }
    }

    public bool IsConnected
    {
        get { return (m_tcpClient != null) && m_tcpClient.Connected; }
    }

    private void SendData(byte[] data, int length)
    {
        m_tcpStream.Write(data, 0, length);
    }

    private int ReadData(byte[] data, int offset, int length)
    {
        return m_tcpStream.Read(data, offset, length);
    }

    /// <summary>
    /// Repeats partial reads until all length bytes arrive; a zero-byte read means the peer closed
    /// the connection.
    /// </summary>
    private int ReadExactly(byte[] data, int offset, int length)
    {
        int total = 0;
        while (total < length)
        {
            int read = ReadData(data, offset + total, length - total);
            if (read == 0)
                throw new IOException("Connection closed");
            total += read;
        }
        return total;
    }

    /// <summary>
    /// The fields are not reset to null, so IsConnected afterwards depends on the client's
    /// Connected state.
    /// </summary>
    protected void CloseStream()
    {
        if (!(m_tcpStream == null))
            m_tcpStream.Close();
        if (!(m_tcpClient == null))
            m_tcpClient.Close();
    }
}

}
