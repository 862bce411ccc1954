/*
 * Read-only indexed access to IBusinessObject items, plus dirty, valid and count state.
 */
namespace Csla.WORMapper
{
   public interface IBusinessObjectCollection
   {
      IBusinessObject this[int nIndex] { get; }

      bool IsDirty { get;}
      bool IsValid { get; }
      int Count { get; }
   }
}
