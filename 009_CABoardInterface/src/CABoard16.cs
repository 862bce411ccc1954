/*
 * Drives a relay board over the serial link inherited from CABoard, addressing each relay by a
 * bank of eight and an index within it. Construction sends the two-byte command [254][25]. Each
 * open or close sends three bytes: 254, a command byte and a bank number starting at 1. In debug
 * mode the relay methods send nothing.
 */
using System;

namespace CABoardInterface
{
    public class CABoard16 : CABoard
    {
        public CABoard16(string comPort, int baudRate)
            : base(comPort, baudRate)
        {
            byte[] buffer = GetBuffer(2);
            //set board to hardware mode
            buffer[1] = 25;
            WriteToPort(buffer);
        }

        public override void OpenRelay(int relay)
        {
            if (!_debugMode)
            {
                byte[] buffer = GetBuffer(3);
                
                // Example: relay 13 gives bank 1 and index 5, so opening sends [254][113][2] and
                // closing sends [254][105][2]. Open command bytes run 108 to 115 and close bytes
                // 100 to 107.
                int relayBank = relay / 8;
                int relayNum = relay % 8;
                
                buffer[1] = (byte)(108 + relayNum);
                buffer[2] = (byte)(relayBank + 1);
                
                WriteToPort(buffer);
            }
        }

        public override void CloseRelay(int relay)
        {
            if (!_debugMode)
            {
                byte[] buffer = GetBuffer(3);

                int relayBank = relay / 8;
                int relayNum = relay % 8;

                buffer[1] = (byte)(100 + relayNum);
                buffer[2] = (byte)(relayBank + 1);
                
                WriteToPort(buffer);
            }
        }
                
        private event Action<CABoard16> Disposed;
    }
}
