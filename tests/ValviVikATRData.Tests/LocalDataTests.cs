using System;
using System.Collections.Generic;
using System.Linq;
using Csla.WORMapper;
using ValviVik.ATR.Data;
using Xunit;

namespace ValviVikATRData.Tests
{
	/// <summary>
	/// The kiosk's items, bins, transactions, employees and RFID tags saved, read back and
	/// listed through their ValviVik.ATR.Data entities.
	/// </summary>
	public class LocalDataTests
	{
		public LocalDataTests()
		{
			LocalDatabase.EnsureCreated();
		}

		private static STATION NewBin(string cribBin, string item, int crib, int quantity)
		{
			STATION bin = WORMapperBusinessBase<STATION>.Create();
			bin.CribBin = cribBin;
			bin.Item = item;
			bin.Crib = crib;
			bin.SetBinQuantity(quantity);
			return bin.Save();
		}

		[Fact]
		public void SavesGetsAndListsItemsBinsTransactionsEmployeesAndTags()
		{
			// items and bins: a bin shows its item's description from the item table
			Inventry item = WORMapperBusinessBase<Inventry>.Create();
			item.ItemNumber = "J026-DRILL";
			item.Description1 = "Drill 6mm";
			item.Save();
			NewBin("26-B2", "J026-DRILL", 26, 5);
			NewBin("26-B1", "J026-DRILL", 26, 3);
			NewBin("27-B1", "J026-DRILL", 27, 9);

			IList<STATION> bins = STATION.GetList("CRIB = {0} AND BINQUANTITY > {1}", "CRIBBIN", 26, 0);
			Assert.Equal(new[] { "26-B1", "26-B2" }, bins.Select(b => b.CribBin).ToArray());
			Assert.Equal("Drill 6mm", bins[0].Description1);
			Assert.Equal(5, STATION.Get("26-B2").BinQuantity);
			Assert.Equal(17, Inventry.Get("J026-DRILL").Quantity);

			// transactions: the database numbers them
			AtrLiteTrans trans = AtrLiteTrans.Create(26);
			trans.EmployeeID = "E026";
			trans.CribBin = "26-B2";
			trans.Item = "J026-DRILL";
			trans.Quantity = 2;
			trans.UpdateStatus = (byte)AtrLiteTrans.TransUpdateStatus.Pending;
			trans.TransTime = new DateTime(2026, 12, 13, 8, 30, 0);
			trans = trans.Save();
			Assert.True(trans.Id > 0);
			AtrLiteTrans read = AtrLiteTrans.Get(trans.Id);
			Assert.Equal(2, read.Quantity);
			Assert.Equal(new DateTime(2026, 12, 13, 8, 30, 0), read.TransTime);
			Assert.Single(AtrLiteTrans.GetList("UPDATESTATUS = {0} AND EMPLOYEEID = {1}", "ID", (byte)AtrLiteTrans.TransUpdateStatus.Pending, "E026"));

			// employees and their cribs
			Employee employee = WORMapperBusinessBase<Employee>.Create();
			employee.Id = "E026";
			employee.Name = "O'Hara, Ann";
			employee.BadgeNumber = "B-026";
			employee.Save();
			EmployeeCrib employeeCrib = WORMapperBusinessBase<EmployeeCrib>.Create();
			employeeCrib.Id = "E026";
			employeeCrib.Crib = 26;
			employeeCrib.Save();
			Assert.Equal("Ann", Employee.Get("E026").FirstName);
			Assert.Equal("O'Hara, Ann", WORMapperBusinessBase<Employee>.GetField<string>("Name", "E026"));
			Assert.Equal(26, EmployeeCrib.GetList("EMPLOYEEID = {0}", "CRIB", "E026").Single().Crib);

			// RFID tags: stored upper-case and found again by tag
			LocalRFID tag = new LocalRfidCache().AddNew("e2003411b802");
			tag.EmployeeID = "E026";
			tag.Save();
			string employeeId;
			Assert.True(LocalRFID.IsEmployeeTag("E2003411B802", out employeeId));
			Assert.Equal("E026", employeeId);
		}

		[Fact]
		public void ABinAlreadyStoredIsRefusedByTheTable()
		{
			// The local types carry no key rule of their own: the table's key refuses the row.
			NewBin("29-D1", "J026-KEY", 29, 1);
			STATION again = WORMapperBusinessBase<STATION>.Create();
			again.CribBin = "29-D1";
			again.Crib = 30;

			Assert.ThrowsAny<Exception>(() => again.Save());
			Assert.Equal(29, STATION.Get("29-D1").Crib);
		}

		[Fact]
		public void SetCribTypeLinksEveryCribButTheDeviceCribToTheDeviceCrib()
		{
			foreach (short number in new short[] { 41, 42 })
			{
				Crib crib = WORMapperBusinessBase<Crib>.Create();
				crib.CribMember = number;
				crib.DeviceCrib = 99;
				crib.Save();
			}

			Crib.SetCribType(41, 7, 41);
			Crib.SetCribType(42, 8, 41);

			Assert.Equal(7, Crib.Get((short)41).CribType);
			Assert.Null(Crib.Get((short)41).DeviceCrib);
			Assert.Equal(8, Crib.Get((short)42).CribType);
			Assert.Equal(41, Crib.Get((short)42).DeviceCrib);
		}

		[Fact]
		public void ALongMessageIsCutToItsColumnSoTheSaveSucceeds()
		{
			AtrLiteTrans trans = AtrLiteTrans.Create(30);
			trans.SetTrimmedMessage(new string('x', 300));
			trans = trans.Save();

			Assert.Equal(255, AtrLiteTrans.Get(trans.Id).Message.Length);
		}

		[Fact]
		public void TheTagCacheIgnoresLetterCaseAndLoadsStoredTags()
		{
			LocalRFID stored = new LocalRfidCache().AddNew("abc031");
			stored.ItemNumber = "J026-TAG";
			stored.Save();

			LocalRfidCache cache = new LocalRfidCache();
			LocalRFID found = cache.ReadCache("Abc031");

			Assert.NotNull(found);
			Assert.Equal("ABC031", found.RFID);
			Assert.Equal("J026-TAG", found.ItemNumber);
			Assert.Same(found, cache.ReadCache("ABC031"));
		}
	}
}
