/*
 * Drives a P2PE card reader and serves as both swipe source and tokenizer. The constructor opens
 * the reader and starts a background read loop only if opening succeeds; otherwise it reports an
 * error and no swipes are raised. The loop reads device data with a 5000 ms timeout and raises
 * CardSwipe with a CardInfo carrying the encrypted payload. GetToken later sends that payload,
 * together with the device serial number captured at open, on a pool thread. Dispose ends the
 * loop.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using RalriBex;

using ValviVik.ATR.BOL.Properties;

using ValviVik.ATR.BOL;

namespace CCHandling
{
    public class PrimesysP2PE : ICardSwipe, ITokenizer
    {
        public event EventHandler<SwipeEventArgs> CardSwipe;

        bool _read = false;
        string _sn = String.Empty;
        private Thread _readThread;
        private P2PE _p2pe;

        public PrimesysP2PE()
        {
            if (OpenCardReader())
            {
                OpenReadThread();
            }
            else
            {
                ATRLiteManager.Global.OnErrorMessage("Unable to initialize Card Reader.\r\nPayments disabled at this device.");
            }
        }

        /// <summary>
        /// Any exception during setup, such as a malformed URL or a reader that cannot be opened,
        /// makes this return false. Only the scheme and host of the URL are passed, with the port
        /// passed separately. An empty or DEBUG port setting uses fixed arguments instead.
        /// </summary>
        private bool OpenCardReader()
        {
            var b = true;
            try
            {
                var cid = Settings.Default.TokenizerClientId;
                var com = Settings.Default.CardReaderComport;
                var uri = new System.Uri(Settings.Default.TokenizerUrl);
                var host = $"{uri.Scheme}://{uri.Host}";
                if (!String.IsNullOrEmpty(com) && !String.Equals(com, "DEBUG"))
                {
                    _p2pe = new P2PE(ATRLiteManager.Logger, cid, host, uri.Port.ToString(), 0, 0, com);
                }
                else
                {
                    _p2pe = new P2PE(ATRLiteManager.Logger, cid, host, uri.Port.ToString(), 2765, 9488, "10");
                }
                _sn = _p2pe.getDeviceSN();
            }
            catch (Exception ex)
            {
                b = false;
            }

            return b;
        }

        private void OpenReadThread()
        {
            _read = true;
            _readThread = new Thread(ContinuousReading);
            _readThread.Start();
        }

        private void ContinuousReading(object state)
        {
            while (_read)
            {
                try
                {
                    var reader = _p2pe.readDeviceData(5000u);
                    // Reads that arrive when nobody is subscribed, or that are flagged in error,
                    // are dropped.
                    if (reader != null && CardSwipe != null && !reader.inError)
                    {
                        var card = new CardInfo();
                        card.BankId = reader.RoutingNumber;
                        card.EncryptedPayload = reader.Payload;
                        // The expiry is taken as two year digits and then two month digits, pinned
                        // to the first of the month; for example "2703" becomes 1 March 2027.
                        card.Exp = new System.DateTime(2000 + int.Parse(reader.ExpDate.Substring(0, 2)), int.Parse(reader.ExpDate.Substring(2, 2)), 1);
                        card.Name = reader.NameOnCard.Replace("/", "");
                        card.Last4Digits = reader.LastFourDigits;
                        CardSwipe(this, new SwipeEventArgs { Card = card });
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        public void Dispose()
        {
            _read = false;
            if (_readThread != null)
            {
                _readThread.Abort();
            }
        }

        public string GetToken(CardInfo card)
        {
            // Returns an empty string if queuing fails or the worker sets nothing within 5000 ms,
            // because state[4] and state[5] start empty. A late result is never read.
            var result = String.Empty;
            var wc = new AutoResetEvent(false);
            var state = new object[] { _sn, card.EncryptedPayload, wc, _p2pe, string.Empty, String.Empty };
            var queued = ThreadPool.QueueUserWorkItem(SubmitToP2PE, state);
            if (queued)
            {
                wc.WaitOne(5000);
                result = state[4] as string;
                card.CardType = state[5] as string;
            }
            return result;
        }

        /// <summary>
        /// Always sets the event in finally, so GetToken stops waiting as soon as the submission
        /// finishes, whether it succeeds, fails or throws.
        /// </summary>
        private static void SubmitToP2PE(object state)
        {
            var args = state as object[];
            var sn = args[0] as string;
            var payload = args[1] as string;
            var wc = args[2] as AutoResetEvent;
            var p2pe = args[3] as P2PE;
            try
            {
                var transId = p2pe.submitP2PE(sn, payload);
                if (!String.IsNullOrEmpty(transId))
                {
                    var resp = p2pe.getResponse(transId);
                    if (resp != null)
                    {
                        args[4] = resp.Token;
                        args[5] = resp.CardType;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                wc.Set();
            }
        }
    }
}
