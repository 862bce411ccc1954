/*
 * Primary-keyed object that tries a merge from a source and returns an object.
 */
namespace Csla.WORMapper.Util
{
   public interface IMergable : IPrimaryKey
   {
      object TryMerge(object source);
   }
}
