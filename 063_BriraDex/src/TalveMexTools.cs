using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Linq;
using System.Text;

using NetMQ;
using NetMQ.Sockets;

namespace BriraDex
{
    public class TalveMexTools
    {
        public static string ZMQ_LOCAL_HOST_URL = "tcp://127.0.0.1";
        public static string ZMQ_ALL_BIND_URL = "tcp://0.0.0.0";


        /// <summary>
        /// The 1970 origin has Kind Unspecified and subtraction ignores Kind, so a local DateTime
        /// is taken as if it were UTC; 1970-01-01 00:00:01.5 gives 1500, and sub-millisecond ticks
        /// are truncated.
        /// </summary>
        public static long ConvertDataTimeToTimeStamp(DateTime dateTime)
        {
            DateTime origin = new DateTime(1970, 1, 1);
            TimeSpan diff = dateTime - origin;
            return diff.Ticks / TimeSpan.TicksPerMillisecond;
        }

        public static DateTime ConvertTimeStampToDataTime(long timestamp)
        {
            DateTime origin = new DateTime(1970, 1, 1);
            origin = origin.AddTicks(timestamp * TimeSpan.TicksPerMillisecond);

            return origin;

        }

        public static InventorySettings GetReaderSettingsFromJSONFile(string filename)
        {
            using (FileStream fs = File.OpenRead((filename)))
            {
                return new DataContractJsonSerializer(typeof(InventorySettings)).ReadObject(fs) as InventorySettings;
            }
        }

        public static string GetEndpointURL(string url)
        {
            string zmq_end_point_url = url;
            if (url.StartsWith(ZMQ_ALL_BIND_URL, StringComparison.Ordinal))
            {
                string suffix = url.Substring(ZMQ_ALL_BIND_URL.Length);
                zmq_end_point_url = "tcp://127.0.0.1" + suffix;
            }

            return zmq_end_point_url;
        }


        /// <summary>
        /// Uses the machine's byte order; on little-endian hardware the low 48 bits come out least
        /// significant byte first, in uppercase: 0xAABBCCDDEEFF gives "FFEEDDCCBBAA".
        /// </summary>
        public static string ConvertReaderIDToMacAddress(Int64 reader_id)
        {
            byte[] bytes = BitConverter.GetBytes(reader_id);
            return ByteArrayToHexString(bytes, 0, 6, true);
        }

        /// <summary>
        /// Reverses ConvertReaderIDToMacAddress on little-endian hardware. "FFEEDDCCBBAA" parses to
        /// 0xFFEEDDCCBBAA; reversing its eight bytes gives 0xAABBCCDDEEFF0000, and the shift by 16
        /// gives 0xAABBCCDDEEFF. Text that is not hex, or longer than 16 digits, yields false with
        /// reader_id 0.
        /// </summary>
        public static bool ConvertMacAddressToReaderID(string reader_mac_address, out Int64 reader_id)
        {
            UInt64 mac_bytes = 0;

            bool success = UInt64.TryParse(reader_mac_address, System.Globalization.NumberStyles.HexNumber, null, out mac_bytes);

            if (success)
            {

                byte[] array = BitConverter.GetBytes(mac_bytes);// > (2^48), convert to int runs out of bytes...

                Array.Reverse(array);
                mac_bytes = BitConverter.ToUInt64(array, 0);
                mac_bytes = mac_bytes >> 16;
                reader_id = (Int64)mac_bytes;
            }
            else
            {
                reader_id = 0;
            }

            return success;
        }

        /// <summary>
        /// True if any multiplexer state's first arg is 136; null settings, a null state list or
        /// empty args give false.
        /// </summary>
        public static bool isFlowranger(InventorySettings inventorySettings)
        {
            var multiplexerStates = inventorySettings?.multiplexer_states;
            if (multiplexerStates != null)
            {
                foreach (var m in multiplexerStates)
                {
                    if (m.args != null && (m.args.Length>0) && m.args[0]==136)
                        return true;
                }

            }
            return false;

        }

        static readonly uint[] ByteToHexLookup32 = CreateByteToHexLookup32();
        static readonly uint[] ByteToHexUpperLookup32 = CreateByteToHexUpperLookup32();

        /// <summary>
        /// Each entry packs a byte's two hex characters, the first in the low 16 bits and the
        /// second in the high 16 bits: 0xAB gives 'a' | 'b' &lt;&lt; 16.
        /// </summary>
        static uint[] CreateByteToHexLookup32()
        {
            uint[] result = new uint[256];
            for (int i = 0; i < 256; i++)
            {
                string s = i.ToString("x2");
                result[i] = ((uint)s[0]) + ((uint)s[1] << 16);
            }
            return result;
        }

        static uint[] CreateByteToHexUpperLookup32()
        {
            uint[] result = new uint[256];
            for (int i = 0; i < 256; i++)
            {
                string s = i.ToString("X2");
                result[i] = ((uint)s[0]) + ((uint)s[1] << 16);
            }
            return result;
        }

        /// <summary>
        /// Each element indexes the 256-entry table, so it must be 0 to 255. A negative count means
        /// everything from offset to the end.
        /// </summary>
        public static string ShortArrayToHexString(short[] array, int offset = 0, int count = -1, bool upper= false)
        {
            if (count < 0)
                count = array.Length - offset;

            var stop = offset + count;

            var lookup = upper ? ByteToHexUpperLookup32 : ByteToHexLookup32;

            var result = new char[count * 2];
            int j = 0;
            for (int i = offset; i < stop; i++)
            {
                var val = lookup[array[i]];
                result[2 * j] = (char)val;
                result[2 * j + 1] = (char)(val >> 16);
                j++;
            }
            return new string(result);
        }

        public static string ByteArrayToHexString(byte[] array, int offset = 0, int count = -1, bool upper=false)
        {
            if (count<0)
                count = array.Length - offset;

            var stop = offset + count;
            
            var lookup = upper ? ByteToHexUpperLookup32 : ByteToHexLookup32;

            var result = new char[count * 2];
            int j = 0;
            for (int i = offset; i < stop; i++)
            {
                var val = lookup[array[i]];
                result[2 * j] = (char)val;
                result[2 * j+1] = (char)(val>>16);
                j++;
            }
            return new string(result);
        }





    }


}
