namespace Csla.WORMapper.Util
{
	/// <summary>
	/// Summary description for ITransactionDelete.
	/// </summary>
	public interface ITransactionDelete
	{
		/// <summary>
		/// Deletes the object inside the caller's transaction.
		/// </summary>
		void Delete(TransactionContext transaction);
	}
}
