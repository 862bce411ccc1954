/*
 * Creates a new T child for a list, reporting success as a bool.
 */
using System.Collections.Generic;

namespace Csla.WORMapper
{
   public interface IChildFactory<T> where T : WORMapperBusinessBase<T>
	{
      bool CreateChild(IList<T> list, out T newChild);
	}
}
