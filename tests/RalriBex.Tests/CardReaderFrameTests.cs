using log4net;
using RalriBex;
using Xunit;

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

            Assert.Equal(new byte[] { 0x02, 0x52, 0x22, 0x00, 0x02 ^ 0x52 ^ 0x22 }, frame);
        }
    }
}
