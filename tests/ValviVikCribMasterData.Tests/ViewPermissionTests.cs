using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using Xunit;

namespace ValviVikCribMasterData.Tests
{
	/// <summary>
	/// The data layer's permission rules for read-only views (types that are fetched but
	/// never saved).
	/// </summary>
	public class ViewPermissionTests
	{
		[Fact]
		public void AViewCanBeReadButNotModified()
		{
			Assert.True(SecurityMgrProxy.HasObjectPermission(typeof(VSecAuditHistory), PermissionType.Read, 0));
			Assert.False(SecurityMgrProxy.HasObjectPermission(typeof(VSecAuditHistory), PermissionType.Modify, 0));
		}
	}
}
