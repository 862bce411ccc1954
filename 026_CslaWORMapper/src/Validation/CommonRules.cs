using System;
using System.Linq.Expressions;
using ValviVik.CribMaster.Util;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.Serialization;
using Csla.WORMapper.Util;
using Csla.WORMapper.Properties;

namespace Csla.WORMapper.Validation
{
    /// <summary>
    /// Overrides rule arguments to include references to two properties.
    /// </summary>
    public class CommonRules
    {
        #region Dependent Value Exists

        /// <summary>
        /// Determines if two properties, one list and one object, contain the same value.
        /// </summary>
        /// <param name="target">The business object.</param>
        /// <param name="args">Details regarding the two properties to evaluate.</param>
        /// <returns>Returns true if the rule is valid with respect to this validation.</returns>
        /// <remarks>
        /// The logic depends on the value of the PropertyName it for a non-empty string to determine if the values have to exist.
        /// </remarks>
        public static bool DependencyPropertyKeyValueExists(object target, RuleArgs args)
        {
            bool rslt = true;
            DependencyRuleArgs eConversion = (DependencyRuleArgs)args;

            // Returns true when the key property is null or empty, so an optional key is not
            // treated as a missing row.
            object propertyValue = ReflectHelper.GetPropertyValue(target, eConversion.PropertyName);

            // Only validate the type if it exists.
            if (propertyValue != null && !string.IsNullOrEmpty(propertyValue.ToString()))
            {
                object objectValue = ReflectHelper.GetPropertyValue(target, eConversion.ObjectProperty.Name);

                // Value is specified but doesn't appear within corresponding table
                if (objectValue == null)
                {
                    // The key is set but the related object did not load, so the key does not
                    // match any row.
                    rslt = false;
                    var property = eConversion.ObjectProperty;
                    eConversion.Description = String.Format(Resources.IDS_MSG_VALUEFORTABLEDOESNOTEXIST, propertyValue,
                                                            property.Type.Name.ToUpperInvariant());
                }
                else if (propertyValue is string)
                {
                    // Some types are stored more than one way in the database.  This
                    //  value will attempt to get the one in sync when they change..
                    var pKey = objectValue as IPrimaryKey;
                    // Compared with object.Equals, so a string key and a key of another type never
                    // match and the key is rewritten.
                    if (pKey != null && !object.Equals(propertyValue, pKey.GetPrimaryKeyValue()))
                    {
                        // Setting the property may fire rule checks again on target during this
                        // rule.
                        ReflectHelper.SetPropertyValue(target, eConversion.PropertyName, pKey.GetPrimaryKeyValue());
                    }
                }
            }

            return rslt;
        }

        /// <summary>
        /// Initializes a new instance of the DependencyRuleArgs class, two values which are dependant on each other.
        /// </summary>
        public class DependencyRuleArgs : RuleArgs
        {
            /// <summary>
            /// Initializes a new instance of the DependencyRuleArgs class, two values which are dependant on each other.
            /// </summary>
            public DependencyRuleArgs(IPropertyInfo keyValueProperty, IPropertyInfo objectProperty)
                : this(keyValueProperty.Name, objectProperty) { }

            /// <summary>
            /// Initializes a new instance of the DependencyRuleArgs class, two values which are dependant on each other.
            /// </summary>
            public DependencyRuleArgs(string keyValueProperty, IPropertyInfo objectProperty)
                : base(keyValueProperty)
            {
                this.ObjectProperty = objectProperty;
            }

            /// <summary>
            /// Defines the second, related property to this rule which determines if the entered value exists in the referenced data type.
            /// </summary>
            public IPropertyInfo ObjectProperty { get; protected set; }
        }

        #endregion

        #region UniqueName

        /// <summary>
        /// Determines if the value entered for the specified property on the business object represents an existing value in the lookup table.
        /// </summary>
        /// <typeparam name="T">The business class which stores the data.</typeparam>
        /// <param name="target">The business object.</param>
        /// <param name="e">Details regarding the validation.</param>
        /// <returns>Returns true if the rule is valid with respect to this validation.</returns>
        /// <remarks>
        /// This rule automatically obtains the value of the column name from the CSLA registered property.
        /// In the event the CSLA property name is not of the same name as the database field name, use the override
        /// which takes this information directly.
        /// </remarks>
        public static bool UniqueName<T>(object target, RuleArgs e) where T : WORMapperBusinessBase<T>
        {
            // The class name is used as the table name when building the field name.
            string tableName = typeof(T).Name;

            object propertyValue = ReflectHelper.GetPropertyValue(target, e.PropertyName);
            var entity = target as WORMapperBusinessBase<T>;

            // Only validate the type if it exists, and not for a saved record whose value is unchanged.
            if (!EntityKey.IsNull(propertyValue, false) && (entity == null || entity.IsNew || entity.IsDirtyProperty(e.PropertyName)))
            {
                // Check for existance of the string value within the lookup table.
                var cmd = new WORMapperBusinessBase<T>.ExistsCommand();

                // If this rule supports a derived column name, use it.
                if (e is ColumnNameRuleArgs)
                {
                    // Result has the form Table.Column, for example Part.PartNo.
                    cmd.FieldName = tableName + "." + ((ColumnNameRuleArgs)e).ColumnName;
                }
                else
                {
                    cmd.FieldName = tableName + "." + WORMapperBusinessBase<T>.ColumnInfoCollection.GetColumnName(e.PropertyName);
                }

                // Pass the entire business
                if (cmd.ExecuteForType(typeof(T), propertyValue))
                {
                    // Already exists
                    e.Description = String.Format(Resources.IDS_MSG_RECORDALREADYEXISTS, typeof(T).Name,
                                                   cmd.FieldName, propertyValue);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Initializes a new instance of the ColumnNameRuleArgs class, more specifically a particular database column number.
        /// </summary>
        public class ColumnNameRuleArgs : RuleArgs
        {
            /// <summary>
            /// Initializes a new instance of the ColumnNameRuleArgs class, more specifically a particular database column number.
            /// </summary>
            public ColumnNameRuleArgs(IPropertyInfo property, string columnName)
                : this(property.Name, columnName) { }

            /// <summary>
            /// Initializes a new instance of the ColumnNameRuleArgs class, more specifically a particular database column number.
            /// </summary>
            public ColumnNameRuleArgs(string keyValueProperty, string columnName)
                : base(keyValueProperty)
            {
                this.ColumnName = columnName;
            }

            /// <summary>
            /// Defines the column name within the UniqueName rule.
            /// </summary>
            public string ColumnName { get; protected set; }
        }

        #endregion

        #region CustomFieldMaxLength

        internal static bool CustomFieldMaxLength(object target, RuleArgs e)
        {
            var eMaxLength = (DecoratedRuleArgs)e;
            // The cast throws if the args lack MaxLength or hold a non-int there; build these args
            // with CustomFieldMaxLengthRuleArgs.
            int nMaxLength = (int)eMaxLength["MaxLength"];
            // The value is read through the indexer by field name, which may differ from the
            // rule's property name; non-string values count as empty and pass.
            string str = ((IObjectHelper)target)[((string)eMaxLength["FieldName"])] as string;
            if (!string.IsNullOrEmpty(str))
            {
                // Example: MaxLength 10 with "ABCDEFGHIJK" (11 characters) fails; exactly 10
                // passes.
                if (str.Length > nMaxLength)
                {
                    e.Description = string.Format(Resources.IDS_MSG_FIELDLENGTHEXCEEDSMAXIMUM, Csla.Validation.RuleArgs.GetPropertyName(target, e), nMaxLength);
                    return false;
                }
            }

            return true;
        }

        internal class CustomFieldMaxLengthRuleArgs : Csla.Validation.CommonRules.MaxLengthRuleArgs
        {
            public CustomFieldMaxLengthRuleArgs(string propertyName, string fieldName, int nMaxLength)
                : base(propertyName, nMaxLength)
            {
                // Stored under the key that CustomFieldMaxLength reads by name.
                base["FieldName"] = fieldName;
            }
        }

        #endregion
    }
}
