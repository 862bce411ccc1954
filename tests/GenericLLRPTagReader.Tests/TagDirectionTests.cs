using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ImpinjRFIDReader;
using StandIns.LLRP;
using ValviVik.ATR.Hardware;
using Xunit;

namespace GenericLLRPTagReader.Tests
{
    /// <summary>
    /// A tag seen on antenna 1, then on 2, raises its direction with the antenna of the sighting
    /// already reported (1), the one the LPR engine finds its history row by.
    /// </summary>
    public class TagDirectionTests
    {
        const string Epc = "E20034120000000000002801";

        [Fact]
        public void ADirectionCarriesTheAntennaOfTheSightingAlreadyReported()
        {
            using (var device = new LLRPReader("127.0.0.28"))
            {
                device.AddTag(Epc, new ushort[0], antenna: 1);
                var reader = new Revolution44 { IpAddress = "127.0.0.28", CalculateTagDirection = true, TagDirectionString = "1,2" };
                var reported = new List<int>();
                RFIDTagDirection direction = null;
                int reportedBefore = 0;
                reader.TagListChanged += (r, list) => { lock (reported) reported.AddRange(list.Where(t => t != null).Select(t => t.LastAntenna)); };
                reader.TagDirectionEvent += d => { lock (reported) if (direction == null) { direction = d; reportedBefore = reported.Count; } };
                try
                {
                    Assert.True(reader.Initialize());
                    reader.DiscoveryMode = true;
                    reader.StartHarvesting();
                    for (int i = 0; i < 100 && reported.Count == 0; i++) Thread.Sleep(50);
                    device.AddTag(Epc, new ushort[0], antenna: 2);
                    for (int i = 0; i < 100 && direction == null; i++) Thread.Sleep(50);

                    Assert.NotNull(direction);
                    Assert.Equal(1, direction.Location);
                    Assert.Equal(1, direction.LastAntenna);
                    lock (reported) Assert.Contains(direction.LastAntenna, reported.Take(reportedBefore));
                }
                finally
                {
                    reader.Dispose();
                }
            }
        }
    }
}
