using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.Properties;
using Xunit;

namespace ValviVikATRBOL.Tests
{
    /// <summary>
    /// The kiosk asks a vending PLC, over TCP in ASCII, where an item is. The stand-in PLC
    /// answers the location it keeps for the item number it reads (its own little table).
    /// </summary>
    public class VendingPlcTests
    {
        private static Task ServePlcOnce(TcpListener listener)
        {
            return Task.Run(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    NetworkStream s = c.GetStream();
                    var buf = new byte[256];
                    int n = s.Read(buf, 0, buf.Length);
                    string item = Encoding.ASCII.GetString(buf, 0, n);
                    string location = item == "ITEM-7" ? "B-12" : "NONE";
                    byte[] reply = Encoding.ASCII.GetBytes(location);
                    s.Write(reply, 0, reply.Length);
                }
            });
        }

        [Fact]
        public void QueryVendingPLC_SendsItemAndReturnsLocationTheDeviceComputes()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                Settings.Default.VendingPLCAddress = "127.0.0.1:" + port;
                Task served = ServePlcOnce(listener);

                VendingPLCResponse r = VendingPLCController.QueryVendingPLC("ITEM-7");

                Assert.True(served.Wait(5000));
                Assert.True(r.Success);
                Assert.Equal("B-12", r.Content);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void QueryVendingPLC_ReplyLongerThan256Bytes_IsReadWhole()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                Settings.Default.VendingPLCAddress = "127.0.0.1:" + port;
                string location = new string('L', 300);
                Task served = Task.Run(() =>
                {
                    using (TcpClient c = listener.AcceptTcpClient())
                    {
                        NetworkStream s = c.GetStream();
                        s.Read(new byte[256], 0, 256);
                        byte[] reply = Encoding.ASCII.GetBytes(location);
                        s.Write(reply, 0, reply.Length);
                    }
                });

                VendingPLCResponse r = VendingPLCController.QueryVendingPLC("ITEM-7");

                Assert.True(served.Wait(5000));
                Assert.True(r.Success);
                Assert.Equal(location, r.Content);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void QueryVendingPLC_NoDeviceListening_FailsWithTheReason()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Settings.Default.VendingPLCAddress = "127.0.0.1:" + port;

            VendingPLCResponse r = VendingPLCController.QueryVendingPLC("ITEM-7");

            Assert.False(r.Success);
            Assert.False(string.IsNullOrEmpty(r.Content));
        }
    }
}
