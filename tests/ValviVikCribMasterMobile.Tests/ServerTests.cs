using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace ValviVikCribMasterMobile.Tests
{
    /// <summary>
    /// The mobile service as the console starts it (MobileService.StartInteractive, which runs
    /// MobileMgr.Server on the configured port), with one employee in the database.
    /// </summary>
    public sealed class MobileServiceFixture : IDisposable
    {
        public const int Port = 27711;
        private readonly object _service;

        public MobileServiceFixture()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('E100', 'Pat Smith')");
            // Passwords kept encoded (Database/OptionType Encrypted); E200 has one.
            TestDatabase.Execute("INSERT INTO GlobalSettings (KeyName, Int) VALUES ('Database_OptionType', 1)");
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name, EmployeePassword) VALUES ('E200', 'Lee Jones', @p0)",
                new ValviVik.CribMaster.BOL.Managers.PasswordManager().EncryptPassword("E200", "Secret"));
            Type serviceType = Type.GetType("CMMobileConsole.MobileService, CMMobileConsole", true);
            _service = Activator.CreateInstance(serviceType, true);
            serviceType.GetMethod("StartInteractive").Invoke(_service, new object[] { new string[0] });
        }

        public void Dispose()
        {
            _service.GetType().GetMethod("StopInteractive").Invoke(_service, null);
        }
    }

    /// <summary>
    /// A radio on the server: it logs in (L frame), sends keyed input and remote requests (M
    /// frames) and signs off (X frame); the screens come back as text lines ending in CR LF.
    /// </summary>
    public class ServerTests : IClassFixture<MobileServiceFixture>
    {
        private sealed class Radio : IDisposable
        {
            private readonly TcpClient _client;
            private readonly NetworkStream _stream;

            public Radio()
            {
                DateTime until = DateTime.UtcNow.AddSeconds(20);
                while (true)
                {
                    try
                    {
                        _client = new TcpClient();
                        _client.Connect("127.0.0.1", MobileServiceFixture.Port);
                        _client.ReceiveTimeout = 10000;
                        _stream = _client.GetStream();
                        return;
                    }
                    catch (SocketException)
                    {
                        _client.Close();
                        if (DateTime.UtcNow > until)
                            throw;
                        Thread.Sleep(200);
                    }
                }
            }

            public void Send(string frame)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(frame + "\r\n");
                _stream.Write(bytes, 0, bytes.Length);
            }

            /// <summary>The next line from the server; null when it closed the connection.</summary>
            public string Receive()
            {
                var sb = new StringBuilder();
                var one = new byte[1];
                while (!sb.ToString().EndsWith("\r\n"))
                {
                    if (_stream.Read(one, 0, 1) == 0)
                        return sb.Length == 0 ? null : sb.ToString();
                    sb.Append((char)one[0]);
                }
                return sb.ToString(0, sb.Length - 2);
            }

            public string Ask(string frame)
            {
                Send(frame);
                return Receive();
            }

            public void Dispose()
            {
                _client.Close();
            }
        }

        public ServerTests(MobileServiceFixture fixture)
        {
        }

        /// <summary>
        /// A radio logs in with a known employee; without a licence for the radio every menu
        /// leads to "Not Licensed To Use Mobile Unit", and Enter returns to sign-on.
        /// </summary>
        [Fact]
        public void RadioSignsOnAndIsRefusedWithoutALicence()
        {
            using (var radio = new Radio())
            {
                Assert.Contains("SIGN ON: ENTER ID", radio.Ask("L000RADIO7"));
                Assert.Contains("NOT LICENSED", radio.Ask("M000KE100"));
                Assert.Contains("SIGN ON: ENTER ID", radio.Ask("M000K"));

                // A radio that asks for its licence is refused the same way.
                radio.Send("M000VA1");
                Assert.Contains("NOT LICENSED", radio.Ask("M000KE100"));
            }
        }

        /// <summary>An ID that names no employee is refused at sign-on and asked again.</summary>
        [Fact]
        public void UnknownIdIsRefusedAtSignOn()
        {
            using (var radio = new Radio())
            {
                radio.Ask("L000RADIO8");
                string screen = radio.Ask("M000KNOBODY");
                Assert.Contains("ID NOT VALID", screen.ToUpperInvariant());
            }
        }

        /// <summary>
        /// The handheld file service: a batch file sent in hex chunks (FILEAPPEND) is stored as a
        /// .BCH BinaryImage row (FILERENAME), once; DATETIME gives the server's time.
        /// </summary>
        [Fact]
        public void UploadedBatchFileIsStoredAsBinaryImage()
        {
            using (var radio = new Radio())
            {
                radio.Ask("L000RADIO9");
                radio.Send("M000VRFILEAPPEND\tC:\\SCAN\\RUN1.BCH\t6\t484945");
                radio.Send("M000VRFILEAPPEND\tC:\\SCAN\\RUN1.BCH\t4\t2121");
                // CRC-32 of the bytes sent, "HIE!!"
                Assert.Equal("RFILECHECKSUM\t-31802956", radio.Ask("M000VRFILECHECKSUM"));
                // The answer is followed by the screen the radio was on.
                Assert.Equal("RFILERENAME\tOK", radio.Ask("M000VRFILERENAME"));
                Assert.Contains("SIGN ON: ENTER ID", radio.Receive());
                Assert.Equal("BCH", TestDatabase.Scalar("SELECT FileExt FROM BinaryImage WHERE FileName = 'RUN1.BCH'"));
                Assert.Equal(Encoding.ASCII.GetBytes("HIE!!"), (byte[])TestDatabase.Scalar("SELECT ImageData FROM BinaryImage WHERE FileName = 'RUN1.BCH'"));

                // Nothing is left to store a second time.
                Assert.Equal("RFILERENAME\tFAIL", radio.Ask("M000VRFILERENAME"));
                radio.Receive();

                Assert.Matches(@"^RDATETIME\t\d\d/\d\d/\d{4} \d\d:\d\d:\d\d$", radio.Ask("M000VRDATETIME"));
            }
        }

        /// <summary>A second radio's log-in leaves the first one connected.</summary>
        [Fact]
        public void TwoRadiosStayConnectedTogether()
        {
            using (var first = new Radio())
            using (var second = new Radio())
            {
                Assert.Contains("SIGN ON: ENTER ID", first.Ask("L000RADIO5"));
                Assert.Contains("SIGN ON: ENTER ID", second.Ask("L000RADIO6"));
                Assert.Contains("NOT LICENSED", first.Ask("M000KE100"));
                Assert.Contains("NOT LICENSED", second.Ask("M000KE100"));
            }
        }

        /// <summary>With encoded passwords, a wrong password is refused; the right one, in any case, signs on.</summary>
        [Fact]
        public void EncodedPasswordSignsOnOnlyWhenRight()
        {
            using (var radio = new Radio())
            {
                radio.Ask("L000RADIO3");
                Assert.Contains("ENTER YOUR PASSWORD", radio.Ask("M000KE200"));
                Assert.Contains("PASSWORD NOT VALID", radio.Ask("M000Kwrong"));
                Assert.Contains("SIGN ON: ENTER ID", radio.Ask("M000K"));
                Assert.Contains("ENTER YOUR PASSWORD", radio.Ask("M000KE200"));
                Assert.Contains("NOT LICENSED", radio.Ask("M000KSECRET"));
            }
        }

        /// <summary>A blank line from the radio is ignored; the radio stays connected.</summary>
        [Fact]
        public void BlankInputLeavesTheRadioConnected()
        {
            using (var radio = new Radio())
            {
                radio.Ask("L000RADIO2");
                radio.Send("M000 ");
                Assert.Contains("NOT LICENSED", radio.Ask("M000KE100"));
            }
        }

        /// <summary>An X frame signs the radio off: the server closes the connection.</summary>
        [Fact]
        public void SignOffClosesTheConnection()
        {
            using (var radio = new Radio())
            {
                radio.Ask("L000RADIO4");
                radio.Send("X000RADIO4");
                Assert.Null(radio.Receive());
            }
        }
    }
}
