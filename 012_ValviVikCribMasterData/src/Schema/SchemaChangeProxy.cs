/*
 * Wraps a SchemaChange in a transactionable object so the change runs inside the data layer's
 * transaction, using the database key and revision section taken from SchemaChangeMgr. Update
 * applies the query timeout and registers this proxy as Current for the duration of the change. It
 * runs the change only if the stored AttemptedRevision2 setting equals the change's ordinal. It
 * then resets that marker and records the revision settings. SimpleSchemaChangeProxy skips all of
 * this bookkeeping and only runs the change.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using Csla.WORMapper;
using Wilson.ORMapper;
using Csla.Core;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.Schema
{
    /// <summary>
    /// WMS Implement type for SchemaChange class
    /// </summary>
	[Serializable]
	public class SchemaChangeProxy : TransactionableObject<SchemaChangeProxy>, ISimpleTransaction, Csla.Core.ITrackStatus
	{
		private SchemaChange _schemaChange;
		private bool _bSingleRevision;
		private string _databaseKey;
        private string _revisionSection;

        /// <summary>
        /// Created lazily by ValueCache on first access and kept for the proxy's lifetime.
        /// </summary>
        private ListDictionary _valueCache;

		internal SchemaChangeProxy(SchemaChangeMgr mgr, SchemaChange schemaChange)
		{
			_schemaChange = schemaChange;
			_databaseKey = mgr.DatabaseKey;
            _revisionSection = mgr.RevisionSection;
		}

		protected override bool TokenRequired
		{
			get
			{
				return false;
			}
		}

		internal SchemaChange SchemaChange
		{
			get
			{
				return _schemaChange;
			}
		}

		public bool SingleRevision
		{
			get { return _bSingleRevision; }
			set { _bSingleRevision = value; }
		}

		/// <summary>
		/// Always true, and hidden from property grids by Browsable(false).
		/// </summary>
		[Browsable(false)]
		public override bool ForceUpdate
		{
			get
			{
				return true;
			}
		}

		internal IDictionary ValueCache
		{
			get
			{
				if (_valueCache == null)
				{
					_valueCache = new ListDictionary();
				}
				return _valueCache;
			}
		}

        protected internal override string DatabaseKey
        {
            get
            {
                return _databaseKey;
            }
        }

		protected override void OnBeginTrans()
		{
			// Hands this proxy to the schema change when a transaction begins.
			_schemaChange.OnBeginTrans(this);
		}

		internal static SchemaChangeProxy Current
		{
			get
			{
				// Inside Update's using block this returns the proxy that is currently updating.
				return AutoLocalContext<SchemaChangeProxy>.GetCurrent();
			}
		}

        public override void Update(TransactionContext transaction)
        {
            DatabaseSettingsInitializer.ApplySQLQueryTimeout(transaction.ObjectSpace);
            using (new AutoLocalContext<SchemaChangeProxy>(this))
            {
                // -1 is the default when the setting is absent. If the marker does not match,
                // nothing runs and no setting is written. For example, a marker of 5 runs the
                // change with ordinal 5 but skips the one with ordinal 6.
                if (GlobalSettings.ReadSetting(transaction
                    , _revisionSection
                    , "AttemptedRevision2"
                    , -1) == _schemaChange.RevisionOrdinalNumber)
                {
                    _schemaChange.Update(this, transaction);
                    // Not reached if Update throws, so in that case the marker keeps its value.
                    GlobalSettings.WriteSetting(transaction
                        , _revisionSection
                        , "AttemptedRevision2"
                        , -1);
                    // With SingleRevision false the revision is always recorded. With it true, the
                    // revision is recorded only if it is higher than the stored value. For
                    // example, a stored 710 and a change of 705 write nothing, so the recorded
                    // revision never goes down.
                    if (!_bSingleRevision || _schemaChange.Revision > GlobalSettings.ReadSetting(transaction, _revisionSection, "UpdateRevision2", -1))
                    {
                        GlobalSettings.WriteSetting(transaction
                                , _revisionSection
                                , "UpdateRevision2"
                                , _schemaChange.Revision);
                        // 1.85 change OLD field no longer needed for auto upgrade process
                        if (_schemaChange.Revision < 700)
                        {
                            // Only revisions below 700 also write UpdateRevision. For example, 650
                            // writes both settings, while 720 writes only UpdateRevision2.
                            GlobalSettings.WriteSetting(transaction
                                    , _revisionSection
                                    , "UpdateRevision"
                                    , _schemaChange.Revision);
                        }
                        // Revision advances only for changes marked as compatibility changes.
                        if (_schemaChange.IsCompatibilityChange)
                        {
                            GlobalSettings.WriteSetting(transaction
                                    , _revisionSection
                                    , "Revision"
                                    , _schemaChange.Revision);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// CMWS Implements type for SchemaChange
    /// </summary>
    [Serializable]
    internal class SimpleSchemaChangeProxy : SchemaChangeProxy
    {
        public SimpleSchemaChangeProxy(SchemaChangeMgr mgr, SchemaChange schemaChange)
            : base(mgr, schemaChange)
        {}

        public override void Update(TransactionContext transaction)
        {
            // Unlike the base Update, this sets no query timeout, no Current context, no marker
            // check and no settings writes.
            this.SchemaChange.Update(this, transaction);
        }
    }
}
