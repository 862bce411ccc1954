// A reply frame of the scale board, as ScaleCommand reads it byte by byte up to END:
// HEAD | len (= ascii length + 2) | response char, data (ASCII) | CRC | END, where the CRC is the
// XOR of the bytes from len through the last ASCII byte (the same framing as the commands).
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WeighStationMachine
{
    internal class ScaleResponse
    {
        public ScaleResponse(byte[] received)
        {
            ResponseChar = '\0';
            Data = string.Empty;

            int head = System.Array.IndexOf(received, ScaleCommand.HEAD);
            if (head < 0 || !IsComplete(received, head))
                return;

            int length = received[head + 1];
            var frame = received.Skip(head).Take(length + 1).ToList();
            // A reply whose CRC does not match its bytes carries nothing usable.
            if (length < 3 || ScaleCommand.GetCRC(frame.Take(length).ToList()) != frame[length])
                return;

            string ascii = Encoding.ASCII.GetString(received, head + 2, length - 2);
            ResponseChar = ascii[0];
            Data = ascii.Substring(1);
        }

        /// <summary>
        /// The lower-case letter of the command answered.
        /// </summary>
        public char ResponseChar { get; private set; }

        /// <summary>
        /// The ASCII that follows the response char.
        /// </summary>
        public string Data { get; private set; }

        /// <summary>
        /// True when everything up to the CRC has arrived, so that a reply whose END byte was lost
        /// can still be used.
        /// </summary>
        public static bool IsPacketGoodEnough(List<byte> received)
        {
            byte[] bytes = received.ToArray();
            int head = System.Array.IndexOf(bytes, ScaleCommand.HEAD);
            return head >= 0 && IsComplete(bytes, head);
        }

        static bool IsComplete(byte[] received, int head)
        {
            return received.Length > head + 1 && received.Length - head >= received[head + 1] + 1;
        }
    }
}
