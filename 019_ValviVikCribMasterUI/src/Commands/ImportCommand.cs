using System;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Importing;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Imports records from a file: a CSV file is read into the table its import rule file
    /// (.Rul) names, as the agent imports a file; a rule that asks for it has all bins
    /// recalculated afterwards.
    /// </summary>
    public class ImportCommand : UICommand
    {
        public ImportCommand()
            : base("ImportCommand", OnInvoke)
        {
            Description = "Import";
        }

        private static string AskFileName(string title, string filter)
        {
            using (var dialog = new OpenFileDialog { Title = title, Filter = filter })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            string ruleFile = AskFileName("Import: rule file", "Import rules (*.Rul)|*.Rul|All files (*.*)|*.*");
            if (ruleFile == null)
                return;
            string dataFile = AskFileName("Import: data file", "CSV files (*.csv)|*.csv|All files (*.*)|*.*");
            if (dataFile == null)
                return;

            string summary;
            var skipped = new System.Text.StringBuilder();
            try
            {
                var rules = new RuleFileReader(ruleFile) { CsvFileName = dataFile };
                var importer = new FlatFileImporter();
                importer.RowSkipped += (s, args) => skipped.AppendLine(args.Message);
                summary = importer.ImportFile(rules, true, null, null);
                if (rules.RecalcAll)
                    GlobalSettingsCache.Write("Settings", "UpdateBinsDate", Csla.WORMapper.Util.DateTimeHelper.Now.ToString());
            }
            catch (Exception ex)
            {
                WxMessageBox.Show("Import of {0} failed: {1}", MessageBoxButtons.OK, MessageBoxIcon.Error, dataFile, ex.Message);
                return;
            }
            WxMessageBox.Show("{0}\r\n{1}", MessageBoxButtons.OK, MessageBoxIcon.Information, summary, skipped);
        }
    }
}
