using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using CMBatch;
using Xunit;

namespace CMBatch.Tests
{
    /// <summary>
    /// A scanner dump at a drive root ("/" here) is read by CMBatch.exe and uploaded as a
    /// .bch file or a BinaryImage row. The dump sits in /Scanned Barcodes, so these tests run one
    /// after another in this one class and leave the folder as they found it.
    /// </summary>
    public class BatchTests : IDisposable
    {
        private static readonly string ScanDir = Path.Combine("/", "Scanned Barcodes");
        private static readonly string ScanFile = Path.Combine(ScanDir, "BARCODES.txt");
        private static readonly string OutputDir = Path.GetDirectoryName(new Uri(typeof(CMBatcher).Assembly.CodeBase).LocalPath);

        private readonly string _work = Path.Combine(Path.GetTempPath(), "cmbatch-" + Guid.NewGuid().ToString("N"));
        private readonly bool _madeScanDir;
        private readonly HashSet<string> _scanDirBefore;
        private readonly string _cwd = Environment.CurrentDirectory;

        public BatchTests()
        {
            Assert.False(File.Exists(ScanFile), ScanFile + " holds a dump that is not the test's");
            _madeScanDir = !Directory.Exists(ScanDir);
            Directory.CreateDirectory(ScanDir);
            _scanDirBefore = new HashSet<string>(Directory.GetFiles(ScanDir));
            Directory.CreateDirectory(_work);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _cwd;
            foreach (string file in Directory.GetFiles(ScanDir).Where(f => !_scanDirBefore.Contains(f)))
                File.Delete(file);
            if (_madeScanDir)
                Directory.Delete(ScanDir);
            Directory.Delete(_work, true);
        }

        private void WriteIni(bool saveToDatabase)
        {
            File.WriteAllLines(Path.Combine(_work, "CMBatch.ini"), new[]
            {
                "[Options]", "DeviceID=SCANNER7", "DefaultEmployee=CLERK", "DefaultUser2=SHIFT-B",
                "UpdatePath=" + _work, "SaveToDatabase=" + (saveToDatabase ? 1 : 0),
            });
        }

        /// <summary>Writes the dump as the scanner does: "seq,stamp,value" a scan.</summary>
        private static void WriteDump(params string[] scans)
        {
            File.WriteAllLines(ScanFile, scans.Select((s, i) => s == null ? "garbage" : string.Format("{0},20260102 0800,{1}", i + 1, s)));
        }

        /// <summary>Runs the program from a copy beside the given config, in the work folder.</summary>
        private string RunProgram(string connectionString, out int exitCode)
        {
            File.Copy(Path.Combine(OutputDir, "CMBatch.exe"), Path.Combine(_work, "CMBatch.exe"), true);
            File.WriteAllText(Path.Combine(_work, "CMBatch.exe.config"),
                "<configuration><connectionStrings><add name=\"Base\" connectionString=\"" + connectionString +
                "\" providerName=\"System.Data.SQLite\" /></connectionStrings></configuration>");
            var start = new ProcessStartInfo("mono", "CMBatch.exe")
            {
                WorkingDirectory = _work, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_PATH"] = OutputDir;
            using (Process process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000), "CMBatch.exe did not finish");
                exitCode = process.ExitCode;
                return output + error.Result;
            }
        }

        private string NewDatabase()
        {
            string path = Path.Combine(_work, "crib.db");
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (var create = new SQLiteCommand(File.ReadAllText(Path.Combine(OutputDir, "SQL", "SQLite", "schema.sql")), connection))
                    create.ExecuteNonQuery();
            }
            return path;
        }

        [Fact]
        public void ScannerDumpIsUploadedAsBatchFileAndAsBinaryImageRow()
        {
            string db = NewDatabase();
            int exitCode;

            // A count (item, Q1 Q2 = 12) and an issue (employee, user value, item, Q3).
            WriteIni(false);
            WriteDump("ITEM42", "Q1", "Q2", "SA", "EMP9", "JOB1", "ITEM7", "Q3", "SA");
            string output = RunProgram("Data Source=" + db, out exitCode);

            Assert.True(exitCode == 0, output);
            string bch = Directory.GetFiles(_work, "CMBatch-*.bch").Single();
            string[] lines = File.ReadAllLines(bch);
            Assert.Equal(3, lines.Length);
            Assert.Equal("SCANNER7", lines[0]);
            Assert.Equal(new[] { "0", "CLERK", "COUNT", "IITEM42", "Q12" }, lines[1].Split('\t').Where((f, i) => i != 1));
            Assert.Equal(new[] { "1", "CLERK", "ISSUE", "IITEM7", "Q3", "EEMP9", "1JOB1", "2SHIFT-B" }, lines[2].Split('\t').Where((f, i) => i != 1));
            Assert.False(File.Exists(ScanFile));
            Assert.Single(Directory.GetFiles(ScanDir), f => !_scanDirBefore.Contains(f));

            // The next dump goes to the database; the sequence goes on from the last run.
            File.Delete(bch);
            WriteIni(true);
            File.AppendAllLines(Path.Combine(_work, "CMBatch.ini"), new[] { "Sequence=2" });
            WriteDump("ITEM5", "Q4", "SA");
            output = RunProgram("Data Source=" + db, out exitCode);

            Assert.True(exitCode == 0, output);
            Assert.Empty(Directory.GetFiles(_work, "*.bch"));
            using (var connection = new SQLiteConnection("Data Source=" + db))
            {
                connection.Open();
                using (var query = new SQLiteCommand("SELECT ImageSourceType, FileExt, FileName, ImageSize, ImageData FROM BinaryImage", connection))
                using (var row = query.ExecuteReader())
                {
                    Assert.True(row.Read());
                    Assert.Equal(2L, row.GetInt64(0));
                    Assert.Equal("BCH", row.GetString(1));
                    Assert.StartsWith("CMBatch-", row.GetString(2));
                    string[] stored = System.Text.Encoding.ASCII.GetString((byte[])row[4]).TrimEnd().Split('\n');
                    Assert.Equal(((byte[])row[4]).Length, row.GetInt64(3));
                    Assert.Equal("SCANNER7", stored[0]);
                    Assert.Equal(new[] { "2", "CLERK", "COUNT", "IITEM5", "Q4" }, stored[1].Split('\t').Where((f, i) => i != 1));
                    Assert.False(row.Read());
                }
            }
        }

        [Fact]
        public void MalformedLinesAndCancelledOrShortRecordsAreDropped()
        {
            WriteIni(false);
            Environment.CurrentDirectory = _work;
            WriteDump(
                null,                                       // a line with no comma: skipped
                "BADITEM", "EMP1", "SO",                    // cancelled
                "ITEM1", "SA",                              // item without quantity: too short
                "EMP2", "ITEM2", "SA",                      // two values but no Q: no record
                "EMP3", "U1", "U2", "U3", "U4", "U5", "U6", "U7", "ITEM3", "Q0", "Q7", "SA",
                "ITEM9", "Q5");                             // no SA at the end: dropped
            var messages = new List<string>();
            var batcher = new CMBatcher();
            batcher.BatcherEvent += messages.Add;

            batcher.ImportBatchRecords();

            BatchEntry entry = Assert.Single(batcher.BatchList);
            Assert.Equal("EMP3", entry.Employee);
            Assert.Equal("ITEM3", entry.ItemOrCribbin);
            Assert.Equal(7, entry.Qty);
            Assert.Equal(new[] { "U1", "U2", "U3", "U4", "U5", "U6" },
                new[] { entry.User1, entry.User2, entry.User3, entry.User4, entry.User5, entry.User6 });
            Assert.Contains("Skipping data on Line 1", messages);
            Assert.Contains("Starting over on Line 4", messages);
            Assert.Contains("Not enough elements to save batch on Line 6", messages);
            Assert.Contains("Not enough elements to save batch on Line 9", messages);
        }

        [Fact]
        public void BatchLinesKeepTheirSlashDateOnAMachineWithAnotherDateSeparator()
        {
            WriteIni(false);
            Environment.CurrentDirectory = _work;
            WriteDump("ITEM42", "Q1", "SA", "EMP9", "ITEM7", "Q3", "SA");
            var batcher = new CMBatcher();
            batcher.ImportBatchRecords();
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.True(batcher.UploadBatches());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            string[] lines = File.ReadAllLines(Directory.GetFiles(_work, "CMBatch-*.bch").Single());
            Assert.Equal(3, lines.Length);
            Assert.All(lines.Skip(1), line => Assert.Matches(@"^\d\d/\d\d/\d{4} \d\d:\d\d:\d\d$", line.Split('\t')[1]));
        }

        [Fact]
        public void UploadToADatabaseThatCannotBeOpenedFailsAndKeepsTheArchive()
        {
            WriteIni(true);
            WriteDump("ITEM42", "Q1", "SA");
            int exitCode;

            string output = RunProgram("Data Source=" + Path.Combine(_work, "missing", "crib.db"), out exitCode);

            Assert.Equal(1, exitCode);
            Assert.Contains("BATCH UPLOAD FAILED", output);
            string archive = Directory.GetFiles(ScanDir).Single(f => !_scanDirBefore.Contains(f));
            Assert.Contains("ITEM42", File.ReadAllText(archive));
        }
    }
}
