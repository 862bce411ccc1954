using System;
using System.IO;
using ValviVik.CribMaster.Data.Util;
using Xunit;

namespace ValviVikCribMasterData.Tests
{
	/// <summary>
	/// Per-user settings kept in an INI file through LocalSettingsCache.
	/// </summary>
	public class LocalSettingsTests
	{
		[Fact]
		public void IniSettingsAreReadBackByTheirSectionAndKey()
		{
			string file = Path.Combine(Path.GetTempPath(), "cmdata-settings-" + Guid.NewGuid().ToString("N") + ".INI");
			try
			{
				LocalSettingsCache.Provider = new IniFileLocalSettingsProvider(file);
				LocalSettingsCache.Write(@"Options\Performance", "ODBCQueryTimeout", 30);
				LocalSettingsCache.Write("Advanced", "ListOptimizerHint", "ALL_ROWS");
				LocalSettingsCache.Write("Advanced", "Trace", true);
				LocalSettingsCache.Write(@"Options\Performance", "ODBCQueryTimeout", 45);

				LocalSettingsCache.Provider = new IniFileLocalSettingsProvider(file);
				Assert.Equal(45, LocalSettingsCache.Get(@"Options\Performance", "ODBCQueryTimeout", 15));
				Assert.Equal("ALL_ROWS", LocalSettingsCache.Get("Advanced", "ListOptimizerHint", "FIRST_ROWS"));
				Assert.True(LocalSettingsCache.Get("Advanced", "Trace", false));
				Assert.Equal(15, LocalSettingsCache.Get("Advanced", "ODBCQueryTimeout", 15));
				Assert.Equal(new[] { @"[Options\Performance]", "ODBCQueryTimeout=45", "[Advanced]", "ListOptimizerHint=ALL_ROWS", "Trace=1" }, File.ReadAllLines(file));
			}
			finally
			{
				LocalSettingsCache.Provider = null;
				File.Delete(file);
			}
		}
	}
}
