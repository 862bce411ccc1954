/*
 * Turns decoded reader messages into JSON and publishes them over two NetMQ publisher sockets.
 * Each message has two frames: a topic of the form category/hardware-address, then the serialized
 * payload. Tag reads and heartbeats go out on the tag socket, and reader status goes out on the
 * status socket. Command lookups and responses are handed to the shared ZMQCommandListener, and
 * per-reader inventory settings are read from JSON files. Both sockets are opened in the
 * constructor and released by close(), which must be the last call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using NetMQ;
using NetMQ.Sockets;
using System.Net;
using System.IO;

namespace BriraDex
{
    public class ZMQWorker : DataWorker, TagMapWorker
    {
        /// <summary>
        /// Not the endpoint the tag socket connects to; it is only copied into every full status
        /// message so subscribers learn where tags are published.
        /// </summary>
        private string tags_url;
        private PublisherSocket tags_socket;
        private PublisherSocket status_socket;
        private ZMQCommandListener command_listener;
        private BriraDexSettings settings;
        /// <summary>
        /// Running count of tags published by storeTag; every storeStatus message reports it, and
        /// nothing here resets it.
        /// </summary>
        private int tag_reads = 0;

        public ZMQWorker(string tag_url, string status_url, string external_tags_url, ZMQCommandListener command_listener,  BriraDexSettings settings)
        {
            tags_url = external_tags_url;

            // Both publishers connect rather than bind, so tag_url and status_url must name
            // endpoints that are bound elsewhere.
            tags_socket = new PublisherSocket();
            tags_socket.Connect(tag_url);

            status_socket = new PublisherSocket();
            status_socket.Connect(status_url);

            this.command_listener = command_listener;
            this.settings = settings;
        }
         
        /*
         * DataWorker methods
         */

        public void storeTag(TalvemexWireHeader header, TalvemexWireTag tag)
        {
            // The wire tag is copied into the DataContract-shaped JSONTag so it can be serialized;
            // RSSI and several small counters are narrowed to short on the way.
            JSONTag tag_copy = new JSONTag();
           
            tag_copy.HWAddr = header.getHwaddr();
            tag_copy.timestamp = tag.getTimeStamp();
            tag_copy.epc = tag.getEPC;
            tag_copy.Rssi = (short) tag.getRssi();
            tag_copy.taginternal = new JSONTag.TagInternal();
            // Each internal value is XORed with its own fixed constant, so the JSON holds
            // transformed values; XORing again with the same constant restores the raw value. For
            // example, an NbRssi of 0x10 is written as 0x55, and 0x55 ^ 0x45 gives 0x10 back.
            tag_copy.taginternal.a = tag.getMsCtr() ^ 0x695256L;
            tag_copy.taginternal.b = (short) (tag.getNbRssi() ^ 0x45);
            tag_copy.taginternal.d = (short) (tag.getWbRssi() ^ 0x34);
            tag_copy.taginternal.c = tag.getAnaCtrl() ^ 0x38;
            tag_copy.taginternal.e = (short) (tag.getrxphase() ^ 0x29);
            tag_copy.taginternal.f = (short) (tag.getSwitchState() ^ 0x35);
            tag_copy.taginternal.g = (short) (tag.getRxSwitchState() ^ 0x31);
            // Phase is copied unchanged, unlike the neighbouring internal fields.
            tag_copy.taginternal.h = tag.getPhase();
            tag_copy.taginternal.i = (short) (tag.getchannel() ^ 0x2c);
            tag_copy.multiplexer = tag.getMultiplexerState();


            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JSONTag));

            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, tag_copy);

                // The topic frame "tag_reads/<hardware address>" lets ZeroMQ prefix subscriptions
                // pick all tag reads or a single reader; the second frame carries the JSON bytes.
                tags_socket.SendMoreFrame("tag_reads/" + header.HwaddrAsString).SendFrame(ms.ToArray());

                // The count rises only after the send returns, so a send that throws leaves it
                // unchanged.
                tag_reads++;
            }
        }

        public void sendMapEvent(TagMapItem item)
        {
        }

        public void storeTagVector(TalvemexWireHeader header, LinkedList<TalvemexWireTag> vtag)
        {
            // Tags are published one at a time in list order, each as its own message and each
            // counted separately.
            foreach (TalvemexWireTag tag in vtag)
            {
                storeTag(header, tag);
            }
        }

        public void storeAssetEvent(TalvemexWireHeader header, TalvemexWireAsset asset)
        {
			    return;
        }

        // IMPORTANT: As it stands, storeStatus(), updateStatus(), and hearbeat messages produce bogus results if called asynchronously and they aren't, so take care of always invoking them sequentially.
        public void storeStatus(TalvemexWireHeader header, TalvemexWirePing ping, IPAddress client_address)
        {
            // The full status carries versions, the external tags URL and the tag count, while
            // updateStatus sends only code, time and address.
            JSONStatus status = new JSONStatus();

            status.HWAddr = header.getHwaddr();
            status.status = ping.getStatus();
            status.timestamp = ping.getTimeStamp();
            // client_address is dereferenced directly, so a null address throws before anything is
            // sent.
            status.inet_address = client_address.ToString();
            status.radio_version = ping.getRadioVersion();
            status.reader_version = ping.getReaderVersion();
            status.url = tags_url;
            status.tag_reads = tag_reads;

            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JSONStatus));

            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, status);

                status_socket.SendMoreFrame("reader_status/" + header.HwaddrAsString).SendFrame(ms.ToArray());

            }

            // HeartBeat-part

            JSONHeartBeat hb = new JSONHeartBeat();
            // The heartbeat follows the status but goes out on the tag socket, so subscribers to
            // the tag stream see it; its payload is only {"type":"heart_beat"}.
            DataContractJsonSerializer serializer2 = new DataContractJsonSerializer(typeof(JSONHeartBeat));



            using (MemoryStream ms2 = new MemoryStream())
            {
				serializer2.WriteObject(ms2, hb);

				tags_socket.SendMoreFrame("heart_beat/" + header.HwaddrAsString).SendFrame(ms2.ToArray());
			}
		}

        public void updateStatus(TalvemexWireHeader header, int code, long time_stamp, IPAddress client_address)
        {
            // Only header, code, time and address are filled in; the other fields keep their
            // defaults, so this reports a state change without versions or the tag count.
            JSONStatus status = new JSONStatus();

            status.HWAddr = header.getHwaddr();
            status.status = code;
            status.timestamp = time_stamp;
            status.inet_address = client_address.ToString();

            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JSONStatus));

            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, status);

                status_socket.SendMoreFrame("reader_status/" + header.HwaddrAsString).SendFrame(ms.ToArray());

            }
        }

        public void storeDiags(TalvemexWireHeader header, TalvemexWireDiags diags)
        {
            return;
        }

        public void storeDiagsVector(TalvemexWireHeader header, LinkedList<TalvemexWireDiags> vdiags)
        {
            foreach (TalvemexWireDiags diag in vdiags)
            {
               storeDiags(header, diag);
            }
        }

        public void storeBeginDiags(TalvemexWireHeader header, TalvemexWireBeginDiags diags)
        {
        }

        public void storeBeginDiagsVector(TalvemexWireHeader header, LinkedList<TalvemexWireBeginDiags> vdiags)
        {
            foreach (TalvemexWireBeginDiags diag in vdiags)
            {
                storeBeginDiags(header, diag);
            }
        }

        public void storeCommandEnd(TalvemexWireHeader header, TalvemexWireCommandEnd cmd_end)
{
}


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
            // Commands are looked up by hardware address in the shared listener; this method only
            // forwards the request.
            return command_listener.getCommand(header.getHwaddr());
        }

        public void setCommandResponse(TalvemexWireHeader header, Command command, int response, String error, object response_object)
        {
            command_listener.setCommandResponse(header, command, response, error, response_object);
        }

        /// <summary>
        /// The name is taken as given and looked up under settings_path (or the reader_settings
        /// folder when unset) with a .json suffix; a missing file throws FileNotFoundException.
        /// </summary>
        public InventorySettings GetSettings(String filename)
        {
            // The path is built by plain concatenation, so settings_path must already end with a
            // separator.
            using (FileStream stream = File.OpenRead((settings.settings_path ?? "reader_settings\\\\") + filename + ".json"))
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(InventorySettings));
                return (serializer.ReadObject(stream)) as InventorySettings;
            }
        }

        /// <summary>
        /// Lookup order is the file named after the hardware address, then default.json. If both
        /// are missing, the in-memory defaults are written to a per-reader file, the error is
        /// logged, and null is returned for this call. Without a settings_path, no file is read and
        /// DefaultSettings is returned.
        /// </summary>
        public InventorySettings getSettings(TalvemexWireHeader header)
        {
            if (settings.settings_path != null)
            {
                try
                {
                    // Concatenating with "" turns the hardware address into its string form for
                    // use as the file name.
                    return GetSettings("" + header.getHwaddr());
                }
                catch (FileNotFoundException)
                {
                    try
                    {
                        return GetSettings("default");

                    }
                    catch (FileNotFoundException ex)
                    {
                        setDefaultSettings(header);
                        TalvemexLogger.logger.Fatal("{0}", ex.ToString());
                    }
                }
            }
            else
            {
                return settings.DefaultSettings;
            }

            return null;
        }

        public List<MacSettings> getMACSettings(TalvemexWireHeader header)
        {
            return new List<MacSettings>();
        }

        public void setDefaultSettings(TalvemexWireHeader header)
        {
            try
            {
                // Errors while writing, such as a missing folder, are logged rather than thrown,
                // so getSettings still goes on to return null.
                using (FileStream stream = File.OpenWrite(settings.settings_path + header.getHwaddr() + ".json"))
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(InventorySettings));
                    serializer.WriteObject(stream, settings.DefaultSettings);
                }
            }
            catch (Exception ex)
            {
                TalvemexLogger.logger.Fatal("{0}", ex.ToString());
            }
        }

        public void close()
        {
			// Disposes the status socket first, then the tag socket; no send may follow this call.
			status_socket.Dispose();
			tags_socket.Dispose();
        }

        /// <summary>
        /// DataContract serialization includes private members marked DataMember, so this private
        /// field alone produces the heartbeat body.
        /// </summary>
        [System.Runtime.Serialization.DataContract]
        private class JSONHeartBeat
        {
            [System.Runtime.Serialization.DataMember]
            private String type = "heart_beat";
        }
    }


}
