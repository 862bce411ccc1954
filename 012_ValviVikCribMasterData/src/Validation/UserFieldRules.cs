/*
 * Validation rules for the six user fields that any business object exposing a user-value prefix
 * carries. The two registration methods attach rules to a CSLA rule set, one per field, each
 * carrying a `UserFieldRuleArgs` with that field's table info and context. `ValidateUserField`
 * checks that a value is allowed, required or an existing record, and keeps the target's per-field
 * record cache in step. `ValidateUserFieldDependency` runs at a higher priority, so after the
 * plain check, and confirms that a dependent field's value is permitted for the value of the field
 * or employee it depends on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.WORMapper.Validation;
using ValviVik.CribMaster.Data.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data;


namespace ValviVik.CribMaster.Data.Validation
{
    /// <summary>
    /// Rule arguments that carry the field's table info and validation context to the rule
    /// handlers. `InactiveSeverity` starts as Warning, so an inactive record is only a warning
    /// unless the caller raises it.
    /// </summary>
    public class UserFieldRuleArgs : RuleArgs
    {
        private UserTableInfo _utInfo;
        /// <summary>
        /// The context this rule was registered with. `fAny` means the handler may replace it with
        /// the target's own context at check time.
        /// </summary>
        private UserTableInfo.context _context;
        public UserFieldRuleArgs(string propertyName, UserTableInfo u, UserTableInfo.context context) : base (propertyName)
        {
            _context = context;
            _utInfo = u;
            InactiveSeverity = RuleSeverity.Warning;
        }
        public UserTableInfo FieldInfo { get { return _utInfo; } }
        public UserTableInfo.context Context { get { return _context; } }
        public RuleSeverity InactiveSeverity { get; set; }
    }
    public class UserFieldRules
    {
        /// <summary>
        /// DynamicFilter Rules must be the last Rules
        /// </summary>
        public const int DYNAMICFILTERRULEPRIORITY = 100;
        /// <summary>
        /// Parent function validates UserFieldN = default
        /// </summary>
        /// <param name="target">Standard parameter</param>
        /// <param name="rules">Standard parameter</param>
        /// <param name="context">Standard parameter</param>
        public static void AddValidationRules(IUserValuePrefix target, ValidationRules rules, UserTableInfo.context context)
        {
            // Registers the rules without a per-property callback.
            AddValidationRules(target, rules, context, null);
        }
        /// <summary>
        /// Parent function validates UserFieldN = default
        /// </summary>
        /// <param name="target">Standard parameter</param>
        /// <param name="rules">Standard parameter</param>
        /// <param name="context">Standard parameter</param>
        /// <param name="process">Function(propertyName) called for each Rule created.</param>
        /// 
        public static void AddValidationRules(IUserValuePrefix target, ValidationRules rules, UserTableInfo.context context, Action<string> process)
        {
            // Each property name is this prefix plus the field's `FieldName`. For example, prefix
            // P and field name F give the property PF.
            string prefix = UserTableInfo.GetUserFieldPrefix(target);
            // Covers entries 0 to 5 of the global list, one rule per user field.
            for (int i = 0; i < 6; i++)
            {
                UserTableInfo u = UserTableInfoList.GlobalList[i];
                string path = prefix + u.FieldName;
                var userArgs = new UserFieldRuleArgs(prefix + u.FieldName, u, context);
                RuleHandler handler = ValidateUserField;
                rules.AddRule(handler, userArgs);
                // The callback receives each property name after its rule has been added, so a
                // caller can do per-property setup.
                if (process != null)
                    process(path);
            }
        }
        /// <summary>
        /// Parent function validates UserFieldN = default
        /// </summary>
        /// <param name="target">Standard parameter</param>
        /// <param name="rules">Standard parameter</param>
        /// <param name="context">Standard parameter</param>
        public static void AddDynamicFilteringValidationRules(IUserValuePrefix target, ValidationRules rules, 
            UserTableInfo.context context, string EmployeeIDProperty = "")
        {
            // Same property naming as `AddValidationRules`, but these rules use
            // `DYNAMICFILTERRULEPRIORITY`, so they run after the plain field rules for the same
            // property.
            string prefix = UserTableInfo.GetUserFieldPrefix(target);
            for (int i = 0; i < 6; i++)
            {
                UserTableInfo u = UserTableInfoList.GlobalList[i];
                var userArgs = new UserFieldRuleArgs(prefix + u.FieldName, u, context);
                rules.AddRule(ValidateUserFieldDependency, userArgs, DYNAMICFILTERRULEPRIORITY); // Must be added last
                // A dependent field must be rechecked when its source changes.
                // `AddDependentProperty(source, dependent)` makes a change to the source property
                // rerun the dependent property's rules.
                if (u.IsDependentItem)
                {
                    int u2Type = u.GetFromIDType;
                    // Source type 7 is the case the code handles as an employee source. It is
                    // linked only when the caller names an employee property; otherwise no recheck
                    // is registered.
                    if (u2Type == 7)
                    {
                        if (!String.IsNullOrEmpty(EmployeeIDProperty))
                        {
                            rules.AddDependentProperty(EmployeeIDProperty, target.UserValuePrefix + u.FieldName);
                        }
                    }
                    else
                    {
                        // Other source types are 1-based positions in the global list. For
                        // example, type 3 makes the field depend on entry 2's property.
                        rules.AddDependentProperty(target.UserValuePrefix + UserTableInfoList.GlobalList[u2Type - 1].FieldName, target.UserValuePrefix + u.FieldName);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the property value and validates it.
        /// </summary>
        /// <param name="target">BussinessBase object</param>
        /// <param name="args">The UserFieldRuleArgs</param>
        /// <returns></returns>
        public static bool ValidateUserField(object target, RuleArgs args)
        {
            // Reads the value by reflection and defers to the overload. A non-string property
            // value arrives as null and is then treated as empty.
            var e = (UserFieldRuleArgs)args;
            string uValue = ValviVik.CribMaster.Util.ReflectHelper.GetPropertyValue(target, e.PropertyName) as string;
            return ValidateUserField(target, e, uValue);
        }
        /// <summary>
        /// This is the new Validation.
        /// </summary>
        /// <param name="target">The object being validated.  May be either IUserTableDataCache or IUserTableContext </param>
        /// <param name="e">Validation args that contain the property and its UserTableInfo</param>
        /// <param name="uValue">Value of e.PropertyName</param>
        /// <returns></returns>
        public static bool ValidateUserField(object target, UserFieldRuleArgs e, string uValue)
        {
            // Later checks can overwrite `Description` and `Severity` set by earlier ones. For
            // example, a site mismatch replaces an inactive warning with an Error.
            bool rtn = true;
            bool hasCache = target is IUserTableDataCache;
            // Until the target's cache is loaded, every value passes, so no lookups run and the
            // cache is not touched.
            bool cacheNotLoaded = hasCache && !((IUserTableDataCache)target).IsCacheLoaded;
            if (cacheNotLoaded)
                return rtn;
            UserTableInfo.context context = e.Context;
            // A rule registered for `fAny` takes the target's own context when it has one. It
            // stays `fAny` otherwise.
            if (e.Context == UserTableInfo.context.fAny &&
                target is IUserTableContext)
                context = ((IUserTableContext)target).UserTableContext;
            // A field unused in this context must be empty. Any value fails, but only as a Warning
            // when the context is still `fAny`.
            if (!e.FieldInfo.IsUsed(context))
            {
                if (!String.IsNullOrEmpty(uValue))
                {
                    e.Description = String.Format(ValviVik.CribMaster.Data.Properties.Resource.IDS_FIELD_0_ISNOTCURRENTLYBEINGUSEDANDMUSTBEEMPTY,
                        e.FieldInfo.FieldName);
                    if (context == UserTableInfo.context.fAny)
                        e.Severity = RuleSeverity.Warning;
                    rtn = false;
                }
                return rtn;
            }
            // An empty value clears the cached record for this field. It fails only when the
            // context is specific and the field is required there.
            if (String.IsNullOrEmpty(uValue))
            {
                if (hasCache && !cacheNotLoaded)
                    ((IUserTableDataCache)target).UserTableDataCache[e.FieldInfo.TableIndex] = null;
                if (context != UserTableInfo.context.fAny &&
                    e.FieldInfo.IsRequired(context))
                {
                    e.Description = String.Format(
                                            ValviVik.CribMaster.Data.Properties.Resource.IDS_FIELD_0_ISREQUIREDANDCANNOTBEEMPTY,
                                            e.FieldInfo.Name);
                    rtn = false;
                }
            }
            else
            {
                // Non-empty values for fields that are not table entries pass without further
                // checks.
                if (e.FieldInfo.IsTableEntry)
                {
                    bool cacheMatches = false;
                    // A cached record whose primary key equals the entered text skips the database
                    // existence lookup.
                    if (hasCache && !cacheNotLoaded)
                    {
                        var pk = ((IUserTableDataCache)target).UserTableDataCache[e.FieldInfo.TableIndex] as
                            IPrimaryKey;
                        if (pk != null && uValue.Equals(pk.GetPrimaryKeyValue()))
                        {
                            cacheMatches = true;
                        }
                    }
                    if (!cacheMatches && !e.FieldInfo.ValueExists(uValue))
                    {
                        e.Description = String.Format(
                                            ValviVik.CribMaster.Data.Properties.Resource.IDS_0_RECORDWITHKEYVALUE_1_DOESNOTEXISTSELECTANEXISTINGVALUE
                                                , e.FieldInfo.Name, uValue);
                        rtn = false;
                    }
                    // On failure the cache slot is cleared. On success the record is loaded and
                    // stored, then checked for being active and for site.
                    if (hasCache)
                    {
                        if (!rtn)
                            ((IUserTableDataCache)target).UserTableDataCache[e.FieldInfo.TableIndex] = null;
                        else
                        {
                            // `data` may be null here; the later `as` casts and `is` tests then
                            // skip the inactive, site and key steps.
                            var data = e.FieldInfo.GetObject(uValue) as IPrimaryDescription;
                            ((IUserTableDataCache)target).UserTableDataCache[e.FieldInfo.TableIndex] = data;

                            var act = data as IActiveRecord;
                            if (act != null && !act.IsActiveRecord)
                            {
                                rtn = false;
                                e.Severity = e.InactiveSeverity;
                                e.Description = String.Format(
                                    ValviVik.CribMaster.Data.Properties.Resource.IDS_0_ISINACTIVE,
                                    data.ToString());
                            }

                            // Validate siteid
                            if ((target is ISiteIDContext) && (data is ISiteIDContext) && GlobalSettingsCache.EnableSiteFiltering)
                            {
                                var dataSiteID = ((ISiteIDContext)data).GetSiteID();
                                // A record whose site id is "DEFAULT" or empty is accepted for any
                                // target. Otherwise it must match the target's site id.
                                if ("DEFAULT".Equals(dataSiteID) || String.IsNullOrEmpty(dataSiteID))
                                {
                                }
                                else if (!dataSiteID.Equals(((ISiteIDContext)target).GetSiteID()))
                                {
                                    rtn = false;
                                    e.Severity = RuleSeverity.Error;
                                    e.Description = String.Format(
                                        ValviVik.CribMaster.Data.Properties.Resource.IDS_0_1_HAVINGSITEID_2_CANNOTBEUSEDWITHRECORD_3_HAVINGSITEID_4,
                                        e.FieldInfo.Name, data, dataSiteID, target, ((ISiteIDContext)target).GetSiteID());
                                }
                            }

                            var pk = data as IPrimaryKey;
                            if (pk != null)
                            {
                                object pv = pk.GetPrimaryKeyValue();
                                // If the record's key differs from the entered text, including by
                                // type, the property is rewritten to the key value. This can raise
                                // a property change during validation.
                                if (!uValue.Equals(pv))
                                    ValviVik.CribMaster.Util.ReflectHelper.SetPropertyValue(target, e.PropertyName, pv);
                                
                            }

                        }
                        
                    }
                }
            }
            return rtn;
        }
        /// <summary>
        /// Standard Validation function
        /// </summary>
        /// <param name="target">Standard parameter</param>
        /// <param name="args">UserFieldRuleArg info</param>
        /// <returns></returns>
        public static bool ValidateUserFieldDependency(object target, RuleArgs args)
        {
            // Only dependent fields are checked. All other fields return true.
            var e = (UserFieldRuleArgs)args;
            UserTableInfo u = e.FieldInfo;
            bool isValid = true;
            if (u.IsDependentItem)
            {
                string uValue = ValviVik.CribMaster.Util.ReflectHelper.GetPropertyValue(target, e.PropertyName) as string;
                // Skips empty values and values already failing the `ValidateUserField` rule, so a
                // missing record is not reported twice. This relies on the plain rule having run
                // first.
                if (!String.IsNullOrEmpty(uValue) && !BrokenRulesAnalyzer.RuleIsBroken(((Csla.Core.BusinessBase)target).BrokenRulesCollection, "ValidateUserField", e.PropertyName))
                {
                    if (isValid && e.FieldInfo.IsDependentItem && !String.IsNullOrEmpty(uValue))
                    {
                        SQLFilterBuilder filter = new SQLFilterBuilder();
                        // The filter starts by selecting the record whose ID is the entered value.
                        // The dependency filter is appended to it.
                        filter.AppendFormat("ID={0}", uValue);
                        string fromValue = String.Empty;
                        int u2Type = e.FieldInfo.GetFromIDType;
                        if (u2Type == 7)
                        {
                            if (target is IEmployeeIDContext)
                                fromValue = ((IEmployeeIDContext)target).GetEmployeeID();
                            else
                            {
                                // Without an employee context, a server-side check passes
                                // outright. Client-side, it continues with an empty employee
                                // value.
                                if (Csla.ApplicationContext.LogicalExecutionLocation == Csla.ApplicationContext.LogicalExecutionLocations.Server)
                                {
                                    return true; // Bypass on server without an employee
                                }
                            }
                            UserTableInfo.AppendUserDependencyFilter(filter, fromValue, u2Type, u.TableNumber);

                        }
                        else
                        {
                            // Source types 1 to 6 read the source field's current value from the
                            // target. For example, type 2 reads the property named by the prefix
                            // plus entry 1's `FieldName`.
                            int ut = u2Type - 1;
                            fromValue = (string)ValviVik.CribMaster.Util.ReflectHelper.GetPropertyValue(target, ((IUserValuePrefix)target).UserValuePrefix + 
                                                UserTableInfoList.GlobalList[ut].FieldName);
                            UserTableInfo.AppendUserDependencyFilter(filter, fromValue, u2Type, u.TableNumber);
                        }
                        // No record matching both the ID and the dependency filter means the
                        // combination is not allowed, and this is reported as an Error.
                        if (u.GetFirst(filter.GetFilterString(), String.Empty, (object[])filter.Parameters) == null)
                        {
                            e.Description = String.Format(
                                                ValviVik.CribMaster.Data.Properties.Resource.IDS_0_CANNOTBEUSEDWITH_1_VALUE_2, 
                                                uValue, u2Type == 7 ? "Employee" : UserTableInfoList.GlobalList[u2Type - 1].Name, fromValue);
                            e.Severity = RuleSeverity.Error;
                            isValid = false;
                        }
                    }
                }
            }
            return isValid;
        }
    }
}
