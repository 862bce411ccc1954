/*
 * Reloads one child property by name, returning the result as object.
 */
namespace Csla.WORMapper.Util
{
   public interface IBusinessBase
   {
      object ReloadChildProperty(string propertyName);
   }
}
