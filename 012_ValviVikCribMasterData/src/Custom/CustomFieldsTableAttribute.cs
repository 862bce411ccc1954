/*
 * Marks a class with the name of a table, which is set once in the constructor and can afterwards
 * be changed only from a subclass.
 */
using System;

namespace ValviVik.CribMaster.Data.Custom
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomFieldsTableAttribute : Attribute
    {
        public CustomFieldsTableAttribute(string tableName)
        {
            this.TableName = tableName;
        }

        public string TableName { get; protected set; }
    }
}
