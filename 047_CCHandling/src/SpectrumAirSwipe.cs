/*
 * Reads card swipes from a HID device found by product id and raises CardSwipe for recognized
 * reports. A background thread spins until the device appears, then reads input reports, extracts
 * a length-prefixed data block and splits it into three clear tracks followed by encrypted bytes.
 * When reading stops for any reason other than Dispose, the finally block starts a new thread,
 * which searches for the device again. Dispose only sets a flag, so the loop ends after its
 * current read. The CardInfo it raises carries an empty EncryptedPayload.
 */
using System;
using HidSharp;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Threading;

namespace CCHandling
{
    public class SpectrumAirSwipe:  ICardSwipe
    {
        public event EventHandler<SwipeEventArgs> CardSwipe;

        private bool _disposed = false;
        
        public SpectrumAirSwipe()
        {
            StartReadThread();
        }

        private void StartReadThread()
        {
            var readThread = new Thread(StartReading);
            readThread.Start();
        }

        private void StartReading()
        {
            try
            {
                HidDevice device = null;
                HidDeviceLoader loader = new HidDeviceLoader();
                while (device == null)
                {
                    device = loader.GetDeviceOrDefault(productID: 9488);
                }

                var stream = device.Open();
                using (stream)
                {
                    var msg = new byte[device.MaxInputReportLength];
                    while (!_disposed)
                    {
                        int len = 0;
                        try
                        {
                            len = stream.Read(msg, 0, msg.Length);
                        }
                        catch (TimeoutException)
                        {
                            continue;
                        }
                        if (len > 0)
                        {
                            // Bytes before the first 0x60 are skipped. The next two bytes give a
                            // big-endian data length, swapped before BitConverter reads them; for
                            // example 0x01 then 0x20 give 288.
                            var arr = msg.Take(len).SkipWhile(b => b != 0x60).ToArray();
                            if (arr.Length < 3)
                            {
                                continue;
                            }
                            var dataLen = BitConverter.ToInt16(new byte[] { arr[2], arr[1] }, 0);
                            var dataBytes = arr.Skip(3).Take(dataLen).ToArray();
                            // At least seven header bytes are needed: status, format and five
                            // track lengths.
                            if (dataBytes.Length < 7)
                            {
                                continue;
                            }
                            var status = dataBytes[0];
                            // Only these two status values produce a swipe event; reports with any
                            // other status are ignored.
                            if ((status == 0x80) || (status == 0x84))
                            {
                                var format = dataBytes[1];
                                var clearTrack1Len = dataBytes[2];
                                var clearTrack2Len = dataBytes[3];
                                var clearTrack3Len = dataBytes[4];
                                var p2peTrack1Len = dataBytes[5];
                                var p2peTrack2Len = dataBytes[6];
                                // The clear tracks sit back to back after the header. For example,
                                // lengths 10, 20 and 0 put track 1 at bytes 7 to 16 and track 2 at
                                // bytes 17 to 36, and the encrypted data runs from 37 to the end.
                                var offset = 7;
                                var clearTrack1 = dataBytes.Skip(offset).Take(clearTrack1Len).ToArray();
                                offset += clearTrack1Len;
                                var clearTrack2 = dataBytes.Skip(offset).Take(clearTrack2Len).ToArray();
                                offset += clearTrack2Len;
                                var clearTrack3 = dataBytes.Skip(offset).Take(clearTrack3Len).ToArray();
                                offset += clearTrack3Len;
                                var clearTrack1String = Encoding.ASCII.GetString(clearTrack1);
                                var clearTrack2String = Encoding.ASCII.GetString(clearTrack2);
                                var clearTrack3String = Encoding.ASCII.GetString(clearTrack3);
                                var encryptedTracks = dataBytes.Skip(offset).ToArray();
                                var encryptedTrackString = BitConverter.ToString(encryptedTracks);
                                var extenstionTrackString = Encoding.ASCII.GetString(encryptedTracks);
                                var card = new CardInfo() { EncryptedPayload = String.Empty };
                                OnCardSwipe(card);
                            }
                        }
                    }
                    return;
                }
            }
            finally
            {
                // After an exception the loop restarts on a new thread unless disposed. The normal
                // return happens only once _disposed is true, so it does not restart.
                if (!_disposed)
                {
                    StartReadThread();

                }
            }
        }

        /// <summary>
        /// Returns as hex with no dashes the bytes from index 1 through the first byte equal to 3
        /// found after index 0, or through the end if none is found. An empty array yields an empty
        /// string.
        /// </summary>
        private string readP2PEdata(byte[] array)
        {
            int arrlen = array.Length;
            if (arrlen > 0)
            {
                int j = 1;
                for (; j < arrlen; j++)
                {
                    if (array[j] == 3) //ETX
                    {
                        j++;
                        break;
                    }
                }

                byte[] data = new byte[j];

                for (int i = 1; i < j; i++)
                {
                    data[i - 1] = array[i];
                }

                Trace.WriteLine("Returning with encrypted payload");
                return BitConverter.ToString(data).Replace("-", String.Empty);
            }
            return String.Empty;
        }

        /// <summary>
        /// Raised on the reading thread, so handlers must not touch UI controls directly.
        /// </summary>
        public void OnCardSwipe(CardInfo info)
        {
            if (CardSwipe != null)
            {
                CardSwipe(this, new SwipeEventArgs { Card = info });
            }
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }
}
