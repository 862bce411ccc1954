using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ValviVik.CribMaster.Util.Communication;
using Xunit;

namespace ValviVikCribMasterUtil.Tests
{
    /// <summary>
    /// Stand-in for the GenTop single-tag reader: it takes the frames the driver writes
    /// (10 01 body CRC-hi CRC-lo 10 02), checks their CRC, and answers a firmware request with a
    /// firmware message and a hardware-info command with an acknowledgement; a presented tag comes
    /// as a tag inventory message with 0x10 bytes doubled.
    /// </summary>
    internal sealed class GenTopDevice
    {
        public byte Major = 2, Minor = 5;
        public bool? SensorEnabled;

        /// <summary>
        /// The CRC of the GenTop protocol: polynomial 0x1021 from 0xFFFF, each byte shifted in as
        /// a 16-bit word (eight zero bits, then the byte, MSB first), then one zero word.
        /// </summary>
        public static ushort Crc(IList<byte> body)
        {
            ushort crc = 0xFFFF;
            foreach (int b in body.Concat(new byte[] { 0 }).Select(x => (int)x))
            {
                for (int bit = 15; bit >= 0; bit--)
                {
                    bool top = (crc & 0x8000) != 0;
                    crc = (ushort)((crc << 1) | ((b >> bit) & 1));
                    if (top) crc ^= 0x1021;
                }
            }
            return crc;
        }

        public static byte[] Frame(byte[] body, bool escape)
        {
            var frame = new List<byte> { 0x10, 0x01 };
            foreach (byte b in body)
            {
                frame.Add(b);
                if (escape && b == 0x10) frame.Add(0x10);
            }
            ushort crc = Crc(body);
            frame.Add((byte)(crc >> 8));
            frame.Add((byte)crc);
            frame.Add(0x10);
            frame.Add(0x02);
            return frame.ToArray();
        }

        public byte[] PresentTag(byte[] tag)
        {
            var body = new List<byte> { 0x12, 0x01, 0x13, 0x00, 0x04, 0xFF, 0x0E, 0x02, 0x00 };
            body.AddRange(tag);
            return Frame(body.ToArray(), true);
        }

        /// <summary>
        /// The reply to one received frame, or nothing for a frame it does not take.
        /// </summary>
        public byte[] Answer(byte[] frame)
        {
            if (frame.Length < 6 || frame[0] != 0x10 || frame[1] != 0x01 ||
                frame[frame.Length - 2] != 0x10 || frame[frame.Length - 1] != 0x02)
                return new byte[0];
            byte[] body = frame.Skip(2).Take(frame.Length - 6).ToArray();
            ushort crc = (ushort)((frame[frame.Length - 4] << 8) | frame[frame.Length - 3]);
            if (crc != Crc(body))
                return new byte[0];
            if (body.SequenceEqual(new byte[] { 0x01, 0xFF, 0x00 }))
                return Frame(new byte[] { 0x01, 0xFF, 0x00, 0x00, 0x01, 0x09, 0x00, Major, Minor }, false);
            if (body.Length == 5 && body[3] == 0x17)
            {
                SensorEnabled = body[4] == 0x01;
                return Frame(new byte[] { 0x01, 0xFF, 0x17, 0x00 }, false);
            }
            return new byte[0];
        }
    }

    // Identify the reader by its firmware message, switch its paper sensor on, and take a
    // presented tag from the reader's byte stream. Mono cannot open a pty as a SerialPort (it
    // sets DTR on open and a pty refuses that ioctl), so the bytes go between the driver's own
    // packet builder / frame parser and the reader stand-in without the serial line.
    public class GenTopReaderTests
    {
        private static readonly Type ReaderType = typeof(SingleRFIDTagReader);
        private static readonly Type CommandType = ReaderType.Assembly.GetType("ValviVik.CribMaster.Util.Communication.GenTopCommand");

        private static object Call(SingleRFIDTagReader reader, string name, params object[] args)
        {
            MethodInfo m = ReaderType.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .Single(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(reader, args);
        }

        private static byte[] Command(SingleRFIDTagReader reader, string command, bool? enable)
        {
            return (byte[])Call(reader, "BuildCommandPacket", Enum.Parse(CommandType, command), enable);
        }

        [Fact]
        public void FirmwareSensorAndTagExchange()
        {
            var device = new GenTopDevice();
            using (var reader = new SingleRFIDTagReader(-1))
            {
                Assert.False(reader.ReaderExists);

                byte[] reply = device.Answer(Command(reader, "GetFirmWareVersion", null));
                Call(reader, "ParseGenTop", reply, reply.Length);
                Assert.Equal("USA Single RFID Reader Version 2.5", reader.FirmWareVersion);

                Assert.NotEmpty(device.Answer(Command(reader, "SetReaderHardwareinfo", true)));
                Assert.True(device.SensorEnabled);

                byte[] tag = device.PresentTag(new byte[] { 0xE2, 0x00, 0x10, 0x30, 0x23, 0xC4, 0x1C, 0xD3, 0x03, 0x2E, 0x3C, 0x05 });
                Call(reader, "FrameGenTop", tag, tag.Length);
                Assert.True(reader.IsTagAvailable);
                Assert.Equal("E20010302 3C41CD3032E3C05".Replace(" ", ""), reader.GetTagValue);
                Assert.False(reader.IsTagAvailable);
            }
        }

        [Fact]
        public void TwoFramesInOneReadAreBothParsedAndTheLatestTagKept()
        {
            var device = new GenTopDevice();
            using (var reader = new SingleRFIDTagReader(-1))
            {
                byte[] first = device.PresentTag(new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });
                byte[] second = device.PresentTag(new byte[] { 0x10, 0x10, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0xFF, 0x11, 0x22, 0x33, 0x44 });
                byte[] both = first.Concat(second).ToArray();

                Call(reader, "FrameGenTop", both, both.Length);
                Assert.Equal("1010AABBCCDDEEFF11223344", reader.GetTagValue);
            }
        }

        [Fact]
        public void ReplyThatIsNoFirmwareMessageLeavesTheReaderUnknown()
        {
            var device = new GenTopDevice();
            using (var reader = new SingleRFIDTagReader(-1))
            {
                byte[] corrupted = Command(reader, "GetFirmWareVersion", null);
                corrupted[3] ^= 0xFF;
                Assert.Empty(device.Answer(corrupted));

                byte[] ack = GenTopDevice.Frame(new byte[] { 0x01, 0xFF, 0x17, 0x00, 0x00, 0x00, 0x00 }, false);
                Call(reader, "ParseGenTop", ack, ack.Length);
                byte[] shortFrame = GenTopDevice.Frame(new byte[] { 0x01, 0xFF, 0x00 }, false);
                Call(reader, "ParseGenTop", shortFrame, shortFrame.Length);
                Assert.Null(reader.FirmWareVersion);
            }
        }
    }
}
