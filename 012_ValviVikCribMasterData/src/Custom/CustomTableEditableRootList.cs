/*
 * Holds a bindable list of CustomTableData rows from one table, loaded through a Criteria subclass
 * that selects every row, optionally narrowed by a raw Condition. Each reader row becomes an item
 * that shares the list's criteria. Anonymous criteria (KeyName "*") read columns by position and
 * make the list read-only. SaveItem saves only the item at one index, and when a
 * SaveErrorEventProxy handler is attached it decides whether a failure is rethrown, answered by
 * refetching the item, or ignored.
 */
using System;
using Csla;
using Csla.WORMapper.Util;
using System.ComponentModel;
using System.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data.Custom
{
	/// <summary>
	/// Edit <see cref="CustomTableData"/> objects (editable collection).
	/// </summary>
	/// <remarks>
	/// This is a generated <see cref="CustomTableEditableRootList"/> business object. Modify this class to add custom behavior.
	/// </remarks>
      [Serializable]
   public class CustomTableEditableRootList : EditableRootListBase<CustomTableData>, ICustomTableDataCriteria, ITypedList
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="CustomTableEditableRootList"/> class.
      /// </summary>
      private CustomTableEditableRootList()
      {
         AllowNew = true;
      }
      #region Data Access

      [Serializable]
      public class Criteria : CustomTableData.Criteria
      {
         /// <summary>
         /// Code stays null, because a list criteria selects rows rather than one key.
         /// </summary>
         public Criteria(string tableName, string keyName, string DescriptionFieldName)
         {
            TableName = tableName;
            KeyName = keyName;
            ColumnName = DescriptionFieldName;
         }
         public string Condition { get; set; }
         /// <summary>
         /// Declared with new, so callers holding the base Criteria type get the base single-row
         /// query; DataPortal_Fetch calls it through this type.
         /// </summary>
         public new virtual string GetSelectSQL()
         {
            string columnsToSelect;
            if( IsAnonymous )
            {
               columnsToSelect = string.Format( "SELECT * FROM {0}", TableName );
            }
            else
            {
               // Called for its side effect: CustomFieldSelect only returns the cached list after
               // GetCustomFieldSelect has filled it.
               string dominate = GetCustomFieldSelect();
               columnsToSelect = string.Format( "SELECT {0}, {1}{3} FROM {2}", KeyName, ColumnName, TableName, CustomFieldSelect );
            }
            // Condition is appended after WHERE exactly as given.
            if( string.IsNullOrEmpty( Condition ) )
               return columnsToSelect;
            else
               return columnsToSelect + " WHERE " + Condition;
         }
      }

      private Criteria _criteria;
      protected override void DataPortal_Fetch( object criteria )
      {
         if( criteria is Criteria )
         {
            Criteria c = (Criteria)criteria;
            // Stored before loading, because Add reads the criteria from this field.
            _criteria = c;

            IDataReader dataReader =
               TransactionContext.GetTransactionContext( "Base" ).GetDataReader( c.GetSelectSQL() );
            using( dataReader )
            {
               this.Add( dataReader );
            }
            // Anonymous rows have no known key column, so editing, adding and removing are all
            // turned off.
            if( c.IsAnonymous )
            {
               AllowEdit = false;
               AllowNew = false;
               AllowRemove = false;
            }
         }
      }

      protected override void OnAddingNew( AddingNewEventArgs e )
      {
         base.OnAddingNew( e );
         if( e.NewObject == null )
         {
            // A new item gets the list's criteria so that its insert targets the same table and
            // columns.
            var type = CustomTableData.Create();
            type.RowCriteria = this.RowCriteria;

            e.NewObject = type;
         }
      }

      /// <summary>
      /// List-change events are off while rows load and come back on at the end. All items share
      /// one criteria instance.
      /// </summary>
      public void Add( IDataReader reader )
      {
         RaiseListChangedEvents = false;
         bool isAnonymous = _criteria.IsAnonymous;
         while( reader.Read() )
         {
            var ctd = new CustomTableData();
            if( isAnonymous )
            {
               ctd.ReadAnonymousData( this.RowCriteria, reader );
            }
            else
            {
               ctd.ReadData( this.RowCriteria, reader );
            }
            ctd.Init();
            base.Add( ctd );
         }
         RaiseListChangedEvents = true;
      }
      /// <summary>
      /// Save the item at a specific index
      /// </summary>
      /// <param name="index"></param>
      /// <returns></returns>
      public override CustomTableData SaveItem( int index )
      {
         // A negative index saves nothing and returns null.
         try
         {
            // only save the value at the index, don't let base save all deleted items.
            if( index >= 0 )
               base.SaveItem( index );

         }
         catch( Exception ex )
         {
            if( SaveErrorEventProxy.HasEvents )
            {
               SaveErrorEventProxy.SaveErrorEventArgs args = new SaveErrorEventProxy.SaveErrorEventArgs( this[index], ex );
               SaveErrorEventProxy.Invoke( this, args );

               switch( args.ExceptionAction )
               {
                  case SaveErrorEventProxy.Action.Throw:
                     throw;
                  case SaveErrorEventProxy.Action.ReplaceItem:
                     try
                     {
                        // The item is refetched by its own criteria. If the refetch fails the
                        // error is discarded and the old item stays in place.
                        this[index] = DataPortal.Fetch<CustomTableData>( this[index].RowCriteria );
                     }
                     catch( Exception )
                     {
                     }
                     break;
                  default:
                     // With any other action the exception is dropped and the unsaved item is
                     // returned.
                     break;
               }

            }
            else
               throw;
         }
         return (index < 0) ? null : this[index];
      }

      #endregion //Data Access


      #region ITypedList implementation
      public CustomTableEditableRootList.Criteria RowCriteria
      {
         get { return _criteria; }
         protected set { _criteria = value; }
      }

      [NonSerialized]
      PropertyDescriptorCollection _properties;

      PropertyDescriptorCollection CachedProperties
      {
         get
         {
            if( _properties == null )
            {
               _properties = TypeDescriptor.GetProperties( typeof( CustomTableData ), new Attribute[] { new BrowsableAttribute( true ) } );
            }
            return _properties;
         }
      }

      /// <summary>
      /// The cached set is returned when there are no list accessors. Otherwise descriptors come
      /// from the first item, or from a blank item whose null criteria adds no custom columns when
      /// the list is empty.
      /// </summary>
      public PropertyDescriptorCollection GetItemProperties( PropertyDescriptor[] listAccessors )
      {
         CustomTableData item = null;

         if( listAccessors == null && _properties != null )
         {
            return _properties;
         }
         if( this.Count == 0 )
            item = new CustomTableData();
         else
            item = this[0];

         if( item != null )
         {
            _properties = ((ICustomTypeDescriptor)item).GetProperties( new Attribute[] { new BrowsableAttribute( true ) } );
            return _properties;
         }
         else if( listAccessors == null )
            return CachedProperties;
         else
         {
            return ListBindingHelper.GetListItemProperties( listAccessors[0].PropertyType );
         }
      }


      public string GetListName( PropertyDescriptor[] listAccessors )
      {
         // Always reports the item type's name, whatever table is loaded.
         return typeof( CustomTableData ).Name;
      }
      #endregion


      #region ICustomTableDataCriteria implementation
      ValviVik.CribMaster.Data.Custom.CustomTableData.Criteria ICustomTableDataCriteria.GetCustomCriteria()
      {
         return RowCriteria;
      }

      #endregion
   }
}
