/*
 * Exposes an object's primary key, its value and its key property through methods.
 */
namespace Csla.WORMapper.Util
{
	public interface IPrimaryKey
	{
		string GetPrimaryKey();
		object GetPrimaryKeyValue();
  	  string GetPrimaryKeyProperty();
	}

}
