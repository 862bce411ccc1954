/*
 * Publishes reader data as two-frame NetMQ messages: a topic of the form "kind/hardware address"
 * followed by a JSON body, sent over two publisher sockets connected in the constructor. Tag
 * reads, direction tags and heart beats go out on the tags socket, while reader status, command
 * ends and forwarded JSON go out on the status socket. storeStatus keeps the last ping's versions
 * in a shared parameters object that updateStatus reuses, and it detects status changes to notify
 * the command in progress. Inventory settings come from per-address JSON files with a fallback
 * chain. close disposes both sockets and must come last.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using NetMQ.Sockets;
using NetMQ;
using NLog;
using Newtonsoft.Json;

namespace BriraDex
{
    public class ZMQWorker : DataWorker, TagMapWorker
    {
        
        /// <summary>
        /// Caught exceptions below are logged at Fatal level and not rethrown.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
		
		/// <summary>
		/// Body of the message sent after each status ping; DataContractJsonSerializer writes it as
		/// {"type":"heart_beat"}.
		/// </summary>
		[DataContract]
		private class JSONHeartBeat 
	   	{
	        [DataMember]
	        public string type = "heart_beat";
	   	}
        
        /// <summary>
        /// Set from outside this class and may be null, in which case status changes are recorded
        /// with no callback.
        /// </summary>
        public Command command_in_progress;
        /// <summary>
        /// Last status seen by storeStatus; -1 makes the first ping count as a change unless its
        /// status is also -1.
        /// </summary>
        private long current_status = -1;
        /// <summary>
        /// Replaced with a new object on each storeStatus but edited in place by updateStatus, so
        /// getCurrentStatus shows whichever ran last.
        /// </summary>
        private JSONStatus status = new JSONStatus();
        /// <summary>
        /// Persists across pings; updateStatus copies the radio, reader and hardware versions from
        /// here, so before any storeStatus it sends the defaults.
        /// </summary>
        private Reader_Status_Parameters parameters = new Reader_Status_Parameters();
        /// <summary>
        /// Derived from external_tags_url and reported as url in every status message.
        /// </summary>
        private string tags_url;
        private PublisherSocket tags_socket;
        private PublisherSocket status_socket;
        private ZMQCommandListener command_listener;
        private BriraDexSettings settings;
        /// <summary>
        /// Counts successful tag publishes since construction and is never reset; storeStatus
        /// reports it, while updateStatus sends 0.
        /// </summary>
        private int tag_reads;

        /// <summary>
        /// Both sockets connect rather than bind, so tag_url and status_url must be endpoints bound
        /// by another party.
        /// </summary>
        public ZMQWorker(string tag_url, string status_url, string external_tags_url, ZMQCommandListener command_listener, BriraDexSettings settings)
        {
            tags_url = TalveMexTools.GetEndpointURL(external_tags_url);

            tags_socket = new PublisherSocket();
            logger.Info("Publisher Connect To " + tag_url);
            tags_socket.Connect(tag_url);

            status_socket = new PublisherSocket();
            logger.Info("Publisher Connect To " + status_url);
            status_socket.Connect(status_url);

            this.command_listener = command_listener;

            this.settings = settings;


        }


		
        public void storeTag(TalvemexWireHeader header, TalvemexWireTag tag)
        {
            // The taginternal fields other than h are XORed with fixed constants, so a channel of
            // 0x01 is sent as i = 0x2D (0x01 ^ 0x2C). The short casts keep only the low 16 bits.
            JSONTag json_tag = new JSONTag
                {
                    HWAddr = header.getHwaddr(),
                    timestamp = tag.getTimeStamp(),
                    epc = tag.getEPC,
                    Rssi = (short)tag.getRssi,
                    Antenna = tag.getRxSwitchState,
                    taginternal = new JSONTag.TagInternal
                    {
                        a = tag.getMsCtr ^ 0x695256,
                        b = (short)(tag.getNbRssi ^ 0x45),
                        d = (short)(tag.getWbRssi ^ 0x34),
                        c = tag.getAnaCtrl ^ 0x38,
                        e = (short)(tag.getrxphase ^ 0x29),
                        f = (short)(tag.getSwitchState ^ 0x35),
                        g = (short)(tag.getRxSwitchState ^ 0x31),
                        h = tag.getPhase,
                        i = (short)(tag.getchannel ^ 0x2C),
                    },
                    multiplexer = tag.getMultiplexerState,
                    multiplexer_index = tag.getMultiplexerIndex,
                };

            
            try
            {
                // Serialized with Newtonsoft, whereas the other messages here use
                // DataContractJsonSerializer, so member naming follows Newtonsoft's rules for
                // JSONTag.
                byte[] json = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(json_tag));

                // Topic frame first, then the body; subscribers filter on a prefix such as
                // "tag_reads/" plus the header's address string.
                tags_socket.SendMoreFrame("tag_reads/" + header.HwaddrAsString).SendFrame(json);
                // Incremented only after SendFrame returns, so a failed serialization or send is
                // not counted.
                ++tag_reads;

                TagStats.PublishedTag(tag.getTimeStamp());
            }
            catch (Exception ex)
            {
                logger.Fatal(String.Format("{0}", ex));
            }
        }


        public void storeTag(JSONDirectionTag json_tag)
		{

			try
			{
			    using (var stream = new MemoryStream())
			    {
			        var serializer = new DataContractJsonSerializer(typeof(JSONDirectionTag));
			        serializer.WriteObject(stream, json_tag);
				    // This topic uses the lowercased MAC converted from ReaderID rather than the
				    // header string used by the other topics.
				    var mac = TalveMexTools.ConvertReaderIDToMacAddress(json_tag.ReaderID).ToLower();
			        tags_socket.SendMoreFrame("tag_direction/" + mac).SendFrame(stream.ToArray());
			    }
			}
			catch (Exception ex)
			{
				logger.Fatal(String.Format("{0}", ex));
			}
		}
        
		/// <summary>
		/// Does nothing, so map events are never published.
		/// </summary>
		public void sendMapEvent(TagMapItem item)
		{
		}
		
        /// <summary>
        /// Sends one message per tag in list order; a failing tag is logged inside storeTag and
        /// does not stop the rest.
        /// </summary>
        public void storeTagVector(TalvemexWireHeader header, LinkedList<TalvemexWireTag> vtag)
        {
            foreach (TalvemexWireTag tag in vtag)
            {
                storeTag(header, tag);
            }
        }
		
        /// <summary>
        /// Asset events are discarded.
        /// </summary>
        public void storeAssetEvent(TalvemexWireHeader header, TalvemexWireAsset asset)
        {

        }
		
		public JSONStatus getCurrentStatus()
        {
            return status;
        }

        public void storeStatus(TalvemexWireHeader header, TalvemexWirePing ping, System.Net.IPAddress client_address)
        {
            // Every field below is written to a fresh object, which then becomes the one
            // getCurrentStatus returns.
            status = new JSONStatus();
            parameters.HWAddr = header.getHwaddr();
            parameters.Status = ping.getStatus();
            parameters.TimeStamp = ping.getTimeStamp();
            // client_address must not be null: ToString would throw, and this method has no catch,
            // so the exception reaches the caller.
            parameters.InetAddress = client_address.ToString();
            parameters.ReaderVersion = ping.getReaderVersion();
            parameters.RadioVersion = ping.getRadioVersion();
            parameters.HardwareVersion = ping.getHardwareVersion();
            parameters.Url = tags_url;

            status.HWAddr = header.getHwaddr();
            status.status = ping.getStatus();
            status.timestamp = ping.getTimeStamp();
            status.inet_address = client_address.ToString();
            status.radio_version = ping.getRadioVersion();
            status.reader_version = ping.getReaderVersion();
            status.url = tags_url;
            status.tag_reads = tag_reads;
            status.hardware_version = ping.getHardwareVersion();
            status.upgrade_mode = ping.getUpgradeMode();
            status.daughterboard_version = ping.getDaughterBoardVersion();

            var serializer = new DataContractJsonSerializer(typeof(JSONStatus));

            // The callback runs before publishing. For pings with status 2, 2, 3 it runs on the
            // first 2 (which differs from -1) and on the 3, but not on the second 2.
            if (current_status != status.status)
            {
                if (command_in_progress != null)
                {
                    command_in_progress.setStatusCommandResponse(header, 1, status);
                }
                current_status = status.status;
            }
			
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, status);
                status_socket.SendMoreFrame("reader_status/" +
                                            header.HwaddrAsString).SendFrame(stream.ToArray());
            }

			// A heart beat goes out on the tags socket after every ping, so subscribers to that
			// socket alone also get one message per ping.
			var heart_beat = new JSONHeartBeat();
			var heart_beat_serializer = new DataContractJsonSerializer(typeof(JSONHeartBeat));
			using (var stream = new MemoryStream())
            {
                heart_beat_serializer.WriteObject(stream, heart_beat);
                tags_socket.SendMoreFrame("heart_beat/" +
                                            header.HwaddrAsString).SendFrame(stream.ToArray());
            }
        }

        public void updateStatus(TalvemexWireHeader header, int code, long time_stamp, System.Net.IPAddress client_address)
        {
            // Edits the current object in place and does not touch current_status or the command
            // callback; upgrade_mode and daughterboard_version keep the values from the last
            // storeStatus.
            status.HWAddr = header.getHwaddr();
            status.status = code;
            status.timestamp = time_stamp;
            status.inet_address = client_address.ToString();
            status.url = tags_url;
            status.radio_version = parameters.RadioVersion;
            status.reader_version = parameters.ReaderVersion;
            status.hardware_version = parameters.HardwareVersion;
            // Sent as 0 here, but the tag_reads counter itself is not reset.
            status.tag_reads = 0;

            var serializer = new DataContractJsonSerializer(typeof(JSONStatus));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, status);
                status_socket.SendMoreFrame("reader_status/" +
                                        header.HwaddrAsString).SendFrame(stream.ToArray());
            }


        }

        /// <summary>
        /// Diagnostics are discarded, so the vector method below publishes nothing either.
        /// </summary>
        public void storeDiags(TalvemexWireHeader header, TalvemexWireDiags diags)
        {

        }

        public void storeDiagsVector(TalvemexWireHeader header, LinkedList<TalvemexWireDiags> vdiags)
        {
            foreach (TalvemexWireDiags diags in vdiags)
            {
                storeDiags(header, diags);
            }
        }

        /// <summary>
        /// Also discarded, like storeDiags.
        /// </summary>
        public void storeBeginDiags(TalvemexWireHeader header, TalvemexWireBeginDiags diags)
        {

        }

        public void storeBeginDiagsVector(TalvemexWireHeader header, LinkedList<TalvemexWireBeginDiags> vdiags)
        {
            foreach (TalvemexWireBeginDiags diags in vdiags)
            {
                storeBeginDiags(header, diags);
            }
        }

        public void storeCommandEnd(TalvemexWireHeader header, TalvemexWireCommandEnd cmd_end)
        {
            JSONCmdEnd json_cmd_end = new JSONCmdEnd
            {
                HWAddr = header.getHwaddr(),
                timestamp = cmd_end.getTimeStamp(),
                status = cmd_end.getStatus(),
                MsCtr = cmd_end.getMsCtr(),
                port_status = cmd_end.getPortStatus(),
                reader_status = cmd_end.getReaderStatus()
            };

            try
            {
                using (var stream = new MemoryStream())
                {
                    var serializer = new DataContractJsonSerializer(typeof(JSONCmdEnd));
                    serializer.WriteObject(stream, json_cmd_end);
                    // Goes on the status socket, not the tags socket, under "command_end/" plus
                    // the address string.
                    status_socket.SendMoreFrame("command_end/" + header.HwaddrAsString).SendFrame(stream.ToArray());
                }
            }
            catch (Exception ex)
            {
                logger.Fatal(String.Format("{0}", ex));
            }

        }

        /// <summary>
        /// Returns 0 without reading packet_data, and storeBeginDiagsBulk does the same.
        /// </summary>
        public int storeDiagsBulk(TalvemexWireHeader header, byte[] packet_data, int s_index)
        {

            return 0;
        }

        public int storeBeginDiagsBulk(TalvemexWireHeader header, byte[] packet_data, int s_index)
        {

            return 0;
        }

        public Command getCommand(TalvemexWireHeader header)
        {
            // Looks up by the header's hardware address and returns whatever the listener gives
            // back.
            return command_listener.getCommand(header.getHwaddr());
            
        }

        public InventorySettings GetSettings(string filename)
        {
            // Creating the directory first means a missing file shows up as FileNotFoundException,
            // which getSettings catches, rather than as DirectoryNotFoundException.
            Directory.CreateDirectory(settings.settings_path);
            // Only a missing file is handled by the caller, and malformed JSON throws here.
            using (var file = File.OpenRead(Path.Combine(settings.settings_path, filename + ".json")))
            {
                // The as cast gives null instead of throwing if the result is not an
                // InventorySettings.
                var result = new DataContractJsonSerializer(typeof(InventorySettings)).
                    ReadObject(file) as InventorySettings;
                return result;
            }
        }
        
        /// <summary>
        /// Lookup order: with no settings_path, DefaultSettings is returned; otherwise
        /// &lt;hwaddr&gt;.json, then default.json. If both are missing, DefaultSettings is written
        /// to &lt;hwaddr&gt;.json and null is returned, so only the next call for that address
        /// finds them. Exceptions other than FileNotFoundException propagate.
        /// </summary>
        public InventorySettings getSettings(TalvemexWireHeader header)
        {
            if (settings.settings_path != null)
            {
                try
                {
                    // string.Concat turns the hardware address into the file-name stem.
                    return GetSettings(string.Concat(header.getHwaddr()));
                }
                catch (FileNotFoundException)
                {
                    try {return GetSettings("default");}
                    catch (FileNotFoundException ex)
                    {
                        setDefaultSettings(header);
                        logger.Fatal("{0}", ex.ToString());
                    }
                }
            }
            else
                return settings.DefaultSettings;
            // Reached only when neither file existed.
            return null;
        }

        public List<MacSettings> getMACSettings(TalvemexWireHeader header)
        {
            // Always a new empty list, so no per-MAC settings are ever supplied.
            return new List<MacSettings>();
        }

        /// <summary>
        /// Does not create the directory itself; when called from getSettings, GetSettings has
        /// already created it.
        /// </summary>
        public void setDefaultSettings(TalvemexWireHeader header)
        {
            try
            {
                // Write errors are logged, not thrown.
                using (var file = File.OpenWrite(Path.Combine(settings.settings_path, header.getHwaddr() + ".json")))
                {
                    var serializer = new DataContractJsonSerializer(typeof(InventorySettings));
                    serializer.WriteObject(file, settings.DefaultSettings);
                }
            }
            catch (Exception ex)
            {
                logger.Fatal("{0}", ex.ToString());
            }
        }
        
        public void close()
        {
            // After disposal, later publishes on this instance fail.
            status_socket.Dispose();
            tags_socket.Dispose();
        }

		public void processJson(TalvemexWireHeader header, string header_str, string payload)
		{
			// Forwards payload unparsed as a string frame, with no catch; a header_str of "x"
			// gives the topic "x/" plus the address string.
			status_socket.SendMoreFrame(header_str + "/" + header.HwaddrAsString).SendFrame(payload);
		}
    }
}
