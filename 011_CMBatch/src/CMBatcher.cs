using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace CMBatch
{
    /// <summary>
    /// CMBatch imports scanned barcode records and uploads them
    /// as a CribMaster batch
    /// </summary>
    public class CMBatcher
    {
        #region Event Delegate Class
        /// <summary>
        /// Batcher delegate handlers
        /// </summary>
        public delegate void BatcherDelegate(string info);
        #endregion Event Delegate Class
        #region Attributes
        // Logging
        public static readonly ILog Logger = LogManager.GetLogger(typeof(CMBatcher));
        // Application settings retrieved and saved from/to the ini file
        private ILocalSettingProvider INIFile;
        #endregion Attributes
        #region Properties
        /// <summary>
        /// Get/Save flag to archive the BARCODES.TXT file instead of deleting it
        /// </summary>
        public bool ArchiveFile
        {
            get { return INIFile.Get("Options", "ArchiveFile", true); }
            set { INIFile.Write("Options", "ArchiveFile", value); }
        }
        /// <summary>
        /// Get/Save archive days to remove older .txt files in the Scanned Barcodes folder
        /// </summary>
        public int ArchiveDays
        {
            get { return INIFile.Get("Options", "ArchiveDays", 7); }
            set { INIFile.Write("Options", "ArchiveDays", value); }
        }
        /// <summary>
        /// Get/Set the scan sequence
        /// </summary>
        public int Sequence
        {
            get { return INIFile.Get("Options", "Sequence", 0); }
            set { INIFile.Write("Options", "Sequence", value); }
        }
        /// <summary>
        /// Get/Set default employee id
        /// </summary>
        public string DefaultEmployeeID
        {
            get { return INIFile.Get("Options", "DefaultEmployee", string.Empty); }
            set { INIFile.Write("Options", "DefaultEmployee", value); }
        }
        /// <summary>
        /// Get/Set a value for user1 field
        /// </summary>
        public string DefaultUser1
        {
            get { return INIFile.Get("Options", "DefaultUser1", string.Empty); }
            set { INIFile.Write("Options", "DefaultUser1", value); }
        }
        /// <summary>
        /// Get/Set a value for user2 field
        /// </summary>
        public string DefaultUser2
        {
            get { return INIFile.Get("Options", "DefaultUser2", string.Empty); }
            set { INIFile.Write("Options", "DefaultUser2", value); }
        }
        /// <summary>
        /// Get/Set a value for user3 field
        /// </summary>
        public string DefaultUser3
        {
            get { return INIFile.Get("Options", "DefaultUser3", string.Empty); }
            set { INIFile.Write("Options", "DefaultUser3", value); }
        }
        /// <summary>
        /// Get/Set a value for user4 field
        /// </summary>
        public string DefaultUser4
        {
            get { return INIFile.Get("Options", "DefaultUser4", string.Empty); }
            set { INIFile.Write("Options", "DefaultUser4", value); }
        }
        /// <summary>
        /// Get/Set a value for user5 field
        /// </summary>
        public string DefaultUser5
        {
            get { return INIFile.Get("Options", "DefaultUser5", string.Empty); }
            set { INIFile.Write("Options", "DefaultUser5", value); }
        }
        /// <summary>
        /// Get/Set a value for user6 field
        /// </summary>
        public string DefaultUser6
        {
            get { return INIFile.Get("Options", "DefaultUser6", string.Empty); }
            set { INIFile.Write("Options", "DefaultUser6", value); }
        }
        /// <summary>
        /// Get/Set update folder path if not saving to the database
        /// </summary>
        public string UpdatePath
        {
            get { return INIFile.Get("Options", "UpdatePath", string.Empty); }
            set { INIFile.Write("Options", "UpdatePath", value); }
        }
        /// <summary>
        /// Get/Set device id for batch records
        /// </summary>
        public string DeviceID
        {
            get { return INIFile.Get("Options", "DeviceID", string.Empty); }
            set { INIFile.Write("Options", "DeviceID", value); }
        }
        /// <summary>
        /// Get/Set batch scan list
        /// </summary>
        public List<BatchEntry> BatchList { get;  set; }
        /// <summary>
        /// Get/Set value to save batch to database
        /// </summary>
        public bool SaveToDatabase
        {
            get { return INIFile.Get("Options", "SaveToDatabase", true); }
            set { INIFile.Write("Options", "SaveToDatabase", value); }
        }
        #endregion Properties
        #region Constructor
        /// <summary>
        /// Create a batcher that keeps its settings in CMBatch.ini
        /// </summary>
        public CMBatcher()
        {
            BatchList = new List<BatchEntry>();
            INIFile = new IniFileLocalSettingsProvider("CMBatch.ini");
        }
        #endregion Constructor
        #region Events
        /// <summary>
        /// CMBatch event handler
        /// </summary>
        public event BatcherDelegate BatcherEvent;
        #endregion Eventss
        #region Methods
        /// <summary>
        /// Create the batch content string
        /// </summary>
        private string GetBatchFileContent()
        {
            StringBuilder batchBuilder = new StringBuilder();
            // The device ID goes first, followed by one tab-separated line per entry.
            batchBuilder.AppendLine(DeviceID); // Line 1 is always the device ID
            foreach (var entry in BatchList)
            {
                if (string.IsNullOrEmpty(entry.Employee)) // No E record so this is a count
                {
                    // Counts have no E field and use the default employee in the third column.
                    batchBuilder.AppendLine(string.Format("{0}\t{1}\t{2}\tCOUNT\tI{3}\tQ{4}", Sequence, DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), DefaultEmployeeID, entry.ItemOrCribbin, entry.Qty));
                    // Sequence is written to the ini file on every increment, so numbering
                    // continues across runs, and one file write happens per record.
                    Sequence++;
                }
                else // Record is an issue
                {
                    StringBuilder sb = new StringBuilder();
                    // Every line in one batch reads the clock separately, so timestamps can differ
                    // by a second within a batch.
                    sb.Append(string.Format("{0}\t{1}\t{2}\tISSUE\tI{3}\tQ{4}", Sequence, DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), DefaultEmployeeID, entry.ItemOrCribbin, entry.Qty));
                    sb.Append(string.Format("\tE{0}", entry.Employee));
                    // A scanned user value wins over the configured default; when both are empty
                    // the field is omitted entirely, not written empty.
                    if (!string.IsNullOrEmpty(entry.User1) || !string.IsNullOrEmpty(DefaultUser1))
                    {
                        var userVal = string.IsNullOrEmpty(entry.User1) ? DefaultUser1 : entry.User1;
                        sb.Append(string.Format("\t1{0}", userVal));
                    }
                    if (!string.IsNullOrEmpty(entry.User2) || !string.IsNullOrEmpty(DefaultUser2))
                    {
                        var userVal = string.IsNullOrEmpty(entry.User2) ? DefaultUser2 : entry.User2;
                        sb.Append(string.Format("\t2{0}", userVal));
                    }
                    if (!string.IsNullOrEmpty(entry.User3) || !string.IsNullOrEmpty(DefaultUser3))
                    {
                        var userVal = string.IsNullOrEmpty(entry.User3) ? DefaultUser3 : entry.User3;
                        sb.Append(string.Format("\t3{0}", userVal));
                    }
                    if (!string.IsNullOrEmpty(entry.User4) || !string.IsNullOrEmpty(DefaultUser4))
                    {
                        var userVal = string.IsNullOrEmpty(entry.User4) ? DefaultUser4 : entry.User4;
                        sb.Append(string.Format("\t4{0}", userVal));
                    }
                    if (!string.IsNullOrEmpty(entry.User5) || !string.IsNullOrEmpty(DefaultUser5))
                    {
                        var userVal = string.IsNullOrEmpty(entry.User5) ? DefaultUser5 : entry.User5;
                        sb.Append(string.Format("\t5{0}", userVal));
                    }
                    if (!string.IsNullOrEmpty(entry.User6) || !string.IsNullOrEmpty(DefaultUser6))
                    {
                        var userVal = string.IsNullOrEmpty(entry.User6) ? DefaultUser6 : entry.User6;
                        sb.Append(string.Format("\t6{0}", userVal));
                    }
                    batchBuilder.AppendLine(sb.ToString());
                    Sequence++;
                }
            }
            return batchBuilder.ToString();
        }
        /// <summary>
        /// Get a valid 'Scanned Barcodes folder' path that contains a BARCODES.TXT file
        /// </summary>
        /// <returns></returns>
        private string GetScannedBarcodesPath()
        {
            // The first drive whose root holds Scanned Barcodes\BARCODES.txt is used; later drives
            // are never checked.
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                string scanPath = Path.Combine(drive.RootDirectory.Name, "Scanned Barcodes");
                string scanFile = Path.Combine(scanPath, "BARCODES.txt");
                BatchEvent($"Looking for {scanFile}");
                if (Directory.Exists(scanPath) && File.Exists(scanFile))
                    return scanFile;
            }
            // An empty string tells the caller no scan file was found.
            return string.Empty;
        }
        /// <summary>
        /// Clean up old archived .txt barcode files
        /// </summary>
        private void CleanUpOldFiles(string filePath)
        {
            // Only the top level of the scan folder is purged, and only .txt files.
            foreach (string fileTest in Directory.GetFiles(Path.GetDirectoryName(filePath), "*.txt", SearchOption.TopDirectoryOnly))
            {
                var fileName = Path.GetFileName(fileTest);
                // Skip DTABLE, DBINFO and BARCODES just in case
                if (!fileName.Equals("DTABLE.txt", StringComparison.CurrentCultureIgnoreCase) &&
                    !fileName.Equals("DBINFO.txt", StringComparison.CurrentCultureIgnoreCase) &&
                    !fileName.Equals("BARCODES.txt", StringComparison.CurrentCultureIgnoreCase))
                {
                    // With ArchiveDays at 7, files last written more than seven days before now
                    // are deleted. A value of 0 or less deletes every other .txt, archives
                    // included.
                    DateTime compareDate = DateTime.Now.AddDays(ArchiveDays * -1);
                    if (File.GetLastWriteTime(fileTest) < compareDate)
                    {
                        File.Delete(fileTest);
                        BatchEvent($"Deleted old batch {fileName}");
                    }
                }
            }
        }
        /// <summary>
        /// Import scanned batch records
        /// </summary>
        public void ImportBatchRecords()
        {
            // The list is cleared before the file is located, so a missing file leaves an empty
            // batch rather than the previous one.
            BatchList.Clear();
            var scannedFilePath = GetScannedBarcodesPath();
            if (!string.IsNullOrEmpty(scannedFilePath))
            {
                BatchEvent($"Importing Batch Records using file {scannedFilePath}");
                // Purging runs before the new archive is written, so the archive about to be
                // created is never in danger.
                CleanUpOldFiles(scannedFilePath);
                try
                {
                    string[] fileLines = File.ReadAllLines(scannedFilePath);
                    List<string> scanList = new List<string>(); // Hold scan data

                    for (int i = 0; i < fileLines.Length; i++)
                    {
                        // Only the last comma-separated field of each line is used as the scanned
                        // value.
                        string[] pointData = fileLines[i].Split(new string[] { "," }, StringSplitOptions.None); // Break data into an array -- array length is going to be the scan length
                        // Lines without a comma are skipped.
                        if (pointData.Length > 1)
                        {
                            var data = pointData.Last(); // We only care about the last point
                            // SA ends a record and SO cancels the one in progress; any other value
                            // becomes part of the current record.
                            if (data.Equals("SA", StringComparison.CurrentCultureIgnoreCase)) // Next record
                            {
                                // Fewer than two tokens cannot hold both an item and a quantity.
                                if (scanList.Count >= 2) // Have to have at least an item and a Qty
                                {
                                    BatchEntry entry = ParseBatchData(scanList);
                                    if (entry != null && !string.IsNullOrEmpty(entry.ItemOrCribbin))
                                    {
                                        BatchEvent($"Saving batch on Line {i + 1}");
                                        BatchList.Add(entry); // Add parsed entry to export list
                                    }
                                    else
                                    {
                                        BatchEvent($"Not enough elements to save batch on Line {i + 1}");
                                    }
                                }
                                else
                                {
                                    BatchEvent($"Not enough elements to save batch on Line {i + 1}");
                                }
                                // The buffer is cleared after SA whether or not the record was
                                // kept, so a bad record does not spill into the next one.
                                scanList.Clear();
                            }
                            else if (data.Equals("SO", StringComparison.CurrentCultureIgnoreCase)) // Cancel scan record
                            {
                                scanList.Clear();
                                BatchEvent($"Starting over on Line {i + 1}");
                            }
                            else // We're still in a record, push the data to our collection
                            {
                                scanList.Add(data);
                            }
                        }
                        else
                        {
                            BatchEvent($"Skipping data on Line {i + 1}");
                        }
                    }
                    // A trailing record with no SA is dropped without a message.
                    BatchEvent($"{BatchList.Count} Batch records read");
                    if (ArchiveFile) // Archive or delete?
                    {
                        // The name has one-second resolution, so two imports within the same
                        // second would write to the same archive file.
                        string archiveName = $"{DateTime.Now.ToString("yyyyMMddHHmmss")}.txt";
                        var fileLineContent = File.ReadAllLines(scannedFilePath);
                        File.WriteAllLines(Path.Combine(Path.GetDirectoryName(scannedFilePath), archiveName), fileLineContent);
                        BatchEvent($"Barcodes file archived - {archiveName}");
                        // The scan file is deleted only after the archive copy has been written;
                        // if writing fails, the catch block keeps the scan file.
                        File.Delete(scannedFilePath);
                    }
                    else
                    {
                        File.Delete(scannedFilePath);
                        BatchEvent($"Barcodes file deleted!");
                    }
                }
                catch (Exception ex)
                {
                    // Failures are reported only through the event and the log. Records parsed
                    // before the failure stay in BatchList.
                    BatchEvent($"Error occurred!\nException: {ex.Message}");
                }
            }
            else
            {
                BatchEvent("BARCODES.TXT file was not found, nothing to import...");
            }
        }
        /// <summary>
        /// Parse scanned batch data into batch object
        /// </summary>
        /// <param name="scanList"></param>
        /// <returns></returns>
        private BatchEntry ParseBatchData(List<string> scanList)
        {
            BatchEntry entry = new BatchEntry();
            // Exactly one non-Q token means item plus quantity digits, so the record is a count
            // with no employee.
            if (scanList.Count(x => !x.StartsWith("Q")) == 1) // Only an item and a Qty -- this is a count
            {
                int qty = 0;
                string item = string.Empty;
                foreach (string token in scanList)
                {
                    if (token.StartsWith("Q") && token.Length > 1)
                    {
                        int value = 0;
                        char val = token[1];
                        if (int.TryParse(val.ToString(), out value))
                        {
                            // Each Q token adds one decimal digit, most significant first: Q1, Q2,
                            // Q5 gives 125. Tokens whose second character is not a digit are
                            // ignored.
                            qty = qty * 10 + value;
                        }
                    }
                    else // The item is the only field that is not a Q record
                    {
                        // With a single non-Q token, this assignment happens exactly once.
                        item = token;
                    }
                }
                entry.Qty = qty;
                entry.ItemOrCribbin = item;
                return entry;
            }
            else // Employee, users, item and Qty
            {
                int qty = 0;
                // IndexOf on a null FirstOrDefault result gives -1 when no Q token exists, which
                // fails the check below and returns null.
                var qIndex = scanList.IndexOf(scanList.FirstOrDefault(x => x.StartsWith("Q")));
                // Index 0 is the employee and the token just before the first Q is the item, so
                // the first Q must be at index 2 or later.
                if (qIndex >= 2) // Need an employee and an item before the Q record
                {
                    int itemIndex = qIndex - 1;
                    entry.Employee = scanList.First();
                    // Tokens between the employee and the item are user values; each fills the
                    // next empty User slot.
                    if (itemIndex - 1 > 0) // Have more users than just an employee
                    {
                        // Beyond six user values the extra tokens are dropped. A scanned empty
                        // string leaves its slot empty, so the next token fills that same slot.
                        for (int i = 1; i < itemIndex; i++) // Populate the users
                        {
                            if (string.IsNullOrEmpty(entry.User1))
                            {
                                entry.User1 = scanList[i];
                                continue;
                            }
                            if (string.IsNullOrEmpty(entry.User2))
                            {
                                entry.User2 = scanList[i];
                                continue;
                            }
                            if (string.IsNullOrEmpty(entry.User3))
                            {
                                entry.User3 = scanList[i];
                                continue;
                            }
                            if (string.IsNullOrEmpty(entry.User4))
                            {
                                entry.User4 = scanList[i];
                                continue;
                            }
                            if (string.IsNullOrEmpty(entry.User5))
                            {
                                entry.User5 = scanList[i];
                                continue;
                            }
                            if (string.IsNullOrEmpty(entry.User6))
                            {
                                entry.User6 = scanList[i];
                            }
                        }
                    }
                    entry.ItemOrCribbin = scanList.ElementAt(itemIndex); // Item will always be before the Q record
                    // Non-Q tokens after the first Q are skipped, so only Q digits contribute to
                    // the quantity.
                    for (int i = qIndex; i < scanList.Count(); i++) // Start on the Q record to calculate Qty
                    {
                        if (scanList[i].StartsWith("Q") && scanList[i].Length > 1)
                        {
                            int value = 0;
                            char val = scanList[i][1];
                            if (int.TryParse(val.ToString(), out value))
                            {
                                qty = qty * 10 + value;
                            }
                        }
                    }
                    entry.Qty = qty;
                    return entry;
                }
                // A null result makes the caller report the record as too short and discard it.
                return null;
            }
        }
        /// <summary>
        /// Upload batch records
        /// </summary>
        public bool UploadBatches()
        {
            // The SaveToDatabase flag chooses the target, database or update folder, and both
            // paths report success as a bool.
            if (SaveToDatabase)
            {
                return SaveBatchesToDatabase();
            }
            else
            {
                return SaveBatchesToUpdateFolder();
            }
        }
        /// <summary>
        /// Create a batch file in the update folder
        /// </summary>
        private bool SaveBatchesToUpdateFolder()
        {
            try
            {
                string content = GetBatchFileContent();
                // Using one-second resolution, a second upload in the same second overwrites the
                // first file.
                string fileName = $"CMBatch-{DateTime.Now.ToString("yyyyMMddHHmmss")}.bch";
                // The content is ASCII-encoded, so any non-ASCII character in a scanned value
                // turns into '?'.
                File.WriteAllBytes(Path.Combine(UpdatePath, fileName), Encoding.ASCII.GetBytes(content));
                BatchEvent($"Batch uploaded to \"{Path.Combine(UpdatePath, fileName)}\"");
            }
            catch (Exception ex)
            {
                BatchEvent($"BATCH UPLOAD FAILED!!!\r\nError:{ex.Message}");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Save the batch as a binary image record in the database
        /// </summary>
        private bool SaveBatchesToDatabase()
        {
            try
            {
                string content = GetBatchFileContent();
                // The whole batch goes into a single BinaryImage record. The FileName follows the
                // same pattern as the update-folder file.
                var newBatchImage = BinaryImage.Create();
                newBatchImage.ImageData = Encoding.ASCII.GetBytes(content);
                newBatchImage.FileName = $"CMBatch-{DateTime.Now.ToString("yyyyMMddHHmmss")}.bch";
                newBatchImage.FileExt = "BCH";
                newBatchImage.ImageDescription = ".BCH Batch File";
                newBatchImage.ImageSize = Encoding.ASCII.GetBytes(content).Length;
                newBatchImage.ImageSourceType = 2;
                newBatchImage.RetentionType = 0;
                // Save returns a new object, so the returned instance is the one used for the
                // record number.
                newBatchImage = newBatchImage.Save();
                BatchEvent($"BinaryImage record {newBatchImage.BinaryImageNo} uploaded!");
            }
            catch (Exception ex)
            {
                BatchEvent($"BATCH UPLOAD FAILED!!!\r\nError:{ex.Message}");
                return false;
            }
            return true;
        }
        /// <summary>
        /// CMBatch events handler
        /// </summary>
        /// <param name="info"></param>
        private void BatchEvent(string info)
        {
            Logger.Info(info);
            // The message is logged even when nobody is subscribed to the event.
            BatcherEvent?.Invoke(info);
        }
        #endregion Methods
    }
}
