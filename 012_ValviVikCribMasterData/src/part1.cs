/*
 * Defines three persisted lookup entities for the mapper layer: access codes, extended access
 * codes and action codes. Each keeps its columns in private fields and exposes them through
 * properties that raise change events only when the value differs. The mapper reads and writes
 * those fields by name through the IObjectHelper indexer, and GetPrimaryKeyMember names the key
 * field. Each class registers referential integrity rules that tie its key to columns in other
 * tables. The two access-code classes also override RenameReferences, so a key change rewrites the
 * Employee column with SQL REPLACE while every other same-schema rule renames through the rule
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using System.ComponentModel;

namespace ValviVik.CribMaster.Data
{
   #region Class ACCESSCODE
   /// <summary>
   /// The read, view, write and delete permissions all require the same "Misc:Item Access" right.
   /// </summary>
   [Serializable]
   [PermissionAttribute(PermissionType.ReadAuthorized, "Misc:Item Access")]
   [PermissionAttribute(PermissionType.ViewAuthorized, "Misc:Item Access")]
   [PermissionAttribute(PermissionType.WriteAuthorized, "Misc:Item Access")]
   [PermissionAttribute(PermissionType.DeleteAuthorized, "Misc:Item Access")]
   [DataObject(true)]
   public class ACCESSCODE : PersistBase<ACCESSCODE>, INameValueBase<string, string>, Wilson.ORMapper.IObjectHelper, IComparable<ACCESSCODE>
   {
      /// <summary>
      /// Primary key field. The string "_accessCode" here must match GetPrimaryKeyMember, the
      /// indexer cases and the OnPropertyChanging call.
      /// </summary>
      private string _accessCode;
      private string _accessCodeDescription;
      
      #region IMPLEMENT NameValueBase
      
      /// <summary>
      /// Uses the code as the pair's key and "code - description" as its display text, so code "A1"
      /// with description "Front" gives "A1 - Front". A null description gives "A1 - ".
      /// </summary>
      public Csla.NameValueListBase<string, string>.NameValuePair ToNameValuePair()
      {
          return new NameValueListBase<string, string>.NameValuePair(_accessCode, _accessCode + " - " + _accessCodeDescription);
      }
      
      #endregion


      #region IMPLEMENT REFENTIAL INTEGRITY RULES

      /// <summary>
      /// Registers two rules. Inventry rows cascade on delete through SQL. Employee rows are
      /// matched by a custom LIKE filter, because each Employee AccessCode value is searched for
      /// the key as text rather than compared for equality.
      /// </summary>
      private static void AddClassReferentialIntegrityRules()
      {
          IMPLEMENT_RELATEDTABLEEX("Inventry", "AccessCode", IntegrityRule.SQLDeleteCascade);
          // The delegate ignores objectspace and excludeself and builds its filter from the key
          // alone. RenameReferences calls it to get the WHERE part of its UPDATE.
          IMPLEMENT_RELATEDTABLEEX("Employee", "AccessCode", IntegrityRule.AnsiStringReplaceFilter | IntegrityRule.DuplicateKeyIgnore).GetWhereClause = delegate(object key, Wilson.ORMapper.ObjectSpace objectspace, bool excludeself)
                {
                    SQLFilterBuilder Builder = new SQLFilterBuilder();
                    // The key is wrapped in "%" on both sides, so key "A1" gives the pattern
                    // "%A1%". Any Employee AccessCode that contains "A1" anywhere matches, for
                    // example "XA1Y".
                    Builder.AppendFormat("EMPLOYEE.ACCESSCODE LIKE {0}", "%" + key + "%");
                    return Builder;
                };
      }

      protected override void AddReferentialIntegrityRules()
      {
          AddClassReferentialIntegrityRules();
      }

      /// <summary>
      /// Called with the key value the object had before the change. The new key is read from the
      /// object itself. The Employee rule takes a hand-built UPDATE and every other rule takes the
      /// generic rename path.
      /// </summary>
      public override void RenameReferences(TransactionContext transaction, object previousKeyValue)
      {
          // Builds the key from the object's current state, so the new value is already in
          // _accessCode when this runs.
          var newKeyValue = new Wilson.ORMapper.Internals.EntityKey(transaction.ObjectSpace.Context, this, true);

          foreach (ReferentialIntegrityRule rule in ReferentialIntegrityRules)
          {
              // Checked by foreign type rather than by table name. This is the rule registered
              // with the custom GetWhereClause delegate.
              if (rule.ForeignType == typeof(ValviVik.CribMaster.Data.EMPLOYEE))
              {
                  SQLFilterBuilder WhereClause = rule.GetWhereClause(previousKeyValue, transaction.ObjectSpace, false);

                  SQLFilterBuilder Builder = new SQLFilterBuilder();
                  // "WHERE 1=1 AND " lets the filter from GetWhereClause be appended directly.
                  // REPLACE swaps every occurrence of the old key text within the matched column
                  // for the new key.
                  Builder.AppendFormat("UPDATE Employee SET AccessCode = REPLACE(AccessCode, {0}, {1}) WHERE 1=1 AND ", previousKeyValue, newKeyValue.Value);
                  Builder.Append(WhereClause);

                  transaction.ExecuteCommand(Builder.GetFilterString(), Builder.Parameters);

                  // Skips the generic rename below, so Employee rows are not renamed a second
                  // time.
                  continue;
              }

              TransactionContext foreignTransaction = transaction;

              // Rules not flagged InSameSchema are skipped by this method and get no rename.
              if (rule.InSameSchema)
              {
                  var foreignDatabaseKey = Cfg.GetDatabaseKey(rule.ForeignType);
                  // When the foreign type maps to a different database key, a transaction for that
                  // database is enlisted with the current one. Otherwise the current transaction
                  // is reused.
                  if (!string.Equals(foreignDatabaseKey, transaction.DatabaseKey))
                  {
                      foreignTransaction = TransactionContext.Enlist(foreignDatabaseKey, transaction);
                  }

                  rule.RenameReferences(previousKeyValue, newKeyValue.Value, foreignTransaction);
              }
          }
      }

      /// <summary>
      /// Invoked after the object is completed with an invoke operation
      /// </summary>
      protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
      {
          // Call the base function
          base.DataPortal_OnDataPortalInvokeComplete(e);
          
          // Determine if the operation type requires a refresh
          if (e.Operation == DataPortalOperations.Delete || e.Operation == DataPortalOperations.Update || e.Operation == DataPortalOperations.Create)
          {
              // Reset the cached list (if existing)
              WORMapperNameValueListBase<string, string, ACCESSCODE, ValviVik.CribMaster.Data.NameValueLists.AccessCodeList>.ResetList();
          }
      }
      #endregion
      #region Properties
      /// <summary>
      /// DataObjectField(true, false) marks this property as the primary key and not an identity
      /// column.
      /// </summary>
      [DataObjectField(true, false)]
      [ValviVik.CribMaster.Util.DisplayColumnAttribute("Access",0)]
      public string AccessCode
      {
          get { return _accessCode; }
          set
      {
            // The equality check stops a change event from firing when the same value is assigned
            // again.
            if (_accessCode != value)
            {
                OnPropertyChanging("AccessCode", _accessCode, "_accessCode");
               _accessCode = value;
               OnPropertyChanged("AccessCode");
            }
         }    }

      [ValviVik.CribMaster.Util.DisplayColumnAttribute("Description",1)]
      public string AccessCodeDescription
      {
          get { return _accessCodeDescription; }
          set
      {
            if (_accessCodeDescription != value)
            {
                OnPropertyChanging("AccessCodeDescription", _accessCodeDescription, "_accessCodeDescription");
               _accessCodeDescription = value;
               OnPropertyChanged("AccessCodeDescription");
            }
         }    }
    
     #endregion

      #region IMPLEMENT IObjectHelper
      
      /// <summary>
      /// Protected constructor, so instances come from the PersistBase machinery rather than from
      /// callers using new.
      /// </summary>
      protected ACCESSCODE() { }


      public override object GetPrimaryKeyValue()
      {
          return this._accessCode;
      }

      protected override string GetPrimaryKeyMember()
      {
          return "_accessCode";
      }

      /// <summary>
      /// Lets the mapper get and set fields by member-name string without reflection. A name with
      /// no case throws, so a new mapped field needs a case in both the getter and the setter.
      /// </summary>
      object Wilson.ORMapper.IObjectHelper.this[string memberName]
      {
        get {
            switch(memberName)
            {
                case  "_accessCode":
                    return _accessCode;
                case  "_accessCodeDescription":
                    return _accessCodeDescription;
                default:
                    throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
        }
        set
        {
            // While the object is loading, a null column value is dropped and the field keeps its
            // current value. Outside loading, null is assigned as usual.
            if (value == null && this.IsLoading)
                return;
    
            switch (memberName)
            {
                case "_accessCode":
                    _accessCode = (System.String)value;
                    break;
                case "_accessCodeDescription":
                    _accessCodeDescription = (System.String)value;
                    break;
                default:
                    throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                    }
        }
     }

     #endregion
         
     #region IMPLEMENT IComparable

     /// <summary>
     /// Orders by code only, using culture-sensitive string.Compare, which places a null code
     /// before any non-null code. other must not be null, because its field is read directly.
     /// </summary>
     public int CompareTo(ACCESSCODE other)
     {
        return string.Compare(this._accessCode, other._accessCode);
     }

     #endregion
         }
   #endregion
   #region Class ACCESSCODEEX
   /// <summary>
   /// Same structure as ACCESSCODE, but the key is matched inside comma-delimited Employee
   /// AccessCodeEx values.
   /// </summary>
   [Serializable]
   [PermissionAttribute(PermissionType.ReadAuthorized, "Misc:Item Access")]
   [PermissionAttribute(PermissionType.ViewAuthorized, "Misc:Item Access")]
   [PermissionAttribute(PermissionType.WriteAuthorized, "Misc:Item Access")]
   [PermissionAttribute(PermissionType.DeleteAuthorized, "Misc:Item Access")]
   [DataObject(true)]
   public class ACCESSCODEEX : PersistBase<ACCESSCODEEX>, INameValueBase<string, string>, Wilson.ORMapper.IObjectHelper, IComparable<ACCESSCODEEX>
   {
      /// <summary>
      /// Primary key field. Its name string must match GetPrimaryKeyMember and the indexer cases.
      /// </summary>
      private string _accessCodeEx;
      private string _accessCodeExDescription;
      
      #region IMPLEMENT NameValueBase
      
      public Csla.NameValueListBase<string, string>.NameValuePair ToNameValuePair()
      {
          // Code "B2" with description "Gate" gives the display text "B2 - Gate".
          return new NameValueListBase<string, string>.NameValuePair(_accessCodeEx, _accessCodeEx + " - " + _accessCodeExDescription);
      }
      
      #endregion


      #region IMPLEMENT REFENTIAL INTEGRITY RULES

      private static void AddClassReferentialIntegrityRules()
      {
          IMPLEMENT_RELATEDTABLEEX("Inventry", "AccessCodeEx", IntegrityRule.SQLDeleteCascade);
          IMPLEMENT_RELATEDTABLEEX("Employee", "AccessCodeEx", IntegrityRule.AnsiStringReplaceFilter | IntegrityRule.DuplicateKeyIgnore).GetWhereClause = delegate(object key, Wilson.ORMapper.ObjectSpace objectspace, bool excludeself)
                {
                    SQLFilterBuilder Builder = new SQLFilterBuilder();
                    // The key is wrapped in commas, so key "B2" gives "%,B2,%". That pattern
                    // matches ",A1,B2,C3," but not "XB2Y", so only a whole list entry bounded by
                    // commas on both sides matches.
                    Builder.AppendFormat("EMPLOYEE.ACCESSCODEEX LIKE {0}", "%," + key + ",%");
                    return Builder;
                };
      }

      protected override void AddReferentialIntegrityRules()
      {
          AddClassReferentialIntegrityRules();
      }

      public override void RenameReferences(TransactionContext transaction, object previousKeyValue)
      {
          var newKeyValue = new Wilson.ORMapper.Internals.EntityKey(transaction.ObjectSpace.Context, this, true);

          foreach (ReferentialIntegrityRule rule in ReferentialIntegrityRules)
          {
              if (rule.ForeignType == typeof(ValviVik.CribMaster.Data.EMPLOYEE))
              {
                  SQLFilterBuilder WhereClause = rule.GetWhereClause(previousKeyValue, transaction.ObjectSpace, false);

                  SQLFilterBuilder Builder = new SQLFilterBuilder();
                  // The old and new keys are wrapped in commas, matching the filter. Renaming "B2"
                  // to "B9" turns ",A1,B2," into ",A1,B9,", and an entry such as ",B22," is left
                  // unchanged.
                  Builder.AppendFormat("UPDATE Employee SET AccessCodeEx = REPLACE(AccessCodeEx, {0}, {1}) WHERE 1=1 AND ", "," + previousKeyValue + ",", "," + newKeyValue.Value + ",");
                  Builder.Append(WhereClause);

                  transaction.ExecuteCommand(Builder.GetFilterString(), Builder.Parameters);

                  continue;
              }

              TransactionContext foreignTransaction = transaction;

              if (rule.InSameSchema)
              {
                  var foreignDatabaseKey = Cfg.GetDatabaseKey(rule.ForeignType);
                  if (!string.Equals(foreignDatabaseKey, transaction.DatabaseKey))
                  {
                      foreignTransaction = TransactionContext.Enlist(foreignDatabaseKey, transaction);
                  }

                  // Rules that reach here are the non-Employee ones with InSameSchema set, for
                  // example the Inventry rule if it carries that flag.
                  rule.RenameReferences(previousKeyValue, newKeyValue.Value, foreignTransaction);
              }
          }
      }

      /// <summary>
      /// Invoked after the object is completed with an invoke operation
      /// </summary>
      protected override void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e)
      {
          // Call the base function
          base.DataPortal_OnDataPortalInvokeComplete(e);
          
          // Determine if the operation type requires a refresh
          if (e.Operation == DataPortalOperations.Delete || e.Operation == DataPortalOperations.Update || e.Operation == DataPortalOperations.Create)
          {
              // Reset the cached list (if existing)
              WORMapperNameValueListBase<string, string, ACCESSCODEEX, ValviVik.CribMaster.Data.NameValueLists.AccessCodeExList>.ResetList();
          }
      }
      #endregion
      #region Properties
      [DataObjectField(true, false)]
      [ValviVik.CribMaster.Util.DisplayColumnAttribute("Access",0)]
      public string AccessCodeEx
      {
          get { return _accessCodeEx; }
          set
      {
            // The equality check prevents a change event when the same value is assigned again.
            if (_accessCodeEx != value)
            {
                OnPropertyChanging("AccessCodeEx", _accessCodeEx, "_accessCodeEx");
               _accessCodeEx = value;
               OnPropertyChanged("AccessCodeEx");
            }
         }    }

      [ValviVik.CribMaster.Util.DisplayColumnAttribute("Description",1)]
      public string AccessCodeExDescription
      {
          get { return _accessCodeExDescription; }
          set
      {
            if (_accessCodeExDescription != value)
            {
                OnPropertyChanging("AccessCodeExDescription", _accessCodeExDescription, "_accessCodeExDescription");
               _accessCodeExDescription = value;
               OnPropertyChanged("AccessCodeExDescription");
            }
         }    }
    
     #endregion

      #region IMPLEMENT IObjectHelper
      
      protected ACCESSCODEEX() { }


      public override object GetPrimaryKeyValue()
      {
          return this._accessCodeEx;
      }

      protected override string GetPrimaryKeyMember()
      {
          return "_accessCodeEx";
      }

      /// <summary>
      /// Field names here must match the private fields. An unknown name throws in both the getter
      /// and the setter.
      /// </summary>
      object Wilson.ORMapper.IObjectHelper.this[string memberName]
      {
        get {
            switch(memberName)
            {
                case  "_accessCodeEx":
                    return _accessCodeEx;
                case  "_accessCodeExDescription":
                    return _accessCodeExDescription;
                default:
                    throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
        }
        set
        {
            // During loading a null value is ignored, leaving the field as it was.
            if (value == null && this.IsLoading)
                return;
    
            switch (memberName)
            {
                case "_accessCodeEx":
                    _accessCodeEx = (System.String)value;
                    break;
                case "_accessCodeExDescription":
                    _accessCodeExDescription = (System.String)value;
                    break;
                default:
                    throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                    }
        }
     }

     #endregion
         
     #region IMPLEMENT IComparable

     public int CompareTo(ACCESSCODEEX other)
     {
        return string.Compare(this._accessCodeEx, other._accessCodeEx);
     }

     #endregion
         }
   #endregion
   #region Class ActionCode
   /// <summary>
   /// The DatabaseResetAttribute names OnDatabaseReset, the static method below that clears the
   /// cache. All four permissions require "Work Order:Edit".
   /// </summary>
   [Serializable]
   [DatabaseResetAttribute("OnDatabaseReset", "")]
   [PermissionAttribute(PermissionType.ReadAuthorized, "Work Order:Edit")]
   [PermissionAttribute(PermissionType.ViewAuthorized, "Work Order:Edit")]
   [PermissionAttribute(PermissionType.WriteAuthorized, "Work Order:Edit")]
   [PermissionAttribute(PermissionType.DeleteAuthorized, "Work Order:Edit")]
   [DataObject(true)]
   public class ActionCode : PersistBase<ActionCode>, Wilson.ORMapper.IObjectHelper, IComparable<ActionCode>
   {
      /// <summary>
      /// Byte values compared against IssueOption by IsIssueOption.
      /// </summary>
      public enum IssueOptions : byte
        {
            None = 0,
            Confirm = 1,
            Automatic = 2
        }

      public enum OrderOptions : byte
        {
            Default = 0,
            Additional = 1,
            Minimal = 2,
            None = 3
        }

      /// <summary>
      /// Static and shared by every ActionCode instance. It stays null until the first
      /// ActionCodeCache access and after each OnDatabaseReset.
      /// </summary>
      private static Csla.WORMapper.Util.ObjectCache<ActionCode, String> _actionCodeCache;
      
      /// <summary>
      /// Created on first access with AutoLoad set. After a reset, the next access builds a new,
      /// empty cache.
      /// </summary>
      public static Csla.WORMapper.Util.ObjectCache<ActionCode, String> ActionCodeCache
      {
         get
         {
            if (_actionCodeCache == null)
               _actionCodeCache = new Csla.WORMapper.Util.ObjectCache<ActionCode, String>() { AutoLoad = true };
            
            return _actionCodeCache;
         }
      }

    
      private string _actionCodeMember;
      private string _actionCodeDescription;
      private Nullable<byte> _issueOption;
      private Nullable<byte> _ovrOrderOption;

    
        /// <summary>
        /// A null IssueOption counts as 0, so IsIssueOption(IssueOptions.None) returns true when no
        /// option is stored. A stored 2 matches only Automatic.
        /// </summary>
        public bool IsIssueOption(IssueOptions option)
        {
            return IssueOption.GetValueOrDefault() == (byte)option;
        }
      


      #region IMPLEMENT REFENTIAL INTEGRITY RULES

      /// <summary>
      /// Registers update cascades from the code into TaskItem.ActionCode and into two separate
      /// WOTaskItem columns. Each column referencing the key needs its own rule.
      /// </summary>
      private static void AddClassReferentialIntegrityRules()
      {
          IMPLEMENT_RELATEDTABLEEX("TaskItem", "ActionCode", IntegrityRule.DuplicateKeyIgnore | IntegrityRule.SQLUpdateCascade);
          IMPLEMENT_RELATEDTABLEEX("WOTaskItem", "TaskActionCode", IntegrityRule.DuplicateKeyIgnore | IntegrityRule.SQLUpdateCascade);
          // Second rule on the same table. DuplicateKeyIgnore is set on all three ActionCode
          // rules.
          IMPLEMENT_RELATEDTABLEEX("WOTaskItem", "ActualActionCode", IntegrityRule.DuplicateKeyIgnore | IntegrityRule.SQLUpdateCascade);
      }

      protected override void AddReferentialIntegrityRules()
      {
          AddClassReferentialIntegrityRules();
      }

      #endregion

      /// <summary>
      /// databaseKey is not used, so a reset of any database drops the whole cache.
      /// </summary>
      public static void OnDatabaseReset(string databaseKey)
      {
          _actionCodeCache = null;
      }

      #region Properties
      /// <summary>
      /// DataObjectField(true, false) marks this as the primary key and not an identity column. Its
      /// field is the one returned by GetPrimaryKeyMember.
      /// </summary>
      [DataObjectField(true, false)]
      [ValviVik.CribMaster.Util.DisplayColumnAttribute("Code",0)]
      public string ActionCodeMember
      {
          get { return _actionCodeMember; }
          set
      {
            if (_actionCodeMember != value)
            {
                OnPropertyChanging("ActionCodeMember", _actionCodeMember, "_actionCodeMember");
               _actionCodeMember = value;
               OnPropertyChanged("ActionCodeMember");
            }
         }    }

      [ValviVik.CribMaster.Util.DisplayColumnAttribute("Description",1)]
      public string ActionCodeDescription
      {
          get { return _actionCodeDescription; }
          set
      {
            if (_actionCodeDescription != value)
            {
                OnPropertyChanging("ActionCodeDescription", _actionCodeDescription, "_actionCodeDescription");
               _actionCodeDescription = value;
               OnPropertyChanged("ActionCodeDescription");
            }
         }    }
      [ValviVik.CribMaster.Util.DisplayColumnAttribute("Issue Option", 2)]
      public Nullable<byte> IssueOption
         {
            get { return _issueOption; }
            set
            {
                // Nullable equality treats two nulls as equal, so setting null over null raises no
                // event. Setting null over 1 does raise one.
                if (!(this._issueOption == value))
                {
                    this.OnPropertyChanging("IssueOption", (object)this._issueOption, "_issueOption");
                    this._issueOption = value;
                    this.OnPropertyChanged("IssueOption");
                }
            }
        }

      [ValviVik.CribMaster.Util.DisplayColumnAttribute("Order Option", 3)]
      public Nullable<byte> OvrOrderOption
         {
            get { return _ovrOrderOption; }
            set
            {
                if (!(this._ovrOrderOption == value))
                {
                    this.OnPropertyChanging("OvrOrderOption", (object)this._ovrOrderOption, "_ovrOrderOption");
                    this._ovrOrderOption = value;
                    this.OnPropertyChanged("OvrOrderOption");
                }
            }
        }
    
     #endregion

      #region IMPLEMENT IObjectHelper

      protected ActionCode() { }


      public override object GetPrimaryKeyValue()
      {
          return this._actionCodeMember;
      }

      protected override string GetPrimaryKeyMember()
      {
          return "_actionCodeMember";
      }

      /// <summary>
      /// Maps each of the four field-name strings to its field. The nullable byte fields are boxed
      /// on read.
      /// </summary>
      object Wilson.ORMapper.IObjectHelper.this[string memberName]
      {
        get
        {
            switch (memberName)
            {
                case "_actionCodeMember":
                    return this._actionCodeMember;
                case "_actionCodeDescription":
                    return this._actionCodeDescription;
                case "_issueOption":
                    return (object)this._issueOption;
                case "_ovrOrderOption":
                    return (object)this._ovrOrderOption;
                default:
                    throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", (object)memberName));
            }
        }
        set
        {
            if (value == null && this.IsLoading)
                return;
            switch (memberName)
            {
                case "_actionCodeMember":
                    this._actionCodeMember = (string)value;
                    break;
                case "_actionCodeDescription":
                    this._actionCodeDescription = (string)value;
                    break;
                case "_issueOption":
                    // The value must be null or a boxed byte. Any other boxed type fails the cast.
                    this._issueOption = (Nullable<byte>)value;
                    break;
                case "_ovrOrderOption":
                    this._ovrOrderOption = (Nullable<byte>)value;
                    break;
                default:
                    throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", (object)memberName));
            }
        }
     }

     #endregion
         
     #region IMPLEMENT IComparable

     /// <summary>
     /// Compares only the codes, with the same null ordering as string.Compare. Description and
     /// option values do not affect the order.
     /// </summary>
     public int CompareTo(ActionCode other)
     {
        return string.Compare(this._actionCodeMember, other._actionCodeMember);
     }

     #endregion
         }
   #endregion
}
