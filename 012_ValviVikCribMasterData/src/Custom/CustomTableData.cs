/*
 * Represents one row of a code/description lookup table, where the table, key column and
 * description column are chosen at runtime by a Criteria rather than fixed in the class.
 * DataPortal_Fetch builds a SELECT from the criteria, and ReadData loads the code, the description
 * and any per-table custom fields by column name. Update chooses insert, delete or update; a
 * changed key is also written to every referencing table through ReferentialIntegrityRules, and
 * the cached entry for the criteria is then evicted. Custom-field values sit in a string array
 * whose positions follow the criteria's name-to-index map, and property descriptors publish them
 * for data binding from static caches keyed by table. TryMerge repoints another record's
 * references to this one and deletes that record in one transaction.
 */
using System;
using Csla;
using Csla.WORMapper.Util;
using Csla.WORMapper;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data.Custom
{
	/// <summary>
	/// CustomTableData (editable root object).
	/// </summary>
	/// <remarks>
	/// This is a generated <see cref="CustomTableData"/> business object. Modify this class to add custom behavior.
	/// </remarks>
   [Serializable]
   [DatabaseKey( "Base" )]
   public partial class CustomTableData : TransactionableObject<CustomTableData>, IForeignKeyRules, IPrimaryKey
         , ICustomTypeDescriptor, IWxCustomFields, IPersist, ICustomTableDataCriteria, IMergable
	{
      /// <summary>
      /// Shared by every instance and thread: holds the unfiltered descriptor collection for the
      /// table named in _propCacheTableName, and is replaced whenever a different table asks for
      /// descriptors.
      /// </summary>
      static private PropertyDescriptorCollection _propCache;
      static private string _propCacheTableName;
      /// <summary>
      /// Holds the last attribute-filtered descriptor collection, reused only for an equal Criteria
      /// and an attribute set that IsValid accepts.
      /// </summary>
      static private FilterCache _filterCache;
      /// <summary>
      /// Per-instance custom-field values, created on first access with one slot per custom field;
      /// slot i belongs to the field that CustomFieldMap maps to i.
      /// </summary>
      private string[] _customFields;

      /// <summary>
      /// Source of each table's custom-field list, read by Criteria.CustomFields; while it is null,
      /// no table has custom fields.
      /// </summary>
      internal static ICustomFieldProvider CustomFieldManager
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the Code.
      /// </summary>
      /// <value>The Code.</value>
      private static PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);
      public string Code
      {
         get { return GetProperty( CodeProperty ); }
         set { SetProperty( CodeProperty, value ); }
      }



      /// <summary>
      /// Gets or sets the Description.
      /// </summary>
      /// <value>The Description.</value>
      private static PropertyInfo<string> CodeDescriptionProperty = RegisterProperty<string>(c => c.CodeDescription);
      public string CodeDescription
      {
         get
         {
            return GetProperty( CodeDescriptionProperty );
         }
         set
         {
            SetProperty( CodeDescriptionProperty, value );
         }
      }

      /// <summary>
      /// Nearly all data access and custom-field members dereference this, so it must be set before
      /// saving, deleting or touching custom fields; ReadData sets it when a row is fetched.
      /// </summary>
      private static PropertyInfo<Criteria> CriteriaProperty = RegisterProperty<Criteria>(c => c.RowCriteria);
      public Criteria RowCriteria
      {
         get { return GetProperty( CriteriaProperty ); }
         set { SetProperty( CriteriaProperty, value ); }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="CustomTableData"/> class for deserialization
      /// </summary>
         protected internal CustomTableData()
         {
            DisableIEditableObject = true;
         }

      /// <summary>
      /// Runs the rules at once, so a fresh object with an empty Code reports the required-field
      /// rule as broken before any edit.
      /// </summary>
      protected override void DataPortal_Create()
      {
         ValidationRules.CheckRules();
      }
      #region 'Data Access'

      protected override void AddBusinessRules()
      {
         base.AddBusinessRules();

         ValidationRules.AddRule( CommonRules.StringRequired, CodeProperty );        
         // Uniqueness needs a database lookup per check, so UniqueName limits when it queries.
         ValidationRules.AddRule<CustomTableData>(UniqueName, CodeProperty );        
      }

      /// <summary>
      /// Queries only for a new object or a changed Code, so an unchanged saved record never
      /// clashes with itself. It fetches with the same table, key and description columns plus
      /// target.Code; DataPortal_Fetch marks the result new when no row matches, so a result that
      /// is not new means the key is taken. Example: renaming "A1" to "B2" while a "B2" row exists
      /// sets the description and returns false.
      /// </summary>
      public static bool UniqueName(CustomTableData target, RuleArgs e)
      {
         if( target.IsNew || target.IsDirtyProperty( e.PropertyName ) )
         {
            if( !string.IsNullOrEmpty( target.Code ) )
            {

               CustomTableData existingRec = DataPortal.Fetch<CustomTableData>( new Criteria()
                  {
                     TableName = target.RowCriteria.TableName,
                     KeyName = target.RowCriteria.KeyName,
                     ColumnName = target.RowCriteria.ColumnName,
                     Code = target.Code
                  } );

               if( existingRec != null && !existingRec.IsNew )
               {
                  e.Description = string.Format( "Record of type {0} with {1} key/value '{2}' already exists. Value must be unique.", target.RowCriteria.TableName, target.RowCriteria.KeyName,
                        target.Code );
                  return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Runs under the "Base" key, the same one named in the DatabaseKey attribute.
      /// </summary>
      protected override void DataPortal_DeleteSelf()
      {
         TransactionContext.ExecuteInTransaction( "Base", new TransactionContext.Action( this.ExecuteDelete ) );
      }

      /// <summary>
      /// Loads a <see cref="CustomTableData"/> object from the database, based on given criteria.
      /// </summary>
      /// <param name="criteria">The criteria.</param>
      protected override void DataPortal_Fetch( object criteria )
      {
         // Any argument that is not a Criteria leaves the object as it is.
         if( criteria is Criteria )
         {
            Criteria c = (Criteria)criteria;

            // The SELECT carries one {0} placeholder, bound here to c.Code.
            IDataReader dataReader = Csla.WORMapper.TransactionContext.GetTransactionContext( "Base" ).GetDataReader( c.GetSelectSQL(), c.Code );
            using( dataReader )
            {
               // Only the first row is loaded. With no row the object is marked new and
               // RowCriteria stays unset, which is how UniqueName tells that nothing matched.
               if( dataReader.Read() )
               {
                  ReadData( c, dataReader );
                  return;
               }
               else
               {
                  base.MarkNew();
               }

            }
         }
      }



      /// <summary>
      /// Reads columns by the names held in the criteria. Custom fields are taken in the order of
      /// c.CustomFields, so counter i matches the slot that CustomFieldMap gives that field; a null
      /// or DBNull value leaves its slot null. RowCriteria must be assigned first because sizing
      /// the custom-field array reads its count.
      /// </summary>
      protected internal void ReadData(Criteria c, IDataReader reader)
      {
         // load RowCriteria so that it will be available when performing the MarkClean
         this.RowCriteria = c;

         // A DBNull key or description becomes an empty string through ToString.
         LoadProperty<string>( CodeProperty, reader[c.KeyName].ToString() );
         LoadProperty<string>( CodeDescriptionProperty, reader[c.ColumnName].ToString() );
         if( c.CustomFields != null )
         {
            int i = 0;
            foreach( DataDictionary dd in c.CustomFields )
            {
               object value = reader[dd.ColumnName];
               if( value != null && !DBNull.Value.Equals( value ) )
               {
                  SetCustomField( i, value.ToString() );
               }
               i++;
            }
         }

      }
      /// <summary>
      /// Reads by position, column 0 as the code and 1 as the description, ignoring the criteria's
      /// column names, and loads no custom fields.
      /// </summary>
      protected internal void ReadAnonymousData( Criteria c, IDataReader reader )
      {
         // load RowCriteria so that it will be available when performing the MarkClean
         this.RowCriteria = c;

         // load properties from reader to object
         LoadProperty<string>( CodeProperty, reader[0].ToString() );
         LoadProperty<string>( CodeDescriptionProperty, reader[1].ToString() );
      }


      /// <summary>
      /// Writes the changes of this object to the database within the given transaction.
      /// </summary>
      /// <param name="transaction"></param>
      public override void Update( TransactionContext transaction )
      {
         // IsNew is checked first, then IsDeleted; any other object is updated in place.
         if( this.IsNew )
         {
            ExecuteInsert( transaction );
         }
         else if( this.IsDeleted )
         {
            ExecuteDelete( transaction );
         }
         else
         {
            // originalValue is the previous Code after a rename, otherwise the current Code. The
            // row is updated first, located by that old key, and referencing rows follow. Example:
            // Code "A" to "B" sets the key to "B" where it was "A", then every foreign table's
            // column goes from "A" to "B".
            object originalValue;
            bool isRenamed = IsRenamed( out originalValue );

            ExecuteUpdate( transaction, originalValue );

            if( isRenamed )
            {
               ExecuteRename( transaction, originalValue );
            }
         }

         // reset the list so that it forces getting the latest and greatest
         // when the name/id changes the old name will stay in the cache until
         // the cache is reset.
         CustomTableDataCache.Cache.RemoveKey(this.RowCriteria);
      }

      /// <summary>
      /// Runs one UPDATE per rule for this table. The doubled braces leave {0} and {1}
      /// placeholders, bound to the new Code and the old value.
      /// </summary>
      private void ExecuteRename( TransactionContext transaction, object originalValue )
      {
         foreach( ReferentialIntegrityRule rule in ReferentialIntegrityRules.GetRules(RowCriteria.TableName) )
         {
            transaction.ExecuteCommand( string.Format( "UPDATE {0} SET {1}={{0}} WHERE {1}={{1}}",
                  rule.ForeignKeyTable, rule.ForeignColumnName ), Code, originalValue );
         }
      }

      /// <summary>
      /// The SET list holds only a changed Code, a changed description and changed custom fields,
      /// and nothing runs when none changed. The WHERE clause matches the passed key and also the
      /// original values of each changed description or custom field, so a row altered by someone
      /// else since the fetch is not matched. Example: only the description going from "Old" to
      /// "New" gives SET description = "New" WHERE key = code AND description = "Old".
      /// </summary>
      private void ExecuteUpdate( TransactionContext transaction, object originalKeyValue )
      {
         SQLFilterBuilder filter = new SQLFilterBuilder();

         filter.Append( string.Format( "UPDATE {0} SET ", RowCriteria.TableName ) );
         if( IsDirtyProperty( "Code" ) )
            filter.AppendField( RowCriteria.KeyName, Code );
         if( IsDirtyProperty( "CodeDescription" ) )
         {
            // Parameters.Length counts the fields already added, so a comma is written only after
            // an earlier field.
            if( filter.Parameters.Length > 0 )
               filter.Append( ',' );
            filter.AppendField( RowCriteria.ColumnName, CodeDescription );
         }

         object original;
         // A custom field counts as changed only by IsDirtyCustomField, that is, by its entry in
         // cl.
         foreach( string fieldMember in CustomFieldNames )
         {
            if( IsDirtyCustomField( fieldMember, out original ) )
            {
               if( filter.Parameters.Length > 0 )
                  filter.Append( ',' );
               filter.AppendField( fieldMember, GetCustomField( fieldMember ) );
            }
         }

         // return if no data to update
         if( filter.Parameters.Length == 0 )
            return;

         // add the key/id field
         filter.Append( " WHERE " );
         // Matches on the value passed in, the pre-rename key when Code changed, so the row is
         // still found after its key is edited.
         filter.AppendField( RowCriteria.KeyName, originalKeyValue );

         // append original values on the were clause for concurrency checking
         if( IsDirtyProperty( "CodeDescription", out original ) )
         {
            filter.Append( " AND " );
            filter.AppendField( RowCriteria.ColumnName, original, true );
         }
         foreach( string fieldMember in CustomFieldNames )
         {
            if( IsDirtyCustomField( fieldMember, out original ) )
            {
               filter.Append( " AND " );
               filter.AppendField( fieldMember, original, true );
            }
         }

         transaction.ExecuteCommand( filter.GetFilterString(), filter.Parameters );
      }

      /// <summary>
      /// References are removed first, so no referencing rows are left once the row goes. The row
      /// is matched on its key, its current description and every custom field value; afterwards
      /// MarkOld marks the object as not new.
      /// </summary>
      private void ExecuteDelete( TransactionContext transaction )
      {
         DeleteReferences( transaction );
         
         SQLFilterBuilder filter = new SQLFilterBuilder();

         filter.Append( string.Format( "DELETE FROM {0} WHERE ", RowCriteria.TableName ) );
         filter.AppendField( RowCriteria.KeyName, Code );
         filter.Append( " AND " );
         filter.AppendField( RowCriteria.ColumnName, CodeDescription, true );
         foreach( string fieldMember in CustomFieldNames )
         {
            filter.Append( " AND " );
            filter.AppendField( fieldMember, GetCustomField( fieldMember ), true );
         }

         transaction.ExecuteCommand( filter.GetFilterString(), filter.Parameters );
         MarkOld();

      }

      /// <summary>
      /// Each rule for this table removes the rows that point at this Code; subclasses may override
      /// this.
      /// </summary>
      public virtual void DeleteReferences( TransactionContext transaction )
      {
         foreach( ReferentialIntegrityRule rule in ReferentialIntegrityRules.GetRules(RowCriteria.TableName))
         {
            rule.DeleteReferences( this.GetPrimaryKeyValue(), transaction );
         }
      }

      /// <summary>
      /// Code and description take placeholders {0} and {1}, and each custom field takes the next
      /// number. Column names come from GetCustomFieldSelect, each prefixed by ", ". Example: with
      /// fields X and Y this gives INSERT INTO T(K, D, X, Y) VALUES({0}, {1}, {2}, {3}) and values
      /// [Code, description, x, y]. Columns and values line up because both come from the same
      /// criteria list in the same order.
      /// </summary>
      private void ExecuteInsert( TransactionContext transaction )
      {
         StringBuilder filter = new StringBuilder();
         var vals = new ArrayList(CustomFieldNameCount + 2);

         int i = 2;
         vals.Add( Code );
         vals.Add( CodeDescription );

         filter.AppendFormat( "INSERT INTO {0}({1}, {2}{3}) VALUES({{0}}, {{1}}", RowCriteria.TableName, RowCriteria.KeyName, RowCriteria.ColumnName, RowCriteria.GetCustomFieldSelect() );
         foreach( string fieldMember in CustomFieldNames )
         {
            filter.Append( ", {" ); filter.Append( i++ ); filter.Append( '}' );

            vals.Add( GetCustomField( fieldMember ) );
         }
         filter.Append( ')' );

         transaction.ExecuteCommand<CustomTableData>( filter.ToString(), vals.ToArray() );
      }

      /// <summary>
      /// Save the object to the database.
      /// </summary>
      public override CustomTableData Save()
      {
         // CSLA's Save can return a different instance from the one it was called on; when it
         // does, the cache entry for this criteria is dropped too.
         var ourCopy = this;
         var valmerge = base.Save();
         if (ourCopy != valmerge) { // CSLA replaced itself, so clear cache
            CustomTableDataCache.Cache.RemoveKey(this.RowCriteria);
         }
         return valmerge;
      }

      private bool IsRenamed()
      {
         object originalValue;
         return IsRenamed( out originalValue );
      }
      /// <summary>
      /// True only for an object that is not new and whose Code changed from a non-empty original,
      /// which is then passed out. Otherwise the out value is the current Code, so callers can
      /// always use it as the key in a WHERE clause.
      /// </summary>
      private bool IsRenamed( out object originalValue )
      {
         if( !IsNew && IsDirtyProperty( "Code", out originalValue ) && !string.IsNullOrEmpty( originalValue.ToString() ) )
         {
            return true;
         }
         else
         {
            originalValue = Code;
            return false;
         }
      }

      /// <summary>
      /// Reports changes to the registered properties and also any entry in cl.
      /// </summary>
      public override bool IsDirty
      {
         get { return base.IsDirty || (cl != null && cl.Count > 0); }
      }
      /// <summary>
      /// A field is changed only when cl holds an entry for it that differs from the current value
      /// by Equals. That entry is passed out as the original; otherwise original is null.
      /// </summary>
      protected bool IsDirtyCustomField( string fieldMember, out object original )
      {
         bool dirty = false;
         original = null;
         if(cl != null && cl.Contains( fieldMember ) )
         {
            object originalValue = cl[fieldMember];
            object currentvalue = GetCustomField( fieldMember );
            if( !Equals(originalValue, currentvalue) )
            {
               original = originalValue;
               dirty = true;
            }
         }
         return dirty;
      }
      /// <summary>
      /// When a saved object's string key has changed, the identity becomes "new/old", for example
      /// "B/A", so the edited and stored states differ. A null key gives a fresh Guid.
      /// </summary>
      protected override object GetIdValue()
      {
         object id = GetPrimaryKeyValue();
         object original;
         if( !IsNew && id != null && id.GetType() == typeof( string ) && !IsNew && IsDirtyProperty( GetPrimaryKey(), out original ) && !string.IsNullOrEmpty( original.ToString() ) )
         {
            return id.ToString() + "/" + original.ToString();
         }
         else
         {
            if( id == null )
               id = Guid.NewGuid();
         }
         return id;
      }

      #endregion //Data Access

      #region IPrimaryKey Members
      /// <summary>
      /// Returns the property value, while GetPrimaryKey returns the key column name and PrimaryKey
      /// the property name "Code".
      /// </summary>
      public object GetPrimaryKeyValue()
      {
         return this.Code;
      }

      public static string PrimaryKey
      {
         get { return "Code"; }
      }
      public string GetPrimaryKeyProperty()
      {
         return "Code";
      }
      #endregion //IPrimaryKey Members

      #region ICustomTypeDescriptor

      /// <summary>
      /// The ICustomTypeDescriptor members pass noCustomTypeDesc as true, so TypeDescriptor reads
      /// the class metadata instead of calling back into this implementation.
      /// </summary>
      AttributeCollection ICustomTypeDescriptor.GetAttributes()
      {
         return TypeDescriptor.GetAttributes( this, true );
      }

      string ICustomTypeDescriptor.GetClassName()
      {
         return TypeDescriptor.GetClassName( this, true );
      }

      string ICustomTypeDescriptor.GetComponentName()
      {
         return TypeDescriptor.GetComponentName( this, true );
      }

      TypeConverter ICustomTypeDescriptor.GetConverter()
      {
         return TypeDescriptor.GetConverter( this, true );
      }

      EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
      {
         return TypeDescriptor.GetDefaultEvent( this, true );
      }

      PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
      {
         return TypeDescriptor.GetDefaultProperty( this, true );
      }

      object ICustomTypeDescriptor.GetEditor( Type editorBaseType )
      {
         return TypeDescriptor.GetEditor( this, editorBaseType, true );
      }

      EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
      {
         return TypeDescriptor.GetEvents( this, true );
      }

      EventDescriptorCollection ICustomTypeDescriptor.GetEvents( Attribute[] atttributes )
      {
         return TypeDescriptor.GetEvents( this, atttributes, true );
      }

      /// <summary>
      /// Custom-field descriptors act on the instance that supplied them.
      /// </summary>
      object ICustomTypeDescriptor.GetPropertyOwner( PropertyDescriptor pd )
      {
         return this;
      }

      /// <summary>
      /// Goes straight to TypeDescriptor, so this overload lists no custom fields; only the
      /// overload taking attributes adds them.
      /// </summary>
      PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
      {
         return TypeDescriptor.GetProperties( this, true );
      }

      PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties( Attribute[] attributes )
      {
         return GetPropertyDescriptorCollection( attributes );
      }

      /// <summary>
      /// Builds the class's own descriptors plus one browsable string descriptor for each custom
      /// field. An unfiltered result is cached per table name and a filtered one per Criteria and
      /// attribute set. Because Criteria equality includes Code, filtered results are reused only
      /// for the same record, while unfiltered ones are shared by every row of a table; code
      /// alternating between two tables rebuilds the unfiltered cache at each switch.
      /// </summary>
      private PropertyDescriptorCollection GetPropertyDescriptorCollection( Attribute[] attributes )
      {
         bool filtered = (attributes != null && attributes.Length > 0);

         string tableName = (RowCriteria != null) ? RowCriteria.TableName : null;
         // A null table name matches a cache stored for a null name, which covers objects with no
         // RowCriteria.
         PropertyDescriptorCollection returnValue = string.Equals( _propCacheTableName, tableName ) ? _propCache : null;
         FilterCache theFilterCache = _filterCache;
         // Reads the static into a local so a swap by another thread cannot split the check and
         // the return.
         if( filtered && theFilterCache != null && Equals( RowCriteria, theFilterCache.Criteria ) && theFilterCache.IsValid( attributes ) )
         {
            return theFilterCache.FilteredProperties;
         }
         if( !filtered && returnValue != null )
         {
            return returnValue;
         }
         // The result starts empty and is filled by hand so that custom-field descriptors can be
         // appended.
         returnValue = new PropertyDescriptorCollection( null );

         foreach( PropertyDescriptor propDesc in TypeDescriptor.GetProperties( GetType(), attributes ) )
         {
            returnValue.Add( propDesc );
         }

         if( CustomFieldNames != null && this != null )
         {
            foreach( string fieldMember in CustomFieldNames )
            {
               returnValue.Add(
                  new GenericPropertyDescriptor(
                     GetType(),
                     typeof( string ),
                     fieldMember,
                     new Attribute[] { new BrowsableAttribute( true ) },
                     true ) );
            }
         }

         // Both caches are replaced, never merged, so each holds only its latest result.
         if( filtered )
         {
            theFilterCache = new FilterCache();
            theFilterCache.Attributes = attributes;
            theFilterCache.FilteredProperties = returnValue;
            theFilterCache.Criteria = RowCriteria;
            _filterCache = theFilterCache;
         }
         else
         {
            // Clears the collection before changing the table name, so a reader that sees the new
            // name before the new collection gets null and rebuilds rather than taking another
            // table's descriptors.
            _propCache = null;
            _propCacheTableName = tableName;
            _propCache = returnValue;
         }
         return returnValue;
      }

      #endregion



      #region 'IForeignKeyRules'

      /// <summary>
      /// Fetches the rows that reference this Code from the table named in RowCriteria.
      /// </summary>
      public ForeignKeyReferenceList GetReferenceList()
      {
         return DataPortal.Fetch<ForeignKeyReferenceList>( new ForeignKeyReferenceList.CustomTableCriteria( RowCriteria.TableName, this.Code ) );
      }

      /// <summary>
      /// Returns the key column name from RowCriteria, not a property name; GetIdValue passes it to
      /// IsDirtyProperty.
      /// </summary>
      public string GetPrimaryKey()
      {
         return RowCriteria.KeyName;
      }

      #endregion //IForeignKeyRules Members

      #region 'Criteria'

      /// <summary>
      /// Criteria.
      /// </summary>
      [Serializable]
      public class Criteria
      {
         /// <summary>
         /// These lookups are not serialized and are rebuilt on first use after deserialization
         /// from TableName and CustomFieldManager.
         /// </summary>
         [NonSerialized]
         private IList<DataDictionary> _customFields;
         [NonSerialized]
         protected Dictionary<string, int> _customFieldMap;
         [NonSerialized]
         private string _customFieldSelect;
         /// <summary>
         /// Only this assembly and subclasses can set the four values that define which table and
         /// row the criteria point at.
         /// </summary>
         public string TableName { get; protected internal set; }
         public string Code { get; protected internal set; }
         public string KeyName { get; protected internal set; }
         public string ColumnName { get; protected internal set; }

         /// <summary>
         /// Loaded once per criteria from CustomFieldManager by table name; while the manager is
         /// null the result stays null and the load is tried again on each access.
         /// </summary>
         public IList<DataDictionary> CustomFields
         {
            get
            {
               if( _customFields == null && CustomFieldManager != null )
               {
                  _customFields = CustomFieldManager.GetFieldList( this.TableName );
               }
               return _customFields;
            }
         }
         /// <summary>
         /// Reading CustomFields first fills _customFields, which is then enumerated; with no list
         /// nothing is yielded.
         /// </summary>
         public IEnumerable<string> CustomFieldNames
         {
            get
            {
               if( CustomFields != null )
                  foreach( var dd in _customFields )
                     yield return dd.ColumnName;
            }
         }
         public int CustomFieldNameCount
         {
            get { return CustomFields == null ? 0 : CustomFields.Count; }
         }

         /// <summary>
         /// Maps each custom column name to its position in CustomFields, built once. A column name
         /// listed twice would make Dictionary.Add throw ArgumentException.
         /// </summary>
         protected internal Dictionary<string, int> CustomFieldMap
         {
            get
            {
               if( _customFieldMap == null )
               {
                  _customFieldMap = new Dictionary<string, int>( CustomFieldNameCount );
                  int i = 0;
                  foreach( string fieldMember in CustomFieldNames )
                  {
                     _customFieldMap.Add( fieldMember, i++ );
                  }
               }
               return _customFieldMap;
            }
         }
         protected string CustomFieldSelect
         {
            get { return _customFieldSelect; }
         }

         /// <summary>
         /// A key name of "*" marks anonymous criteria, which GetCustomFieldSelect treats as having
         /// no custom fields.
         /// </summary>
         public bool IsAnonymous
         {
            get { return string.Equals( this.KeyName, "*" ); }
         }

         /// <summary>
         /// Cached once: an empty string for anonymous criteria or no custom fields, else each name
         /// prefixed by ", ", for example ", X, Y". Setting the empty string first keeps the
         /// no-field case from being worked out again.
         /// </summary>
         protected internal string GetCustomFieldSelect()
         {
            if( _customFieldSelect == null )
            {
               _customFieldSelect = string.Empty;
               if( !this.IsAnonymous && this.CustomFields != null && this.CustomFields.Count > 0 )
               {
                  StringBuilder select = new StringBuilder();
                  foreach( DataDictionary dd in this.CustomFields )
                  {
                     select.Append( ", " );
                     select.Append( dd.ColumnName );
                  }
                  _customFieldSelect = select.ToString();
               }
            }
            return _customFieldSelect;
         }
         /// <summary>
         /// Example: table T, key K, column D and custom field X give "SELECT K, D, X FROM T WHERE
         /// K = {0}"; the {3} slot sits before FROM so custom columns join the select list.
         /// </summary>
         public virtual string GetSelectSQL()
         {
            return string.Format( "SELECT {0}, {1}{3} FROM {2} WHERE {0} = {{0}}", KeyName, ColumnName, TableName, GetCustomFieldSelect() );
         }

         /// <summary>
         /// Compares table, code, key column and description column only; custom fields play no
         /// part. This is what the cache key and the filtered descriptor cache rely on.
         /// </summary>
         public override bool Equals( object obj )
         {
            bool returnValue = false;
            var criteria = obj as Criteria;
            if( criteria != null )
            {
               returnValue = criteria.TableName == TableName && criteria.Code == Code && criteria.KeyName == KeyName && criteria.ColumnName == ColumnName;
            }
            return returnValue;

         }

         /// <summary>
         /// Each non-empty value is folded in by shifting the total left one bit and XOR-ing its
         /// hash. Null and empty strings add nothing, so objects equal under Equals always hash
         /// alike.
         /// </summary>
         public override int GetHashCode()
         {
            int hashCode = 0;
            if( !string.IsNullOrEmpty( TableName ) )
               hashCode = TableName.GetHashCode();
            if( !string.IsNullOrEmpty( Code ) )
               hashCode = (hashCode << 1) ^ Code.GetHashCode();
            if( !string.IsNullOrEmpty( KeyName ) )
               hashCode = (hashCode << 1) ^ KeyName.GetHashCode();
            if( !string.IsNullOrEmpty( ColumnName ) )
               hashCode = (hashCode << 1) ^ ColumnName.GetHashCode();
            return hashCode;
         }
      }

      #endregion //'Criteria'

      #region 'FilterCache'

      /// <summary>
      /// Adds the criteria the filtered collection was built for, which the filter check compares
      /// with Equals.
      /// </summary>
      private class FilterCache : PropertyDescriptorCache.FilterCache
      {
         public Criteria Criteria;

      }

      #endregion

      #region 'ICustomFieldProperties'

      /// <summary>
      /// Null when the table has no custom fields; otherwise its length is fixed at first access
      /// from RowCriteria's count.
      /// </summary>
      [Browsable( false )]
      public string[] CustomFields
      {
         get
         {
            if( _customFields == null && CustomFieldCount > 0 )
               _customFields = new string[CustomFieldCount];
            return _customFields;
         }
      }

      /// <summary>
      /// Throws when RowCriteria is null; it is not guarded here.
      /// </summary>
      [Browsable( false )]
      public int CustomFieldNameCount
      {
         get { return RowCriteria.CustomFieldNameCount; }
      }

      [Browsable( false )]
      public int CustomFieldCount
      {
         get { return CustomFieldNameCount; }
      }

      /// <summary>
      /// An unknown name throws KeyNotFoundException from the map. These setters raise no change
      /// events; only the indexer does.
      /// </summary>
      public void SetCustomField( string aliasName, string fieldValue )
      {
         CustomFields[CustomFieldMap[aliasName]] = fieldValue;
      }

      public void SetCustomField( int nIndex, string fieldValue )
      {
         CustomFields[nIndex] = fieldValue;
      }

      private string GetCustomField( int nIndex )
      {
         return CustomFields[nIndex];
      }

      private string GetCustomField( string aliasName )
      {
         return CustomFields[CustomFieldMap[aliasName]];
      }

      /// <summary>
      /// A set that changes nothing is ignored. Otherwise OnPropertyChanging is called with the old
      /// value, the slot is written, and OnPropertyChanged follows, in that order.
      /// </summary>
      [Browsable( false )]
      string IWxCustomFields.this[string aliasName]
      {
         get
         {
            return GetCustomField( aliasName );
         }
         set
         {
            if( GetCustomField( aliasName ) != value )
            {
               OnPropertyChanging( aliasName, GetCustomField( aliasName ), aliasName );
               SetCustomField( aliasName, value );
               base.OnPropertyChanged( aliasName );
            }
         }
      }

      /// <summary>
      /// Not serialized; rebuilt from the custom-field names the first time FieldList is read.
      /// </summary>
      [NonSerialized]
      private CustomFieldList _fieldList;

      /// <summary>
      /// Wraps each custom field name, paired with this object, in one CustomField, built once per
      /// instance.
      /// </summary>
      [Browsable( false )]
      public CustomFieldList FieldList
      {
         get
         {
            if( _fieldList == null )
            {
               _fieldList = new CustomFieldList();
               foreach( string fieldMember in CustomFieldNames )
                  _fieldList.Add( new CustomField( fieldMember, this ) );
            }
            return _fieldList;
         }
      }

      /// <summary>
      /// Gives an empty sequence instead of failing when RowCriteria is unset.
      /// </summary>
      protected IEnumerable<string> CustomFieldNames
      {
         get { return (RowCriteria != null) ? RowCriteria.CustomFieldNames : new string[] { }; }
      }
      protected Dictionary<string, int> CustomFieldMap
      {
         get { return RowCriteria.CustomFieldMap; }
      }

      #endregion //'ICustomFieldProperties'
      Criteria ICustomTableDataCriteria.GetCustomCriteria()
      {
         return RowCriteria;
      }

      #region IMergable Members

      /// <summary>
      /// Throws for a source that is not a CustomTableData or that Equals this object. Inside one
      /// transaction on this object's DatabaseKey, with the MERGETRANSACTION local-context value
      /// set to true for the scope, references to the source's Code are rewritten to this Code,
      /// then the source's row is deleted. Example: this "A", source "B": referencing rows holding
      /// "B" now hold "A", and row "B" is removed.
      /// </summary>
      public object TryMerge(object source)
      {
         var genSource = source as CustomTableData;
         if( genSource == null )
         {
            throw new Exception( "Source and destination objects are different types" );
         }

         if( this.Equals( genSource ) )
         {
            throw new Exception( "Source and destination are equal.  Please select a different object" );
         }


         CustomTableData retVal = null;
         try
         {
            using( new AutoLocalContext<bool>( true, "MERGETRANSACTION" ) )
            {
               TransactionContext.ExecuteInTransaction( this.DatabaseKey, delegate( TransactionContext trans )
               {
                  this.ExecuteRename( trans, genSource.Code );

                  genSource.ExecuteDelete( trans );
               } );
            }
         }
         catch
         {
            throw;
         }
         return retVal;
      }
      #endregion
   }
}
