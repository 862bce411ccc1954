using System;
using System.IO;
using ValviVik.CribMaster.BOL.Util;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class MiscTests
    {
        /// <summary>
        /// The agent's daily purge removes only the files older than the days it keeps, and
        /// leaves subfolders alone; a folder that does not exist is no error.
        /// </summary>
        [Fact]
        public void CleanTempDirectoryRemovesOnlyFilesOlderThanTheDaysKept()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cmbol-clean-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            try
            {
                string old = Path.Combine(dir, "old.tmp");
                string recent = Path.Combine(dir, "recent.tmp");
                string oldInSub = Path.Combine(dir, "sub", "old.tmp");
                foreach (string f in new[] { old, recent, oldInSub })
                    File.WriteAllText(f, "x");
                File.SetLastWriteTime(old, DateTime.Now.AddDays(-8));
                File.SetLastWriteTime(oldInSub, DateTime.Now.AddDays(-8));
                File.SetLastWriteTime(recent, DateTime.Now.AddDays(-6));

                Misc.CleanTempDirectory(dir, 7);

                Assert.False(File.Exists(old));
                Assert.True(File.Exists(recent));
                Assert.True(File.Exists(oldInSub));
                Misc.CleanTempDirectory(Path.Combine(dir, "missing"), 7);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
