/*
 * Builds a file-transfer reply packet from a file on disk. The constructor reads the source file's
 * bytes into memory and records the destination name and protocol version. GetBytes then writes,
 * in order, the header, the reply type, the version, a settings byte, a 64-slot destination name,
 * a fixed marker int and the file bytes into one array. The base header starts with a payload
 * length taken from the static packet size, but GetBytes sets data_length from the actual byte
 * count before base.GetBytes() is called.
 */
using System;
using System.IO;
using System.Text;

using NLog;

namespace BriraDex
{
    public class FileReply : TalvemexWireReplyHeader
    {
        private static int REPLY_TYPE = 2;

        private String filename;
        private int length;
        private byte[] file_to_send = null;

        /** Version of the protocol decoded from the packet*/
        private int protocol_version = 4;
        private static int PACKET_SIZE = 65536;

        public FileReply(int return_value, string source_filename, string destination_filename, int protocol_version) :
            base(return_value, 0, PACKET_SIZE - REPLY_HEADER_SIZE)
        {
            TalvemexLogger.logger.Info("packet size:{0}", PACKET_SIZE);
            using (var file = File.OpenRead(source_filename))
            {
                // At most 1048576 bytes are taken with a single Read call, and length records how
                // many were actually read, so only that many bytes are sent later.
                this.file_to_send = new byte[1048576];
                this.length = file.Read(this.file_to_send, 0, this.file_to_send.Length);
            }

            this.protocol_version = protocol_version;
            this.filename = destination_filename;
        }

        /// <summary>
        ///   This file contains the body in wire format
        /// </summary>
        /// <returns>This packet in binary march according to the standard.</returns>
        public override byte[] GetBytes()
        {
            int size = 0;

            // The body size is the number of file bytes read plus a fixed 85, and it also sizes
            // the buffer allocated below.
            this.data_length = (int) (length + 85);//length + 64 + 21;
            size = getDataLength();

            ByteBuffer ret =
                ByteBuffer.allocate(size + REPLY_HEADER_SIZE);
            ret.put(base.GetBytes(), 0, REPLY_HEADER_SIZE); //Header Part

            ret.putInt(REPLY_TYPE); /** Type of the packet*/
            ret.putInt(protocol_version); /** Protocol version decoded from incomming packet*/


            //options
            ret.put((byte) 0x49); /** Settings*/

            //64 bytes filename
            for (int i = 0; i < 64; i++)
            {
                // Names shorter than 64 characters are padded with zero bytes; characters beyond
                // the 64th are dropped.
                if (i != 64 && i < filename.Length)
                {
                    ret.putChar(filename[i]);
                }
                else
                {
                    ret.put((byte) 0);
                }
            }

            ret.putInt(0x11223344);
            Console.WriteLine($"len:{ret.position() - TalvemexWireReplyHeader.REPLY_HEADER_SIZE}");

            ret.put(file_to_send, 0, length);

            // Rewinds to the start so get copies the whole packet, header included, rather than
            // reading from the write position.
            ret.position(0);
            byte[] r = new byte[size + REPLY_HEADER_SIZE];

            ret.get(r, 0, size + REPLY_HEADER_SIZE);
            return r;
        }
    }
}
