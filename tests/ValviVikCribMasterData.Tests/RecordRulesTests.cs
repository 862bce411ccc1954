using System;
using System.Linq;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using Xunit;

namespace ValviVikCribMasterData.Tests
{
	/// <summary>
	/// A user table record's Audit tab lists its own history rows, an attribute's whole
	/// number is read with a trailing space or dash, a bin whose item packs by a stored zero
	/// counts its packages, a report schedule turned to the custom interval.
	/// </summary>
	[Collection("database")]
	public class RecordRulesTests
	{
		public RecordRulesTests()
		{
			TestDatabase.EnsureCreated();
		}

		/// <summary>
		/// The audit writer stores a row under the upper-cased table name (PersistBase.SaveAuditData).
		/// </summary>
		[Fact]
		public void AUserTableRecordListsItsOwnAuditRows()
		{
			TestDatabase.Scalar("INSERT OR REPLACE INTO User1 (Id, Name) VALUES ('U85', 'Line 2')");
			TestDatabase.Scalar("INSERT INTO TableAuditHistory (TableName, FieldName, KeyValue, PreviousValue, CurrentValue, AuditUID) VALUES ('USER1', 'Name', 'U85', 'Line 1', 'Line 2', 'ADMIN')");
			TestDatabase.Scalar("INSERT INTO TableAuditHistory (TableName, FieldName, KeyValue, PreviousValue, CurrentValue, AuditUID) VALUES ('ITEMSERIAL', 'Comments', 'U85', 'a', 'b', 'ADMIN')");

			TableAuditHistory history = User1.Get("U85").AuditHistory.Single();

			Assert.Equal(new[] { "USER1", "Name", "Line 1", "Line 2" },
				new[] { history.TableName, history.FieldName, history.PreviousValue, history.CurrentValue });
		}

		[Fact]
		public void AWholeNumberWithATrailingSpaceOrDashIsThatNumber()
		{
			var parser = new AttributeValueParser();
			parser.ParseValue("3/8");
			parser.ParseValue("5 ");
			Assert.Equal(5m, parser.GetDecimalEquivalent());
			parser.ParseValue("7-");
			Assert.Equal(7m, parser.GetDecimalEquivalent());
		}

		/// <summary>
		/// A schedule turned to the custom interval takes the first custom date type that allows
		/// scheduling and runs the day after that type's next range ends.
		/// </summary>
		[Fact]
		public void AScheduleTurnedToTheCustomIntervalRunsAfterItsRange()
		{
			TestDatabase.Scalar("INSERT OR REPLACE INTO CustomDateType (CustomDateTypeNo, TypeDescription, AllowRptScheduling) VALUES (1, 'Period', 1)");
			TestDatabase.Scalar("INSERT INTO CustomDateRange (RangeType, RangeName, BeginDate, EndDate) VALUES (1, 'P1', @p0, @p1)", DateTime.Today.AddDays(1), DateTime.Today.AddDays(3));

			TestDatabase.Scalar("INSERT OR REPLACE INTO ReportSchedule (ReportScheduleNo, ExecuteInterval, ExecuteTime, ReportDescription) VALUES (85, 3, '00:00:00', 'Weekly usage')");

			ReportSchedule schedule = ReportSchedule.Get(85);
			schedule.ExecuteInterval = 2;

			Assert.Equal(1, schedule.CustomDateType);
			Assert.Equal(DateTime.Today.AddDays(4), schedule.NextExecuteDate);
		}

		[Fact]
		public void ABinWhoseItemPacksByZeroCountsSinglePackages()
		{
			TestDatabase.Scalar("INSERT OR REPLACE INTO Crib (Crib, Name) VALUES (85, 'Packs')");
			TestDatabase.Scalar("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1, DefaultQty) VALUES ('PK-0', 'Glove', 0)");
			TestDatabase.Scalar("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, Quantity, BinQuantity) VALUES ('85-A1', 85, 'A1', 'PK-0', 6, 6)");

			STATION bin = STATION.Get("85-A1");

			Assert.Equal(1, bin.EffectiveDefaultQty);
			Assert.Equal(6, bin.PackageQuantity);
		}

		[Fact]
		public void ABinTurnedToASerializedItemIsSerialized()
		{
			TestDatabase.Scalar("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1, Serialized) VALUES ('SR-0', 'Nut', 0)");
			TestDatabase.Scalar("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1, Serialized) VALUES ('SR-1', 'Drill', 1)");
			TestDatabase.Scalar("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item) VALUES ('85-S1', 85, 'S1', 'SR-0')");

			STATION bin = STATION.Get("85-S1");
			bin.Item = "SR-1";

			Assert.True(bin.IsSerialized);
		}

		/// <summary>
		/// A descriptor made from a type and property name (GenericPropertyDescriptor is internal)
		/// reads that property.
		/// </summary>
		[Fact]
		public void ADescriptorMadeFromATypeAndNameReadsTheProperty()
		{
			Type type = typeof(STATION).Assembly.GetType("ValviVik.CribMaster.Data.GenericPropertyDescriptor");
			var descriptor = (System.ComponentModel.PropertyDescriptor)Activator.CreateInstance(type,
				typeof(System.Collections.Generic.List<int>), typeof(int), "Count", new Attribute[0]);

			Assert.Equal(2, descriptor.GetValue(new System.Collections.Generic.List<int> { 4, 5 }));
		}

		/// <summary>A saved cross-reference re-checked with its own four values is not its own duplicate.</summary>
		[Fact]
		public void ASavedCrossReferenceIsNotADuplicateOfItself()
		{
			TestDatabase.Scalar("INSERT OR REPLACE INTO UserXRef (UserXRefNo, FromID, FromIDType, ToID, ToIDType) VALUES (85, 'F1', 1, 'T1', 2)");

			UserXRef xref = UserXRef.Get(85);
			xref.ToID = "T2";
			xref.ToID = "T1";

			Assert.True(xref.IsValid);
		}
	}
}
