/*
 * Drives one networked RFID reader through HTTP GET requests to its cgi-bin proxies and turns its
 * XML tag reports into RFIDTagInfo lists raised through TagListChanged. Tags arrive in two ways. A
 * timer, created by Initialize and armed by StartHarvesting, calls QueryReaderTags every 250 ms.
 * InitializeLPR registers the reader with XRListener, and each push notification then runs
 * QueryEvents. Most setup steps log in, send their commands and log out. Every request goes
 * through HttpSend, which retries on an empty reply and treats any non-empty body as success.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using CommonResources;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using MotorolaXRSeriesReader.Properties;

namespace MotorolaXRSeriesReader
{
    [FriendlyName(@"Motorola XR Series")]
    public class XRReader : IRFIDTagReader, IDisposable, IPortNumber
    {
        /// <summary>
        /// Initialize replaces this with 250; StartHarvesting uses it as the timer period in
        /// milliseconds.
        /// </summary>
        private int _pollingInterval = 500;
        private bool _disposed;
        /// <summary>
        /// Set by TimerCallBack so that a tick firing while a query is still running skips its own
        /// query.
        /// </summary>
        private bool _querying;

        private System.Threading.Timer _pollingTimer;
        
        /// <summary>
        /// Number of consecutive empty tag reports accepted before QueryReaderTags marks the reader
        /// failed and reboots it.
        /// </summary>
        public const int MAXEMPTYTAGLISTS = 5;
        private int _emptyTagLists;

        private static readonly DateTime UnixUniversal = DateTime.Parse("01/01/1970");
        /// <summary>
        /// Names read by ParseQueryResponse: Tag elements with raw, rssi, RPL, event and time
        /// attributes, and the zone attribute of Pair elements.
        /// </summary>
        private XName tagName = XName.Get("Tag");
        private XName rawTag = XName.Get("raw");
        private XName rssiName = XName.Get("rssi");
        private XName antennaName = XName.Get("RPL");
        private XName eventType = XName.Get("event");
        private XName time = XName.Get("time");
        private XName pair = XName.Get("Pair");
        private XName readerName = XName.Get("zone");

        public XRReader()
        {
            // The reader is told to notify this port in SetHostLink, and XRListener binds the same
            // port for it.
            Port = Settings.Default.ListenerPort;

        }
        public string ReaderName { get; set; }
        public string IpAddress { get; set; }
        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;

        /// <summary>
        /// Should refrain from launching services yet to be configured, as the
        /// Initialize function may be used many times to retry the same services.
        /// </summary>
        public bool Initialize()
        {
            // Falls back to the configured address when none was set.
            if (string.IsNullOrEmpty(IpAddress))
                IpAddress = Properties.Settings.Default.IpAddress;

            string error = string.Empty;
            bool success = false;
            //try to login
            success = LogInFirst( out error);
            if (success==true)
            {
                // SetTransmitPower logs in and out by itself, so a second login comes before the
                // time, polling and save steps; only that login's result decides whether they run.
                SetTransmitPower(Properties.Settings.Default.Gain);
                if (LogInFirst(out error))
                {
                    SetReaderTime(()=>DateTime.Now,out error);
                    EnablePolling(out error);
                    SaveReaderConfig(out error);
                }
                PurgeReaderTags();
                Logout(out error);
            }
            try
            {
                // The returned result rests on GetVersion alone, and an exception there counts as
                // failure.
                success = !String.IsNullOrEmpty(GetVersion());
            }
            catch (Exception ex)
            {
                success = false;
            }
            _pollingInterval = 250;
            // The timer is created disarmed; StartHarvesting starts it.
            _pollingTimer = new Timer(TimerCallBack, this, Timeout.Infinite, Timeout.Infinite);
            ReaderOk = success;
            return success;

        }
        private bool Logout( out string error )
        {
             string query = string.Format("http://{0}/cgi-bin/coreProxy?oper=logout", IpAddress);
            error = string.Empty;
            // Any non-empty reply counts as success and the body is not inspected; the same rule
            // holds for the other command methods here.
            if (!String.IsNullOrEmpty(HttpSend(query)))
                return true;

            error = ATRMessage.Unable_to_logout;
            return false;
        }
        public bool EnablePolling(out string error)
        {
            error = string.Empty;
            string query = String.Format("http://{0}/cgi-bin/coreProxy?oper=startPolling&onOff=1", IpAddress);
            if (!String.IsNullOrEmpty(HttpSend(query)))
                return true;
            error = ATRMessage.Unable_to_enable_polling;
            return false;
        }
        public bool DisablePolling( out string error)
        {
            error = string.Empty;
            string query = String.Format("http://{0}/cgi-bin/coreProxy?oper=startPolling&onOff=0", IpAddress);
            if (!String.IsNullOrEmpty(HttpSend(query)))
                return true;
            error = ATRMessage.Unable_to_disable_polling;
            return false;
        }

        private void PurgeReaderTags()
        {
            // Clears the reader's stored tags and events; the reply is ignored.
            string query = String.Format("http://{0}/cgi-bin/dataProxy?oper=purgeAllTags&clean=1&events=1", IpAddress);
            HttpSend(query);
        }

        private void RebootReader()
        {
            string error = string.Empty;
            // Polling stops first so the timer does not query during the restart. Initialize then
            // reruns the full setup and creates a new timer, which StartHarvesting arms. If login
            // fails, harvesting just restarts.
            StopHarvesting();
            if (LogInFirst(out error))
            {
                MachineManager.OnDebugLogEvent(this, "ATTEMPTING READER REBOOT");
                string query = String.Format("http://{0}/cgi-bin/coreProxy?oper=shutdown&confirm=1&choice=1", IpAddress);
                HttpSend(query);
                Initialize();
                
            }
            StartHarvesting();
        }

        /// <summary>
        /// Sends a GET up to tries times and returns the first non-empty body, or an empty string
        /// when every try fails. Each try builds a fresh WebRequest with RequestTimeout in ms. An
        /// exception or a missing response clears ReaderOk.
        /// </summary>
        private string HttpSend(string url, int tries, bool log=true)
        {
            string str = string.Empty;
            for (int i=0;i<tries;i++)
            {
                // The pswd query value is masked before the URL is logged.
                MachineManager.OnDebugLogEvent(this,string.Format("XR SEND: {0}",Regex.Replace(url, "pswd=[^&]*", "pswd=***")));
                var req = WebRequest.Create(url);
                req.Timeout = Settings.Default.RequestTimeout;
                HttpWebResponse resp = null;
                try
                {
                    resp = (HttpWebResponse)req.GetResponse();
                }
                catch (Exception ex)
                {
                    MachineManager.OnLogEvent(this, "HTTP error: {0}\r\n{1}", ex.Message, ex.StackTrace);
                    ReaderOk = false;
                }
                StringBuilder builder = new StringBuilder();

                if (resp != null)
                {
                    using (Stream input = resp.GetResponseStream())
                    {
                        try
                        {
                            int b;
                            while ((b = input.ReadByte()) != -1)
                            {
                                // The body is decoded as one char per byte.
                                builder.Append((char)b);
                            }
                            resp.Close();
                        }
                        catch
                        {
                        }
                    }
                }
                else
                    ReaderOk = false;
                    
                // Tag queries pass log false, so their reports stay out of the debug log.
                MachineManager.OnDebugLogEvent(this, string.Format("XR RECEIVE: {0}",(log)?builder.ToString():"SKIP LOGGING"));
                str = builder.ToString();
                if (!String.IsNullOrEmpty(str))
                    break;
            }
            return str;
        }
        private string HttpSend(string url, bool log = true)
        {
            // Default of five tries.
            return HttpSend(url, 5, log);
        }
        private void QueryReaderTags()
        {
            string query = String.Format("http://{0}/cgi-bin/dataproxy?oper=queryTags&rssi=1&norun=1", IpAddress);
            var tags = ParseQueryResponse(query);
            MachineManager.OnDebugLogEvent(this,string.Format("{0} TAGS RECEIVED IN TAG REPORT",tags.Count));
            // A report is passed on when it has tags or when either flag allows an empty list;
            // otherwise it counts toward MAXEMPTYTAGLISTS.
            if (tags.Count > 0 || AccuDrawerCAHardware.Properties.Settings.Default.AllowMassIssue || MachineManager.GlobalManager.HavePort())
            {
                _emptyTagLists = 0;
                ReaderOk = true;
                OnTagListChanged(this, tags);
            }
            else
            {
                // Example with MAXEMPTYTAGLISTS 5: empty reports one to five raise the count to 5,
                // and the sixth in a row reboots the reader. The count stays at 5, so each later
                // empty report reboots again until a report is passed on.
                if (_emptyTagLists < MAXEMPTYTAGLISTS)
                    _emptyTagLists++;
                else
                {
                    ReaderOk = false;
                    RebootReader();
                }
            }
        }
        /// <summary>
        /// Called from XRListener on a push notification. Its list is always passed on, even when
        /// empty, and ReaderOk is set either way.
        /// </summary>
        internal void QueryEvents()
        {
            string query = String.Format("http://{0}/cgi-bin/dataproxy?oper=queryEvents&norun=1&rssi=1&map=1", IpAddress);
            var tags = ParseQueryResponse(query);
            ReaderOk = true;
            OnTagListChanged(this, tags);
        }

        private bool LogInFirst(out string error)
        {
            // An earlier session is ended first; that result is ignored.
            Logout(out error);
            string query = String.Format("http://{0}/cgi-bin/loginProxy?oper=login&name={1}&pswd={2}",
                                            IpAddress, "admin", "admin");
            error = string.Empty;
            if (!String.IsNullOrEmpty(HttpSend(query)))
                return true;

            error = ATRMessage.Unable_to_Log_in_to_reader;
            return false;
        }
        private List<RFIDTagInfo> ParseQueryResponse(string url)
        {
            // Reply logging is off for tag data.
            var str = HttpSend(url, false);
            List<RFIDTagInfo> retVal = new List<RFIDTagInfo>();

            if (!String.IsNullOrEmpty(str))
            {
                XDocument doc = null;
                try
                {
                    // Unparsable XML yields an empty list.
                    doc = XDocument.Parse(str.ToString());
                }
                catch
                {
                    return retVal;
                }
                // ReaderName is filled once, from the zone attribute of the first Pair element
                // found.
                if (String.IsNullOrEmpty(ReaderName))
                {
                    var nameAtt = doc.Descendants(pair).Select(o => o.Attribute(readerName)).FirstOrDefault();
                    if (nameAtt!=null)
                        ReaderName = nameAtt.Value;
                }
                // The event attribute is optional and becomes an empty string when absent.
                var r = doc.Descendants(tagName).Select(o => new {o, theEvent = (o.Attribute(eventType) != null) ? o.Attribute(eventType).Value : String.Empty }).Select(a => new {TagNumber=a.o.Attribute(rawTag).Value,Rssi=a.o.Attribute(rssiName).Value,Antenna=a.o.Attribute(antennaName).Value,Event=a.theEvent,TimeAdded=a.o.Attribute(time)});
                foreach (var t in r)
                {
                    int rssi = 0;
                    // An unparsable rssi leaves 0.
                    Int32.TryParse(t.Rssi, out rssi);
                    var ants = t.Antenna.Split(',');
                    var antList = new List<int>();
                    foreach (var ant in ants)
                    {
                        int ii = 1;
                        // TryParse sets ii to 0 on failure and overwrites the 1, so a bad antenna
                        // entry becomes 0 and falls to the default case as antenna 1.
                        Int32.TryParse(ant, out ii);
                        antList.Add(ii);
                    }
                    // Both timestamps are the local parse time.
                    var utc = DateTime.Now;
                    RFIDTagInfo tag = new RFIDTagInfo(t.TagNumber) {FirstSeen = utc, LastSeen = utc};
                    // Example: RPL "2,4" with rssi -50 sets Antenna2 and Antenna4 to -50, and
                    // LastAntenna ends as 4, the last antenna listed.
                    foreach (var ant in antList)
                    {
                        switch (ant)
                        {
                            case 2:
                                tag.LastAntenna = 2;
                                tag.Antenna2 = rssi;
                                break;
                            case 3:
                                tag.LastAntenna = 3;
                                tag.Antenna3 = rssi;
                                break;
                            case 4:
                                tag.LastAntenna = 4;
                                tag.Antenna4 = rssi;
                                break;
                            default:
                                tag.LastAntenna = 1;
                                tag.Antenna1 = rssi;
                                break;
                        }
                    }
                    // Tags with event 0, event 2 or no event are kept; any other event value is
                    // dropped.
                    if (!string.IsNullOrEmpty( t.Event))
                    {
                        if (t.Event=="0")
                        {
                            retVal.Add(tag);
                        }
                        else
                        {
                            if (t.Event=="2")
                            {
                                retVal.Add(tag);
                            }
                        }
                    }
                    else
                    {
                        retVal.Add(tag);

                    }
                }
            }
            return retVal;
        }

        static void TimerCallBack(object state)
        {
            var r = state as XRReader;
            if (r!=null && !r._querying)
            {
                r._querying = true;
                r.QueryReaderTags();
                r._querying = false;
            }
        }

        public void StartHarvesting()
        {
            // Tags on the reader are purged, then the timer fires at once (due time 0) and repeats
            // every _pollingInterval ms. Before Initialize the timer is null and only the purge
            // happens.
            PurgeTags();
            if (_pollingTimer!=null)
                _pollingTimer.Change(0,_pollingInterval);
        }

        public void StopHarvesting()
        {
            if (_pollingTimer!=null)
                _pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void PurgeTags()
        {
            PurgeReaderTags();
        }

        public void SuspendHarvesting()
        {
            StopHarvesting();
        }

        /// <summary>
        /// Resuming goes through StartHarvesting, so it also purges the reader's tags.
        /// </summary>
        public void ResumeHarvesting()
        {
            StartHarvesting();
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                if (_pollingTimer != null)
                    _pollingTimer.Dispose();
            }
        }


        static void OnTagListChanged(XRReader reader, List<RFIDTagInfo> tags)
        {
            // The handler is copied to a local before the null check. Exceptions from subscribers
            // are swallowed, so a failing handler does not reach the polling timer or the listener
            // thread.
            Action<IRFIDTagReader, List<RFIDTagInfo>> handler = reader.TagListChanged;
            if (handler != null)
            {
                try
                {
                    handler(reader, tags);
                }
                catch
                {
                    ;
                }
            }
        }
        public bool SetHostLink(string hostIp, out string error)
        {
            string query = String.Format("http://{0}/cgi-bin/coreProxy?oper=setHostLink&link=http://{1}:{2}/&notifyType=0", IpAddress, hostIp, Port);
            error = string.Empty;
            string retval = string.Empty;
            for (int i = 0; i < 5; i++)
            {
                // Up to five single-try sends, each followed by a 5 s sleep, including the one
                // that succeeds.
                retval = HttpSend(query, 1);
                System.Threading.Thread.Sleep(5000);
                if (!String.IsNullOrEmpty(retval))
                    break;
            }
            if (!String.IsNullOrEmpty(retval))
                return true;

            error = ATRMessage.Unable_to_set_host_link;
            return false;
        }

        /// <summary>
        /// Five notify options are set in order, stopping at the first empty reply with its
        /// matching error. Threshold gets option 0 and the others option 1.
        /// </summary>
        bool SetEventNotifications( out string error)
        {
            string query = String.Format("http://{0}/cgi-bin/coreProxy?oper=setNotifyOption&name=New Tag&option=1", IpAddress);
            error = string.Empty;
            if (String.IsNullOrEmpty(HttpSend(query)))
            {
                error = ATRMessage.Unable_to_set_New_Tag_notification;
                return false;
            }
            query = String.Format("http://{0}/cgi-bin/coreProxy?oper=setNotifyOption&name=Tag Not Visible&option=1", IpAddress);
            if (String.IsNullOrEmpty(HttpSend(query)))
            {
                error = ATRMessage.Unable_to_set_Tag_Not_Visible_notification;
                return false;
            }
            query = String.Format("http://{0}/cgi-bin/coreProxy?oper=setNotifyOption&name=Visibility Changed&option=1", IpAddress);
            if (String.IsNullOrEmpty(HttpSend(query)))
            {
                error = ATRMessage.Unable_to_set_Visibility_Changed_notification;
                return false;
            }
            query = String.Format("http://{0}/cgi-bin/coreProxy?oper=setNotifyOption&name=Threshold&option=0", IpAddress);
            if (String.IsNullOrEmpty(HttpSend(query)))
            {
                error = ATRMessage.Unable_to_set_Threshold_notification;
                return false;
            }
            query = String.Format("http://{0}/cgi-bin/coreProxy?oper=setNotifyOption&name=Exception&option=1", IpAddress);
            if (String.IsNullOrEmpty(HttpSend(query)))
            {
                error = ATRMessage.Unable_to_set_Exception_notification;
                return false;
            }
            return true;
        }

        private bool SaveReaderConfig(out string error)
        {
            string query = String.Format("http://{0}/cgi-bin/coreProxy?oper=saveConfigFile", IpAddress);
            error = string.Empty;
            if (!String.IsNullOrEmpty(HttpSend(query)))
                return true;

            error = ATRMessage.Unable_to_Save_Reader_Configuration;
            return false;
        }
        private void PurgeInvisible()
        {
            string query = String.Format("http://{0}/cgi-bin/coreProxy?oper=purgeTags", IpAddress);
            HttpSend(query);
        }

        public void SetTransmitPower(int someValue)
        {
            string error = string.Empty;
            if (!LogInFirst(out error))
                return;
            int value = someValue;
            // Clamped to 0..100, the same range Settings.GetChoices offers for Gain.
            if (value > 100)
                value = 100;
            else if (value < 0) value = 0;

            if (Settings.Default.Gain != value)
            {
                Settings.Default.Gain = someValue;
               Settings.Default.Save();
            }
            // All four antennas get the same gain, and the reader config is saved while still
            // logged in.
            SetAntennaPower(1, value);
            SetAntennaPower(2, value);
            SetAntennaPower(3, value);
            SetAntennaPower(4, value);
            SaveReaderConfig(out error);
            Logout(out error);
        }
        void SetAntennaPower(int antenna,int power)
        {
            string query = String.Format("http://{0}/cgi-bin/consoleProxy?oper=addPort&port={1}&type=1&gain={2}", IpAddress, antenna, power);
            HttpSend(query);
        }
        public int GetTransmitPower()
        {
            // Returns the stored setting, not a value read back from the reader.
            return Settings.Default.Gain;
        }

       private string GetVersion()
        {
            string error;
            string query = null;
            if (LogInFirst(out error))
            {
                query = string.Format("http://{0}/cgi-bin/coreProxy?oper=getVersion", IpAddress);
                var version = HttpSend(query);
                Logout(out error);
                return version;
            }
            return string.Empty;
        }

        public virtual bool InitializeLPR(Func<DateTime> timeGetter)
        {
            // Registering first starts the listener on this reader's port before the reader is
            // told where to notify.
            XRListener.GlobalListener.RegisterReader(this);
            IPAddress ip = GetMyIp();
            string error = string.Empty;
            // Steps run in order and || stops at the first failure, whose error text is logged.
            // Polling is off while the host link, time and notifications change, then turned back
            // on and saved.
            if (!LogInFirst(out error)
                || !DisablePolling(out error)
                || !SetHostLink(ip.ToString(), out error)
                || !SetReaderTime(timeGetter, out error)
                || !SetEventNotifications(out error)
                || !EnablePolling(out error)
                || !SaveReaderConfig(out error)
                )
            {
                
                MachineManager.OnDebugLogEvent(this, error);
                return false;
            }
            Logout(out error);
            return true;

        }

        internal IPAddress GetMyIp()
        {
            // Picks the IPv4 candidate whose text shares the longest leading run of characters
            // with the reader's IpAddress, so matching first three octets beats matching two.
            // Returns null when no IPv4 candidate exists.
            return (from o in (String.IsNullOrEmpty(Properties.Settings.Default.ListenerAddress) ? Dns.GetHostAddresses(Dns.GetHostName()) : new[] { IPAddress.Parse(Properties.Settings.Default.ListenerAddress) })
                       where o.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork
                       orderby HowAlikeAreThey(o.ToString(), IpAddress) descending
                       select o
                       ).FirstOrDefault();

        }

        /// <summary>
        /// Counts matching leading characters; "abcd" and "abxy" give 2, and an empty string gives
        /// 0.
        /// </summary>
        private static int HowAlikeAreThey(string a, string b)
        {
            var l = Math.Min(a.Length, b.Length);
            int i = 0;
            for (i = 0; i < l; i++)
                if (a[i] != b[i])
                    break;
            return i;
        }

        public bool GetReaderInfo(out string info)
        {
            // A PingIp result of 0 or more is taken as reachable; the version reply, which needs a
            // login, then becomes the info.
            if (MachineManager.PingIp(IpAddress)>=0)
            {
                info = GetVersion();
                return !String.IsNullOrEmpty(info);
            }
            info = string.Format(ATRMessage.No_ping_response_from_0, IpAddress);
            return false;
        }

        public void DisposeLPR()
        {
            // Removes only the push registration; the listener prefix for this reader stays.
            XRListener.GlobalListener._readers.Remove(IpAddress);

        }

        private bool SetReaderTime(Func<DateTime> timeGetter, out string error)
        {
            var t = timeGetter.Invoke();

           // Two-digit month, day, hour and minute, then the full year, a dot and two-digit
           // seconds.
           string mytime = string.Format("{0:00}{1:00}{2:00}{3:00}{4}.{5:00}", t.Month,t.Day,t.Hour,t.Minute,t.Year,t.Second);

            string query = String.Format("http://{0}/cgi-bin/coreProxy?oper=setDateTime&input={1}", IpAddress,
                                    mytime);
            error = string.Empty;
            if (!String.IsNullOrEmpty(HttpSend(query)))
                return true;

            error = ATRMessage.Unable_to_set_reader_time;
            return false;
        }

        public event EventHandler<TagReaderEventArgs> ReaderEvent;
        public int Port { get; set; }
        public bool ReaderOk {get;set;}
        public bool SinglePassRead { get { return false; } }
        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;
    }
}
