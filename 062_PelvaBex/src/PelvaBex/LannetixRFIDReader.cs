/*
 * Adapts an in-process BriraDex server to the IRFIDTagReader interface over NetMQ sockets.
 * Initialize starts the server on inproc addresses, connects a dealer socket for commands with a
 * thread that logs replies, and starts a thread that binds a subscriber for status messages. A
 * status message carrying a tag URL, received while no tag thread is running, supplies the reader
 * id, starts a tag-read thread and sets ReaderOk, which Initialize waits about 30 seconds for. Tag
 * reads become RFIDTagInfo objects raised through TagListChanged on the thread pool. Harvesting
 * calls send JSON commands through the shared dealer socket under a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Threading;
using NetMQ;
using NetMQ.Sockets;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using System.Text;
using System.Linq;
using BriraDex;

namespace PelvaBex
{
    [FriendlyName("Lannetix RFID Reader")]
    public class LannetixRFIDReader : IRFIDTagReader, IDisposable
    {
         

        /// <summary>
        /// Created in the constructor so it exists before Connect; SendCommand and
        /// RunCommandResponse touch it only inside _socketLock.
        /// </summary>
        private NetMQ.Sockets.DealerSocket socket_out = null;
        private readonly object _socketLock = new object();
        private Thread connectionThread1 = null;
        private Thread connectionThread2 = null;
        private Thread connectionThread_tag_reads = null;
        private string command_url;


        /// <summary>
        /// Non-null only while Run's using block owns the socket, which is what SetStatusFilter
        /// checks before changing the subscription.
        /// </summary>
        SubscriberSocket status_socket = null;
        String status_topic = "";

        /// <summary>
        /// Filled from the first usable status message; empty means no reader was found, and
        /// SendCommand must be able to parse it as an Int64.
        /// </summary>
        private string _readerId;

        SubscriberSocket tags_socket = null;
        String tags_topic = "";

        String tags_url = null;
        /// <summary>
        /// Set by the tag thread once its socket exists; Run checks it so that later status
        /// messages do not replace tags_url or start more tag threads.
        /// </summary>
        Boolean tags_running = false;
        
        private Boolean _shutdown = false;

        private BriraDex.BriraDex _server = new BriraDex.BriraDex();

        public LannetixRFIDReader()
        {
            socket_out = new DealerSocket();

        }

        public void Run()
        {

            MachineManager.OnLogEvent(this,  "Running Status Socket");
            using(status_socket = new SubscriberSocket())
            { 
               
                status_socket.Bind(status_url);
                status_socket.Subscribe(status_topic);
                

                while(_shutdown == false)
                {

                    NetMQMessage message = null;
                    // The 5 second timeout makes the loop recheck _shutdown at least that often;
                    // single-frame messages are skipped because frame 1 holds the JSON body.
                    if (status_socket.TryReceiveMultipartMessage(TimeSpan.FromSeconds(5), ref message, 4) && message != null 
                        && message.FrameCount > 1)
                    {
                        NetMQFrame topicMessage = message.First;
                        // Processing of status messages.
                        MachineManager.OnDebugLogEvent(this, string.Join("|", message.Select(m => m.ConvertToString())));
                       
                        using (var dataStream = new MemoryStream(message[1].ToByteArray()))
                        {
                            var jsonSerializer = new DataContractJsonSerializer(typeof(JSONStatus));
                            JSONStatus status = jsonSerializer.ReadObject(dataStream) as JSONStatus;

                            if (!tags_running)
                            {
                                // Status messages without a tag URL leave ReaderOk false, so
                                // Initialize keeps waiting.
                                if(status.url  != null && status.url.Length >0)
                                {
                                    tags_url = status.url;
                                    _readerId = status.HWAddr.ToString();
                                    ThreadStart connectionRef_tag_reads = new ThreadStart(RunTagReads);
                                    connectionThread_tag_reads = new Thread(connectionRef_tag_reads);
                                    /* Start the thread */
                                    connectionThread_tag_reads.Start();
                                    // This is the flag that ends the polling loop in Initialize.
                                    ReaderOk = true;
                                }
                                
                            }

                           
                        }
                    }
                }

            }

            // Cleared after the using block has disposed the socket, so SetStatusFilter stops
            // touching it.
            status_socket = null;
           
        }


        public void RunCommandResponse()
        {
            while (_shutdown == false)
            {

                NetMQMessage message = null;
                bool received;
                lock (_socketLock)
                {
                    // A zero timeout keeps the lock held only for an instant, so a pending
                    // SendCommand is not blocked for long.
                    received = socket_out.TryReceiveMultipartMessage(TimeSpan.Zero, ref message, 4);
                }
                if (received && message != null)
                {
                    MachineManager.OnLogEvent(this, message.ToString());
                }
                else
                {
                    // Waits outside the lock, so that SendCommand can take the socket meanwhile.
                    Thread.Sleep(100);
                }

            }

        }


        public void RunTagReads()
        {
            MachineManager.OnLogEvent(this, "Running Tag Reads");
            using (tags_socket = new SubscriberSocket(tags_url))
            {
                
                
                 // Set only after the socket is created, so SetTagsFilter swaps subscriptions only
                 // on a live socket; a filter stored earlier is applied on the next line.
                 tags_running = true;
                tags_socket.Subscribe(tags_topic);
                while (_shutdown == false)
                {

                   
                    NetMQMessage message = null;
                    if (tags_socket.TryReceiveMultipartMessage(TimeSpan.FromSeconds(5), ref message, 4) && message != null && message.FrameCount > 1)
                    {
                        using (var dataStream = new MemoryStream(message[1].ToByteArray()))
                        {
                            string topic = message[0].ConvertToString();
                            // Other topics that reach the subscription are ignored.
                            if (topic.StartsWith("tag_reads"))
                            {
                                MachineManager.OnDebugLogEvent(this, message[1].ConvertToString());
                                var jsonSerializer2 = new DataContractJsonSerializer(typeof(JSONTag));
                                JSONTag jtag = jsonSerializer2.ReadObject(dataStream) as JSONTag;


                                var tag = new RFIDTagInfo(jtag.epc);
                                // The RSSI arrives in tenths, for example -655 becomes -65.5.
                                tag.Antenna1 = ((double)jtag.Rssi/10.0);
                                // The timestamp is milliseconds after TagMap.DateMap._epoch; first
                                // and last seen are equal because each message is one sighting.
                                tag.FirstSeen = TagMap.DateMap._epoch.AddMilliseconds(jtag.timestamp);
                                tag.LastSeen = TagMap.DateMap._epoch.AddMilliseconds(jtag.timestamp);
                                OnTagListChanged(tag);
                            }
                        }
                    }

                }
            }
        }

        private void OnTagListChanged(RFIDTagInfo tagInfo)
        {
            // Handlers run on pool threads, so a slow handler does not stall the tag loop, but
            // consecutive reads may be delivered concurrently or out of order.
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                RFIDTagInfo tag = state as RFIDTagInfo;
                // Checked when the work item runs, so a tag read with no handler attached at that
                // moment is dropped.
                if (TagListChanged != null)
                {
                    TagListChanged(this, new List<RFIDTagInfo> {tag});
                }
            }, tagInfo);
        }
        /// <summary>
        /// Called by Initialize after Connect; the Run thread needs status_url already set.
        /// </summary>
        public void Start()
        {
            // Create the first thread object */
            ThreadStart connectionRef = new ThreadStart(Run);
            /* Create the thread */
            connectionThread1 = new Thread(connectionRef);
            /* Start the thread */
            connectionThread1.Start();
        }

        public event Action<IRFIDTagReader, List<RFIDTagInfo>> TagListChanged;
     

        public void Close()
        {
                
            // Not taken under _socketLock; Dispose calls it only after the command thread has been
            // joined.
            socket_out.Close();

        }

        /// <summary>
        /// Before Run creates the socket, the filter is only stored and Run subscribes with it.
        /// </summary>
        public void SetStatusFilter(String filter)
        {
            if (status_socket != null)
            {
                //Unsubscribe
                status_socket.Unsubscribe(status_topic);
                status_socket.Subscribe(filter);
            }
            status_topic = filter;
        }

        public void SetTagsFilter(String filter)
        {
            if (tags_socket != null && tags_running == true)
            {
                //Unsubscribe
                tags_socket.Unsubscribe(tags_topic);
                tags_socket.Subscribe(filter);
            }
            tags_topic = filter;
        }

        /// <summary>
        /// Builds a JSonCommand and sends it as a two-frame message: the frame "reader_command"
        /// followed by the serialized JSON.
        /// </summary>
        void SendCommand(string readerID, int command)
        {


            try
            {
                MachineManager.OnLogEvent(this, "Sending command {0} to reader {1}", command, readerID);
                JSonCommand message = new JSonCommand();
                message.command = command;
                // A non-numeric id throws here; the catch below swallows it, so the caller gets no
                // sign that nothing was sent.
                message.HWAddr = Int64.Parse(readerID);
                message.type = "reader_command";

                var jsonSerializer = new DataContractJsonSerializer(typeof(JSonCommand));
                lock (_socketLock)
                {
                // The identity is reset from the current thread on every send, inside the lock so
                // it cannot change between setting it and sending.
                socket_out.Options.Identity = System.Text.Encoding.Unicode.GetBytes(Thread.CurrentThread.ToString());

                using (var dataStream  = new MemoryStream())
                {

                    jsonSerializer.WriteObject(dataStream, message);

                    socket_out.SendMoreFrame("reader_command").SendFrame(dataStream.ToArray());
                }
                }
            }
            catch (Exception exception)
            {
                // Failures are only written to the console and not rethrown.
                Console.Write(exception.StackTrace);
            }

        }

        /// <summary>
        /// Each of these wrappers differs only in the command code it passes to SendCommand.
        /// </summary>
        internal void RebootReader(string readerID)
        {
            SendCommand(readerID, 3);
        }

         internal void GetConfigFromReader(string readerID)
        {
            SendCommand(readerID, 10);
        }

        internal void UploadConfigToReader(string readerID)
        {
            SendCommand(readerID, 4);
        }

        internal void StartReader(string readerID)
        {
            SendCommand(readerID, 1);
        }

        internal void StopReader(string readerID)
        {
            SendCommand(readerID, 2);
        }

        internal void Connect()
        {

            // command_url must already be set, which Initialize does before calling this.
            socket_out.Connect(command_url);
            ThreadStart connectionRef = new ThreadStart(RunCommandResponse);
            connectionThread2 = new Thread(connectionRef);
            /* Start the thread */
            connectionThread2.Start();


        }

        public event EventHandler<TagReaderEventArgs> ReaderEvent;

        public event EventHandler<DomesticTagRequestEventArgs> DomesticTagRequest;

        /// <summary>
        /// StopHarvesting is skipped if no reader was ever found.
        /// _shutdown is set first, so the loops end anyway.
        /// </summary>
        public void Dispose()
        {
            _shutdown = true;

            if (!string.IsNullOrEmpty(_readerId))
            {
                StopHarvesting();
            }
            // Only the command thread is joined; the status and tag threads end on their own after
            // their current receive of up to 5 seconds.
            _server.Stop();
            if (connectionThread2 != null)
            {
                // Returns within about 100 ms, since RunCommandResponse sleeps at most that long
                // between checks of _shutdown.
                connectionThread2.Join();
            }
            Close();
        }

        public void DisposeLPR()
        {
            throw new NotSupportedException();
        }

        public bool GetReaderInfo(out string info)
        {
            info = "Not Implemented";
            return false;
        }

        public int GetTransmitPower()
        {
            int transmit_power = 0;
            return transmit_power;
        }

        public string ReaderName { get; set; }

        public string IpAddress { get; set; }

        public bool ReaderOk { get; set; }

        /// <summary>
        /// Starts the server, wires the sockets and then blocks until a reader reports a tag URL or
        /// the wait runs out.
        /// </summary>
        public bool Initialize()
        {
            BriraDexSettings settings = new BriraDexSettings();
            settings.DefaultSettings = InventorySettings.GetDefaultSettingsToolChestMeldenor();
            settings.zmq_status_url = "inproc://launcher_status_port";
            settings.zmq_command_url = "inproc://command_port";
            settings.zmq_tags_url = "inproc://tags_port";

            // A relative path, so the folder is created under the process's current working
            // directory.
            string settings_path = "reader_settings" + Path.DirectorySeparatorChar;
            //Make sure directory exists
            if (!Directory.Exists(settings_path))
            {
                Directory.CreateDirectory(settings_path);
            }
            settings.settings_path = settings_path;
            _server.loadSettings(settings);
            _server.LoggingEnabled = true;
            _server.Start();

           

            

            // Both URLs are stored before Connect and Start, whose threads read them.
            command_url = settings.zmq_command_url;
            status_url = settings.zmq_status_url;

            Connect();
            Start();

            //Poll until we get a reader collection
            int nTimeout = 30;

            // 30 passes of one second give roughly a 30 second limit; a reader found at second 12
            // returns true after about 12 seconds.
            while (ReaderOk == false && nTimeout > 0)
            {
                Thread.Sleep(1000);
                nTimeout--;
            }

            return ReaderOk;
        }

        public bool InitializeLPR(Func<DateTime> timeGetter)
        {
            throw new NotSupportedException();
        }

        public void PurgeTags()
        {
            throw new NotSupportedException();
        }

        public void ResumeHarvesting()
        {
            StartHarvesting();
        }

        public bool SinglePassRead
        {
            // Always true for this reader.
            get { return true; }
        }

        String status_url;

        public void SetTransmitPower(int someValue)
        {
            
        }

        /// <summary>
        /// Throws a plain Exception when no reader id is known; after sending, it blocks the caller
        /// for 2 seconds.
        /// </summary>
        public void StartHarvesting()
        {
            if (!string.IsNullOrEmpty(_readerId))
            {
                StartReader(_readerId);
            }
            else
            {
                throw new Exception("RFID Reader Error: No Reader Found");
            }

            Thread.Sleep(2000);
        }

        /// <summary>
        /// Unlike StartHarvesting there is no wait after the command; it still throws without a
        /// reader id, which is why Dispose checks first.
        /// </summary>
        public void StopHarvesting()
        {
            if (!string.IsNullOrEmpty(_readerId))
            {
                
                StopReader(_readerId);
            }
            else
            {
                throw new Exception("RFID Reader Error: No Reader Found");
            }
        }

        public void SuspendHarvesting()
        {
            StopHarvesting();
        }
    }
}
