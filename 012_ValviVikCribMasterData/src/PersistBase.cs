/*
 * Base class for persisted entities: it fixes which schema category the data manager uses, can
 * start change tracking on construction, and supplies audit support. Audit stamps are read and
 * written by member name through the entity's IObjectHelper indexer, using names built from the
 * type name. SaveAuditData decides from the dirty fields and AuditTableRules whether a change is
 * audited. It writes field-level history rows into the caller's transaction, then stamps the
 * update fields and, for new records, the add fields. Key renames are written to the event log.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
	[Serializable]
	public class PersistBase<T> : RetrieveBase<T>, IPersist, IAuditableTable, IAuditRecordLevelDetail
		where T : PersistBase<T>
	{
        private SchemaCategory _schemaCategory;
        public PersistBase()
        {
            _schemaCategory = SchemaCategory.Base;
        }

        public PersistBase(SchemaCategory category)
        {
            _schemaCategory = category;
        }

        /// <summary>
        /// Registers the object with the object space as Inserted and marks it dirty, so a later
        /// save inserts it; with false, nothing is tracked yet.
        /// </summary>
        public PersistBase(bool startTracking)
		{
			if (startTracking)
			{
				Environment.GetDataManager(GetSchemaCategory()).ObjectSpace.StartTracking(this, InitialState.Inserted);
				MarkDirty(true);
			}
		}
		#region AUDIT

		[Browsable(false)]
		public virtual string AuditTableName
		{
			get
			{
				return this.GetType().Name;
			}
		}

		[Browsable(false)]
		public virtual string AddUIDMemberName
		{
			get
			{
				// Member names come from the lowercased type name, e.g. PendingPrice gives
				// _pendingpriceAdduid; a subclass whose fields are named differently must override
				// these.
				return "_" + AuditTableName.ToLowerInvariant() + "Adduid";
			}
		}

		[Browsable(false)]
		public virtual string UpdateUIDMemberName
		{
			get
			{
				return "_" + AuditTableName.ToLowerInvariant() + "Updateuid";
			}
		}

		[Browsable(false)]
		public virtual string AddDateMemberName
		{
			get
			{
				return "_" + AuditTableName.ToLowerInvariant() + "Adddate";
			}
		}

		[Browsable(false)]
		public virtual string UpdateDateMemberName
		{
			get
			{
				return "_" + AuditTableName.ToLowerInvariant() + "Updatedate";
			}
		}

		protected string AuditStringValue(string member, int maxLength)
		{
			return AuditStringValue(((IObjectHelper)this)[member], maxLength);
		}

		/// <summary>
		/// Null stays null; otherwise the text is cut to maxLength, e.g. "abcdef" with 4 gives
		/// "abcd".
		/// </summary>
		protected static string AuditStringValue(object value, int maxLength)
		{
			string returnValue = null;
			if (value != null)
			{
				returnValue = value.ToString();
				if (returnValue.Length > maxLength)
				{
					returnValue = returnValue.Substring(0, maxLength);

				}
			}
			return returnValue;
		}
		object IAuditRecordLevelDetail.this[string memberName]
		{
			get { return ((IObjectHelper)this)[memberName]; }
		}

		#region IAuditableTable Implementation


		/// <summary>
		/// Copies the four audit stamps by member name; both objects must expose those members
		/// through their IObjectHelper indexers.
		/// </summary>
		public void CopyAuditFields(IAuditableTable destination)
		{
			((IObjectHelper)destination)[AddUIDMemberName] = ((IObjectHelper)this)[AddUIDMemberName];
			((IObjectHelper)destination)[UpdateUIDMemberName] = ((IObjectHelper)this)[UpdateUIDMemberName];
			((IObjectHelper)destination)[AddDateMemberName] = ((IObjectHelper)this)[AddDateMemberName];
			((IObjectHelper)destination)[UpdateDateMemberName] = ((IObjectHelper)this)[UpdateDateMemberName];
		}


		/// <summary>
		/// Without an audit user id, nothing is audited or stamped.
		/// </summary>
		public void SaveAuditData(TransactionContext transaction, AuditTableRules rules)
		{
			string auditUID = EMPLOYEE.GetAuditUserId();

			if (!string.IsNullOrEmpty(auditUID))
			{
				SaveAuditData(transaction, rules, auditUID);
			}
		}

		public void SaveAuditData(TransactionContext transaction, AuditTableRules rules, string auditUID)
		{
			// One timestamp without milliseconds is shared by every history row and stamp written
			// in this save.
			DateTime auditDate = DateTimeHelper.Now;
			Utilities.StripMilliseconds(ref auditDate);

			DataAuditType tableAuditType = rules.TableAuditType;
			EntityMap entityMap = EntityMap;  // this causes the map to be built, which is done only once.

			if (IsNew == false) // Field modification logging does not apply to new records, the add uid/date fields have been set already as needed.
			{
				DataAuditType maximumAuditType = DataAuditType.None;
				DataAuditType maximumFieldAuditType = DataAuditType.None;
				// For each dirty field, the field's own rule, when present, overrides the table
				// audit type.
				foreach (FieldMap memberField in entityMap.Fields)
				{
					object originalValue;
					if (IsDirtyField(memberField.Member, out originalValue))
					{
						AuditFieldRule fieldRule = rules[memberField.Member];
						if (fieldRule != null)
						{
							maximumFieldAuditType = fieldRule.AuditType;
							if(maximumFieldAuditType > maximumAuditType)
							{
								maximumAuditType = maximumFieldAuditType;
							}
						}
						else
						{
							if(tableAuditType > maximumAuditType)
							{
								maximumAuditType = tableAuditType;
							}
							maximumFieldAuditType = tableAuditType;
						}

						// History rows are written only at FieldLevel, and not when the
						// change counts as a null-only update.
						if (maximumFieldAuditType == DataAuditType.FieldLevel)
						{
							TableAuditHistory history = TableAuditHistory.Create();
							history.TableName = AuditTableName.ToUpperInvariant();
							history.FieldName = memberField.FieldAlias;
							history.KeyValue = GetPrimaryKeyValue().ToString();
							history.CurrentValue = AuditStringValue(memberField.Member, rules.MaxAuditLength);
							history.PreviousValue = AuditStringValue(originalValue, rules.MaxAuditLength);
							if (!DataHelper.IsNullUpdate(memberField, history.PreviousValue, history.CurrentValue))
							{
								history.AuditDate = auditDate;
								history.AuditUID = auditUID;
								// History rows go into the caller's transaction, so they commit or
								// roll back together with the record.
								transaction.ObjectSpace.StartTracking(history, InitialState.Inserted);
								transaction.Transaction.PersistChanges(history);
							}
						}

					}
				}
				// Replaces the table setting with the highest type among the dirty fields; with no
				// dirty fields this is None, and the stamps below are skipped.
				tableAuditType = maximumAuditType;
			}

			if (tableAuditType != DataAuditType.None) // If there is No Auditing on this table, then don't worry about the field settings, keep them as is.
			{
				((IObjectHelper)this)[UpdateDateMemberName] = auditDate;
				((IObjectHelper)this)[UpdateUIDMemberName] = auditUID;

				// New records skip the field loop, keep the table's own audit type, and also get
				// the add stamps.
				if (IsNew == true)
				{
					((IObjectHelper)this)[AddDateMemberName] = auditDate;
					((IObjectHelper)this)[AddUIDMemberName] = auditUID;
				}

			}
		}

		#endregion
		#endregion

        /// <summary>
        /// Logs a high-severity event with the old and new key strings and the uppercased type
        /// name.
        /// </summary>
        protected override void OnRenamed(TransactionContext transaction, object oldKey, object newKey)
        {
            EventLog.LogAnEvent(ValviVik.CribMaster.Data.Properties.Resource.IDS_KEYSRENAMEDTOSINTABLES, EventLogTypes.High, ValviVik.CribMaster.Data.Properties.Resource.IDS_RENAME,
                Utility.GetKeyString(oldKey), Utility.GetKeyString(oldKey), Utility.GetKeyString(newKey), GetType().Name.ToUpperInvariant());
        }
	}
}
