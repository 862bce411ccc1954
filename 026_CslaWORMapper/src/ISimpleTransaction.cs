using Csla.Core;

namespace Csla.WORMapper
{
	/// <summary>
	/// Summary description for ISimpleTransaction.
	/// </summary>
	public interface ISimpleTransaction : Csla.Core.ITrackStatus
	{
		/// <summary>
		/// Saves the object inside a transaction supplied by the caller.
		/// </summary>
		void Update(TransactionContext transaction);
	}
}
