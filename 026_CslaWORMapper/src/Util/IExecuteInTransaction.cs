using System.Runtime.CompilerServices;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// Summary description for IExecuteInTransaction.
	/// </summary>
	public interface IExecuteInTransaction
	{
		/// <summary>
		/// Runs work that takes part in the caller's transaction.
		/// </summary>
		void Execute(TransactionContext transaction);
	}
}
