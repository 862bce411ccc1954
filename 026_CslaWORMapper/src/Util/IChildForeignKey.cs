/*
 * Internal contract for setting a foreign key on an ISimpleTransaction child.
 */
namespace Csla.WORMapper.Util
{
   internal interface IChildForeignKey
   {
      void SetChildForeignKey(ISimpleTransaction child);
   }
}
