namespace Csla.WORMapper.Util
{
    public interface IFieldMappedProperty
    {
        // This interface designed to allow framework to query whether the given property is field-mapped or not
        string FieldName { get; }
        int Ordinal { get; }
    }
}
