/*
 * Declares the storage operations that the reader-side code calls, each keyed by a
 * TalvemexWireHeader: storing tags, tag lists, asset events, status pings, diagnostics and command
 * ends, plus looking up commands, current status and settings, forwarding raw JSON, and close.
 * ZMQWorker implements it by publishing over NetMQ.
 */
using System.Collections.Generic;
using System.Net;

namespace BriraDex
{
    /// <summary>
    /// This interface abstracts the mechanisms used to store data
    /// </summary>
    public interface DataWorker
    {
        void storeTag(TalvemexWireHeader header, TalvemexWireTag tag);
        void storeTagVector(TalvemexWireHeader header, LinkedList<TalvemexWireTag> vtag);
        void storeAssetEvent(TalvemexWireHeader header, TalvemexWireAsset asset);
        void storeStatus(TalvemexWireHeader header, TalvemexWirePing ping, IPAddress client_address);
        void updateStatus(TalvemexWireHeader header, int code, long time_stamp, IPAddress client_address);
        void storeDiags(TalvemexWireHeader header, TalvemexWireDiags diags);
        void storeDiagsVector(TalvemexWireHeader header, LinkedList<TalvemexWireDiags> vdiags);
        void storeBeginDiags(TalvemexWireHeader header, TalvemexWireBeginDiags diags);
        void storeBeginDiagsVector(TalvemexWireHeader header, LinkedList<TalvemexWireBeginDiags> vdiags);
        void storeCommandEnd(TalvemexWireHeader header, TalvemexWireCommandEnd cmd_end);
        /// <summary>
        /// Takes raw packet bytes and a start index and returns an int; ZMQWorker returns 0 for
        /// both bulk methods without reading the bytes.
        /// </summary>
        int storeDiagsBulk(TalvemexWireHeader header, byte[] packet_data, int s_index);
        int storeBeginDiagsBulk(TalvemexWireHeader header, byte[] packet_data, int s_index);
        Command getCommand(TalvemexWireHeader header);
        JSONStatus getCurrentStatus();
        InventorySettings getSettings(TalvemexWireHeader header);
        List<MacSettings> getMACSettings(TalvemexWireHeader header);
        void processJson(TalvemexWireHeader header, string header_str, string payload);
        void setDefaultSettings(TalvemexWireHeader header);
        /// <summary>
        /// In ZMQWorker this disposes both sockets, so it must be the last call.
        /// </summary>
        void close();
    }
}
