/*
 * Maps a record with an integer Id and seven other columns (TSet, Table, Position, IDSeg,
 * Required, MaxUse, Loop) onto plain fields. Setters raise only OnPropertyChanged, and the
 * IObjectHelper indexer lets the mapper read and write those fields by private field name. Every
 * IObjectNotification callback is empty. Unlike TRANSDETAIL and Transfer, it overrides no
 * primary-key members and is not comparable.
 */
using Wilson.ORMapper;
using Wilson;
using System;
using System.Data;
using Csla.Data;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// This is a generated base class of <see cref="Transaction"/> business object.
	/// </summary>
	[global::System.ComponentModel.DataObject(true)]
	public class Transaction : PersistBase<Transaction>, IObjectNotification, IObjectHelper
	{
		#region Persistence of object
		#region Business Methods
		private System.Int32 _id;
		
		private System.String _tSet;
		
		private System.String _table;
		
		private System.String _position;
		
		private System.String _iDSeg;
		
		private System.String _required;
		
		private System.Int32? _maxUse;
		
		private System.Int32? _loop;
		#endregion
		#region IObjectNotification Members
		/// <summary>
		/// All eight mapper callbacks have empty bodies, so creating, updating, deleting,
		/// materializing and persist errors trigger no extra work in this class. OnPersistError
		/// neither logs nor rethrows the exception it receives.
		/// </summary>
		void IObjectNotification.OnCreated(Wilson.ORMapper.Transaction transaction)
		{
		}

		void IObjectNotification.OnCreating(Wilson.ORMapper.Transaction transaction)
		{
		}

		void IObjectNotification.OnDeleted(Wilson.ORMapper.Transaction transaction)
		{
		}

		void IObjectNotification.OnDeleting(Wilson.ORMapper.Transaction transaction)
		{
		}

		void IObjectNotification.OnMaterialized(IDataRecord dataRecord)
		{
		}

		void IObjectNotification.OnPersistError(Wilson.ORMapper.Transaction transaction, Exception exception)
		{
		}

		void IObjectNotification.OnUpdated(Wilson.ORMapper.Transaction transaction)
		{
		}

		void IObjectNotification.OnUpdating(Wilson.ORMapper.Transaction transaction)
		{
		}
		#endregion
		#endregion
		#region Validation Rules
		#endregion
		#region Authorization Rules
		#endregion
		#region Factory Methods
		#endregion
		#region Transaction Wrapper
		#endregion
		#region Data Access
		#endregion
		
		#region Properties

		/// <summary>
		/// DataObjectField(true, true) marks Id as primary key and identity for data-binding tools,
		/// and its setter is public, so any caller may assign it.
		/// </summary>
		[global::System.ComponentModel.DataObjectField(true, true)]
		public Int32 Id
		{
			get	{ return _id; }
			
			set
			{
				// Setters skip unchanged values and make no OnPropertyChanging call, so the
				// before-change notification the other types send is absent here.
				if (_id != value)
				{
					_id = value;
					OnPropertyChanged("Id");
				}
			}
		}
		
		public String TSet
		{
			get	{ return _tSet; }
			
			set
			{
				if (_tSet != value)
				{
					_tSet = value;
					OnPropertyChanged("TSet");
				}
			}
		}
		
		public String Table
		{
			get	{ return _table; }
			
			set
			{
				if (_table != value)
				{
					_table = value;
					OnPropertyChanged("Table");
				}
			}
		}
		
		public String Position
		{
			get	{ return _position; }
			
			set
			{
				if (_position != value)
				{
					_position = value;
					OnPropertyChanged("Position");
				}
			}
		}
		
		public String IDSeg
		{
			get	{ return _iDSeg; }
			
			set
			{
				if (_iDSeg != value)
				{
					_iDSeg = value;
					OnPropertyChanged("IDSeg");
				}
			}
		}
		
		public String Required
		{
			get	{ return _required; }
			
			set
			{
				if (_required != value)
				{
					_required = value;
					OnPropertyChanged("Required");
				}
			}
		}
		
		public System.Int32? MaxUse
		{
			get	{ return _maxUse; }
			
			set
			{
				if (_maxUse != value)
				{
					_maxUse = value;
					OnPropertyChanged("MaxUse");
				}
			}
		}
		
		public System.Int32? Loop
		{
			get	{ return _loop; }
			
			set
			{
				if (_loop != value)
				{
					_loop = value;
					OnPropertyChanged("Loop");
				}
			}
		}
		#endregion
		#region Constructors

		/// <summary>
		/// Public and parameterless, so any caller can construct an instance without a factory
		/// method.
		/// </summary>
		public Transaction() { }
		
		#endregion
#region IObjectHelper Members
		/// <summary>
		/// Keys are private field names such as "_maxUse"; unknown names throw System.Exception
		/// from both get and set.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_id": return _id;
					case "_tSet": return _tSet;
					case "_table": return _table;
					case "_position": return _position;
					case "_iDSeg": return _iDSeg;
					case "_required": return _required;
					case "_maxUse": return _maxUse;
					case "_loop": return _loop;
					default: throw new System.Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			
			set
			{
				// Null is ignored whether or not the object is loading. If _maxUse holds 3 and
				// null is set through this indexer, it still holds 3, so nullable fields cannot be
				// cleared this way.
				if (value == null)
				{
					return;
				}

				switch (memberName)
				{
					case "_id":
					// The cast unboxes directly, so a boxed value of another type, such as Int64,
					// throws InvalidCastException.
					_id = (System.Int32)value;
					break;
					case "_tSet":
					_tSet = (System.String)value;
					break;
					case "_table":
					_table = (System.String)value;
					break;
					case "_position":
					_position = (System.String)value;
					break;
					case "_iDSeg":
					_iDSeg = (System.String)value;
					break;
					case "_required":
					_required = (System.String)value;
					break;
					case "_maxUse":
					_maxUse = (System.Int32?)value;
					break;
					case "_loop":
					_loop = (System.Int32?)value;
					break;
					default: throw new System.Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}
		#endregion
	}
} 
