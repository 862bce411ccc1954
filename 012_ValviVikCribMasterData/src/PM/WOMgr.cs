namespace ValviVik.CribMaster.Data.PM
{
	/// <summary>
	/// CMID T3303 Human/PM Simplification project
    /// Work Order Manager help class for Pieces class
	/// </summary>
	public class WOMgr
	{
	}
}
