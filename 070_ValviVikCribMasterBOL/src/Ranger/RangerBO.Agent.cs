using System.IO;
using System.Linq;
using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.BOL.Ranger
{
    /// <summary>What the agent asks of a report run: jobs of the older job-stream format, older schedules, the custom folder.</summary>
    public partial class RangerBO
    {
        /// <summary>The language the reports of the run are wanted in (a culture name such as "de-DE").</summary>
        public string LanguageCode { get; set; }

        /// <summary>The folder for the site's own report and request files: Custom in the report folder.</summary>
        public static string GetCustomPath()
        {
            string path = Path.Combine(ReportPath, "Custom");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Takes the report, selection, PO, printer and output file of a job written in the older
        /// job-stream format (a list of action items).
        /// </summary>
        public void LoadActionItems(ActionItems items)
        {
            foreach (ActionItem ai in items)
            {
                switch (ai.Action)
                {
                    case ActionItem.AIAction.OpenAPrintJob:
                        if (!string.IsNullOrEmpty(ai.S1))
                            ReportsChoosen.Add(ChosenReport.Create(ai.S1, string.IsNullOrEmpty(ai.S2) ? Path.GetFileNameWithoutExtension(ai.S1) : ai.S2));
                        break;
                    case ActionItem.AIAction.SetSelectionFormula:
                        SomeSelectionFormula = ai.S1;
                        break;
                    case ActionItem.AIAction.SetPONumber:
                        PONumber = ai.L1;
                        break;
                    case ActionItem.AIAction.OutputToPrinter:
                        if (!string.IsNullOrEmpty(ai.S1))
                            Printer = ai.S1;
                        break;
                    case ActionItem.AIAction.SetFileName:
                        OutputFileName = ai.S1;
                        break;
                }
            }
        }

        /// <summary>
        /// Older schedules name the sequence field by its label; this puts the data name of the
        /// section's selection field with that label in its place.
        /// </summary>
        public void SwitchLabelNamesToDataNames()
        {
            if (string.IsNullOrEmpty(Sequence1))
                return;
            var fields = new SelDataClass();
            fields.LoadForSection(SectionId);
            RangerSelectionData field = fields.FirstOrDefault(f => string.Equals(f.LabelName, Sequence1, System.StringComparison.OrdinalIgnoreCase));
            if (field != null && !string.IsNullOrEmpty(field.DataName))
                Sequence1 = field.DataName;
        }
    }
}
