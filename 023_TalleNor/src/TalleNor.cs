/*
 * Drives a tag reader through a shuffled list of inventory settings and writes a CSV row per run,
 * giving how many distinct tags were seen within each time window. It then reads such files back
 * to rank channels or queue-size pairs. The static constructor feeds the ZeroMQ object's status,
 * command-end and tag events into one blocking queue and starts it. Run and RunTest drain that
 * queue in arrival order. Run must see a reader status before it can name the file; each RunTest
 * then appends a row to that file, in the layout the two Pick methods parse.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Sylvan.Data.Csv;
using TalleNor.Protocol;
using MathNet.Numerics;

namespace TalleNor
{
    public class TalleNor
    {
        /// <summary>
        /// Created and started once per process; its three events are the only producers for Queue.
        /// </summary>
        private static readonly ZeroMQ Zmq;
        /// <summary>
        /// Seeded from the current tick count truncated to int; used only to shuffle inventory
        /// order in Run.
        /// </summary>
        private static readonly Random Rng;
        /// <summary>
        /// Unbounded queue of ReaderStatus, CommandEnd and Tag objects in arrival order.
        /// </summary>
        private static readonly BlockingCollection<object> Queue;

        /// <summary>
        /// Set from the first ReaderStatus Run receives and kept for later calls; it is used only
        /// in the CSV file name.
        /// </summary>
        private static long readerId;

        static TalleNor()
        {
            Zmq = new ZeroMQ();
            Rng = new Random((int)DateTime.UtcNow.Ticks);
            Queue = new BlockingCollection<object>();

            Zmq.ReaderStatusEvent += ReaderStatusEvent;
            Zmq.CommandEndEvent += CommandEndEvent;
            Zmq.TagEvent += TagEvent;

            // Handlers are attached before Start, so events raised once it is running reach Queue.
            Zmq.Start();
        }

        /// <summary>
        /// Reads the id held by the ZeroMQ object, not the readerId field that Run fills.
        /// </summary>
        public static long ReaderId { get { return Zmq.ReaderId; } }

        /// <summary>
        /// Writes the header, runs every inventory once in random order and returns the CSV path;
        /// csvIntervals sets both the count columns and the windows RunTest counts within.
        /// </summary>
        public static string Run(List<InventorySettings> inventories, string testName, string cribNumber, int[] csvIntervals)
        {
            // Only the first call waits: the first queued message must be a ReaderStatus or this
            // throws, and it times out after 10 seconds with no message.
            if (readerId == 0)
            {
                if (!Queue.TryTake(out var firstMessage, 10000))
                {
                    throw new Exception("Timed out trying to find a reader");
                }

                if (!(firstMessage is ReaderStatus))
                {
                    throw new Exception("Unexpected first message from reader");
                }

                readerId = ((ReaderStatus)firstMessage).ReaderID;
            }

            var csvOut = new StringBuilder();

            csvOut.Append("inventory,attempt,status1,status2");
            foreach(int interval in csvIntervals)
            {
                csvOut.Append(String.Format(",reads_at_{0}ms", interval));
            }
            csvOut.Append("\n");

            var now = DateTime.Now;
            // Example: reader 7, test "Power", crib "A" at 14:05:09 gives
            // "<date>-140509-7-powerA.csv". The path is relative, and WriteAllText replaces a file
            // of the same name.
            var csvFilename = String.Format(String.Format("{0:yyyyMMdd-HHmmss}-{1}-{2}{3}.csv", now, readerId, testName.ToLower(), cribNumber));

            File.WriteAllText(csvFilename, csvOut.ToString());

            // Ordering by a random key per element gives a shuffled copy; the input list is left
            // as it is.
            var inventoriesShuffled = inventories.OrderBy(a => Rng.Next()).ToList();

            for (int i = 0; i < inventoriesShuffled.Count; i++)
            {
                // Progress uses the 1-based index and the unshuffled count, which equals the
                // shuffled count.
                Console.WriteLine(String.Format("Running {0} - {1} of {2}", testName, i + 1, inventories.Count));
                RunTest(inventoriesShuffled[i], csvFilename, csvIntervals);
            }

            return csvFilename;
        }

        /// <summary>
        /// Ranks channels by mean final tag count over all rows. Returns the highest final count in
        /// any row, plus up to nBest channels; divisions spreads the picks over ranges of channel
        /// numbers.
        /// </summary>
        public static Tuple<int, List<byte>> PickBestChannels(string csvFilename, int nBest, int divisions=1)
        {
            // The Y value in column 0 is taken as the channel; a name without this pattern leaves
            // the group empty and byte.Parse throws.
            var r1 = new Regex("SS=\\d+ Power=\\d+ X=\\d+ Y=(\\d+) Q=\\d+->\\d+->\\d+");
            var r2 = new Regex("reads_at_(\\d+)ms");

            var results = new List<ChannelResult>();
            var reader = new Sylvan.Data.Csv.CsvDataReaderOptions { HasHeaders = true };

            int triggerTime;
            using (var csv = Sylvan.Data.Csv.CsvDataReader.Create(csvFilename, reader))
            {
                var times = new List<int>();
                var schema = csv.GetColumnSchema();
                // The first four columns are inventory, attempt, status1 and status2; each later
                // reads_at header gives that column's sample time.
                for (int i = 4; i < schema.Count; i++)
                {
                    var column = schema[i];
                    var match = r2.Match(column.ColumnName);
                    var time = int.Parse(match.Groups[1].Value);
                    times.Add(time);
                }

                while (csv.Read())
                {
                    var result = new ChannelResult();

                    var message = csv.GetString(0);
                    var match = r1.Match(message);
                    result.Channel = byte.Parse(match.Groups[1].Value);
                    result.Attempt = csv.GetInt32(1);

                    for (int i = 4; i < schema.Count; i++)
                    {
                        var sample = new ChannelResult.Sample();
                        sample.Time = times[i - 4];
                        sample.Count = csv.GetInt32(i);

                        result.Samples.Add(sample);
                    }

                    results.Add(result);
                }
            }

            // Ends as the largest last-column count in any row, or 0 when the file has no data
            // rows.
            triggerTime = 0;
            var channelCount = new Dictionary<byte, List<int>>();
            foreach (var result in results)
            {
                if (!channelCount.ContainsKey(result.Channel))
                {
                    channelCount[result.Channel] = new List<int>();
                }

                // Only the last reads_at column is used, i.e. tags seen within the longest window;
                // with no such columns Last throws.
                var finalCount = result.Samples.Last().Count;
                channelCount[result.Channel].Add(finalCount);
                if (finalCount > triggerTime)
                {
                    triggerTime = finalCount;
                }
            }

            var meanToChannels = new SortedDictionary<double, byte>();
            foreach (var kvp in channelCount)
            {
                var channel = kvp.Key;
                var counts = kvp.Value;

                // The offset keeps equal means from landing on one key and overwriting each other.
                // Channels 3 and 5 both averaging 40 get 40.00003 and 40.00005, so channel 5 ranks
                // ahead after the reverse.
                var averageCount = counts.Average() + 0.00001 * channel;    // tiebreak
                meanToChannels[averageCount] = channel;
            }

            // Keys ascend, so reversing lists channels from highest to lowest mean.
            var orderedChannels = meanToChannels.Values.Reverse().ToList();
            var toPick = new HashSet<byte>();

            // The division pass runs only when there are more channels than wanted; otherwise the
            // fill loop below takes them all.
            if (nBest < orderedChannels.Count)
            {
                // Example: 10 channels, nBest 4 and divisions 2 give 5 channels and 2 picks per
                // division.
                var channelsPerDivision = meanToChannels.Count / divisions;
                var picksPerDivision = nBest / divisions;

                for (int division = 0; division < divisions; division++)
                {
                    var bottom = division * channelsPerDivision;
                    var top = (division + 1) * channelsPerDivision;

                    // Filters by channel number, not by rank position: with 5 per division,
                    // division 0 takes channels 0–4 and division 1 takes 5–9, best first. Integer
                    // division drops remainders, so channels at or above
                    // divisions×channelsPerDivision fall in no division.
                    var divChannels = orderedChannels.Where(x => x >= bottom && x < top).Take(picksPerDivision);
                    foreach (var divChannel in divChannels)
                    {
                        toPick.Add(divChannel);
                    }
                }
            }

            // Tops up with the best-ranked channel not yet picked, one per pass, until nBest are
            // held or every channel is in. HashSet order is not guaranteed, so the returned list
            // need not be in rank order.
            while (toPick.Count < nBest && toPick.Count < orderedChannels.Count)
            {
                for (int i = 0; i < orderedChannels.Count; i++)
                {
                    var toCheck = orderedChannels[i];
                    if (toPick.Contains(toCheck))
                    {
                        continue;
                    }

                    toPick.Add(toCheck);
                    break;
                }
            }

            return new Tuple<int, List<byte>>(triggerTime, toPick.ToList());
        }

        /// <summary>
        /// One CSV row for PickBestChannels: the channel from column 0, the attempt, and each
        /// reads_at column as a time and count sample.
        /// </summary>
        class ChannelResult
        {
            public int Attempt { get; set; }
            public byte Channel { get; set; }
            public List<Sample> Samples { get; set; } = new List<Sample>();

            public class Sample
            {
                public int Time { get; set; }
                public int Count { get; set; }
            }
        }

        /// <summary>
        /// One CSV row for PickBestQueueSizes, keyed by the first two Q values in column 0 instead
        /// of a channel.
        /// </summary>
        class QueueSizeResult
        {
            public int Attempt { get; set; }
            public byte MinQ { get; set; }
            public byte StartQ { get; set; }
            public List<Sample> Samples { get; set; } = new List<Sample>();

            public class Sample
            {
                public int Time { get; set; }
                public int Count { get; set; }
            }
        }

        /// <summary>
        /// Returns (time, first Q, second Q). With absoluteMostTags it returns the pair with the
        /// highest mean final count and time 0. Otherwise, among pairs within 5% of that best, it
        /// returns the pair whose rows reach 90% of their peak soonest, with that estimated time
        /// plus 200.
        /// </summary>
        public static Tuple<int, int, int> PickBestQueueSizes(string csvFilename, bool absoluteMostTags)
        {
            // Y may be a comma-separated list. Groups 2 and 3 are the first two numbers after Q=,
            // so "Q=2->4->15" gives MinQ 2 and StartQ 4.
            var r1 = new Regex("SS=\\d+ Power=\\d+ X=\\d+ Y=(\\d+\\,)*\\d* Q=(\\d+)->(\\d+)->\\d+");
            var r2 = new Regex("reads_at_(\\d+)ms");

            var results = new List<QueueSizeResult>();
            var reader = new Sylvan.Data.Csv.CsvDataReaderOptions { HasHeaders = true };

            using (var csv = Sylvan.Data.Csv.CsvDataReader.Create(csvFilename, reader))
            {
                var times = new List<int>();
                var schema = csv.GetColumnSchema();
                for (int i = 4; i < schema.Count; i++)
                {
                    var column = schema[i];
                    var match = r2.Match(column.ColumnName);
                    var time = int.Parse(match.Groups[1].Value);
                    times.Add(time);
                }

                while (csv.Read())
                {
                    var result = new QueueSizeResult();

                    var message = csv.GetString(0);
                    var match = r1.Match(message);
                    result.MinQ = byte.Parse(match.Groups[2].Value);
                    result.StartQ = byte.Parse(match.Groups[3].Value);
                    result.Attempt = csv.GetInt32(1);

                    for (int i = 4; i < schema.Count; i++)
                    {
                        var sample = new QueueSizeResult.Sample();
                        sample.Time = times[i - 4];
                        sample.Count = csv.GetInt32(i);

                        result.Samples.Add(sample);
                    }

                    results.Add(result);
                }
            }

            var groupedByQsize = new Dictionary<Tuple<int, int>, List<int>>();
            foreach (var result in results)
            {
                var key = new Tuple<int, int>(result.MinQ, result.StartQ);
                if (!groupedByQsize.ContainsKey(key))
                {
                    groupedByQsize[key] = new List<int>();
                }

                groupedByQsize[key].Add(result.Samples.Last().Count);
            }

            var meanToQsizes = new SortedDictionary<double, Tuple<int, int>>();
            foreach (var kvp in groupedByQsize)
            {
                var qSizes = kvp.Key;
                var counts = kvp.Value;

                // The tiebreak uses two weights so that pairs with equal means stay separate keys;
                // the first Q weighs a hundred times more than the second.
                var averageCount = counts.Average() + 0.00001 * qSizes.Item1 + 0.0000001 * qSizes.Item2;    // tiebreak
                meanToQsizes[averageCount] = qSizes;
            }

            Tuple<int, int, int> tuple;
            if (absoluteMostTags)
            {
                // The highest key holds the best mean count.
                var last = meanToQsizes.Last();
                tuple = new Tuple<int, int, int>(0, last.Value.Item1, last.Value.Item2);
            } else
            {
                var max = meanToQsizes.Keys.Last();
                // Example: a best mean of 100 gives a cutoff of 95, so a pair averaging 94.9 drops
                // out and one at 95.0 stays.
                var cutoff = max * 0.95;

                var toInclude = new HashSet<Tuple<int, int>>();
                foreach (var kvp in meanToQsizes)
                {
                    var mean = kvp.Key;
                    var qSizes = kvp.Value;

                    if (mean < cutoff)
                    {
                        continue;
                    }

                    toInclude.Add(qSizes);
                }

                // Rebuilt to hold, per included pair, estimated times instead of counts.
                groupedByQsize = new Dictionary<Tuple<int, int>, List<int>>();
                foreach (var result in results)
                {
                    var qsizes = new Tuple<int, int>(result.MinQ, result.StartQ);
                    if (!toInclude.Contains(qsizes))
                    {
                        continue;
                    }

                    // The peak is the row's largest count across all columns, not necessarily the
                    // last one.
                    var maxTags = result.Samples.Max(s => s.Count);
                    var seenCounts = new List<double>();
                    var readings = new List<double>();
                    // Samples are kept up to and including the first one above 95% of the row's
                    // highest count, and at least three for the quadratic fit. Later samples, where
                    // the count has levelled off, stay out of the fit.
                    foreach (var s in result.Samples)
                    {
                        seenCounts.Add(s.Count);
                        readings.Add(s.Time);

                        if (s.Count > maxTags * 0.95 && seenCounts.Count >= 3)
                        {
                            break;
                        }
                    }

                    // Fits time as a quadratic in count, with counts as x and times as y, then
                    // reads off the time at 90% of the peak. With a peak of 50, this is the time
                    // at count 45.
                    var interp = MathNet.Numerics.Fit.PolynomialFunc(seenCounts.ToArray(), readings.ToArray(), 2);
                    var time = interp(maxTags * 0.9);

                    if (!groupedByQsize.ContainsKey(qsizes))
                    {
                        groupedByQsize[qsizes] = new List<int>();
                    }
                    // The estimate is truncated toward zero when stored.
                    groupedByQsize[qsizes].Add((int)time);
                }

                meanToQsizes = new SortedDictionary<double, Tuple<int, int>>();
                foreach (var kvp in groupedByQsize)
                {
                    var qSizes = kvp.Key;
                    var counts = kvp.Value;

                    var averageCount = counts.Average() + 0.00001 * qSizes.Item1 + 0.0000001 * qSizes.Item2;    // tiebreak
                    meanToQsizes[averageCount] = qSizes;
                }

                // The lowest key is the shortest mean time. Its key, tiebreak included, is
                // truncated and 200 is added.
                var first = meanToQsizes.First();
                tuple = new Tuple<int, int, int>((int)first.Key + 200, first.Value.Item1, first.Value.Item2);
            }

            return tuple;
        }

        /// <summary>
        /// Runs one inventory and appends its CSV row. It waits up to 10 seconds for an idle
        /// status, starts the reader, then collects messages for up to 30 seconds until the reader
        /// reports idle again.
        /// </summary>
        private static void RunTest(InventorySettings inventory, string csvFilename, int[] csvIntervals)
        {
            // Drops messages left from an earlier run so they aren't read as this run's status or
            // tags.
            while (Queue.Count > 0)
            {
                Queue.Take();
            }

            var readerStatusWait = DateTime.UtcNow.AddSeconds(10);
            // Status 0 is taken as idle; other messages are discarded while waiting. A failed
            // TryTake loops back, and once the recomputed wait goes negative the loop throws.
            while (true)
            {
                var waitFor = readerStatusWait - DateTime.UtcNow;
                if (waitFor.TotalMilliseconds < 0)
                {
                    throw new Exception("Timed out waiting for reader to become idle");
                }

                if (!Queue.TryTake(out var message, waitFor))
                {
                    continue;
                }

                var readerStatus = message as ReaderStatus;

                if (readerStatus == null || readerStatus.Status != 0)
                {
                    continue;
                }

                break;
            }

            Zmq.StartReader(inventory);

            var statuses = new List<int>();
            var tagsSeen = new OrderedDictionary();
            // The 30-second budget covers the whole inventory, counted from StartReader's return.
            var timeout = DateTime.UtcNow.AddSeconds(30);
            bool hardwareStarted = false;
            int statusCount = 0;
            while (true)
            {
                var waitFor = timeout - DateTime.UtcNow;
                if (waitFor.TotalMilliseconds < 0)
                {
                    throw new Exception("Timed out waiting for inventory to complete");
                }

                if (!Queue.TryTake(out var message, waitFor))
                {
                    continue;
                }

                ReaderStatus readerStatus = message as ReaderStatus;
                if (readerStatus != null)
                {
                    // Status 1 marks the start; idle reports before it are ignored. After it, the
                    // second status 0 ends the loop, so a single idle report doesn't finish the
                    // run.
                    if (!hardwareStarted)
                    {
                        if (readerStatus.Status == 1)
                        {
                            hardwareStarted = true;
                        }
                    } else
                    {
                        if (readerStatus.Status == 0)
                        {
                            statusCount += 1;
                            if (statusCount == 2)
                            {
                                break;
                            }
                        }
                    }
                }

                CommandEnd commandEnd = message as CommandEnd;
                if (commandEnd != null)
                {
                    // Command-end statuses in arrival order; only the first two reach the CSV.
                    statuses.Add(commandEnd.Status);
                }

                Tag tag = message as Tag;
                if (tag != null)
                {
                    // EPCs are compared case-insensitively and only the first report of each tag
                    // is kept. OrderedDictionary preserves first-seen order, so the first entry is
                    // the earliest tag.
                    var lowercase = tag.EPC.ToLower();
                    if (!tagsSeen.Contains(lowercase))
                    {
                        tagsSeen[lowercase] = tag;
                    }
                }
            }

            var csvTagCounts = new int[csvIntervals.Length];
            // With no tags, every count stays 0.
            if (tagsSeen.Count > 0)
            {
                for (int intervalIdx = 0; intervalIdx < csvIntervals.Length; intervalIdx++)
                {
                    var intervalLimit = csvIntervals[intervalIdx];

                    var enumerator = tagsSeen.GetEnumerator();
                    enumerator.MoveNext();
                    var first = enumerator.Value as Tag;
                    var batch = new List<Tag> { first };

                    while (enumerator.MoveNext())
                    {
                        var tag = enumerator.Value as Tag;
                        // Counts every unique tag within the limit of the first tag's timestamp,
                        // inclusive, the first tag included. First at 1000 and others at 1200 and
                        // 1600 with limit 500 gives 2. All tags are scanned, so one late tag
                        // doesn't end the count.
                        if (tag.Timestamp - first.Timestamp > intervalLimit)
                        {
                            continue;
                        }
                        batch.Add(tag);
                    }
                    csvTagCounts[intervalIdx] = batch.Count;
                }
            }


            // The two -1 values keep statuses[0] and [1] valid when fewer than two command ends
            // arrived.
            statuses.Add(-1);
            statuses.Add(-1);

            var csvOut = new StringBuilder();

            // The name is quoted so that commas in it stay in one column; the Pick methods parse
            // this column.
            csvOut.Append(String.Format("\"{0}\",{1}", inventory.Name, inventory.Attempt));
            csvOut.Append(String.Format(",{0},{1}", statuses[0], statuses[1]));

            for (int i = 0; i < csvIntervals.Length; i++)
            {
                csvOut.Append(String.Format(",{0}", csvTagCounts[i]));
            }

            csvOut.Append("\n");

            File.AppendAllText(csvFilename, csvOut.ToString());
        }

        /// <summary>
        /// The three handlers only enqueue; all handling happens on the consuming side in Run and
        /// RunTest.
        /// </summary>
        private static void ReaderStatusEvent(ReaderStatus readerStatus)
        {
            Queue.Add(readerStatus);
        }

        private static void CommandEndEvent(CommandEnd commandEnd)
        {
            Queue.Add(commandEnd);
        }

        private static void TagEvent(Tag tag)
        {
            Queue.Add(tag);
        }
    }
}
