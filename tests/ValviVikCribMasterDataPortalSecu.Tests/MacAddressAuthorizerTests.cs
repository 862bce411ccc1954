using System;
using Csla;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Security;
using Xunit;
using Role = ValviVik.CribMaster.BOL.ContextHelper.ApplicationRoleType;

namespace ValviVikCribMasterDataPortalSecu.Tests
{
	/// <summary>
	/// The data portal server lets a client's requests through only when its token matches its
	/// address and the address is registered (an active DeviceRouting "RDC:" row). Each test uses its
	/// own address, since accepted tokens stay cached in the process.
	/// </summary>
	public class MacAddressAuthorizerTests
	{
		private static DeviceRouting Fetch(string token, string address)
		{
			return ServerHost.Request(token, address, Role.CribMaster, () => DeviceRouting.Get("RDC:" + address.ToUpperInvariant()));
		}

		[Fact]
		public void UnregisteredClientIsRefusedUntilItRegisters()
		{
			string address = "00:1a:2b:3c:4d:01";
			var refused = Assert.Throws<DataPortalAccessException>(() => Fetch(ServerHost.Token(address, Role.Server), address));
			Assert.Equal("Client not authorized", refused.Message);

			string token = ServerHost.Register(address, "ADMIN");

			Assert.Equal("ADMIN", Fetch(token, address).Comments);
		}

		[Fact]
		public void RegistrationNeedsAnEmployeeWithThePermission()
		{
			var refused = Assert.Throws<DataPortalAccessException>(() => ServerHost.Register("00:1A:2B:3C:4D:02", "CLERK"));
			Assert.Equal("Employee CLERK does not have permission for this function.", refused.Message);
		}

		[Fact]
		public void TokenThatDoesNotMatchAddressOrRoleIsRefused()
		{
			string address = "00:1A:2B:3C:4D:03";
			string token = ServerHost.Register(address, "ADMIN");

			// made for another address, for a program of another role, of another token version, none
			Assert.Throws<DataPortalAccessException>(() => Fetch(ServerHost.Token("00:1A:2B:3C:4D:99", Role.Server), address));
			Assert.Throws<DataPortalAccessException>(() => Fetch(ServerHost.Token(address, Role.Web), address));
			Assert.Throws<DataPortalAccessException>(() => Fetch("1" + token.Substring(1), address));
			Assert.Throws<DataPortalAccessException>(() => Fetch(null, address));
		}

		[Fact]
		public void ServerAcceptsTokenRegisteredThroughTheAdministrationProgram()
		{
			string address = "00:1A:2B:3C:4D:04";
			ServerHost.Register(address, "ADMIN");

			Assert.NotNull(Fetch(ServerHost.Token(address, Role.Administrator3), address));
		}

		[Fact]
		public void DeactivatedAddressIsRefused()
		{
			string address = "00:1A:2B:3C:4D:05";
			string token = ServerHost.Register(address, "ADMIN");
			ServerHost.Request(null, null, Role.ValvivikAdministrator, () =>
			{
				DeviceRouting routing = DeviceRouting.Get("RDC:" + address);
				routing.DeviceInactive = true;
				return routing.Save();
			});

			Assert.Throws<DataPortalAccessException>(() => Fetch(token, address));
		}

		[Fact]
		public void AcceptedTokenIsRememberedForLaterRequests()
		{
			string address = "00:1A:2B:3C:4D:06";
			string token = ServerHost.Register(address, "ADMIN");
			Assert.NotNull(Fetch(token, address));

			// The registration goes (by the client's own request); the token holds until it expires.
			ServerHost.Request<object>(token, address, Role.CribMaster, () => { DeviceRouting.DeleteByKey("RDC:" + address); return null; });

			Assert.Null(Fetch(token, address));
		}

		[Fact]
		public void SchemaCategoriesAndExemptProgramsNeedNoRegistration()
		{
			Assert.NotEmpty(ServerHost.Request(null, null, Role.CribMaster, () => SchemaCategoryList.GetList()));
			Assert.Null(ServerHost.Request(null, null, Role.ValvivikAdministrator, () => DeviceRouting.Get("RDC:00:1A:2B:3C:4D:07")));
			Assert.Throws<DataPortalAccessException>(() => ServerHost.Request(null, null, Role.CribMaster, () => DeviceRouting.Get("RDC:00:1A:2B:3C:4D:07")));
		}
	}
}
