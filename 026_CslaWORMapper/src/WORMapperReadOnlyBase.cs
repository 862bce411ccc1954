/*
 * Loads a read-only business object. DataPortal_Fetch gets the ObjectSpace for the subclass's
 * DatabaseKey, and Fetch looks up a T by the id that GetUniqueIdentifier derives from the
 * criteria. Fetch then copies that loaded object's values onto this instance and calls the
 * overridable Init hook last.
 */
using System;
using System.ComponentModel;


using Wilson.ORMapper;

using ValviVik.CribMaster.Util;

using Csla;
using Csla.Core;
using Csla.Validation;

namespace Csla.WORMapper
{
	/// <summary>
	/// Description for WORMapperReadOnlyBase.
	/// </summary>
	[Serializable]
	public abstract partial class WORMapperReadOnlyBase<T> : ReadOnlyBase<T>
		where T : WORMapperReadOnlyBase<T>
	{
		#region Callback overridables

		protected abstract string DatabaseKey { get; }

		#endregion

		#region Data Access Methods

		protected override void DataPortal_Fetch(object criteria)
		{
            ObjectSpace session = Cfg.GetObjectSpace(DatabaseKey);
			this.Fetch(criteria, session);
		}

		#endregion

		protected virtual void Fetch( object businessCriteria, ObjectSpace session )
		{
			object id = GetUniqueIdentifier( businessCriteria );
			
			T theObject = session.GetObject<T>( id );
			// GetObject returns a separate T, so its mapped values must be copied into this
			// instance, which the data portal returns.
			Csla.Data.DataMapper.Map( theObject, this );
			this.Init();
		}

		protected internal virtual void Init()
		{
			// default does nothing
		}

	}
}
