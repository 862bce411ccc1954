/*
 * Checks a child's foreign key against an integrity rule, returning a bool.
 */
namespace Csla.WORMapper.Util
{
	public interface IValidateChildForeignKey
	{
		bool OnCheckForeignKey(IPrimaryKey child, ReferentialIntegrityRule rule, object key);
	}
}
