/*
 * Tunes a reader's inventory period for each multiplexer from observed tag reads, using NetMQ to
 * talk to the reader service. Commands go out as two-frame JSON messages on one dealer socket, and
 * each call blocks until a matching ack or status change comes back. A background subscriber
 * thread adds incoming tag reads to a shared list under a lock. RunAutoTune gets the tag stream
 * URL from the ack to command 100 and starts that thread. It then uploads settings, starts the
 * reader, groups the collected reads by multiplexer, derives new periods and uploads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using NetMQ;
using NetMQ.Sockets;

namespace BriraDex
{
    public class AutoTune
    {
        // NetMQ sockets
        DealerSocket socket_out;
        private string status_url;
        private string status_topic = "";

        // client zmq multiple-threaded connection config
        private Thread connectionThread_tag_reads;
        private string command_url;
        /// <summary>
        /// Set by RunAutoTune once the tag thread is launched; SetTagsFilter only swaps
        /// subscriptions on the live socket while this is true.
        /// </summary>
        private bool tags_running = false;
        /// <summary>
        /// Taken from status_response.url of the ack to command 100; RunTagReads subscribes to this
        /// address.
        /// </summary>
        private string tags_url;
        private string tags_topic = "";

        private SubscriberSocket status_socket;
        private SubscriberSocket tags_socket;

        /// <summary>
        /// Filled by the tag thread and read by RunAutoTune; each access in this class locks on
        /// this list itself.
        /// </summary>
        private LinkedList<JSONTag> tag_reads = new LinkedList<JSONTag>();
        /// <summary>
        /// Maps EPC to the first tag recorded by the two timing helpers. Nothing here removes
        /// entries, so a tag recorded while timing an earlier multiplexer is skipped by
        /// find_last_tag_read.
        /// </summary>
        private Dictionary<string, JSONTag> tag_map = new Dictionary<string, JSONTag>();



        string readerID;
        /// <summary>
        /// Guards Start so the dealer socket connects only once through that path.
        /// </summary>
        private bool started;

        /// <summary>
        /// Constructor for autotune - auto reader client command timing  
        /// takes command_url and status_url ports for reader command and status
        /// </summary>
        /// <param name="command_url"></param>
        /// <param name="status_url"></param>
        public AutoTune(string command_url, string status_url)
        {
            socket_out = new DealerSocket();
            this.command_url = command_url;
            this.status_url = status_url;
        }

        /// <summary>
        /// Groups the first ascending run of multiplexer indices into one list per index, keeping
        /// arrival order within each list.
        /// </summary>
        private Dictionary<int, LinkedList<JSONTag>> Find_tags_by_mux(LinkedList<JSONTag> tags)
        {
            int current_mux_index = -1;
            Dictionary<int, LinkedList<JSONTag>> tags_by_mux = new Dictionary<int, LinkedList<JSONTag>>();

            foreach (JSONTag tag in tags)
            {
                // Equal or higher indices extend the run. A later lower index other than -1 marks
                // a new cycle and ends the scan, while a -1 after a real index is skipped.
                // Example: indices 0,0,1,2,-1,2,0 give {0:[2 tags], 1:[1], 2:[2]}.
                if (tag.multiplexer_index >= current_mux_index)
                {
                    current_mux_index = (int)tag.multiplexer_index;
                    LinkedList<JSONTag> tags_this_period;
                    if (!tags_by_mux.ContainsKey(current_mux_index))
                    {
                        tags_this_period = new LinkedList<JSONTag>();
                        tags_by_mux.Add((int)tag.multiplexer_index, tags_this_period);
                    }
                    else
                    {
                        tags_by_mux.TryGetValue((int)tag.multiplexer_index, out tags_this_period);
                    }
                    tags_this_period.AddLast(tag);
                }
                else if ((tag.multiplexer_index != -1) && (current_mux_index != -1))
                {
                    break;
                }
            }
            return tags_by_mux;
        }

        private int Find_swithover_point(LinkedList<JSONTag> tags)
        {
            // Needs at least one tag in timestamp order; on an empty list First is null and this
            // throws NullReferenceException.
            long start_timestamp = tags.First.Value.timestamp;
            long search_range = tags.Last.Value.timestamp - start_timestamp;

            long swithover_ms = 0;

            // Slides a 200-wide window in steps of 100 from the first timestamp up to the last,
            // counting tags in (start+t, start+t+200].
            for (long t = 0; t < search_range; t += 100)
            {
                int count = 0;
                long threshold = start_timestamp + t;
                long threshold_widow = start_timestamp + (t + 200);
                foreach (JSONTag tag in tags)
                {
                    // Tags are taken as sorted, so the first tag past the window ends the inner
                    // scan.
                    if (tag.timestamp <= threshold_widow)
                    {
                        if (tag.timestamp > threshold)
                        {
                            count++;

                            // Tags inside a window are recorded for find_last_tag_read to skip
                            // later.
                            if (!tag_map.ContainsKey(tag.epc))
                            {
                                tag_map.Add(tag.epc, tag);
                            }
                        }
                        else
                        {
                            // The result is set by a tag at or before the window start while
                            // nothing has been counted yet, and 0 leaves it open. Example: tags at
                            // 1000, 1050, 1400 set 0 at t=0 and then 100 at t=100, so 100 is
                            // returned.
                            if ((swithover_ms == 0) && (count == 0))
                            {
                                swithover_ms = t;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return (int)swithover_ms;
        }

        private int find_last_tag_read(LinkedList<JSONTag> tags)
        {
            long start_time = tags.First.Value.timestamp;

            // Stays -1 if every tag is already in tag_map, which makes the returned value
            // negative.
            long last_read_time = -1;
            foreach (JSONTag each_tag in tags)
            {
                if (!tag_map.ContainsKey(each_tag.epc))
                {
                    tag_map.Add(each_tag.epc, each_tag);
                    if (each_tag.timestamp > last_read_time)
                    {
                        last_read_time = each_tag.timestamp;
                    }
                }
            }
            // Offset of the latest newly seen tag from the first tag. Example: new tags at 5000
            // and 5300 plus an already mapped one at 5400 give 300.
            return (int)(last_read_time - start_time);
        }

        public void RunTagReads()
        {
            // Runs on the background thread and loops forever, so it stops only when the process
            // ends.
            using (var subSocket = new SubscriberSocket(tags_url))
            {
                tags_socket = subSocket;
                tags_socket.Subscribe(tags_topic);
                
                while(true)
                {
                    // Blocks until a message arrives; 4 is only the expected frame count.
                    NetMQMessage msg = tags_socket.ReceiveMultipartMessage(4);
                    if (msg.FrameCount > 1)
                    {
                        using (MemoryStream ms = new MemoryStream(msg[1].ToByteArray()))
                        {
                            // The first frame is the topic. Only topics starting with tag_reads
                            // are decoded, with the second frame holding the JSON tag.
                            if (msg[0].ConvertToString().StartsWith("tag_reads"))
                            {
                                JSONTag tag = new DataContractJsonSerializer(typeof(JSONTag)).ReadObject(ms) as JSONTag;
                                lock (tag_reads)
                                {
                                    tag_reads.AddLast(tag);
                                }
                            }
                        }
                    }
                }
            }

        }

        public void Start()
        {
            if (!started)
            {
                // Unlike Connect, this records that the socket is connected.
                socket_out.Connect(command_url);
                started = true;
            }
        }

        public void Close()
        {
            socket_out.Close();
        }

        public void SetStatusFilter(string filter)
        {
            // Before the status socket exists, only the topic is stored.
            if (status_socket != null)
            {
                status_socket.Unsubscribe(status_topic);
                status_socket.Subscribe(filter);
            }
            status_topic = filter;
        }

        public void SetTagsFilter(string filter)
        {
            if (tags_socket != null && tags_running)
            {
                tags_socket.Unsubscribe(tags_topic);
                tags_socket.Subscribe(filter);
            }
            tags_topic = filter;
        }

        private void SendCommandAndWaitForReaderStatus(string readerID, int command, int status_required, InventorySettings inventorySettings)
        {
            bool waiting_for_response = true;

            try
            {
                // Reused as the receive buffer by TryReceiveMultipartMessage.
                NetMQMessage cmd = new NetMQMessage(4);

                JSonCommand jsonCommand = new JSonCommand();
                jsonCommand.command = command;
                // readerID must be a decimal number. Otherwise long.Parse throws, and the catch
                // below prints and swallows the error, so the caller goes on as if the status had
                // arrived.
                jsonCommand.HWAddr = long.Parse(readerID);
                jsonCommand.type = "reader_command";
                jsonCommand.InventorySettings = inventorySettings;
                // Requests status change messages, which the wait loop below matches.
                jsonCommand.statusUpdates = true;

                DataContractJsonSerializer json_ser = new DataContractJsonSerializer(typeof(JSonCommand));
                // The identity comes from the current thread's ToString, encoded as UTF-16.
                socket_out.Options.Identity = Encoding.Unicode.GetBytes(Thread.CurrentThread.ToString());

                using (MemoryStream ms = new MemoryStream())
                {
                    json_ser.WriteObject(ms, jsonCommand);
                    // Sends two frames: the literal topic reader_command, then the serialized
                    // command.
                    socket_out.SendMoreFrame("reader_command").SendFrame(ms.ToArray());

                    // wait for a response
                    while (waiting_for_response)
                    {
                        // new TimeSpan(1000) is 1000 ticks, or 100 microseconds, so this polls
                        // tightly with no overall timeout.
                        if (!socket_out.TryReceiveMultipartMessage(new TimeSpan(1000), ref cmd, 4))
                        {
                            continue;
                        }
                        using (MemoryStream ms2 = new MemoryStream(cmd[1].ToByteArray()))
                        {
                            JSONCommandResponse commandResponse = new DataContractJsonSerializer(typeof(JSONCommandResponse)).ReadObject(ms2) as JSONCommandResponse;
                            // Only a status change carrying the required status ends the wait;
                            // every other message is logged and skipped.
                            if (commandResponse.status_response != null && commandResponse.status_response.status == status_required && commandResponse.type.Equals("reader_command_status_change"))
                            {
                                waiting_for_response = false;
                            }
                        }
                        Console.WriteLine("NETMQ=" + cmd.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Console.WriteLine(e.StackTrace);
            }
        }

        /// <summary>
        /// Same framing as above but without status updates. Returns the first reader_command_ack
        /// and ignores other message types.
        /// </summary>
        private JSONCommandResponse SendCommand(string readerID, int command, InventorySettings inventorySettings)
        {
            try
            {
                NetMQMessage cmd = new NetMQMessage(4);

                JSonCommand jsonCommand = new JSonCommand();
                jsonCommand.command = command;
                jsonCommand.HWAddr = long.Parse(readerID);
                jsonCommand.type = "reader_command";
                jsonCommand.InventorySettings = inventorySettings;

                DataContractJsonSerializer json_ser = new DataContractJsonSerializer(typeof(JSonCommand));
                socket_out.Options.Identity = Encoding.Unicode.GetBytes(Thread.CurrentThread.ToString());

                using (MemoryStream ms = new MemoryStream())
                {
                    json_ser.WriteObject(ms, jsonCommand);
                    socket_out.SendMoreFrame("reader_command").SendFrame(ms.ToArray());
                }
                // wait for a response
                while (true)
                {
                    if (!socket_out.TryReceiveMultipartMessage(new TimeSpan(1000), ref cmd, 4))
                    {
                        continue;
                    }
                    using (MemoryStream ms2 = new MemoryStream(cmd[1].ToByteArray()))
                    {
                        JSONCommandResponse commandResponse = new DataContractJsonSerializer(typeof(JSONCommandResponse)).ReadObject(ms2) as JSONCommandResponse;
                        Console.WriteLine("NETMQ=" + cmd.ToString());

                        if (commandResponse.type.Equals("reader_command_ack"))
                        {
                            return commandResponse;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.Write(e.StackTrace);
            }
            // Reached only after an exception, so callers get null.
            return null;
        }

        public void RunAutoTune(string readerID, InventorySettings inventorySettings)
        {
            this.readerID = readerID;
            Start();


            // The URL of the tag stream comes back inside this ack.
            JSONCommandResponse response = SendCommand(readerID, 100, null);

            // SendCommand waits for the acknowledgement and returns null on error, so this throws then.
            tags_url = response.status_response.url;

            tags_running = true;
            ThreadStart ts = new ThreadStart(RunTagReads);

            // Only one tag thread runs at a time; a live thread from an earlier call keeps reading
            // into the same list.
            if (connectionThread_tag_reads == null || !connectionThread_tag_reads.IsAlive)
            {
                connectionThread_tag_reads = new Thread(ts);
                connectionThread_tag_reads.IsBackground = true;
                connectionThread_tag_reads.Start();
            }

            // With no settings, only the tag stream is started.
            if (inventorySettings == null)
                return;

            foreach (MultiPlexerState mux in inventorySettings.multiplexer_states)
            {
                // Every multiplexer gets the same starting period for the measuring run.
                mux.inventory_period = 10000;
            }

            UploadConfigToReader(readerID, inventorySettings);

            // Starts the reader with command 1 and blocks until status 0 is reported; the reads
            // gathered by then are what gets analyzed.
            SendCommandAndWaitForReaderStatus(readerID, 1, 0, inventorySettings);

            int max_mux_index = -1;
            Dictionary<int, LinkedList<JSONTag>> tags_by_mux;
            // Groups a snapshot taken under the lock, while the tag thread may keep adding reads.
            lock (tag_reads)
            {
                tags_by_mux = Find_tags_by_mux(tag_reads);
            }

            foreach (int index in tags_by_mux.Keys)
            {
                if (index > max_mux_index)
                {
                    max_mux_index = index;
                }
            }

            // Index 0 is not retuned and keeps 10000. Every index from 1 up to the highest must
            // have reads, or tags_by_mux[index] throws KeyNotFoundException.
            for (int index = 1; index < max_mux_index + 1; index++)
            {
                if (index != max_mux_index)
                {
                    // multiplexer_states is indexed by multiplexer index, so its order must match
                    // those indices.
                    inventorySettings.multiplexer_states[index].inventory_period = Find_swithover_point(tags_by_mux[index]);
                }
                else
                {
                    inventorySettings.multiplexer_states[index].inventory_period = find_last_tag_read(tags_by_mux[index]);
                }
            }

            // Uploads the derived periods with the same command 4 as the first upload.
            UploadConfigToReader(readerID, inventorySettings);

            Console.WriteLine("Done!!");
        }

        internal void RebootReader(string readerID)
        {

            // SendCommand blocks until the ack, and the response is discarded.
            var _=SendCommand(readerID, 3, null);

        }

        internal JSONCommandResponse GetConfigFromReader(string readerID)
        {

            // Returns null if sending or decoding failed.
            var response = SendCommand(readerID, 10, null);

            return response;
        }

        internal void UploadConfigToReader(string readerID, InventorySettings inventorySettings)
        {
            var _= SendCommand(readerID, 4, inventorySettings);
        }

        internal void StartReader(string readerID, InventorySettings inventorySettings)
        {
            var _=SendCommand(readerID, 1, inventorySettings);
        }

        internal void StopReader(string readerID)
        {
            var _= SendCommand(readerID, 2, null);
        }

        // called by the client to connect to the servers
        // this is a one time call
        internal void Connect(BriraDexSettings settings, string readerID)
        {
            // Unlike Start, this neither checks nor sets the started flag.
            this.readerID = readerID; // static reader ID for this reader connection

            socket_out.Connect(command_url);
        }
    }
}
