namespace Csla.WORMapper.Validation
{
	/// <summary>
	/// Summary description for ICheckDeleteConstraint.
	/// </summary>
	public interface ICheckDeleteConstraint
	{
      /// <summary>
      /// Returns false and sets message when the object must not be deleted.
      /// </summary>
      bool CanDeleteObject(out string message);
   }
}
