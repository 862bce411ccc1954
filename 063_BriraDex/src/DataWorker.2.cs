/*
 * Defines the contract through which received reader traffic reaches a backend. Tag reads, status
 * pings, diagnostics and command results are pushed in, while commands and inventory settings are
 * pulled out. Every call carries the packet header, and ZMQWorker uses that header's hardware
 * address to route and key the data.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace BriraDex
{
    /// <summary>
    /// All implementation (like backends, or client adaptors) should implement this interface.
    /// </summary>
    public interface DataWorker
    {
        void storeTag(TalvemexWireHeader header, TalvemexWireTag tag);
        /// <summary>
        /// Vector variants take a batch that shares one header; ZMQWorker loops over the list and
        /// calls the single-item method for each element.
        /// </summary>
        void storeTagVector(TalvemexWireHeader header, LinkedList<TalvemexWireTag> vtag);
        void storeAssetEvent(TalvemexWireHeader header, TalvemexWireAsset asset);
        void storeStatus(TalvemexWireHeader header, TalvemexWirePing ping, IPAddress client_address);
        void updateStatus(TalvemexWireHeader header, int code, long time_stamp, IPAddress client_address);
        void storeDiags(TalvemexWireHeader header, TalvemexWireDiags diags);
        void storeDiagsVector(TalvemexWireHeader header, LinkedList<TalvemexWireDiags> vdiags);
        void storeBeginDiags(TalvemexWireHeader header, TalvemexWireBeginDiags diags);
        void storeBeginDiagsVector(TalvemexWireHeader header, LinkedList<TalvemexWireBeginDiags> vdiags);
        void storeCommandEnd(TalvemexWireHeader header, TalvemexWireCommandEnd cmd_end);
        int storeDiagsBulk(TalvemexWireHeader header, Byte[] packet_data, int s_index);
        int storeBeginDiagsBulk(TalvemexWireHeader header, Byte[] packet_data, int s_index);
        /// <summary>
        /// getCommand and setCommandResponse work as a pair, and ZMQWorker forwards both to its
        /// command listener.
        /// </summary>
        Command getCommand(TalvemexWireHeader header);
        void setCommandResponse(TalvemexWireHeader header, Command command, int response, String error, Object response_object);
        /// <summary>
        /// ZMQWorker's implementation can return null when no settings file is found.
        /// </summary>
        InventorySettings getSettings(TalvemexWireHeader header);
        List<MacSettings> getMACSettings(TalvemexWireHeader header);
        void setDefaultSettings(TalvemexWireHeader header);
        void close();
    }
}
