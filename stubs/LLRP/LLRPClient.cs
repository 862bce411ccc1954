// Stand-in for the LLRP Toolkit (not served by any registry): the client side of an LLRP 1.0.1
// connection. Opens TCP to the reader (port 5084), sends requests and waits for the answer with the
// same message ID, and raises reports, keepalives and reader events on a thread of their own so that
// handlers may send requests themselves.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Org.LLRP.LTK.LLRPV1
{
    public delegate void delegateReaderEventNotification(MSG_READER_EVENT_NOTIFICATION msg);

    public delegate void delegateRoAccessReport(MSG_RO_ACCESS_REPORT msg);

    public delegate void delegateKeepAlive(MSG_KEEPALIVE msg);

    public class LLRPClient : IDisposable
    {
        /// <summary>The IANA port of LLRP.</summary>
        const int LLRPPort = 5084;

        public event delegateReaderEventNotification OnReaderEventNotification;
        public event delegateRoAccessReport OnRoAccessReportReceived;
        public event delegateKeepAlive OnKeepAlive;

        class Pending
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public Message Answer;
        }

        readonly object sendLock = new object();
        readonly Dictionary<uint, Pending> pending = new Dictionary<uint, Pending>();
        BlockingCollection<Message> events;
        TcpClient tcp;
        NetworkStream stream;
        Pending connectionAttempt;
        volatile bool connected;

        /// <summary>
        /// Connects and waits for the reader's ConnectionAttemptEvent, whose status tells whether the
        /// reader took the connection.
        /// </summary>
        public bool Open(string llrpReaderIp, int timeout, out ENUM_ConnectionAttemptStatusType status)
        {
            status = ENUM_ConnectionAttemptStatusType.Failed_Reason_Other_Than_A_Connection_Already_Exists;
            Close();
            var client = new TcpClient();
            IAsyncResult ar = client.BeginConnect(llrpReaderIp, LLRPPort, null, null);
            if (!ar.AsyncWaitHandle.WaitOne(timeout))
            {
                client.Close();
                return false;
            }
            client.EndConnect(ar);
            client.NoDelay = true;
            tcp = client;
            stream = client.GetStream();
            connected = true;
            connectionAttempt = new Pending();
            events = new BlockingCollection<Message>();
            var queue = events;
            new Thread(ReceiveLoop) { IsBackground = true, Name = "LLRP receive" }.Start(stream);
            new Thread(() => DispatchLoop(queue)) { IsBackground = true, Name = "LLRP events" }.Start();

            if (!connectionAttempt.Done.WaitOne(timeout) || connectionAttempt.Answer == null)
            {
                Close();
                return false;
            }
            var data = ((MSG_READER_EVENT_NOTIFICATION)connectionAttempt.Answer).ReaderEventNotificationData;
            status = data.ConnectionAttemptEvent.Status;
            if (status != ENUM_ConnectionAttemptStatusType.Success)
            {
                Drop();
                return false;
            }
            return true;
        }

        /// <summary>Says goodbye with CLOSE_CONNECTION and drops the connection.</summary>
        public void Close()
        {
            if (connected)
            {
                MSG_ERROR_MESSAGE error;
                try { Transact(new MSG_CLOSE_CONNECTION(), out error, 1000); } catch (IOException) { }
            }
            Drop();
        }

        public void Dispose()
        {
            Close();
        }

        void Drop()
        {
            connected = false;
            if (tcp != null) tcp.Close();
            tcp = null;
            if (events != null) events.CompleteAdding();
            lock (pending)
            {
                foreach (var p in pending.Values) p.Done.Set();
                pending.Clear();
            }
        }

        public MSG_GET_READER_CAPABILITIES_RESPONSE GET_READER_CAPABILITIES(MSG_GET_READER_CAPABILITIES msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_GET_READER_CAPABILITIES_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_GET_READER_CONFIG_RESPONSE GET_READER_CONFIG(MSG_GET_READER_CONFIG msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_GET_READER_CONFIG_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_SET_READER_CONFIG_RESPONSE SET_READER_CONFIG(MSG_SET_READER_CONFIG msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_SET_READER_CONFIG_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_ADD_ROSPEC_RESPONSE ADD_ROSPEC(MSG_ADD_ROSPEC msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_ADD_ROSPEC_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_DELETE_ROSPEC_RESPONSE DELETE_ROSPEC(MSG_DELETE_ROSPEC msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_DELETE_ROSPEC_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_ENABLE_ROSPEC_RESPONSE ENABLE_ROSPEC(MSG_ENABLE_ROSPEC msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_ENABLE_ROSPEC_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_DISABLE_ROSPEC_RESPONSE DISABLE_ROSPEC(MSG_DISABLE_ROSPEC msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_DISABLE_ROSPEC_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_GET_ROSPECS_RESPONSE GET_ROSPECS(MSG_GET_ROSPECS msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_GET_ROSPECS_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_ADD_ACCESSSPEC_RESPONSE ADD_ACCESSSPEC(MSG_ADD_ACCESSSPEC msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_ADD_ACCESSSPEC_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_DELETE_ACCESSSPEC_RESPONSE DELETE_ACCESSSPEC(MSG_DELETE_ACCESSSPEC msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_DELETE_ACCESSSPEC_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_ENABLE_ACCESSSPEC_RESPONSE ENABLE_ACCESSSPEC(MSG_ENABLE_ACCESSSPEC msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_ENABLE_ACCESSSPEC_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_DISABLE_ACCESSSPEC_RESPONSE DISABLE_ACCESSSPEC(MSG_DISABLE_ACCESSSPEC msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_DISABLE_ACCESSSPEC_RESPONSE)Transact(msg, out msg_err, time_out); }

        public MSG_GET_ACCESSSPECS_RESPONSE GET_ACCESSSPECS(MSG_GET_ACCESSSPECS msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        { return (MSG_GET_ACCESSSPECS_RESPONSE)Transact(msg, out msg_err, time_out); }

        /// <summary>No answer: the reader sends its reports as RO_ACCESS_REPORTs.</summary>
        public void GET_REPORT(MSG_GET_REPORT msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        {
            msg_err = null;
            Send(msg);
        }

        public void KEEPALIVE_ACK(MSG_KEEPALIVE_ACK msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        {
            msg_err = null;
            Send(msg);
        }

        /// <summary>
        /// Sends the request and waits up to time_out ms for the message with its ID: the answer, or an
        /// ERROR_MESSAGE (then msg_err is set and the answer is null). Null when nothing came.
        /// </summary>
        Message Transact(Message msg, out MSG_ERROR_MESSAGE msg_err, int time_out)
        {
            msg_err = null;
            if (!connected) return null;
            var p = new Pending();
            lock (pending) pending[msg.MSG_ID] = p;
            try
            {
                Send(msg);
                p.Done.WaitOne(time_out);
            }
            finally
            {
                lock (pending) pending.Remove(msg.MSG_ID);
            }
            msg_err = p.Answer as MSG_ERROR_MESSAGE;
            return msg_err != null ? null : p.Answer;
        }

        void Send(Message msg)
        {
            byte[] frame = msg.ToFrame();
            lock (sendLock)
            {
                var s = stream;
                if (!connected || s == null) throw new IOException("The LLRP connection is not open");
                s.Write(frame, 0, frame.Length);
            }
        }

        void ReceiveLoop(object state)
        {
            var s = (Stream)state;
            try
            {
                var header = new byte[10];
                while (true)
                {
                    if (!ReadFully(s, header, 0, 10)) break;
                    int length = (header[2] << 24) | (header[3] << 16) | (header[4] << 8) | header[5];
                    if (length < 10) throw new InvalidDataException("LLRP frame length " + length);
                    var frame = new byte[length];
                    Array.Copy(header, frame, 10);
                    if (!ReadFully(s, frame, 10, length - 10)) break;
                    Deliver(Message.FromFrame(frame));
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidDataException) { }
            if (s == stream) Drop();
        }

        void Deliver(Message m)
        {
            // Message.FromFrame gives null for any message type it has no case for, so such frames
            // are dropped here and no handler sees them, whereas the toolkit decodes every LLRP
            // 1.0.1 message.
            if (m == null) return;
            if (m is MSG_READER_EVENT_NOTIFICATION && connectionAttempt != null && connectionAttempt.Answer == null
                && ((MSG_READER_EVENT_NOTIFICATION)m).ReaderEventNotificationData?.ConnectionAttemptEvent != null)
            {
                connectionAttempt.Answer = m;
                connectionAttempt.Done.Set();
                return;
            }
            if (m is ResponseMessage)
            {
                Pending p;
                lock (pending) pending.TryGetValue(m.MSG_ID, out p);
                if (p != null)
                {
                    p.Answer = m;
                    p.Done.Set();
                }
                return;
            }
            try { events.Add(m); } catch (InvalidOperationException) { }
        }

        void DispatchLoop(BlockingCollection<Message> queue)
        {
            foreach (var m in queue.GetConsumingEnumerable())
            {
                try
                {
                    if (m is MSG_RO_ACCESS_REPORT) OnRoAccessReportReceived?.Invoke((MSG_RO_ACCESS_REPORT)m);
                    else if (m is MSG_KEEPALIVE) OnKeepAlive?.Invoke((MSG_KEEPALIVE)m);
                    else if (m is MSG_READER_EVENT_NOTIFICATION) OnReaderEventNotification?.Invoke((MSG_READER_EVENT_NOTIFICATION)m);
                }
                catch (Exception)
                {
                    // A handler's fault must not stop the delivery of later messages.
                }
            }
        }

        static bool ReadFully(Stream s, byte[] buf, int offset, int count)
        {
            while (count > 0)
            {
                int n = s.Read(buf, offset, count);
                if (n <= 0) return false;
                offset += n;
                count -= n;
            }
            return true;
        }
    }
}
