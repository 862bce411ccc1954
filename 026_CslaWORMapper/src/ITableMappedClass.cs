namespace Csla.WORMapper
{
	/// <summary>
	/// Marks an entity that maps a table (not a view), so its rows can be updated in place.
	/// </summary>
	public interface ITableMappedClass
	{
	}
}
