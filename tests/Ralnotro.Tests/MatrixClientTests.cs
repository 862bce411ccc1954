using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Ralnotro.MatrixTCPIP;
using StandIns.Ralnotro;
using Xunit;

// The command number is one counter for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ralnotro.Tests
{
    public class MatrixClientTests
    {
        const int Wait = 3000;

        class Host : IDisposable
        {
            public readonly MatrixClient Client = new MatrixClient();
            public readonly BlockingCollection<VmEventArgs> Messages = new BlockingCollection<VmEventArgs>();
            public readonly BlockingCollection<VmErrorEventArgs> Errors = new BlockingCollection<VmErrorEventArgs>();
            public readonly BlockingCollection<bool> Disconnects = new BlockingCollection<bool>();

            public Host()
            {
                Client.OnTCPMsg += (s, e) => Messages.Add(e);
                Client.OnTCPErr += (s, e) => Errors.Add(e);
                Client.OnTCPDisconnected += (s, e) => Disconnects.Add(true);
            }

            public VmEventArgs Next()
            {
                VmEventArgs e;
                Assert.True(Messages.TryTake(out e, Wait), "no message from the controller");
                return e;
            }

            public VmErrorEventArgs NextError()
            {
                VmErrorEventArgs e;
                Assert.True(Errors.TryTake(out e, Wait), "no error reported");
                return e;
            }

            public void Dispose() { Client.LogOut(); }
        }

        [Fact]
        public void OpenDrawerIsAcknowledgedReportedOpenInStatusAndClosed()
        {
            using (var controller = new MatrixController(0, 16))
            using (var host = new Host())
            {
                Assert.True(host.Client.LogIn("127.0.0.1", controller.Port, "", ""));

                Assert.True(host.Client.SendTCP_IP(MessageID.OpenSingleDrawer, 3, 0, 0));
                var opened = host.Next();
                Assert.Equal(MessageID.DrawerOpen, opened.MessageID);
                Assert.Equal(3, opened.DrawerID);
                Assert.True(controller.IsOpen(3));

                Assert.True(host.Client.SendTCP_IP(MessageID.DrawersStatusRequest, 0, 0, 0));
                var status = host.Next();
                Assert.Equal(MessageID.DrawersStatusMessage, status.MessageID);
                Assert.Equal("0001000000000000", status.MsgInfo);

                var bits = new byte[GridBitsMessage.GridBitsNumber];
                bits[0] = 0x05;
                Assert.True(host.Client.SendTCP_IP(3, bits));
                Assert.Equal(MessageID.Ready, host.Next().MessageID);

                controller.CloseDrawer(3);
                var closed = host.Next();
                Assert.Equal(MessageID.DrawerClosed, closed.MessageID);
                Assert.Equal(3, closed.DrawerID);
            }
        }

        [Fact]
        public void RejectsAndControllerErrorsReachTheHost()
        {
            using (var controller = new MatrixController(0, 16))
            using (var host = new Host())
            {
                Assert.True(host.Client.LogIn("127.0.0.1", controller.Port, "", ""));

                Assert.True(host.Client.SendTCP_IP(MessageID.OpenSingleDrawer, 20, 0, 0));
                var reject = host.Next();
                Assert.Equal(MessageID.Reject, reject.MessageID);
                Assert.Equal(RejectID.Wrong_Drawer_Id, reject.RejectID);

                Assert.True(host.Client.SendTCP_IP(MessageID.OpenSingleDrawer, 2, 0, 0));
                Assert.Equal(MessageID.DrawerOpen, host.Next().MessageID);
                Assert.True(host.Client.SendTCP_IP(MessageID.StatusRequest, 0, 0, 0));
                var status = host.Next();
                Assert.Equal(MessageID.Status, status.MessageID);
                Assert.Equal("0", status.MsgInfo);

                Assert.True(host.Client.SendTCP_IP(MessageID.Reset, 0, 0, 0));
                var error = host.NextError();
                Assert.Equal((int)ErrorID.Drawer_Is_Not_Closed_After_Power_Up, error.ErrorID);
                Assert.Equal("MatrixServer", error.ErrSourceType);
            }
        }

        [Fact]
        public void UnacknowledgedFrameIsSentThreeTimesThenError302()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var frames = new BlockingCollection<byte[]>();
            listener.BeginAcceptTcpClient(ar =>
            {
                var s = listener.EndAcceptTcpClient(ar).GetStream();
                var frame = new byte[8];
                try
                {
                    while (true)
                    {
                        for (int got = 0; got < 8; got += s.Read(frame, got, 8 - got)) { }
                        frames.Add((byte[])frame.Clone());
                    }
                }
                catch (Exception) { }
            }, null);
            using (var host = new Host())
            {
                Assert.True(host.Client.LogIn("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "", ""));

                Assert.False(host.Client.SendTCP_IP(MessageID.CtrlVersionRequest, 0, 0, 0));

                Assert.Equal(302, host.NextError().ErrorID);
                Assert.Equal(3, frames.Count);
                var first = frames.Take();
                Assert.Equal(first, frames.Take());
                Assert.Equal(first, frames.Take());
                Assert.Equal(new byte[] { 0x02, first[1], 0x2F, 0, 0, 0, (byte)(first[1] ^ 0x2F), 0x03 }, first);
            }
            listener.Stop();
        }

        [Fact]
        public void BadBytesAreReportedBadChecksumIsNotAcknowledgedAndTheLinkGoesOn()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (var host = new Host())
            {
                Assert.True(host.Client.LogIn("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "", ""));
                using (var device = listener.AcceptTcpClient())
                {
                    var s = device.GetStream();
                    s.ReadTimeout = Wait;
                    byte[] stray = { 0x55 };
                    byte[] badChecksum = { 0x02, 7, 0x3D, 1, 0, 0, 0x00, 0x03 };
                    byte[] good = { 0x02, 8, 0x3D, 1, 0, 0, 8 ^ 0x3D ^ 1, 0x03 };
                    s.Write(stray, 0, 1);
                    s.Write(badChecksum, 0, badChecksum.Length);
                    s.Write(good, 0, good.Length);

                    Assert.Equal(301, host.NextError().ErrorID);
                    var e = host.Next();
                    Assert.Equal(MessageID.DrawerOpen, e.MessageID);
                    Assert.Equal(8, e.CommandNum);
                    var ack = new byte[5];
                    for (int got = 0; got < 5; got += s.Read(ack, got, 5 - got)) { }
                    Assert.Equal(new byte[] { 0x06, 8, 0, 0, 0x03 }, ack);

                    // a frame that arrives in two pieces is read whole
                    byte[] split = { 0x02, 9, 0x3D, 1, 0, 0, 9 ^ 0x3D ^ 1, 0x03 };
                    s.Write(split, 0, 4);
                    System.Threading.Thread.Sleep(300);
                    s.Write(split, 4, 4);
                    e = host.Next();
                    Assert.Equal(MessageID.DrawerOpen, e.MessageID);
                    Assert.Equal(9, e.CommandNum);
                    Assert.Empty(host.Errors);
                }
            }
            listener.Stop();
        }

        [Fact]
        public void WithoutALinkLogInAndSendFailAndALostLinkIsReported()
        {
            using (var host = new Host())
            {
                var unused = new TcpListener(IPAddress.Loopback, 0);
                unused.Start();
                int port = ((IPEndPoint)unused.LocalEndpoint).Port;
                unused.Stop();
                Assert.False(host.Client.LogIn("127.0.0.1", port, "", ""));
                Assert.False(host.Client.SendTCP_IP(MessageID.StatusRequest, 0, 0, 0));
                Assert.Equal(300, host.NextError().ErrorID);

                var controller = new MatrixController(0, 16);
                Assert.True(host.Client.LogIn("127.0.0.1", controller.Port, "", ""));
                controller.Dispose();
                bool lost;
                Assert.True(host.Disconnects.TryTake(out lost, Wait));
                Assert.False(host.Client.SendTCP_IP(MessageID.StatusRequest, 0, 0, 0));
            }
        }

        [Fact]
        public void FactoryPicksTheMessageTypeByStartAndCommandByte()
        {
            var cases = new Dictionary<byte, Type>
            {
                { 0x46, typeof(RejectMessage) }, { 0x47, typeof(ErrorMessage) }, { 0x50, typeof(StatusMessage) },
                { 0x51, typeof(CtrlVersionResponse) }, { 0x3B, typeof(GridBitsMessage) },
                { 0x59, typeof(DrawersStatusMessage) }, { 0x3D, typeof(DataMessage) },
            };
            foreach (var c in cases)
                Assert.Equal(c.Value, MessageFactory.CreateRawMessage(new byte[] { 0x02, 0, c.Key }, 0).GetType());
            Assert.IsType<ACKMessage>(MessageFactory.CreateRawMessage(new byte[] { 0x06, 0, 0 }, 0));
            Assert.Null(MessageFactory.CreateRawMessage(new byte[] { 0x03, 0, 0x3D }, 0));

            byte[] version = { 0x02, 4, 0x51, 1, 2, 3, 0, 4 ^ 0x51 ^ 1 ^ 2 ^ 3, 0x03 };
            var msg = (CtrlVersionResponse)MessageFactory.CreateRawMessage(version, 0);
            Assert.True(MessageFactory.DeserializeMessage(msg, version, 0, version.Length, new MatrixClient()));
            Assert.Equal(new byte[] { 1, 2, 3 }, new[] { msg.SystemVersion, msg.CpuFirmwareVersion, msg.DistFirmwareVersion });
        }

        [Fact]
        public void CommandNumbersWrapAfter245()
        {
            Message.SetCommandNumber(244);
            Assert.Equal(245, new DataMessage(MessageID.StatusRequest, 0, 0, 0).CommandNumber);
            Assert.Equal(0, new DataMessage(MessageID.StatusRequest, 0, 0, 0).CommandNumber);
        }
    }
}
