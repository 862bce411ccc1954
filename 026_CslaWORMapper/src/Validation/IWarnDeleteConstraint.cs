namespace Csla.WORMapper.Validation
{
	/// <summary>
	/// Summary description for IWarnDeleteConstraint.
	/// </summary>
	public interface IWarnDeleteConstraint
	{
		/// <summary>
		/// Returns true with a message when deletion is allowed but should warn.
		/// </summary>
		bool CheckForDeleteWarnings(out string message);

	}
}
