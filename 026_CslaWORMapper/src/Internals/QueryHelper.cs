using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using System.Data;
using System.Data.Common;
using System.Text;
using System;

namespace Csla.WORMapper.Internals
{
   /// <summary>
   /// Helper class for Filter Collections
   /// </summary>
   internal class QueryHelper
   {
      #region Private Members

      /// <summary>
      /// Holds the SET list for an update or rename; left null by the select and SQL-format
      /// factories.
      /// </summary>
      private string _updateClause;

      /// <summary>
      /// Built up by appending " AND " between terms, so it starts null and stays null when there
      /// are no filter fields.
      /// </summary>
      private string _whereClause;

      private string _selectClause;

      /// <summary>
      /// Null when no filter value was bound as a parameter, so callers must pass or handle a null
      /// array.
      /// </summary>
      private Parameter[] _parameters;

      private System.Type _type;

      #endregion

      #region CreateFieldList
      /// <summary>
      /// Create the Delimited FieldList
      /// </summary>
      /// <param name="commands">WORMapper commands object</param>
      /// <param name="fieldMaps">Fields</param>
      public static string CreateFieldList(Commands commands, FieldMap[] fieldMaps)
      {
         return CreateFieldList(commands, fieldMaps, string.Empty);
      }
      #endregion

      #region GetFormattedWhereClause
      /// <summary>
      /// Formats and Escapes the the Where Clause
      /// </summary>
      /// <param name="s">Object Space</param>
      /// <param name="format">Format String</param>
      /// <param name="parameters">Parameters to use</param>
      /// <returns>String..</returns>
      public static string GetFormattedWhereClause(ObjectSpace s, string format, params object[] parameters)
      {
         // With no values there is nothing to substitute, so the format is returned as is, braces
         // and all.
         if (parameters == null || parameters.Length == 0)
            return format;

         object[] filterValues = new object[parameters.Length];

         for (int n = 0; n < parameters.Length; n++)
         {
            // Each value is cleaned by the mapper's own query helper before being spliced into the
            // text; the statement is not parameterized.
            filterValues[n] = s.QueryHelper.CleanValue(parameters[n]);
         }

         return string.Format(format, filterValues);
      }
      #endregion

      #region CreateFieldList
      public static string CreateFieldList(Commands commands, FieldMap[] fieldMaps, string parameterSuffix)
      {
         StringBuilder builder = new StringBuilder();

         for ( int n = 0; n < fieldMaps.Length; n++ )
         {
            // Produces "[Field] = @Param" plus the suffix, for example "[Name] = @Name, " for each
            // field before trimming.
            builder.Append(commands.GetDelimited(fieldMaps[n].Field) + " = " + fieldMaps[n].Parameter + parameterSuffix + ", ");
         }
         // Guarded so an empty field list returns an empty string instead of throwing on Remove.
         if (builder.Length >= 2)
            builder.Remove(builder.Length - 2, 2);    //Remove the Exta ","

         return builder.ToString();
      }
      #endregion

      #region GetKeyWhereClauseForRename
      /// <summary>
      /// Create a where clause for key fields.  
      /// </summary>
      /// <param name="entity">The entity to create the where clause for</param>
      /// <param name="commands">WORMapper commands to create the where clause for</param>
      /// <returns>A where clause based on the entities key fields</returns>
      public static string GetKeyWhereClauseForRename(EntityMap entity, Commands commands)
      {
         //For the prototype, we will only use the Primary fields, not the Alternate. Less Complexity
         StringBuilder builder = new StringBuilder();

         FieldMap[] keyFields = entity.KeyFields;

         for (int n = 0; n < keyFields.Length; n++)
         {
            if (n > 0)
               builder.Append(" AND ");

            // Key parameters carry a "_Prev" suffix so the old key values can be bound beside the
            // new ones of the same name; CreateForRename relies on this exact suffix.
            builder.Append(string.Format("{0} = {1}", commands.GetDelimited(entity.Table, keyFields[n].Field), keyFields[ n ].Parameter + "_Prev" ));
         }

         return builder.ToString();
      }
      #endregion

      #region Properties

      /// <summary>
      /// Gets updateClause
      /// </summary>
      public string UpdateClause
      {
         get { return _updateClause; }
      }

      /// <summary>
      /// Gets whereClause
      /// </summary>
      public string WhereClause
      {
         get { return _whereClause; }
      }

      /// <summary>
      /// Select Clause without the WHERE keyword
      /// </summary>
      public string SelectClause
      {
         get { return _selectClause; }
      }

      /// <summary>
      /// Query Parameters
      /// </summary>
      public Parameter[] Parameters
      {
         get { return _parameters; }
      }

      /// <summary>
      /// The Type of the PersistenBase object
      /// </summary>
      public System.Type Type
      {
         get { return _type; }
      }
      #endregion

      /// <summary>
      /// Builds "SELECT field FROM table" and an AND-joined filter; filterValues must be at least
      /// as long as filterFields.
      /// </summary>
      static public QueryHelper CreateForSelect(System.Type type, ObjectSpace objectSpace, string fieldName, string[] filterFields, object[] filterValues )
      {
         QueryHelper helper = new QueryHelper();
         helper._type       = type;

         Commands commands = objectSpace.Context.Mappings.Commands(helper._type);
         EntityMap entity  = objectSpace.Context.Mappings[ helper._type ];

         helper._selectClause = String.Format( "SELECT {0} FROM {1}", commands.GetDelimited( fieldName ), commands.GetTableName() );

         int count      = filterFields.Length;
         int actualParamCount = 0;
         Parameter[] tempParms = new Parameter[count];
         for (int n = 0; n < count; n++)
         {
            if ( n > 0 )
               helper._whereClause += " AND ";

            // A null value cannot be compared with "=", so the mapper builds the expression itself
            // and no parameter is added.
            if ( filterValues[ n ] == null )
            {
               helper._whereClause += commands.GetExpression( filterFields[ n ], filterValues[ n ] );
            }
            else
            {
               string paramDefault = objectSpace.Context.Provider.GetParameterDefault(filterFields[n]);

               helper._whereClause += String.Format("{0} = {1}", commands.GetDelimited(filterFields[n]), paramDefault);

               // Parameters are packed densely, so null filters leave unused slots at the end of
               // tempParms.
               tempParms[actualParamCount++] = new Parameter(paramDefault, filterValues[n], null);
            }
         }

         if ( actualParamCount > 0 )
         {
            // Trims the array only when some filters were null; for 3 fields with 1 null, 2
            // parameters are copied.
            if (actualParamCount == count)
            {
               helper._parameters = tempParms;
            }
            else
            {
               helper._parameters = new Parameter[actualParamCount];
               Array.Copy(tempParms, helper._parameters, actualParamCount);
            }
         }
         return helper;
      }

      static public QueryHelper CreateForUpdate(System.Type type, ObjectSpace objectSpace, string fieldName, string[] filterFields, object[] filterValues, object fieldValue )
      {
         QueryHelper helper = new QueryHelper();
         helper._type = type;

         Commands commands = objectSpace.Context.Mappings.Commands(helper._type);
         EntityMap entity = objectSpace.Context.Mappings[helper._type];

         //We got to get the types of all our filter fields.  This is so we can set the parameter correctly.
         //Can't be hardcoding goofy parameters names into the statement.
         string paramDefault = objectSpace.Context.Provider.GetParameterDefault(fieldName + "_Set");
         helper._updateClause = String.Format("{0} = {1}", commands.GetDelimited(fieldName), paramDefault);

         // Slot 0 is reserved for the updated field's value, so filter parameters start at index
         // 1.
         int count = filterFields.Length + 1;  //1 for the Update Field
         int actualParamCount = 0;
         Parameter[] tempParms = new Parameter[count];
         tempParms[actualParamCount++] = new Parameter(paramDefault, fieldValue, null);
         // The returned count is not used; BuildWhereClause has already stored the parameters on
         // the helper.
         actualParamCount = BuildWhereClause(objectSpace, filterFields, filterValues, helper, commands, count, actualParamCount, tempParms);
         return helper;
      }

      #region BuildWhereClause
      private static int BuildWhereClause(ObjectSpace objectSpace, string[] filterFields, object[] filterValues, QueryHelper helper, Commands commands, int count, int actualParamCount, Parameter[] tempParms)
      {
         for (int n = 0; n < filterFields.Length; n++)
         {
            if (n > 0)
               helper._whereClause += " AND ";

            if (filterValues[n] == null)
            {
               helper._whereClause += commands.GetExpression(filterFields[n], filterValues[n]);
            }
            else
            {
               string paramDefault = objectSpace.Context.Provider.GetParameterDefault(filterFields[n]);

               helper._whereClause += String.Format("{0} = {1}", commands.GetDelimited(filterFields[n]), paramDefault);
               tempParms[actualParamCount++] = new Parameter(paramDefault, filterValues[n], null);
            }
         }

         // Because the update value always takes slot 0, the count is at least 1 here and the
         // parameters are always set.
         if (actualParamCount > 0)
         {
            if (actualParamCount == count)
            {
               helper._parameters = tempParms;
            }
            else
            {
               helper._parameters = new Parameter[actualParamCount];
               Array.Copy(tempParms, helper._parameters, actualParamCount);
            }
         }

         return actualParamCount;
      }
      #endregion

      #region CombineParameters
      /// <summary>
      /// The start values come first, so their placeholder order must match the statement text.
      /// </summary>
      public static Parameter[] CombineParameters(Parameter[] start, Parameter[] end)
      {
         Parameter[] temp = new Parameter[start.Length + end.Length];

         start.CopyTo(temp, 0);
         end.CopyTo(temp, start.Length);

         return temp;
      }
      #endregion

      #region CreateForParameterizedSQL
      /// <summary>
      /// Creates a QueryHelper for executing Parameterized SQL, Requires the Parameter Offset
      /// to be 0
      /// </summary>
      /// <param name="type">The type to get the connection from</param>
      /// <param name="objectSpace">WORMapper ObjectSpace Object</param>
      /// <param name="format">The Command Format String</param>
      /// <param name="filterValues">The values to build the Parameters</param>
      static public QueryHelper CreateForParameterizedSQL(System.Type type, ObjectSpace objectSpace, string format, object[] filterValues)
      {
         return CreateForParameterizedSQL( type, objectSpace, format, filterValues, 0 );
      }

      /// <summary>
      /// Creates a QueryHelper for executing parameterized SQL, using the Orinal
      /// offset provided rather than 0.
      /// </summary>
      /// <param name="type">The type to get the connection from</param>
      /// <param name="objectSpace">WORMapper ObjectSpace Object</param>
      /// <param name="format">The Command Format String</param>
      /// <param name="filterValues">The values to build the Parameters</param>
      /// <param name="nOffset">The position offset to start the parameter name 
      /// generation</param>
      static public QueryHelper CreateForParameterizedSQL(System.Type type, ObjectSpace objectSpace, string format, object[] filterValues, int nOffset )
      {
         QueryHelper helper = new QueryHelper();

         //We need to get the type so we can get the commands object off the Mapping
         helper._type = type;

         int count = (filterValues == null) ? 0 : filterValues.Length;
         if ( count > 0 )
         {
            helper._parameters = new Parameter[count];
            string[] parameterNames = new string[count];
            for ( int n = 0; n < count; n++ )
            {
               // Names are built as "P" plus offset position, so a nonzero offset avoids name
               // clashes when this text is joined to another parameterized clause.
               string paramName      = objectSpace.Context.Provider.GetParameterDefault( "P" + ( n + nOffset ).ToString() );
               parameterNames[ n ]   = paramName;
               helper._parameters[ n ] = new Parameter( paramName, filterValues[ n ], null );
            }

            //build the where clause
            helper._whereClause = string.Format( format, parameterNames );
         }
         else
         {
            helper._whereClause = format;
         }

         return helper;
      }
      #endregion
      #region CreateForNonParameterizedSQL
      /// <summary>
      /// Creates a QueryHelper for executing NonParameterized SQL
      /// </summary>
      /// <param name="type">The type to get the connection from</param>
      /// <param name="format">The Command Format String</param>
      /// <param name="filterValues">The values to build the SQL or Where clause</param>
      public static QueryHelper CreateForNonParameterizedSQL(System.Type type, string format, object[] filterValues )
      {
         QueryHelper helper = new QueryHelper();

         //We need to get the type so we can get the commands object off the Mapping
         helper._type = type;

         int count = (filterValues == null) ? 0 : filterValues.Length;
         if ( count > 0 )
         {
            string[] parameterNames = new string[count];
            for (int n = 0; n < count; n++)
            {
               string parameterFormat;

               // A null element would throw here, since GetType is called on it directly.
               if (filterValues[ n ].GetType() == typeof(string))
               {
                  // Strings are quoted and have single quotes doubled; other values use ToString,
                  // which depends on the current culture.
                  parameterFormat = FormatEscape((string)filterValues[n]);
               }
               else
               {
                  parameterFormat = filterValues[n].ToString();
               }

               parameterNames[ n ]   = parameterFormat;
            }

            //Setup the Where Clause
            helper._whereClause = string.Format(format, parameterNames);
         }
         else
         {
            helper._whereClause = format;
         }

         return helper;
      }
      #endregion

      #region CreateForRename
      public static QueryHelper CreateForRename(object mappedObject, ObjectSpace objectSpace, object newKeyValue)
      {
         QueryHelper helper = new QueryHelper();

         helper._type = mappedObject.GetType();
         
         Commands commands = objectSpace.Context.Mappings.Commands(helper._type);
         EntityMap entity  = objectSpace.Context.Mappings[ helper._type ];

         // The WHERE matches on the old key through the "_Prev" parameters while the SET assigns
         // the new key.
         helper._whereClause = GetKeyWhereClauseForRename(entity, commands);

         //Create an update clause for the entire set of keys
         helper._updateClause = CreateFieldList(commands, entity.KeyFields);

         //Get OLD Key Value   (this could be a tuple if multiple fields)
         object oldKeyValue = new EntityKey(objectSpace.Context, mappedObject, true).Value;

         int keyCount  = entity.KeyFields.Length;
         // The first half holds new key values and the second half the old ones, in key field
         // order.
         helper._parameters = new Parameter[ keyCount * 2 ];

         for (int n = 0; n < keyCount; n++)
         {
            // With a composite key both values must be object arrays with one element per key
            // field, or the cast fails.
            helper._parameters[ n ]          = new Parameter(entity.KeyFields[n].Parameter,          keyCount > 1 ? ((object[])newKeyValue)[n] : newKeyValue, null);
            helper._parameters[ keyCount+n ] = new Parameter(entity.KeyFields[ n ].Parameter + "_Prev", keyCount > 1 ? ((object[])oldKeyValue)[n] : oldKeyValue, null);
         }

         return helper;
      }
      #endregion
      /// <summary>
      /// Needs an update clause, so it only suits helpers made by CreateForUpdate or
      /// CreateForRename.
      /// </summary>
      public void Execute(TransactionContext trans)
      {
         trans.ExecuteUpdate(_type, _whereClause, _updateClause, _parameters);
      }

      /// <summary>
      /// MSSQL uses an Escape of '' in place of '  Quick method to easy the formatting of SQL Statements
      /// </summary>
      static public string FormatEscape(string escaped)
      {
         // For example O'Brien becomes 'O''Brien'.
         return "'" + escaped.Replace( "'", "''" ) + "'";
      }

      static public string FormatEscape(object escaped )
      {
         if (escaped is string)
            return FormatEscape((string)escaped);

         return escaped.ToString();
      }

      public object Select(ObjectSpace objectSpace)
      {
         // Assumes a where clause exists; with none the text ends in "WHERE " plus nothing.
         return objectSpace.Context.Connection.GetScalarValue(_type, CommandInfo.SelectExpression, _selectClause + " WHERE " + _whereClause, _parameters);
      }

      public object Select(TransactionContext trans)
      {
         return trans.ExecuteScalar(_type, _selectClause + " WHERE " + _whereClause, _parameters);
      }
   }
}
