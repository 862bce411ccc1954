namespace Csla.WORMapper.Util
{
	/// <summary>
	/// Summary description for IDeferredDelete.
	/// </summary>
	public interface IDeferredDelete
	{
      /// <summary>
      /// When true the delete is postponed rather than done at once.
      /// </summary>
      bool DeferredDelete { get; set;}
   }
}
