using System;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Imports a file of batch transactions (.BCH, as the batch collector writes them): the file
    /// is read as one batch and its transactions are posted, as the agent does with a batch file.
    /// </summary>
    public class ImportBatchFileCommand : UICommand
    {
        public ImportBatchFileCommand()
            : base("ImportBatchFile", OnInvoke)
        {
            Description = "Import Batch Transactions";
            Permissions = "Transaction:Batch Transactions";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            string fileName;
            using (var dialog = new OpenFileDialog { Title = "Import Batch Transactions", Filter = "Batch files (*.BCH)|*.BCH|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                fileName = dialog.FileName;
            }

            bool needToCheckDB;
            int batchNumber, posted, failed;
            try
            {
                BatchManager.ImportBatchFile(fileName, false, out needToCheckDB, out batchNumber);
                if (!needToCheckDB)
                {
                    WxMessageBox.Show("{0} holds no batch transactions.", MessageBoxButtons.OK, MessageBoxIcon.Information, fileName);
                    return;
                }
                posted = BatchManager.CheckBatchLog(batchNumber, out failed);
            }
            catch (Exception ex)
            {
                WxMessageBox.Show("Import of {0} failed: {1}", MessageBoxButtons.OK, MessageBoxIcon.Error, fileName, ex.Message);
                return;
            }
            WxMessageBox.Show("Batch {0}: {1} of {2} transactions posted.", MessageBoxButtons.OK, failed == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning, batchNumber, posted, posted + failed);
        }
    }
}
