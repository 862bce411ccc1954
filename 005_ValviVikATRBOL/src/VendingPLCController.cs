/*
 * Sends an ASCII string to a PLC over TCP and gathers the whole reply into a VendingPLCResponse.
 * The address comes from settings as "host" or "host:port". Failures are caught and returned
 * rather than thrown, with Success marking a completed exchange.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace ValviVik.ATR.BOL
{
    public class VendingPLCController
    {
        public static VendingPLCResponse QueryVendingPLC(string value)
        {
            var vendingPlcResponse = new VendingPLCResponse();

            try 
            {
                string vendingPlcAddress = Properties.Settings.Default.VendingPLCAddress;

                string hostname;
                int port;
                if (vendingPlcAddress.Contains(":"))
                {
                    var split = vendingPlcAddress.Split(':');
                    hostname = split[0];
                    port = int.Parse(split[1]);
                }
                else
                {
                    port = 49100;
                    hostname = vendingPlcAddress;
                }

                using (TcpClient client = new TcpClient(hostname, port))
                {
                    // The 5000 ms limit applies to each Read on its own, so a slow reply can take
                    // longer than five seconds in total.
                    client.ReceiveTimeout = 5000;
                    ATRLiteManager.Logger.Debug("Opening connection to PLC '" + vendingPlcAddress + "'");

                    byte[] data = System.Text.Encoding.ASCII.GetBytes(value);

                    NetworkStream stream = client.GetStream();
                    ATRLiteManager.Logger.Debug(string.Format("Writing data to PLC '{0}'", data));
                    stream.Write(data, 0, data.Length);

                    // The 256-byte buffer is reused for every chunk, so the reply length is not
                    // limited by its size.
                    data = new byte[256];
                    string responseData = String.Empty;

                    // The PLC closes the connection after its reply, so read until it does; a
                    // Read that waits past the receive timeout throws and the call fails.
                    int bytes;
                    while ((bytes = stream.Read(data, 0, data.Length)) > 0)
                        responseData += Encoding.ASCII.GetString(data, 0, bytes);
                    ATRLiteManager.Logger.DebugFormat("Received response from PLC: '{0}'", responseData);

                    vendingPlcResponse.Content = responseData;
                    // close everything
                    stream.Close();
                    client.Close();
                }

                vendingPlcResponse.Success = true;

            }
            catch (Exception ex)
            {
                // Content then holds the error text instead of a reply, and Success stays false.
                vendingPlcResponse.Content = ex.Message;
            }

            return vendingPlcResponse;
        }
    }

    public class VendingPLCResponse
    {
        public string Content { get; set; }

        public Boolean Success { get; set; }
    }
}
