/*
 * A one-message SMTP server for tests: the constructor starts listening on a free loopback port
 * and serves one client on a background task. `Serve` replies to each command line, collects each
 * RCPT address into `Recipients` and the DATA body into `Data`, and ends on QUIT or when the
 * client closes. `WaitForMessage` waits for that task, so it returns true only after the session
 * has ended and a body was received.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace ValviVikCmAgentImpl.Tests
{
    /// <summary>
    /// A mail server on 127.0.0.1 for one message: answers the SMTP commands the client sends and
    /// keeps the recipients and the message text it receives.
    /// </summary>
    public sealed class SmtpSink : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS pick a free port; `Port` reads the chosen one after `Start`.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Task _serve;

        public SmtpSink()
        {
            _listener.Start();
            _serve = Task.Run(() => Serve());
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }
        public StringBuilder Recipients { get; } = new StringBuilder();
        public string Data { get; private set; }

        public bool WaitForMessage(TimeSpan timeout)
        {
            return _serve.Wait(timeout) && Data != null;
        }

        private void Serve()
        {
            using (TcpClient client = _listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                // A read that waits more than 10 s throws and ends the session.
                client.ReceiveTimeout = 10000;
                writer.WriteLine("220 localhost ready");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Only the first four letters are compared, case-insensitively: "mail
                    // FROM:<a>" becomes "MAIL" and gets the default 250.
                    string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    if (verb == "RCPT")
                    {
                        // "RCPT TO:<x@y>" is stored as "<x@y>"; with no colon, `IndexOf` gives -1,
                        // so the whole line is kept.
                        Recipients.AppendLine(line.Substring(line.IndexOf(':') + 1).Trim());
                        writer.WriteLine("250 OK");
                    }
                    else if (verb == "DATA")
                    {
                        writer.WriteLine("354 end with .");
                        var data = new StringBuilder();
                        // The body ends at a line holding only ".", or when the stream ends.
                        while ((line = reader.ReadLine()) != null && line != ".")
                            data.AppendLine(line);
                        Data = data.ToString();
                        writer.WriteLine("250 OK");
                    }
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        // Returning disposes the client, which ends the task that `WaitForMessage`
                        // waits on.
                        return;
                    }
                    else
                    {
                        writer.WriteLine("250 OK");
                    }
                }
            }
        }

        public void Dispose()
        {
            // Stopping the listener frees the port.
            _listener.Stop();
        }
    }
}
