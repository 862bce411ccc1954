/*
 * A property mapped to a data field, known by field name and ordinal.
 */
namespace Csla.WORMapper.Util
{
   public interface IFieldMappedProperty
   {
      string FieldName { get;}

      int Ordinal { get; }
   }
}
