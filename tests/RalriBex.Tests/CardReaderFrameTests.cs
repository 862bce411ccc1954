/*
 * Checks two framing helpers of P2PE. addLrc appends an XOR check byte to a command. ConvertData
 * flags a frame as in error when it does not hold a usable swipe.
 */
using System.Text;
using log4net;
using RalriBex;
using Xunit;

// P2PE keeps its serial port in a static field: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalriBex.Tests
{
    public class CardReaderFrameTests
    {
        [Fact]
        public void AddLrcAppendsTheXorOfEveryByteOfTheCommand()
        {
            var reader = new P2PE(LogManager.GetLogger(typeof(CardReaderFrameTests)), "", "http://127.0.0.1");
            byte[] command = { 0x02, 0x52, 0x22, 0x00 };

            byte[] frame = reader.addLrc(ref command);

            // Worked through: 0x02 ^ 0x52 = 0x50, then ^ 0x22 = 0x72. The trailing 0x00 leaves it
            // unchanged, so the frame ends in 0x72.
            Assert.Equal(new byte[] { 0x02, 0x52, 0x22, 0x00, 0x02 ^ 0x52 ^ 0x22 }, frame);
        }

        [Fact]
        public void ConvertDataMarksAFrameThatIsNoSwipeInError()
        {
            var reader = new P2PE(LogManager.GetLogger(typeof(CardReaderFrameTests)), "", "http://127.0.0.1", "", 0, 0, "/dev/null");
            byte[] track1 = Encoding.ASCII.GetBytes("%B411111******1111^DOE/JOHN^2512*******?");
            byte[] frame = new byte[64];
            // A frame starting with 0x60, with track 1 copied in from index 9 and its length at
            // index 4.
            frame[0] = 0x60; frame[2] = 40; frame[3] = 0x52; frame[4] = (byte)track1.Length;
            track1.CopyTo(frame, 9);

            Assert.True(reader.ConvertData(frame).inError);   // no track 2

            frame[5] = 10;
            frame[0] = 0x02;
            Assert.True(reader.ConvertData(frame).inError);   // not a reader frame
        }
    }
}
