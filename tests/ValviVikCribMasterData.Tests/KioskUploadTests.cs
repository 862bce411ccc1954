using System.Collections.Generic;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Options;
using Xunit;

namespace ValviVikCribMasterData.Tests
{
	/// <summary>
	/// What a kiosk writes into the central data when it uploads: a new employee with its cribs
	/// and granted functions, its machines' check-in, its changed options.
	/// </summary>
	[Collection("database")]
	public class KioskUploadTests
	{
		public KioskUploadTests()
		{
			TestDatabase.EnsureCreated();
		}

		[Fact]
		public void ANewEmployeeIsSavedWithItsCribsAndGrantsAndTheGrantIsFoundForItsFunction()
		{
			TestDatabase.Scalar("DELETE FROM EMPLOYEE WHERE ID = 'K1'");
			TestDatabase.Scalar("UPDATE FunctionNames SET FunctionId = 901 WHERE FunctionGrpName = 'Misc' AND FunctionName = 'ATR Options'"); // the schema's row

			EMPLOYEE employee = EMPLOYEE.Create();
			employee.Id = "K1";
			employee.Name = "Kiosk, One";
			employee.AddCrib(5);
			employee.AddCrib(6);
			employee.AddExtPermission(901, ExtSecurityType.Full);
			employee.Save();

			Assert.Equal(2L, TestDatabase.Scalar("SELECT COUNT(*) FROM EmployeeCrib WHERE EmployeeID = 'K1' AND Crib IN (5, 6)"));
			var grants = SecurityOptionsFetcher.FetchEmpSecurityList("Misc", "ATR Options");
			var grant = Assert.Single(grants, g => g.EmpId == "K1");
			Assert.Equal(EMPLOYEE.PermissionTypes.ATRUserOptions, grant.eId);
			Assert.Equal(EMPLOYEE.AccessOptions.AllRecords, grant.accessOption);
			Assert.Empty(SecurityOptionsFetcher.FetchEmpSecurityList("Misc", "No such function"));
		}

		[Fact]
		public void CheckInWritesEachMachineRowAndUpdatesItOnTheNextCheckIn()
		{
			NetStatX.CheckIn(new List<NetStatX.CheckInObject> { new NetStatX.CheckInObject(71, 70, "Good") { BatteryLevel = 80 } });
			NetStatX.CheckIn(new List<NetStatX.CheckInObject> { new NetStatX.CheckInObject(71, 70, "Shutdown") });

			NetStatX stat = NetStatX.GetFirst("StationNumber={0}", "", 71);
			Assert.Equal("Shutdown", stat.Action);
			Assert.Equal(70, stat.StationOwner);
			Assert.NotNull(stat.LogTime);
			Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM NetStatX WHERE StationNumber = 71"));
		}

		[Fact]
		public void OptionChangesAreStoredPerCribAndCribTypeInTheColumnOfTheirType()
		{
			var uploader = OptionChangeUploader.Create();
			uploader.AddOptionChange(new OptionChange { Crib = 81, OptionName = "Flip", Value = true });
			uploader.AddOptionChange(new OptionChange { Crib = 81, CribType = 7, OptionName = "Title", Value = "Bay" });
			uploader.Save();
			uploader = OptionChangeUploader.Create();
			uploader.AddOptionChange(new OptionChange { Crib = 81, OptionName = "Flip", Value = false });
			uploader.Save();

			Assert.Equal(0L, TestDatabase.Scalar("SELECT Int FROM ATRSettings WHERE Crib = 81 AND KeyName = 'Flip'"));
			Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM ATRSettings WHERE Crib = 81 AND KeyName = 'Flip'"));
			Assert.Equal("Bay", TestDatabase.Scalar("SELECT String FROM ATRSettings WHERE Crib = 81 AND KeyName = 'Title:7'"));
		}
	}
}
