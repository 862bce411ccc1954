/*
 * Primary-keyed object that also supplies a list of its foreign-key references.
 */
using Csla.Core;
using Wilson.ORMapper;

namespace Csla.WORMapper.Util
{
	public interface IForeignKeyRules : IPrimaryKey
	{
		ForeignKeyReferenceList GetReferenceList();
	}
}
