using System;
using System.Linq;
using Csla.Validation;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Schema;
using ValviVik.CribMaster.Data.Util;
using Xunit;

namespace ValviVikCribMasterData.Tests
{
	/// <summary>
	/// The data layer's jobs through its own classes on a SQLite file made from its
	/// schema: fetch, save with rules, list, name-value list, settings cache, a queued server job,
	/// schema check; a lot created under a property named apart from its column; an employee read for log-in.
	/// </summary>
	[Collection("database")]
	public class DataJobTests
	{
		public DataJobTests()
		{
			TestDatabase.EnsureCreated();
		}

		private static void AddWorkOrderType(int number, string description)
		{
			TestDatabase.Scalar("INSERT OR REPLACE INTO WOType (WOTypeNo, WOTypeDescription) VALUES (@p0, @p1)", number, description);
		}

		[Fact]
		public void FetchReadsARowByItsKeyAndGivesNullForAMissingKey()
		{
			AddWorkOrderType(3, "Repair");

			WOType type = WOType.Get((byte)3);

			Assert.NotNull(type);
			Assert.Equal("Repair", type.WOTypeDescription);
			Assert.False(type.IsNew);
			Assert.Null(WOType.Get((byte)99));
		}

		[Fact]
		public void SaveRefusesABrokenRuleAndWritesTheRowOnceTheRulePasses()
		{
			Keyword keyword = Keyword.Create();
			keyword.KeywordValue = "  ";

			Assert.False(keyword.IsValid);
			Assert.ThrowsAny<ValidationException>(() => keyword.Save());

			keyword.KeywordValue = "Drill bits";
			keyword = keyword.Save();

			Assert.True(keyword.KeywordNo > 0);
			Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM Keyword WHERE KeywordValue = @p0 AND KeywordNo = @p1", "Drill bits", keyword.KeywordNo));
		}

		[Fact]
		public void ListReadsTheRowsOfAFilterInTheGivenOrder()
		{
			AddWorkOrderType(11, "Calibration");
			AddWorkOrderType(12, "Inspection");
			AddWorkOrderType(13, "Cleaning");

			var list = WOType.GetList("WOTypeNo > {0} AND WOTypeNo < {1}", "WOTypeDescription", 10, 20);

			Assert.Equal(new[] { "Calibration", "Cleaning", "Inspection" }, list.Select(t => t.WOTypeDescription).ToArray());
		}

		[Fact]
		public void NameValueListPairsEachKeyWithItsDescription()
		{
			AddWorkOrderType(21, "Emergency");

			WOTypeList list = WOTypeList.GetList();

			Assert.Equal("Emergency", list.GetItemByKey(21).Value);
		}

		[Fact]
		public void SettingsCacheWritesTheRowAndReadsItBackAfterTheCacheIsCleared()
		{
			GlobalSettingsCache.Write("Purchasing", "LeadTime", 9);
			GlobalSettingsCache.Write("Purchasing", "CarryCost", ".30");

			Assert.Equal(9L, TestDatabase.Scalar("SELECT Int FROM GlobalSettings WHERE KeyName = @p0", "Purchasing_LeadTime"));

			TestDatabase.Scalar("UPDATE GlobalSettings SET Int = 4 WHERE KeyName = @p0", "Purchasing_LeadTime");
			Assert.Equal(9, GlobalSettingsCache.Get("Purchasing", "LeadTime", 7));

			GlobalSettingsCache.Base.ClearCache();
			Assert.Equal(4, GlobalSettingsCache.Get("Purchasing", "LeadTime", 7));
			Assert.Equal(".30", GlobalSettingsCache.Get("Purchasing", "CarryCost", ".25"));
			Assert.Equal(7, GlobalSettingsCache.Get("Purchasing", "Unset", 7));
			Assert.True(GlobalSettingsCache.Get("Purchasing", "LeadTime", false));
		}

		[Fact]
		public void ServerJobIsQueuedAsAnXmlImageRow()
		{
			ServerJobXMLRequest job = ServerJobXMLRequest.Create(ProcessingCodes.RebuildBuildTimesForSupplier, 0, 0);
			job.Description = "Rebuild lead times";
			job.StringParam = "V100";
			job.Save();

			byte[] data = (byte[])TestDatabase.Scalar("SELECT ImageData FROM BinaryImage WHERE ImageDescription = @p0 AND FileExt = 'XML' AND ImageSourceType = 1", "Rebuild lead times");
			var xml = new System.Xml.XmlDocument();
			xml.LoadXml(System.Text.Encoding.ASCII.GetString(data));
			Assert.Equal(((short)ProcessingCodes.RebuildBuildTimesForSupplier).ToString(), xml.SelectSingleNode("/serverrequest/serverjob/processingcode").InnerText);
			Assert.Equal("V100", xml.SelectSingleNode("/serverrequest/serverjob/stringparam").InnerText);
			Assert.Equal("0", xml.SelectSingleNode("/serverrequest/serverjob/numericparam2").InnerText);
		}

		[Fact]
		public void ServerJobCarriesItsFloatParameter()
		{
			ServerJobXMLRequest job = ServerJobXMLRequest.Create(ProcessingCodes.UpdateBin, 0, 0);
			job.Description = "Float job";
			job.FloatParam = 2.5m;
			job.Save();

			byte[] data = (byte[])TestDatabase.Scalar("SELECT ImageData FROM BinaryImage WHERE ImageDescription = @p0", "Float job");
			var xml = new System.Xml.XmlDocument();
			xml.LoadXml(System.Text.Encoding.ASCII.GetString(data));
			Assert.Equal("2.5", xml.SelectSingleNode("/serverrequest/serverjob/floatparam")?.InnerText);
		}

		/// <summary>A processing job queued with a list of action items carries them after its header.</summary>
		[Fact]
		public void AProcessingJobQueuedWithActionItemsCarriesThem()
		{
			var items = new System.Collections.Generic.List<ActionItem> { new ActionItem(ActionItem.AIAction.Start, 7, DateTime.Today, DateTime.Today) };
			MarkProcessingNeededFunctions.MarkProcessingNeeded(ProcessingCodes.UpdateBin, 0, 0, 0, "B1", null, items);

			byte[] data = (byte[])TestDatabase.Scalar("SELECT ImageData FROM BinaryImage WHERE ImageDescription = 'Mpn Job' ORDER BY BinaryImageNo DESC LIMIT 1");
			var stream = new System.IO.MemoryStream(data);
			new ProcessingNeeded().ReadStream(stream);
			var read = new ActionItems();
			read.ReadStream(stream);
			Assert.Equal(7, read.Single().L1);
		}

		[Fact]
		public void SchemaCheckPassesTheMappedTablesAndFlagsAMissingOne()
		{
			TestDatabase.Scalar("DROP TABLE IF EXISTS BinLabel");

			SchemaCheckList checks = SchemaCheckList.GetList();

			Assert.Contains(checks, c => c.ObjectName == "WOTYPE" && c.Success);
			Assert.False(checks.Single(c => c.ObjectName == "BINLABEL").Success);
			Assert.All(checks.Where(c => c.ObjectName != "BINLABEL"), c => Assert.True(c.Success, c.ObjectName + ": " + c.Message));
		}

		[Fact]
		public void ARecordWhosePropertyIsNamedApartFromItsColumnIsCreatedSavedAndRead()
		{
			// LotNumber.LotNumberMember is the LotNumber column: the length rule must find the property
			LotNumber lot = LotNumber.Create();
			lot.LotNumberMember = "L-77";
			lot.LotItemNumber = "DRILL-6";
			lot.LotExpirationDate = new DateTime(2027, 3, 1);
			lot = lot.Save();

			LotNumber read = LotNumber.Get(lot.LotNo);
			Assert.Equal("L-77", read.LotNumberMember);
			Assert.Equal("DRILL-6", read.LotItemNumber);
			Assert.Equal(new DateTime(2027, 3, 1), read.LotExpirationDate);
		}

		[Fact]
		public void AnEmployeeReadForLogInGivesNamePartsStoredPasswordAndCribAccess()
		{
			TestDatabase.Scalar("INSERT OR REPLACE INTO EMPLOYEE (ID, Name, EmployeePassword, LoginDisabled) VALUES ('E51', 'Smith, Ann', 'pw', 1)");
			TestDatabase.Scalar("INSERT INTO EmployeeCrib (EmployeeID, Crib, CribAccessOption) VALUES ('E51', 3, 0), ('E51', 4, 1)");

			EMPLOYEE employee = EMPLOYEE.Get("E51");

			Assert.Equal("Ann", employee.FirstName);
			Assert.Equal("Smith", employee.LastName);
			Assert.Equal("pw", employee.Password);
			Assert.True(employee.LoginDisabled);
			Assert.Equal(4, employee.EmployeeCribList.First(c => c.CribAccessOption > 0).Crib);
		}

		/// <summary>A bin below its order point (2 of 10) orders its order quantity now.</summary>
		[Fact]
		public void ABinBelowItsOrderPointNeedsAnOrder()
		{
			TestDatabase.Scalar("INSERT OR REPLACE INTO Crib (Crib, Name) VALUES (36, 'Order need')");
			TestDatabase.Scalar("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1) VALUES ('ON-1', 'Drill')");
			TestDatabase.Scalar("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, Quantity, BinQuantity, OverrideOrderPoint, OverrideOrderQuantity) VALUES ('36-A1', 36, 'A1', 'ON-1', 2, 2, 10, 20)");

			STATION bin = STATION.Get("36-A1");
			bin.ComputeOrderNeed();

			Assert.Equal(20, bin.OrderNowQuantity);
		}

		/// <summary>A new bin with no item and no CribBin yet is recalculated without ordering.</summary>
		[Fact]
		public void ANewBinWithoutItemOrCribBinIsRecalculatedWithoutOrdering()
		{
			STATION bin = STATION.Create();
			bin.ComputeOrderNeed();

			Assert.Equal(0, bin.OrderNowQuantity);
		}

		/// <summary>A key search that runs out of tries leaves the stored key as it was.</summary>
		[Fact]
		public void AKeySearchThatRunsOutOfTriesKeepsTheStoredKey()
		{
			GlobalSettingsCache.Write("Default_Keys", "WOType", "40");
			var generator = new KeyGeneratorHelper { PrecheckKey = key => false };

			Assert.Equal(string.Empty, generator.GetNextKey<WOType>());
			Assert.Equal("40", GlobalSettingsCache.Get("Default_Keys", "WOType", "0"));
		}

		/// <summary>
		/// A database set back two revisions is brought to the current one by the automatic
		/// engine; the five changes run (the 932 permission is there again).
		/// </summary>
		[Fact]
		public void ASetBackDatabaseUpgradesToTheCurrentRevision()
		{
			TestDatabase.Scalar("UPDATE GlobalSettings SET Int = 930 WHERE KeyName = 'Database_UpdateRevision2'");
			TestDatabase.Scalar("DELETE FROM FunctionNames WHERE FunctionGrpName = 'Kit'");
			var manager = new SchemaChangeMgr(SchemaCategory.Base);
			Assert.Equal(5, manager.PendingChanges.Count);

			SchemaChangeMgr.SchemaUpgradeInterface = new AutomaticUpgradeEngine();
			manager.CheckDatabase();

			Assert.Equal(manager.NewUpdateRevision, manager.UpdateRevision);
			Assert.Null(manager.PendingChanges);
			Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM FunctionNames WHERE FunctionName = 'Lock/Unlock KitBOM'"));
		}
	}
}
