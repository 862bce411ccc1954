/*
 * Exposes custom field values as strings by member name, with a count and a CustomFieldList.
 */
using ValviVik.ATR.Data;



namespace ValviVik.ATR.Data
{
    public interface IWxCustomFields
    {
        string this[string memberName]
        {
            get;
            set;
        }

        int CustomFieldCount
        { get; }

        CustomFieldList FieldList
        { get; }

    }
}
