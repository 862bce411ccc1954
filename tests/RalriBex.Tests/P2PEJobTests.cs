using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using log4net;
using StandIns.RalriBex;
using Xunit;

namespace RalriBex.Tests
{
    /// <summary>socat pty pair, the card reader stand-in on one end, the gateway stand-in on loopback.</summary>
    public sealed class ReaderRig : IDisposable
    {
        public const string SerialNumber = "IDT0123456";
        public readonly string DriverEnd, DeviceEnd;
        public readonly CardReader Reader;
        public readonly Gateway Gateway;
        readonly Process socat;

        public ReaderRig()
        {
            string stem = Path.Combine(Path.GetTempPath(), "ralribex-" + Process.GetCurrentProcess().Id);
            DriverEnd = stem + "-A";
            DeviceEnd = stem + "-B";
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + DriverEnd + " pty,raw,echo=0,link=" + DeviceEnd) { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(DeviceEnd)); i++)
                Thread.Sleep(100);
            Reader = new CardReader(DeviceEnd, SerialNumber);
            Gateway = new Gateway(0);
        }

        public void Dispose()
        {
            Reader.Dispose();
            Gateway.Dispose();
            socat.Kill();
            socat.WaitForExit(2000);
        }
    }

    public class P2PEJobTests : IClassFixture<ReaderRig>
    {
        readonly ReaderRig rig;
        static readonly ILog Log = LogManager.GetLogger(typeof(P2PEJobTests));

        public P2PEJobTests(ReaderRig rig) { this.rig = rig; }

        P2PE SerialReader(int gatewayPort)
        {
            return new P2PE(Log, "client-7", "http://127.0.0.1", gatewayPort.ToString(), 0, 0, rig.DriverEnd);
        }

        [Fact]
        public void SerialReaderIsNotInErrorOnceSetUp()
        {
            Assert.False(SerialReader(rig.Gateway.Port).isInError);
        }

        [Fact]
        public void SwipeIsReadFromTheSerialReaderAndTokenizedAtTheGateway()
        {
            var p2pe = SerialReader(rig.Gateway.Port);
            string sn = p2pe.getDeviceSN();
            Assert.Equal(ReaderRig.SerialNumber, sn);

            rig.Reader.Swipe("4111111111111111", "DOE/JOHN", "2512");
            SEIDTechReader card = p2pe.readDeviceData(5000);
            Assert.False(card.inError);
            Assert.Equal("411111", card.RoutingNumber);
            Assert.Equal("1111", card.LastFourDigits);
            Assert.Equal("DOE/JOHN", card.NameOnCard);
            Assert.Equal("2512", card.ExpDate);

            string guid = p2pe.submitP2PE(sn, card.Payload);
            Assert.NotEqual("", guid);
            SEResponse token = p2pe.getResponse(guid);
            Assert.False(token.inError);
            Assert.Equal("0", token.CardType);
            Assert.Equal("1111", token.LastFour);
            Assert.Equal("2512", token.ExpDate);
            Assert.Matches("^[0-9A-F]{12}1111$", token.Token);
        }

        [Fact]
        public void GatewayThatDeclinesThePayloadGivesAResponseInError()
        {
            var p2pe = SerialReader(rig.Gateway.Port);
            string guid = p2pe.submitP2PE(ReaderRig.SerialNumber, "60000A52");
            Assert.NotEqual("", guid);

            SEResponse response = p2pe.getResponse(guid);

            Assert.True(response.inError);
            Assert.Equal("Invalid card data", response.Status);
            Assert.Null(response.Token);
        }

        [Fact]
        public void UnreachableGatewayGivesNoClaimTicketAndAResponseInError()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var p2pe = SerialReader(closedPort);

            Assert.Equal("", p2pe.submitP2PE(ReaderRig.SerialNumber, "60"));
            SEResponse response = p2pe.getResponse(Guid.NewGuid().ToString());
            Assert.True(response.inError);
            Assert.False(string.IsNullOrEmpty(response.Status));
        }
    }
}
