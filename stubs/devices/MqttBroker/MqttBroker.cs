// Stand-in for an MQTT broker (the remote-vending broker of the kiosk, which can't be had here): a plain
// MQTT 3.1.1 broker on 127.0.0.1. It accepts a client whose password is the broker's key (any client when
// no key is set), keeps each client's subscriptions (exact topics, or "#" for all), forwards QoS 0
// publications to the subscribers, and answers PINGREQ.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandIns.MqttBroker
{
    public class MqttBroker : IDisposable
    {
        class Session
        {
            public TcpClient Client;
            public string ClientId;
            public readonly HashSet<string> Topics = new HashSet<string>();
        }

        readonly TcpListener _listener;
        readonly string _key;
        readonly List<Session> _sessions = new List<Session>();
        volatile bool _stopped;

        public event Action<string> Log;

        public MqttBroker(int port, string key)
        {
            _key = key;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        /// <summary>The topics the connected clients listen on.</summary>
        public string[] Subscriptions
        {
            get { lock (_sessions) return _sessions.SelectMany(s => s.Topics).ToArray(); }
        }

        /// <summary>Sends a QoS 0 publication to every client subscribed to the topic.</summary>
        public void Publish(string topic, string payload)
        {
            var body = new MemoryStream();
            WriteString(body, topic);
            var bytes = Encoding.UTF8.GetBytes(payload);
            body.Write(bytes, 0, bytes.Length);
            List<Session> to;
            lock (_sessions) to = _sessions.Where(s => s.Topics.Contains(topic) || s.Topics.Contains("#")).ToList();
            foreach (var s in to)
            {
                try { Write(s.Client.GetStream(), 0x30, body.ToArray()); }
                catch (Exception) { }
            }
        }

        void AcceptLoop()
        {
            while (!_stopped)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                var session = new Session { Client = client };
                new Thread(() => Serve(session)) { IsBackground = true }.Start();
            }
        }

        void Serve(Session session)
        {
            var stream = session.Client.GetStream();
            try
            {
                while (true)
                {
                    byte[] body;
                    int type = ReadPacket(stream, out body) >> 4;
                    int pos = 0;
                    if (type == 1)          // CONNECT
                    {
                        ReadString(body, ref pos);
                        byte flags = body[pos + 1];
                        pos += 4;           // level, flags, keep-alive
                        session.ClientId = ReadString(body, ref pos);
                        if ((flags & 0x80) != 0) ReadString(body, ref pos);
                        string password = (flags & 0x40) != 0 ? ReadString(body, ref pos) : null;
                        byte code = (byte)(string.IsNullOrEmpty(_key) || password == _key ? 0 : 4);
                        Say("CONNECT " + session.ClientId + " -> " + code);
                        Write(stream, 0x20, new byte[] { 0, code });
                        if (code != 0) break;
                        lock (_sessions) _sessions.Add(session);
                    }
                    else if (type == 8 || type == 10)   // SUBSCRIBE, UNSUBSCRIBE
                    {
                        pos = 2;
                        var codes = new List<byte> { body[0], body[1] };
                        while (pos < body.Length)
                        {
                            string topic = ReadString(body, ref pos);
                            lock (_sessions)
                            {
                                if (type == 8) { session.Topics.Add(topic); pos++; codes.Add(0); }
                                else session.Topics.Remove(topic);
                            }
                            Say((type == 8 ? "SUBSCRIBE " : "UNSUBSCRIBE ") + session.ClientId + " " + topic);
                        }
                        Write(stream, type == 8 ? (byte)0x90 : (byte)0xB0, type == 8 ? codes.ToArray() : codes.Take(2).ToArray());
                    }
                    else if (type == 3)     // PUBLISH (QoS 0)
                    {
                        string topic = ReadString(body, ref pos);
                        string payload = Encoding.UTF8.GetString(body, pos, body.Length - pos);
                        Say("PUBLISH " + topic + " " + payload);
                        Publish(topic, payload);
                    }
                    else if (type == 12)    // PINGREQ
                        Write(stream, 0xD0, new byte[0]);
                    else if (type == 14)    // DISCONNECT
                        break;
                }
            }
            catch (Exception) { }
            session.Client.Close();
            lock (_sessions) _sessions.Remove(session);
        }

        public static int ReadPacket(Stream stream, out byte[] body)
        {
            int header = stream.ReadByte();
            if (header < 0) throw new IOException("closed");
            int length = 0, multiplier = 1, b;
            do
            {
                b = stream.ReadByte();
                if (b < 0) throw new IOException("closed");
                length += (b & 0x7F) * multiplier;
                multiplier *= 128;
            } while ((b & 0x80) != 0);
            body = new byte[length];
            int offset = 0;
            while (offset < length)
            {
                int read = stream.Read(body, offset, length - offset);
                if (read <= 0) throw new IOException("closed");
                offset += read;
            }
            return header;
        }

        public static string ReadString(byte[] body, ref int pos)
        {
            int length = (body[pos] << 8) | body[pos + 1];
            string s = Encoding.UTF8.GetString(body, pos + 2, length);
            pos += 2 + length;
            return s;
        }

        static void WriteString(Stream s, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            s.WriteByte((byte)(bytes.Length >> 8));
            s.WriteByte((byte)(bytes.Length & 0xFF));
            s.Write(bytes, 0, bytes.Length);
        }

        public static void Write(Stream stream, byte header, byte[] body)
        {
            var bytes = new List<byte> { header };
            int length = body.Length;
            do
            {
                byte b = (byte)(length % 128);
                length /= 128;
                if (length > 0) b |= 0x80;
                bytes.Add(b);
            } while (length > 0);
            bytes.AddRange(body);
            lock (stream) stream.Write(bytes.ToArray(), 0, bytes.Count);
        }

        void Say(string line)
        {
            Log?.Invoke(line);
        }

        /// <summary>Stops listening and closes every client's connection.</summary>
        public void Dispose()
        {
            _stopped = true;
            _listener.Stop();
            lock (_sessions)
            {
                foreach (var s in _sessions) s.Client.Close();
                _sessions.Clear();
            }
        }
    }
}
