/*
 * Lets an implementer report which SchemaCategory value it belongs to.
 */
using ValviVik.ATR.Data;



namespace ValviVik.ATR.Data
{
    public interface ISchemaCategory
    {
        SchemaCategory GetSchemaCategory();
    }
}
