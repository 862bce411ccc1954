/*
 * Keeps a common item's number and two descriptions in step with its attribute value list, and
 * passes those values up to an INVENTRY parent when it has one. The value list is loaded lazily
 * for the item's class and key. Changes to the list regenerate the number and descriptions and
 * re-run the list's rules. Most validation rules here act as change handlers: they regenerate a
 * field when its override flag is false, set the flag when a field no longer matches its generated
 * value, and copy descriptions to a linked parent. Saving moves to this object's own database,
 * bumps the revision, stamps the time and assigns a committed number to new items outside an
 * import.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;
using ValviVik.CribMaster.Util;
using DevExpress.XtraExport;
using ValviVik.CribMaster.Data.Util;
using System.IO;
using System.Reflection;
using ValviVik.CribMaster.Data.Properties;






namespace ValviVik.CribMaster.Data
{
  /// <summary>
  /// Update and Delete compare the DatabaseKey value with the incoming transaction's key. Create
  /// and modify share one permission string, while delete and view each have their own.
  /// </summary>
  [System.ComponentModel.DataObject(true)]
  [Serializable]
  [DatabaseKey("CNS")]
  [Permission(Csla.WORMapper.Util.PermissionType.Create, "Common Numbering System:Edit Common Number")]
  [Permission(Csla.WORMapper.Util.PermissionType.Delete, "Common Numbering System:Delete Common Number")]
  [Permission(Csla.WORMapper.Util.PermissionType.Modify, "Common Numbering System:Edit Common Number")]
  [Permission(Csla.WORMapper.Util.PermissionType.View, "Common Numbering System:View")]
	public class CommonItem : PersistBase<CommonItem>, Wilson.ORMapper.IObjectHelper, IComparable<CommonItem>
  {
    #region Dependency Properties

		/// <summary>
		/// Resolves the minor class definition, keyed by ClassNo. MajorClassNo reads this, so the
		/// major lookup depends on it.
		/// </summary>
		private static DependencyPropertyInfo<ClassDef, int?> MinorClassDefObjectProperty =
			(DependencyPropertyInfo<ClassDef, int?>)RegisterProperty<ClassDef>(
			new DependencyPropertyInfo<ClassDef, int?>("MinorClassDefObject", "ClassNo"));
		/// <summary>
		/// Resolves the major class definition, keyed by the MajorClassNo value that is derived
		/// from the minor class.
		/// </summary>
		private static DependencyPropertyInfo<ClassDef, int?> MajorClassDefObjectProperty =
		  (DependencyPropertyInfo<ClassDef, int?>)RegisterProperty<ClassDef>(
		  new DependencyPropertyInfo<ClassDef, int?>(" MajorClassDefObject", " MajorClassNo"));
		/// <summary>
		/// Backing field for the lazily loaded value list. A stored null makes the ValueList getter
		/// load it again on the next read.
		/// </summary>
		private static PropertyInfo<CommonItemAttributeValueList> ValueListProperty =
			RegisterProperty<CommonItemAttributeValueList>(
			new PropertyInfo<CommonItemAttributeValueList>("ValueList"));

    #endregion

    #region Construction

    /// <summary>
    /// Runs once per type, before first use, and sets the shared schema category field to CNS.
    /// </summary>
    static CommonItem()
    {
      _SchemaCategory = SchemaCategory.CNS;
    }

    /// <summary>
    /// Called when a new object is being created.
    /// </summary>
    protected override void DataPortal_Create()
    {
      // The base runs first so these defaults land on an initialised object. Created and
      // last-modified share one timestamp. The revision starts at 0, so after the first save's
      // increment in UpdateEx the stored revision is 1.
      base.DataPortal_Create();
      CIDateCreated = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
      CIDateLastModified = CIDateCreated;
      CIRevision = 0;
      //Note: we don't do anything for Locked, NumberOvr, Desc1Ovr, or Desc2Ovr since those columns have a default value of 0 (False)
    }

    public override void Update(TransactionContext transaction)
    {
      #region Standard Code

      // When the caller's transaction belongs to another database key, a transaction for this
      // object's key is enlisted and used instead, so the write goes to this object's connection.
      if (!System.String.Equals(transaction.DatabaseKey, DatabaseKey))
      {
        transaction = TransactionContext.Enlist(DatabaseKey, transaction);
      }
      // Goes through UpdateEx rather than straight to base.Update, so the revision, timestamp and
      // number are set before the row is written.
      UpdateEx(transaction);

      #endregion

    }
    public override void Delete(TransactionContext transaction)
    {
      #region Standard Code

      // Same key check as Update, so the delete also runs on this object's own connection.
      if (!System.String.Equals(transaction.DatabaseKey, DatabaseKey))
      {
        transaction = TransactionContext.Enlist(DatabaseKey, transaction);
      }
      base.Delete(transaction);

      #endregion
    }

    /// <summary>
    /// Updates this object.
    /// </summary>
    protected void UpdateEx(TransactionContext transaction)
    {
      object parent = GetParent();
      bool isnew = this.IsNew;

      // Revision the record
      CIRevision = CIRevision + 1;

      // Set Last Modified
      CIDateLastModified = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;

      // If this is a new item and not being imported, compute the CI Number.
      if (ImportContext.IsImporting == false && IsNew)
      {
        // Committed generation (fCommit) happens here on save, only for new items and only outside
        // an import, so imported numbers are kept. It runs after the revision and timestamp
        // changes and before base.Update, so the written row carries the generated number. The
        // CINumber setter also pushes the number to an INVENTRY parent.
        CINumber = ValueList.GenerateItemNumber(this,
          CommonItemAttributeValueList.GenerateFlags.fCommit);
      }
      // Call the base update function
      base.Update(transaction);
    }

    /// <summary>
    /// Gets the minor class definition object to which this CI belongs
    /// </summary>
    [Browsable(false)]
    public ClassDef MinorClassDefObject
    {
      get
      {
        // The current ClassNo is the lookup key, so the result follows ClassNo as it changes.
        return GetDependencyProperty<ClassDef, int?>(MinorClassDefObjectProperty,
          this.ClassNo);
      }
    }
		/// <summary>
		/// Gets the major class number from the minor class number
		/// </summary>
		[Browsable(false)]
		public ClassDef MajorClassDefObject
		{
			get
			{
				// The key comes from MajorClassNo, which falls back to 0 when the minor class
				// can't be resolved.
				return GetDependencyProperty<ClassDef, int?>(MajorClassDefObjectProperty,
				  this.MajorClassNo);
			}
		}

		/// <summary>
		/// Hides an inherited MajorClassNo with a value derived from the minor class's
		/// ParentClassNo. If ClassNo resolves to no class definition, this returns 0 rather than
		/// null.
		/// </summary>
		public new int? MajorClassNo
		{
			get
			{
				if (MinorClassDefObject != null)
				{
					return this.MinorClassDefObject.ParentClassNo;
				}
				else
				{
					return 0;
				}
			}
		}



		/// <summary>
		/// Called after ClassNo changes.
		/// </summary>
    private void OnClassNoChanged() { }

    /// <summary>
    /// Gets or sets the <see cref="CommonItemAttributeValueList" />
    /// child collection containing information relevant to this common item.
    /// </summary>
    public CommonItemAttributeValueList ValueList
    {
      get
      {
        // The list loads on the first read, or after InvalidateValueList stored null. A new item
        // gets the list for its class alone; an existing item gets the list for its class and its
        // CINo. A null ClassNo is passed as 0 through GetValueOrDefault.
        if (!this.FieldManager.FieldExists(ValueListProperty) || this.ReadProperty<CommonItemAttributeValueList>(ValueListProperty) == null) 
        {
          LoadProperty<CommonItemAttributeValueList>(ValueListProperty, 
            IsNew ? CommonItemAttributeValueList.GetList(ClassNo.GetValueOrDefault())
            : CommonItemAttributeValueList.GetList(ClassNo.GetValueOrDefault(), CINo));
        }
        return this.GetProperty<CommonItemAttributeValueList>(ValueListProperty);
      }
      // Setting null here doesn't clear the data for good. The getter sees the null and reloads on
      // the next read.
      set { this.SetProperty<CommonItemAttributeValueList>(ValueListProperty, value); }
    }

    /// <summary>
    /// Nulls out the ValueList.  This will force the ValueList (and associated AttributeValues) to reload from the DB.
    /// </summary>
    public void InvalidateValueList()
    {
      // Storing null, rather than emptying the list, makes the next ValueList read reload it from
      // the database using the current ClassNo and CINo.
      this.ValueList = null;
    }

    protected override void OnChildChanged(object source, 
      System.ComponentModel.PropertyChangedEventArgs propertyArgs,
      System.ComponentModel.ListChangedEventArgs listArgs)
    {
      // Only list notifications that come from the current ValueList are handled, and comparing
      // against ValueList may itself trigger its lazy load. Reset notifications are skipped, so
      // only item-level changes regenerate the number and descriptions and recheck the rules tied
      // to ValueList.
      if (listArgs != null && source == ValueList)
      {
        if (listArgs == null || listArgs.ListChangedType != System.ComponentModel.ListChangedType.Reset)
        {
          GenerateFieldsFromValues();
          ValidationRules.CheckRules(ValueListProperty);
        }
      }
      // Called in every case, so base handling of child changes still happens even when the
      // value-list branch ran.
      base.OnChildChanged(source, propertyArgs, listArgs);
    }

    // BEGIN ATTRIBUTE VALUE CHANGED EVENT

    [System.NonSerialized]
    [NotUndoable]
    private EventHandler _nonSerializableAttributeValueChangedHandlers;
    /// <summary>
    /// Handlers kept here travel with the object when it is serialized. The list above is marked
    /// NonSerialized, so its handlers are dropped. Both lists are NotUndoable, so undo snapshots
    /// leave subscriptions alone.
    /// </summary>
    [NotUndoable]
    private EventHandler _serializableAttributeValueChangedHandlers;

    /// <summary>
    /// A handler goes to the serialized list only if its method is public and is either static or
    /// declared on a serializable type. All other handlers go to the non-serialized list, so
    /// serialization never has to carry their targets. Remove applies the same test, so a handler
    /// comes off the list it was added to. A null handler throws, because value.Method is read
    /// first.
    /// </summary>
    public event EventHandler AttributeValueChanged
    {
      //When someone wants to register to the event, we simply add the 
      //event handler in the appropriate list.
      add
      {
        if (value.Method.IsPublic && (value.Method.DeclaringType.IsSerializable ||
          value.Method.IsStatic))
          _serializableAttributeValueChangedHandlers = (EventHandler)System.Delegate.Combine(
            _serializableAttributeValueChangedHandlers, value);
        else
          _nonSerializableAttributeValueChangedHandlers = (EventHandler)System.Delegate.Combine(
            _nonSerializableAttributeValueChangedHandlers, value);
      }
      //When someone wants to unregister from the event we simply remove
      //the handler from our internal lists.
      remove
      {
        if (value.Method.IsPublic && (value.Method.DeclaringType.IsSerializable ||
          value.Method.IsStatic))
          _serializableAttributeValueChangedHandlers = (EventHandler)System.Delegate.Remove(
            _serializableAttributeValueChangedHandlers, value);
        else
          _nonSerializableAttributeValueChangedHandlers = (EventHandler)System.Delegate.Remove(
            _nonSerializableAttributeValueChangedHandlers, value);
      }
    }

    /// <summary>
    /// Fires the AttributeValueChanged event so that anyone
    /// listening to us will know that the attribute values have changed.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    protected void OnAttributeValueChanged()
    {
      // Non-serialized handlers are raised before serialized ones. Each list is checked for null
      // because it stays null until its first handler is added.
      EventArgs args = new EventArgs();
      if (_nonSerializableAttributeValueChangedHandlers != null)
        _nonSerializableAttributeValueChangedHandlers(this, args);

      if (_serializableAttributeValueChangedHandlers != null)
        _serializableAttributeValueChangedHandlers(this, args);
    }

    // END ATTRIBUTE VALUE CHANGED EVENT

    /// <summary>
    /// Determines if the CI is locked.
    /// </summary>
    public bool IsLocked
    {
      // CILocked is nullable, and only an explicit true counts as locked. Both null and false give
      // false.
      get
      {
        // Common items with a null value for the CILocked variable
        // are treated as not locked.

        if (CILocked == true)
        {
          return true;
        }

        return
          false;
      }
    }

    private static CommonItem _nullCI;

    /// <summary>
    /// Returns an empty Common Item that could be used in place of null.
    /// </summary>
    public static CommonItem GetNullCommonItem()
    {
      // Returns a fresh instance on each call, built with the protected constructor rather than a
      // data portal create. DataPortal_Create therefore doesn't run, so dates and revision stay
      // unset.
      return new CommonItem();
    }


    /// <summary>Gets/sets whether or not this common item link to its parent inventry item.</summary>
    /// <remarks>This is actually a property on the parent inventry item.</remarks>
    public bool LinkCINo
    {
      // Reads through to the INVENTRY parent's LinkCINumber, treating a null flag as false.
      // Without such a parent the getter returns false and the setter does nothing. The two
      // properties below work the same way for the description links.
      get
      {
        INVENTRY parentInv = GetParent() as INVENTRY;
        if (parentInv != null)
        {
          return parentInv.LinkCINumber.GetValueOrDefault(false);
        }
        return false;
      }
      set
      {
        INVENTRY parentInv = GetParent() as INVENTRY;
        if (parentInv != null)
        {
          parentInv.LinkCINumber = value;
        }
      }
    }

    /// <summary>Gets/sets whether or not this common item link to its parent inventry item.</summary>
    /// <remarks>This is actually a property on the parent inventry item.</remarks>
    public bool LinkDescription1
    {
      get
      {
        INVENTRY parentInv = GetParent() as INVENTRY;
        if (parentInv != null)
        {
          return parentInv.LinkCIDescription1.GetValueOrDefault(false);
        }
        return false;
      }
      set
      {
        INVENTRY parentInv = GetParent() as INVENTRY;
        if (parentInv != null)
        {
          parentInv.LinkCIDescription1 = value;
        }
      }
    }

    /// <summary>Gets/sets whether or not this common item link to its parent inventry item.</summary>
    /// <remarks>This is actually a property on the parent inventry item.</remarks>
    public bool LinkDescription2
    {
      get
      {
        INVENTRY parentInv = GetParent() as INVENTRY;
        if (parentInv != null)
        {
          return parentInv.LinkCIDescription2.GetValueOrDefault(false);
        }
        return false;
      }
      set
      {
        INVENTRY parentInv = GetParent() as INVENTRY;
        if (parentInv != null)
        {
          parentInv.LinkCIDescription2 = value;
        }
      }
    }

    /// <summary>Gets/sets whether or not this common item was just updated by CI Item Update.</summary>
    public bool IsUpdating
    {
      // An in-memory flag only. It raises no change notification and isn't among the members the
      // indexer maps.
      get;
      set;
    }


    /// <summary>
    /// 
    /// creates a new Common Item with the exact same fields as the one you copied, except for its CINo of course.
    /// 
    /// if there's a matching inventry item, it will also match the Description1, Description1Ovr, Description2, and Description2Ovr fields, so that all fields match together.
    /// 
    /// else, it will just create a whole new CI item.
    /// </summary>
    /// <param name="copiedCI">the CI key you're trying to copy.</param>
    /// <param name="HasInventry">whether there is a Inventry item attached to the CI key.</param>
    public static CommonItem CreateLikeCommonItem(CommonItem copiedCI, bool HasInventry)
    {
      // The copy starts from the factory-created item, not from copiedCI, so CINo and the dates
      // are the new object's own.
      CommonItem newCI = CommonItem.Create();

      // Descriptions and their override flags are copied only when an inventory item is attached.
      // Otherwise they are left to what the new item generates.
      if (HasInventry)
      {
        newCI.CIDescription1 = copiedCI.CIDescription1;
        newCI.CIDescription1Ovr = copiedCI.CIDescription1Ovr;
        newCI.CIDescription2 = copiedCI.CIDescription2;
        newCI.CIDescription2Ovr = copiedCI.CIDescription2Ovr;
      }

      // ClassNo must be set before newCI.ValueList is first read below, because that first read
      // loads the list for whatever ClassNo holds at that moment.
      newCI.ClassNo = copiedCI.ClassNo;

      if (copiedCI.ValueList.Count > 0)
      {
        foreach (Data.Util.CommonItemAttributeValue ciAttVal in copiedCI.ValueList)
        {
          // Each value is rebuilt from the same attribute definition and orphan flag, with a
          // CloneForCreate copy of the value object, so the new item owns separate value objects.
          // An empty source list adds nothing.
          Data.Util.CommonItemAttributeValue ta = Data.Util.CommonItemAttributeValue.Create(
            ciAttVal.AttributeDefObject, ciAttVal.AttributeValueObject.CloneForCreate(), ciAttVal.IsOrphan, null);
          newCI.ValueList.Add(ta);
        }
      }
      return newCI;
    }

    /// <summary>
    /// Regenerates the CI Number, Description1 and Description2 for this common item.  
    /// </summary>
    public void GenerateFieldsFromValues()
    {
      // New items use fNew and existing items use fRegenerate, while fCommit is kept for saving.
      // The number is assigned first, so its change handler updates the parent before the two
      // descriptions are regenerated from the same list.
      if (IsNew)
      {
        CINumber = ValueList.GenerateItemNumber(this,
          Util.CommonItemAttributeValueList.GenerateFlags.fNew);
      }
      else
      {
        CINumber = ValueList.GenerateItemNumber(this,
          Util.CommonItemAttributeValueList.GenerateFlags.fRegenerate);
      }
      CIDescription1 = ValueList.GenerateDescription1(this);
      CIDescription2 = ValueList.GenerateDescription2(this);
    }

    /// <summary>
    /// Called when the CINumber for this common item changes.
    /// </summary>
    void OnCINumberChanged()
    {
      // Runs only when CINumber actually changes. The parent's CINumber always follows this one,
      // but its ItemNumber follows only when LinkCINumber is exactly true. Without an INVENTRY
      // parent nothing happens.
      INVENTRY inv = GetParent() as INVENTRY;
      //set the inventry item's Common Number property.
      if (inv != null)
      {
        inv.CINumber = this.CINumber;
        if (inv.LinkCINumber == true)
          inv.ItemNumber = this.CINumber;
      }
    }

    /// <summary>
    /// Called when the Description1
    /// Override property changes.
    /// Recalculates Description1.
    /// </summary>
    void OnDesc1OvrChanged()
    {
      // Regenerates from the value list even if the flag was just set to true. The CIDescription1
      // rules then decide whether the flag still holds.
      CIDescription1 = ValueList.GenerateDescription1(this);
    }

    /// <summary>
    /// Called when the Description2
    /// Override property changes.
    /// Recalculates Description2.
    /// </summary>
    void OnDesc2OvrChanged()
    {
      CIDescription2 = ValueList.GenerateDescription2(this);
    }

    /// <summary>
    /// Uses the same committed generation as the save path in UpdateEx, but without its IsNew and
    /// import checks.
    /// </summary>
    private void SetIncrementalCINo()
    {

      this.CINumber = this.ValueList.GenerateItemNumber(this,
          CommonItemAttributeValueList.GenerateFlags.fCommit);
    }

    #endregion

    #region Validation Rules

    /// <summary>
    /// These rules form a loop. Changing an override flag to false regenerates its field. Changing
    /// a field compares it with the generated value and may set the flag. Changing a description
    /// also copies it to a linked parent. ClassNo must have a value. Every rule defined in this
    /// class returns true, so these rules never mark the object invalid; only UniqueName and the
    /// required-ClassNo rule can.
    /// </summary>
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();

      ValidationRules.AddRule<CommonItem>(UniqueName, "CINumber");

      ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "ClassNo");

      ValidationRules.AddRule<CommonItem>(SyncDescription1, "CIDescription1");

      ValidationRules.AddRule<CommonItem>(SyncDescription2, "CIDescription2");

      ValidationRules.AddRule<CommonItem>(GenerateCINumberOnChangeOverride, "CINumberOvr");

      ValidationRules.AddRule<CommonItem>(GenerateDescription1OnChangeOverride, "CIDescription1Ovr");

      ValidationRules.AddRule<CommonItem>(GenerateDescription2OnChangeOverride, "CIDescription2Ovr");

      ValidationRules.AddRule<CommonItem>(SetOverrideOnCINumber, "CINumber");

      ValidationRules.AddRule<CommonItem>(SetOverrideOnCIDescription1, "CIDescription1");

      ValidationRules.AddRule<CommonItem>(SetOverrideOnCIDescription2, "CIDescription2");
    }

    protected static bool SyncDescription1(CommonItem target, Csla.Validation.RuleArgs e)
    {
      bool retVal = true;
      INVENTRY inv = target.GetParent() as INVENTRY;

      // Copies only when the parent is an INVENTRY whose LinkCIDescription1 is exactly true. A
      // null or false flag leaves the parent's description alone.
      if (inv != null && inv.LinkCIDescription1 == true)
      {
        inv.Description1 = target.CIDescription1;
      }
      return retVal;
    }

    protected static bool SyncDescription2(CommonItem target, Csla.Validation.RuleArgs e)
    {
      bool retVal = true;
      INVENTRY inv = target.GetParent() as INVENTRY;

      // Same as SyncDescription1, using the second description and LinkCIDescription2.
      if (inv != null && inv.LinkCIDescription2 == true)
      {
        inv.Description2 = target.CIDescription2;
      }
      return retVal;
    }

    /// <summary>
    /// Regenerates the item number based on the override flag.
    /// </summary>
    protected static bool GenerateCINumberOnChangeOverride(
      CommonItem target, Csla.Validation.RuleArgs e)
    {
      bool retVal = true;

      // New items are skipped here; their number comes from GenerateFieldsFromValues and from the
      // commit on save. Only an explicit false flag regenerates, so a null flag behaves like true
      // and keeps the number.
      if (!target.IsNew)
      {
        if (target.CINumberOvr == false)
        {
          target.CINumber =
              target.ValueList.GenerateItemNumber(target,
              Util.CommonItemAttributeValueList.GenerateFlags.fRegenerate);
        }
      }

      return retVal;
    }

    /// <summary>
    /// Regenerates the description1 based on the override flag.
    /// </summary>
    protected static bool GenerateDescription1OnChangeOverride(
      CommonItem target, Csla.Validation.RuleArgs e)
    {
      bool retVal = true;

      // Same guard as the number rule: existing items only, and only when the flag is exactly
      // false.
      if (!target.IsNew)
      {
        if (target.CIDescription1Ovr == false)
        {
          target.CIDescription1 =
              target.ValueList.GenerateDescription1(target);
        }
      }

      return retVal;
    }

    /// <summary>
    /// Regenerates the description2 based on the override flag.
    /// </summary>
    protected static bool GenerateDescription2OnChangeOverride(
      CommonItem target, Csla.Validation.RuleArgs e)
    {
      bool retVal = true;

      // This rule has no IsNew guard, so it regenerates Description2 for new and existing items
      // alike when the flag is exactly false.
      if (target.CIDescription2Ovr == false)
      {
        target.CIDescription2 =
            target.ValueList.GenerateDescription2(target);
      }
      return retVal;
    }

    /// <summary>
    /// Sets the override flag on CINumber based on changes to
    /// the CINumber.
    /// </summary>
    protected static bool SetOverrideOnCINumber(
      CommonItem target, Csla.Validation.RuleArgs e)
    {
      bool retVal = true;

      // Skip if still loading
      if (target.CINumber != null && ImportContext.IsImporting == false)
      {
        // The number is compared with ComputeItemNumber, using the same flag choice as
        // GenerateFieldsFromValues. Suppose the computed value is "A-12". Typing "A-99" sets the
        // flag to true and returns. Typing "A-12" back falls through both checks and sets the flag
        // to false.
        if (target.IsNew &&
            target.CINumber != target.ValueList.ComputeItemNumber(target,
              Util.CommonItemAttributeValueList.GenerateFlags.fNew))
        {
          target.CINumberOvr = true;
          return retVal;
        }
        if (!target.IsNew &&
            target.CINumber != target.ValueList.ComputeItemNumber(target,
              Util.CommonItemAttributeValueList.GenerateFlags.fRegenerate))
        {
          target.CINumberOvr = true;
          return retVal;
        }
        target.CINumberOvr = false;
      }

      return retVal;
    }

    /// <summary>
    /// Sets the override flag on Desc1 based on changes to
    /// the Desc1.
    /// </summary>
    protected static bool SetOverrideOnCIDescription1(
      CommonItem target, Csla.Validation.RuleArgs e)
    {
      bool retVal = true;

      // Skip if still loading
      if (target.CIDescription1 != null && ImportContext.IsImporting == false)
      {
        // Unlike the number rule, this only ever sets the flag to true. A description that matches
        // the generated text leaves the flag as it was.
        if (target.CIDescription1 !=
            target.ValueList.GenerateDescription1(target))
        {
          target.CIDescription1Ovr = true;
        }
      }
      return retVal;
    }

    /// <summary>
    /// Sets the override flag on Desc2 based on changes to
    /// the Desc2.
    /// </summary>
    protected static bool SetOverrideOnCIDescription2(
      CommonItem target, Csla.Validation.RuleArgs e)
    {
      bool retVal = true;

      // Skip if still loading
      if (target.CIDescription2 != null && ImportContext.IsImporting == false)
      {
        // Same one-way rule as Description1: a mismatch sets CIDescription2Ovr to true, and a
        // match never clears it.
        if (target.CIDescription2 !=
            target.ValueList.GenerateDescription2(target))
        {
          target.CIDescription2Ovr = true;
        }
      }
      return retVal;
    }

    protected static bool BlockLikeAttributes(
      CommonItem target, Csla.Validation.RuleArgs e)
    {
      bool isValid = true;
      // Reads the duplicate-attributes option with a default of false. True makes duplicates an
      // error and false makes them a warning.
      bool duplicateAttributesOption = CNSSettingsCache.Get("CNS", "DuplicateAttributesOption", false);

      SQLFilterBuilder filter = new SQLFilterBuilder();
      filter.AppendFormat("CLASSNO={0}", target.ClassNo);

      // An existing item excludes its own row, so it isn't counted as a duplicate of itself.
      if (!target.IsNew)
      {
        filter.AppendWhereSQL("AND", "CINO<>{0}", target.CINo);
      }

      SQLFilterBuilder attributeSearchFilter;
      AttributeDef.SetSearchFilter(target.ValueList, out attributeSearchFilter,
        "COMMONITEM", true, true);

      // When the value list yields an attribute filter, duplicates are matched on attributes
      // alone. Otherwise both descriptions must match, and a null or empty description is matched
      // as IS NULL.
      if (!attributeSearchFilter.IsEmpty)
      {
        filter.AppendWhereSQL("AND", attributeSearchFilter);
      }
      else
      {
        if (!String.IsNullOrEmpty(target.CIDescription1))
        {
          filter.AppendWhereSQL("AND", "CIDescription1={0}", target.CIDescription1);
        }
        else
        {
          filter.AppendWhereSQL("AND", "CIDescription1 IS NULL");
        }

        if (!String.IsNullOrEmpty(target.CIDescription2))
        {
          filter.AppendWhereSQL("AND", "CIDescription2={0}", target.CIDescription2);
        }
        else
        {
          filter.AppendWhereSQL("AND", "CIDescription2 IS NULL");
        }
      }

      // Counts other rows that match the filter, passing the filter's parameters along with its
      // text.
      int duplicateFoundCount = CommonItem.Count(filter.GetFilterString(), filter.Parameters);

      if (duplicateFoundCount > 0)
      {
        isValid = false;

        if (duplicateAttributesOption)
        {
          // In error mode the message is formatted with the number of duplicates found.
          e.Description = String.Format(Resource.IDS_MSG_DUPITEMFOUNDBLOCK, duplicateFoundCount);
          e.Severity = RuleSeverity.Error;
        }
        else
        {
          e.Severity = RuleSeverity.Warning;
          e.Description = String.Format(Resource.IDS_MSG_DUPITEMFOUND, 0);
        }
      }


      // Set again whether or not a duplicate was found, so the final severity depends only on the
      // option. The description is set only when a duplicate exists.
      if (duplicateAttributesOption)
      {
        e.Severity = RuleSeverity.Error;
      }
      else
      {
        e.Severity = RuleSeverity.Warning;
      }

      return isValid;
    }
    #endregion

    #region Referential Integrity Rules

    /// <summary>
    /// Registers three tables that refer to this item by column. Inventry uses Block_All, while
    /// AttributeValue and Transfers use Block_Update.
    /// </summary>
    private static void AddClassReferentialIntegrityRules()
    { 
      IMPLEMENT_RELATEDTABLEEX("Inventry", "CINo", CMDALRules.Block_All);
      IMPLEMENT_RELATEDTABLEEX("AttributeValue", "AttributeCINo", CMDALRules.Block_Update);
      IMPLEMENT_RELATEDTABLEEX("Transfers", "CINo", CMDALRules.Block_Update);
    }

    /// <summary>
    /// Defines the referential integrity rules.
    /// </summary>
    protected override void AddReferentialIntegrityRules()
    {
      AddClassReferentialIntegrityRules();
    }

    internal static void AddCNSRefIntRules()
    {
      // Nothing is registered unless the CNS Enable global setting is true (default false). The
      // CNS connection descriptor must also exist and must not be an external connection.
      if (Data.Util.GlobalSettingsCache.Get("CNS", "Enable", false))
      {
        ValviVik.CribMaster.Util.ConnectionDescriptor descriptor = Cfg.GetConnectionDescriptor(SchemaCategory.CNS.ToString()); 
        if (descriptor != null && descriptor.DescriptorType != ValviVik.CribMaster.Util.ConnectionDescriptor.DescriptorTypeEnum.ttExternalConnection) 
        { 
          Csla.WORMapper.Util.ReferentialIntegrityRules.AddClassReferentialIntegrityRules(typeof(AttributeDef));
          Csla.WORMapper.Util.ReferentialIntegrityRules.AddClassReferentialIntegrityRules(typeof(AttributeType));
          Csla.WORMapper.Util.ReferentialIntegrityRules.AddClassReferentialIntegrityRules(typeof(ClassDef));
          Csla.WORMapper.Util.ReferentialIntegrityRules.AddClassReferentialIntegrityRules(typeof(CommonItem));
          Csla.WORMapper.Util.ReferentialIntegrityRules.AddClassReferentialIntegrityRules(typeof(AttributeValue));
          Csla.WORMapper.Util.ReferentialIntegrityRules.AddClassReferentialIntegrityRules(typeof(AttributeValue));
          Csla.WORMapper.Util.ReferentialIntegrityRules.AddClassReferentialIntegrityRules(typeof(AttributeValueList));
          Csla.WORMapper.Util.ReferentialIntegrityRules.AddClassReferentialIntegrityRules(typeof(ClassKeyword));
        }
      }
    }
    #endregion



    #region Properties

    private int _cINo;

    /// <summary>
    /// The DataObjectField arguments mark this as the key and identity column for data binding. The
    /// setter is internal, and the mapper writes _cINo directly through the indexer. Each setter
    /// below follows the same pattern: do nothing on an equal value, otherwise report the old value
    /// and backing-field name before the write and the property name after it.
    /// </summary>
    [DataObjectField(true, true)]
    [ReadOnly(true)]
    [DisplayColumn("No.", 3)]
    public int CINo
    {
      get
      {
        return _cINo;
      }
      internal set
      {
        if (this._cINo != value)
        {
          OnPropertyChanging("CINo", _cINo, "_cINo");
          this._cINo = value;
          OnPropertyChanged("CINo");
        }
      }
    }

    private string _cINumber;

    [DisplayColumn("C.N.S. #", 0)]
    public string CINumber
    {
      get
      {
        return _cINumber;
      }
      set
      {
        if (this._cINumber != value)
        {
          OnPropertyChanging("CINumber", _cINumber, "_cINumber");
          this._cINumber = value;
          OnPropertyChanged("CINumber");
          // Runs after the change notification and only on a real change, so assigning the same
          // number leaves the parent alone.
          OnCINumberChanged();
        }
      }
    }

    private string _cIDescription1;

    [DisplayColumn("Description", 1)]
    public string CIDescription1
    {
      get
      {
        return _cIDescription1;
      }
      set
      {
        if (this._cIDescription1 != value)
        {
          OnPropertyChanging("CIDescription1", _cIDescription1, "_cIDescription1");
          this._cIDescription1 = value;
          OnPropertyChanged("CIDescription1");
        }
      }
    }

    private string _cIDescription2;

    [DisplayColumn("Description2", 2)]
    public string CIDescription2
    {
      get
      {
        return _cIDescription2;
      }
      set
      {
        if (this._cIDescription2 != value)
        {
          OnPropertyChanging("CIDescription2", _cIDescription2, "_cIDescription2");
          this._cIDescription2 = value;
          OnPropertyChanged("CIDescription2");
        }
      }
    }

    private int? _classNo;

    public int? ClassNo
    {
      get
      {
        return _classNo;
      }
      set
      {
        // Changing the class runs only the empty OnClassNoChanged hook. A value list already
        // loaded for the old class stays in place until InvalidateValueList is called.
        if (_classNo != value)
        {
          OnPropertyChanging("ClassNo", _classNo, "_classNo");
          this._classNo = value;
          OnPropertyChanged("ClassNo");
          OnClassNoChanged();
        }
      }
    }

    private DateTime? _cIDateCreated;

    public DateTime? CIDateCreated
    {
      get
      {
        return _cIDateCreated;
      }
      set
      {
        if (_cIDateCreated != value)
        {
          OnPropertyChanging("CIDateCreated", _cIDateCreated, "_cIDateCreated");
          this._cIDateCreated = value;
          // The stored value passes through StripMilliseconds by reference after the assignment
          // and before the change notification. The other date setters do the same.
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _cIDateCreated);
          OnPropertyChanged("CIDateCreated");
        }
      }
    }

    [ReadOnly(true)]
    private DateTime? _cIDateLastModified;

    public DateTime? CIDateLastModified
    {
      get
      {
        return _cIDateLastModified;
      }
      set
      {
        if (_cIDateLastModified != value)
        {
          OnPropertyChanging("CIDateLastModified", _cIDateLastModified, "_cIDateLastModified");
          this._cIDateLastModified = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _cIDateLastModified);
          OnPropertyChanged("CIDateLastModified");
        }
      }
    }

    /// <summary>
    /// Starts at 0 in DataPortal_Create and goes up by 1 on each save through UpdateEx.
    /// </summary>
    private int? _cIRevision;

    public int? CIRevision
    {
      get
      {
        return _cIRevision;
      }
      set
      {
        if (_cIRevision != value)
        {
          OnPropertyChanging("CIRevision", _cIRevision, "_cIRevision");
          this._cIRevision = value;
          OnPropertyChanged("CIRevision");
        }
      }
    }

    /// <summary>
    /// Null is allowed; IsLocked reads both null and false as not locked.
    /// </summary>
    private bool? _cILocked;

    public bool? CILocked
    {
      get
      {
        return _cILocked;
      }
      set
      {
        if (_cILocked != value)
        {
          OnPropertyChanging("CILocked", _cILocked, "_cILocked");
          this._cILocked = value;
          OnPropertyChanged("CILocked");
        }
      }
    }

    private bool? _cINumberOvr;

    /// <summary>
    /// True marks the number as set by hand. Only an explicit false lets
    /// GenerateCINumberOnChangeOverride replace it, and SetOverrideOnCINumber sets this flag both
    /// ways. The two description flags below are only ever set to true by their rules.
    /// </summary>
    public bool? CINumberOvr
    {
      get
      {
        return _cINumberOvr;
      }
      set
      {
        if (_cINumberOvr != value)
        {
          OnPropertyChanging("CINumberOvr", _cINumberOvr, "_cINumberOvr");
          this._cINumberOvr = value;
          OnPropertyChanged("CINumberOvr");
        }
      }
    }

    private bool? _cIDescription1Ovr;

    public bool? CIDescription1Ovr
    {
      get
      {
        return _cIDescription1Ovr;
      }
      set
      {
        if (_cIDescription1Ovr != value)
        {
          OnPropertyChanging("CIDescription1Ovr", _cIDescription1Ovr, "_cIDescription1Ovr");
          this._cIDescription1Ovr = value;
          OnPropertyChanged("CIDescription1Ovr");
        }
      }
    }

    private bool? _cIDescription2Ovr;

    public bool? CIDescription2Ovr
    {
      get
      {
        return _cIDescription2Ovr;
      }
      set
      {
        if (_cIDescription2Ovr != value)
        {
          OnPropertyChanging("CIDescription2Ovr", _cIDescription2Ovr, "_cIDescription2Ovr");
          this._cIDescription2Ovr = value;
          OnPropertyChanged("CIDescription2Ovr");
        }
      }
    }

    private int? _cIGenSequence;

    public int? CIGenSequence
    {
      get
      {
        return _cIGenSequence;
      }
      set
      {
        if (_cIGenSequence != value)
        {
          OnPropertyChanging("CIGenSequence", _cIGenSequence, "_cIGenSequence");
          this._cIGenSequence = value;
          OnPropertyChanged("CIGenSequence");
        }
      }
    }

    private DateTime? _commonitemAdddate;

    /// <summary>
    /// The add and update audit fields have internal setters and are ReadOnly for binding. Their
    /// values reach the object through the indexer when it loads.
    /// </summary>
    [ReadOnly(true)]
    public DateTime? CommonitemAdddate
    {
      get
      {
        return _commonitemAdddate;
      }
      internal set
      {
        if (_commonitemAdddate != value)
        {
          OnPropertyChanging("CommonitemAdddate", _commonitemAdddate, "_commonitemAdddate");
          this._commonitemAdddate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _commonitemAdddate);
          OnPropertyChanged("CommonitemAdddate");
        }
      }
    }

    private string _commonitemAdduid;

    [ReadOnly(true)]
    public string CommonitemAdduid
    {
      get
      {
        return _commonitemAdduid;
      }
      internal set
      {
        if (this._commonitemAdduid != value)
        {
          OnPropertyChanging("CommonitemAdduid", _commonitemAdduid, "_commonitemAdduid");
          this._commonitemAdduid = value;
          OnPropertyChanged("CommonitemAdduid");
        }
      }
    }

    private DateTime? _commonitemUpdatedate;

    [ReadOnly(true)]
    public DateTime? CommonitemUpdatedate
    {
      get
      {
        return _commonitemUpdatedate;
      }
      internal set
      {
        if (_commonitemUpdatedate != value)
        {
          OnPropertyChanging("CommonitemUpdatedate", _commonitemUpdatedate, "_commonitemUpdatedate");
          this._commonitemUpdatedate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _commonitemUpdatedate);
          OnPropertyChanged("CommonitemUpdatedate");
        }
      }
    }

    private string _commonitemUpdateuid;

    [ReadOnly(true)]
    public string CommonitemUpdateuid
    {
      get
      {
        return _commonitemUpdateuid;
      }
      internal set
      {
        if (this._commonitemUpdateuid != value)
        {
          OnPropertyChanging("CommonitemUpdateuid", _commonitemUpdateuid, "_commonitemUpdateuid");
          this._commonitemUpdateuid = value;
          OnPropertyChanged("CommonitemUpdateuid");
        }
      }
    }

    #endregion

    #region WORMapper Generated Code

    /// <summary>
    /// Protected so that instances come from factory methods. GetNullCommonItem uses it directly.
    /// </summary>
    protected CommonItem() { /* require use of factory methods */ }

    /// <summary>
    /// The startTracking argument is passed to the base unchanged.
    /// </summary>
    public CommonItem(bool startTracking): base(startTracking)
    {
    }

    /// <summary>
    /// Returns the backing field, so the key is read without going through the property.
    /// </summary>
    public override object GetPrimaryKeyValue() { return this._cINo; }

    /// <summary>
    /// The name returned must match the indexer's "_cINo" case, or key reads through the indexer
    /// throw.
    /// </summary>
    protected override string GetPrimaryKeyMember() { return "_cINo"; }

    #region IObjectHelper Members

    /// <summary>
    /// Gives the mapper access to backing fields by name. Writes bypass the property setters, so no
    /// change notifications, parent updates or date stripping happen. An unknown name throws in
    /// both get and set.
    /// </summary>
    object Wilson.ORMapper.IObjectHelper.this[ string memberName]
    {
      get
      {
        switch (memberName)
        {
          case "_cINo":
            return this._cINo;
          case "_cINumber":
            return this._cINumber;
          case "_cIDescription1":
            return this._cIDescription1;
          case "_cIDescription2":
            return this._cIDescription2;
          case "_classNo":
            return this._classNo;
          case "_cIDateCreated":
            return this._cIDateCreated;
          case "_cIDateLastModified":
            return this._cIDateLastModified;
          case "_cIRevision":
            return this._cIRevision;
          case "_cILocked":
            return this._cILocked;
          case "_cINumberOvr":
            return this._cINumberOvr;
          case "_cIDescription1Ovr":
            return this._cIDescription1Ovr;
          case "_cIDescription2Ovr":
            return this._cIDescription2Ovr;
          case "_cIGenSequence":
            return this._cIGenSequence;
          case "_commonitemAdddate":
            return this._commonitemAdddate;
          case "_commonitemAdduid":
            return this._commonitemAdduid;
          case "_commonitemUpdatedate":
            return this._commonitemUpdatedate;
          case "_commonitemUpdateuid":
            return this._commonitemUpdateuid;
          default: throw new System.Exception( string.Format( "Mapping: IObjectHelper Get is missing member case {0}", memberName ));
        }
      }

      set
      {
        // Nulls are ignored while loading, so fields keep their defaults. Without this, a null key
        // would throw on the (int) cast; outside loading it still would.
        if ( value == null && IsLoading )
          return;
        switch (memberName)
        {
          case "_cINo":
            this._cINo = (int)value;
            break;
          case "_cINumber":
            this._cINumber = (string)value;
            break;
          case "_cIDescription1":
            this._cIDescription1 = (string)value;
            break;
          case "_cIDescription2":
            this._cIDescription2 = (string)value;
            break;
          case "_classNo":
            this._classNo = (int?)value;
            break;
          case "_cIDateCreated":
            this._cIDateCreated = (DateTime?)value;
            break;
          case "_cIDateLastModified":
            this._cIDateLastModified = (DateTime?)value;
            break;
          case "_cIRevision":
            this._cIRevision = (int?)value;
            break;
          case "_cILocked":
            this._cILocked = (bool?)value;
            break;
          case "_cINumberOvr":
            this._cINumberOvr = (bool?)value;
            break;
          case "_cIDescription1Ovr":
            this._cIDescription1Ovr = (bool?)value;
            break;
          case "_cIDescription2Ovr":
            this._cIDescription2Ovr = (bool?)value;
            break;
          case "_cIGenSequence":
            this._cIGenSequence = (int?)value;
            break;
          case "_commonitemAdddate":
            this._commonitemAdddate = (DateTime?)value;
            break;
          case "_commonitemAdduid":
            this._commonitemAdduid = (string)value;
            break;
          case "_commonitemUpdatedate":
            this._commonitemUpdatedate = (DateTime?)value;
            break;
          case "_commonitemUpdateuid":
            this._commonitemUpdateuid = (string)value;
            break;
          default: throw new System.Exception( string.Format( "Mapping: IObjectHelper Set is missing member case {0}", memberName ));
        }
      }
    }
    #endregion

    #endregion


    #region Related WORMapper Data

    #region Related Collections

    /// <summary>
    /// Registered property for the related audit history rows. The getter below loads them as a
    /// child list.
    /// </summary>
    private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty =
                    RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new
                    PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
    
    [Browsable(false)]
    [ReadOnly(true)]
    public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
    {
      get
      {
        // The list comes from the base helper for related children, keyed by this registered
        // property.
        return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty);
      }
    }
    #endregion

    #endregion

    #region IComparable<T> Members

    public int CompareTo(CommonItem other)
    {
      // Orders by CINo alone, so items with equal keys compare as 0 whatever their other fields
      // hold. For example, 5 against 9 gives -1. A null other throws.
      if (this._cINo == other._cINo)
      {
        return 0;
      }
      else if (this._cINo > other._cINo)
      {
        return 1;
      }
      else
      {
        return -1;
      }
    }

    #endregion
  }
}
