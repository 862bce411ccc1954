/*
 * Takes an RFID inventory of the cabinet's reader machines and checks each harvested tag against
 * the database. RunQueries restarts harvesting on every machine, waits up to ten seconds, and
 * gathers the tags the machines report. It then turns each tag into a PerTagResult through
 * GetTagResults, which matches tags to status rows. Results are stored in the static Results list,
 * and summary lines are sent through ReportLine. The run ends by listing the crib bins that no tag
 * status refers to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data.Util;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.CribMaster.Data;
using static ValviVik.CribMaster.Data.RFID;

namespace ValviVik.ATR.BOL.DataIntegrity
{
    public class Queries
    {
        static Queries()
        {
            Results = new List<PerTagResult>();
        }

        /// <summary>
        /// Shared across runs, because RunQueries clears it first. It is only filled when
        /// ReportLine has a subscriber, since results are gathered inside that check.
        /// </summary>
        public static List<PerTagResult> Results { get; private set; }

        /// <summary>
        /// Whether this event has a subscriber decides both whether text is sent and whether the
        /// wait and per-tag work go ahead.
        /// </summary>
        public static event Action<String> ReportLine;

        public static void RunQueries()
        {
            Results.Clear();

            // Start by stopping all harvesting
            // Clear any known tags
            // Start the harvest back up

            foreach (var machine in ATR.Hardware.MachineManager.GlobalManager.GetRfidMachines())
            {
                // Stopping, clearing and then restarting means the counts that follow reflect only
                // reads made after this point.
                machine.TagReader.StopHarvesting();
                machine.ClearCurrentTags();
                machine.TagReader.StartHarvesting();
            }

            // Wait 10 seconds for the tags to harvest
            for (int i = 10; i > 0; i--)
            {
                System.Threading.Thread.Sleep(1000);
                // With no subscriber, the loop breaks after the first one-second sleep. With one,
                // it runs ten times and reports the countdown 10 to 1 along with the running tag
                // total.
                if (ReportLine != null)
                    ReportLine(string.Format(CommonResources.ATRMessage.Harvesting_0_seconds_1_total_tags, i, ATR.Hardware.MachineManager.GlobalManager.GetRfidMachines().Select(m => m.GetCurrentTags().Count()).Sum()));
                else
                    break;
            }

            // Get all of the tags
            var tags = new List<RFIDTagInfo>();
            // Tags are appended per machine without merging. A tag reported by two machines is
            // added twice and gets two results.
            foreach (var machine in ATR.Hardware.MachineManager.GlobalManager.GetRfidMachines())
            {
                tags.AddRange(machine.GetCurrentTags());
            }

            // Create statistics variables
            int totalTags = 0;
            int totalNotExisting = 0;
            int totalWithThisCrib = 0;
            int totalWithCribBin = 0;
            var tagTypes = new Dictionary<TagTypes, int>();

            var clientCrib = ATRLiteManager.Global.ClientCrib;

            // Assess each tag one at a time
            if (ReportLine != null)
            {
                // GetTagResults is lazy, so no database lookups happen unless this branch runs.
                // The totals stay zero otherwise.
                foreach (var results in Queries.GetTagResults(tags))
                {
                    // Add the result to the list (for future use)
                    Results.Add(results);

                    totalTags++;
                    if (!results.ExistsInDatabase)
                        totalNotExisting++;
                    if (results.AssignedToThisCabinet)
                        totalWithThisCrib++;
                    // This counts tags whose AssignedCribBin is null or empty, and that includes
                    // tags not found in the database. That count feeds the "no assigned cribbin"
                    // line.
                    if (string.IsNullOrEmpty(results.AssignedCribBin))
                        totalWithCribBin++;

                    if (!tagTypes.ContainsKey(results.TagType))
                        tagTypes.Add(results.TagType, 0);
                    tagTypes[results.TagType]++;

                    if (ReportLine != null)
                        ReportLine(results.ToString());
                    else
                        break;
                }
            }

            // Output all data
            var sb = new StringBuilder();
            sb.AppendFormat(CommonResources.ATRMessage.Total_tags_0, totalTags);
            sb.AppendLine();
            // The count not assigned here is derived by subtraction. For example, 12 tags with 9
            // in this crib gives 3. Unknown tags fall into this group because their
            // AssignedToThisCabinet is false.
            sb.AppendFormat(CommonResources.ATRMessage.Total_tags_not_assigned_to_this_cabinet_0, totalTags - totalWithThisCrib);
            sb.AppendLine();
            sb.AppendFormat(CommonResources.ATRMessage.Total_tags_with_no_assigned_cribbin_0, totalWithCribBin);
            sb.AppendLine();
            sb.AppendLine(CommonResources.ATRMessage.Cribbins_with_no_tag_assignment);
            if (ReportLine != null)
                ReportLine(sb.ToString());

            // Output a list of cribbins with no tag assigned:
            if (ReportLine != null)
                foreach (var bin in Queries.GetCribBinsWithNoTagAssignment())
                    if (ReportLine != null)
                        ReportLine(string.Format(CommonResources.ATRMessage.Bin_0_Bin_Quantity__1, bin.CribBin, bin.BinQuantity ?? 0));
        }

        public static IEnumerable<PerTagResult> GetTagResults(IEnumerable<RFIDTagInfo> tags)
        {
            // The crib's status rows are loaded once and reused for every tag.
            var statuses = DataDownloader.GetDomesticTags(ATRLiteManager.Global.ClientCrib);

            foreach (var tag in tags)
            {
                // SingleOrDefault throws if two downloaded rows share the same RFID. It gives null
                // when none matches.
                var status = (from o in statuses where o.RFID.Equals(tag.TagNumber) select o).SingleOrDefault();
                if (status == null)
                {
                    // Try to retrieve it from the current master WareHouse
                    status = VRFIDSTATUS.GetFirst("RFID = {0}", "RFID", tag.TagNumber);
                }

                var results = new PerTagResult(status);
                results.Replies = tag.Reply;
                // When no row is found, the read tag number is kept so the not-found message can
                // name it.
                if (status == null)
                    results.Tag = tag.TagNumber;
                yield return results;
            }
        }

        public static IEnumerable<STATION> GetCribBinsWithNoTagAssignment()
        {
            // This selects the stations in the client crib that have no VRFIDSTATUS row pointing
            // at them, by either CRIBBIN or SERIALIDCRIBBIN.
            return STATION.GetReadOnlyList("CRIB = {0} AND NOT EXISTS(SELECT * FROM VRFIDSTATUS WHERE VRFIDSTATUS.CRIBBIN = STATION.CRIBBIN OR VRFIDSTATUS.SERIALIDCRIBBIN = STATION.CRIBBIN)", "CRIBBIN", ATRLiteManager.Global.ClientCrib);
        }
    }

    public class PerTagResult
    {
        public PerTagResult(VRFIDSTATUS status)
        {
            // Tag comes from the database row; for an unknown tag the caller sets the read number.
            Tag = status != null ? status.RFID : null;
            // A missing row leaves TagType, Assignment, AssignedCrib and AssignedCribBin at their
            // defaults.
            if (status == null)
            {
                ExistsInDatabase = false;
                return;
            }
            ExistsInDatabase = true;

            // Fields are checked in a fixed order: bin, serial, item, then employee. A row with
            // CRIBBIN "A1" and SERIALID "S9" becomes a Bin tag with Assignment "A1".
            TagType = !string.IsNullOrEmpty(status.CRIBBIN)    ? TagTypes.Bin :
                      !string.IsNullOrEmpty(status.SERIALID)   ? TagTypes.Tool :
                      !string.IsNullOrEmpty(status.ITEMNUMBER) ? TagTypes.Item :
                      !string.IsNullOrEmpty(status.EMPLOYEEID) ? TagTypes.Employee :
                      TagTypes.None;

            Assignment = !string.IsNullOrEmpty(status.CRIBBIN)    ? status.CRIBBIN :
                         !string.IsNullOrEmpty(status.SERIALID)   ? status.SERIALID :
                         !string.IsNullOrEmpty(status.ITEMNUMBER) ? status.ITEMNUMBER :
                         !string.IsNullOrEmpty(status.EMPLOYEEID) ? status.EMPLOYEEID :
                         string.Empty;

            // A row with no CRIB falls back to HOMECRIB.
            AssignedCrib = status.CRIB != null ? status.CRIB : status.HOMECRIB;
            // When CRIBBIN is empty, the bin assigned to the serial is used instead.
            AssignedCribBin = !string.IsNullOrEmpty(status.CRIBBIN) ? status.CRIBBIN : status.SERIALIDCRIBBIN;
        }

        public string Tag { get; internal set; }
        public bool ExistsInDatabase { get; private set; }
        public bool AssignedToThisCabinet
        {
            get
            {
                // A null AssignedCrib, as for unknown tags, counts as not in this cabinet.
                if (AssignedCrib.HasValue)
                    return AssignedCrib.Value == ATRLiteManager.Global.ClientCrib;
                return false;
            }
        }
        public TagTypes TagType { get; private set; }
        public int? AssignedCrib { get; private set; }
        public string AssignedCribBin { get; private set; }
        public int Replies { get; internal set; }
        public string Assignment { get; private set; }

        public override string ToString()
        {
            if (!ExistsInDatabase)
                return string.Format(CommonResources.ATRMessage.Tag_0_does_not_exist_in_the_database, Tag);
            // A null AssignedCrib formats as empty text.
            return string.Format(CommonResources.ATRMessage.Tag_0_assigned_to_1_2_in_Crib_3, Tag, TagType.ToString(), Assignment, AssignedCrib);
        }
    }

}
