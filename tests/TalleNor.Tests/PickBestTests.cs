using System;
using System.IO;
using System.Linq;
using Xunit;

namespace TalleNor.Tests
{
    public class PickBestTests : IDisposable
    {
        readonly string csv = Path.Combine(Path.GetTempPath(), "tallenor-pick-" + Guid.NewGuid().ToString("N") + ".csv");

        public PickBestTests()
        {
            _ = TestEndpoints.Settings;
        }

        public void Dispose()
        {
            File.Delete(csv);
        }

        void Write(params string[] rows)
        {
            File.WriteAllText(csv, "inventory,attempt,status1,status2,reads_at_100ms,reads_at_200ms,reads_at_300ms,reads_at_400ms,reads_at_500ms\n"
                + string.Join("\n", rows) + "\n");
        }

        static string Row(int y, string q, int attempt, params int[] counts)
        {
            return string.Format("\"SS=14 Power=130 X=0 Y={0} Q={1}\",{2},0,-1,{3}", y, q, attempt, string.Join(",", counts));
        }

        [Fact]
        public void ChannelsComeFromYAndAreRankedByMeanFinalCountWithinEachDivision()
        {
            Write(Row(0, "7->10->15", 1, 1, 2, 3, 4, 10),
                  Row(0, "7->10->15", 2, 1, 2, 3, 4, 20),
                  Row(1, "7->10->15", 1, 1, 2, 3, 4, 30),
                  Row(2, "7->10->15", 1, 1, 2, 3, 4, 35),
                  Row(3, "7->10->15", 1, 1, 2, 3, 4, 40));

            var byDivision = TalleNor.PickBestChannels(csv, 2, 2);
            var overall = TalleNor.PickBestChannels(csv, 2);

            Assert.Equal(40, byDivision.Item1);
            Assert.Equal(new byte[] { 1, 3 }, byDivision.Item2.OrderBy(c => c));
            Assert.Equal(new byte[] { 2, 3 }, overall.Item2.OrderBy(c => c));
        }

        [Fact]
        public void QueueSizesAreTheMostTagsOrTheQuickestToNinetyPercentAmongThoseNearTheBest()
        {
            Write(Row(80, "4->6->15", 1, 10, 20, 30, 40, 50),
                  Row(80, "5->8->15", 1, 20, 40, 50, 50, 50),
                  Row(80, "5->8->15", 2, 20, 40, 48, 48, 48),
                  Row(80, "3->3->15", 1, 30, 30, 30, 30, 30));

            Assert.Equal(Tuple.Create(0, 4, 6), TalleNor.PickBestQueueSizes(csv, true));
            Assert.Equal(Tuple.Create(440, 5, 8), TalleNor.PickBestQueueSizes(csv, false));
        }
    }
}
