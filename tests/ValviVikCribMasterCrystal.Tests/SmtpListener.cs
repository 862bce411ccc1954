/*
 * Runs a minimal SMTP server on a loopback port chosen by the system, serving one client at a time
 * on a background task. A session answers EHLO/HELO, MAIL, RCPT, DATA, RSET, NOOP and QUIT, and
 * each finished DATA block is stored as a Mail under the list lock. Mails hands out a copy, so a
 * test can read it while the loop still runs. Dispose stops the listener, which ends the accept
 * loop, then waits up to two seconds for it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ValviVikCribMasterCrystal.Tests
{
    /// <summary>
    /// A loopback SMTP server for one test: it answers each command of a client's session and
    /// keeps the envelope and the message text of every mail it is given.
    /// </summary>
    public sealed class SmtpListener : IDisposable
    {
        public class Mail
        {
            public string From;
            public readonly List<string> To = new List<string>();
            public string Data;
        }

        /// <summary>
        /// Port 0 lets the system pick a free port; Port reads it back after Start.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<Mail> _mails = new List<Mail>();
        private readonly Task _loop;

        public SmtpListener()
        {
            _listener.Start();
            _loop = Task.Run(() => Serve());
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public List<Mail> Mails
        {
            get { lock (_mails) return new List<Mail>(_mails); }
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                using (client)
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    // Bounds how long a silent client can hold the single serving loop.
                    stream.ReadTimeout = 5000;
                    writer.WriteLine("220 localhost ready");
                    Mail mail = new Mail();
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Commands are matched on their first four characters, ignoring case, so
                        // 'mail FROM:<a@b>' counts as MAIL.
                        string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                        if (verb == "EHLO" || verb == "HELO") writer.WriteLine("250 localhost");
                        else if (verb == "MAIL") { mail.From = Angle(line); writer.WriteLine("250 OK"); }
                        else if (verb == "RCPT") { mail.To.Add(Angle(line)); writer.WriteLine("250 OK"); }
                        else if (verb == "DATA")
                        {
                            writer.WriteLine("354 end with .");
                            var data = new StringBuilder();
                            // Reads up to the lone '.' line and undoes dot-stuffing, so a line
                            // sent as '..x' is stored as '.x'; each stored line ends in CRLF.
                            while ((line = reader.ReadLine()) != null && line != ".")
                                data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                            mail.Data = data.ToString();
                            lock (_mails) _mails.Add(mail);
                            // A fresh Mail lets one session send several messages, each with its
                            // own envelope.
                            mail = new Mail();
                            writer.WriteLine("250 queued");
                        }
                        else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
                        else if (verb == "RSET" || verb == "NOOP") writer.WriteLine("250 OK");
                        else writer.WriteLine("502 not implemented");
                    }
                }
            }
        }

        private static string Angle(string line)
        {
            int a = line.IndexOf('<'), b = line.IndexOf('>');
            return a >= 0 && b > a ? line.Substring(a + 1, b - a - 1) : line;
        }

        public void Dispose()
        {
            _listener.Stop();
            _loop.Wait(2000);
        }
    }
}
