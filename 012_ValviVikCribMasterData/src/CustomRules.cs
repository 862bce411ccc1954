/*
 * Static validation methods in CSLA's rule-handler shape (a target object plus RuleArgs) that
 * business objects register against their properties. Most read the property named in
 * e.PropertyName from the target by reflection, test it, and on failure set e.Description from the
 * Resource strings and return false; true means the rule passed. Several cast e to a more specific
 * RuleArgs subclass for limits, a permission or an operation name, so each must be registered with
 * that args type or the cast throws InvalidCastException. Null or empty values pass the range,
 * permission, crib, site and length checks, leaving presence to the rules that require a value.
 */
using System;
using Csla.Validation;
using static Csla.Validation.CommonRules;
using Csla.WORMapper;

using Wilson.ORMapper;

using ValviVik.CribMaster.Data.Properties;
using ValviVik.CribMaster.Data.Security;

using ValviVik.CribMaster.Util;

using Csla;

namespace ValviVik.CribMaster.Data
{
    public static class CustomRules
    {
        /// <summary>
        /// Error-level upper bound on a nullable integer-like property, with the limit taken from
        /// IntegerMaxValueRuleArgs. The raw value is first converted to T? by
        /// QueryHelper.ChangeType, and a null value passes. Convert.ToInt32 rounds fractional
        /// values and throws OverflowException outside the int range, so with MaxValue 10 a value
        /// of 10.4 becomes 10 and passes, while 10.6 becomes 11 and fails.
        /// </summary>
        public static bool NullableIntegerMaxValue<T>(object target, RuleArgs e) where T : struct
        {
            e.Severity = RuleSeverity.Error;
            IntegerMaxValueRuleArgs args = (IntegerMaxValueRuleArgs)e;
            object val = Csla.Utilities.CallByName(target, e.PropertyName, CallType.Get);
            System.Nullable<T> value = (System.Nullable<T>)QueryHelper.ChangeType(val, typeof(System.Nullable<T>));

            if (value.HasValue && Convert.ToInt32(value.Value) > args.MaxValue)
            {
                e.Description = string.Format(Resource.IDS_0_MUSTBELESSTHANOREQUALTO_1,
                    RuleArgs.GetPropertyName(target, e), args.MaxValue.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lower-bound twin of NullableIntegerMaxValue, with the same conversion and the same null
        /// pass: with MinValue 1, a value of 0 fails and 1 passes.
        /// </summary>
        public static bool NullableIntegerMinValue<T>(object target, RuleArgs e) where T : struct
        {
            e.Severity = RuleSeverity.Error;
            IntegerMinValueRuleArgs args = (IntegerMinValueRuleArgs)e;
            object val = Csla.Utilities.CallByName(target, e.PropertyName, CallType.Get);
            System.Nullable<T> value = (System.Nullable<T>)QueryHelper.ChangeType(val, typeof(System.Nullable<T>));

            if (value.HasValue && Convert.ToInt32(value.Value) < args.MinValue)
            {
                e.Description = string.Format(Resource.IDS_0_MUSTBE_1_ORGREATER,
                    RuleArgs.GetPropertyName(target, e), args.MinValue.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Minimum check through IComparable, so decimals and dates are compared without the int
        /// conversion. The value is unboxed straight to T?, so the property must hold a T or null,
        /// and null passes. The bound is inclusive: with MinValue 0, CompareTo returns 0 for 0 and
        /// the rule passes.
        /// </summary>
        public static bool NullableMinValue<T>(object target, RuleArgs e) where T : struct, IComparable
        {
            e.Severity = RuleSeverity.Error;
            MinValueRuleArgs<T> args = (MinValueRuleArgs<T>)e;
            System.Nullable<T> value = (System.Nullable<T>)Csla.Utilities.CallByName(target, e.PropertyName, CallType.Get);

            if (value.HasValue)
            {
                if (value.Value.CompareTo(args.MinValue) < 0)
                {
                    e.Description = string.Format(Resource.IDS_0_MUSTBE_1_ORGREATER,
                        RuleArgs.GetPropertyName(target, e), args.MinValue.ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Upper-bound counterpart of NullableMinValue; the maximum is inclusive, so only values
        /// whose CompareTo against MaxValue is positive fail.
        /// </summary>
        public static bool NullableMaxValue<T>(object target, RuleArgs e) where T : struct, IComparable
        {
            e.Severity = RuleSeverity.Error;
            MaxValueRuleArgs<T> args = (MaxValueRuleArgs<T>)e;
            System.Nullable<T> value = (System.Nullable<T>)Csla.Utilities.CallByName(target, e.PropertyName, CallType.Get);

            if (value.HasValue)
            {
                if (value.Value.CompareTo(args.MaxValue) > 0)
                {
                    e.Description = string.Format(Resource.IDS_0_MUSTBELESSTHANOREQUALTO_1,
                        RuleArgs.GetPropertyName(target, e), args.MaxValue.ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same test as NullableIntegerMaxValue, but reported at Warning severity with the
        /// recommended-value message. Unlike that rule, it unboxes the property straight to T?
        /// without QueryHelper.ChangeType, so the property must hold a T or null.
        /// </summary>
        public static bool NullableRecommendedIntegerMaxValue<T>(object target, RuleArgs e) where T : struct
        {
            e.Severity = RuleSeverity.Warning;
            IntegerMaxValueRuleArgs args = (IntegerMaxValueRuleArgs)e;
            System.Nullable<T> value = (System.Nullable<T>)Csla.Utilities.CallByName(target, e.PropertyName, CallType.Get);
            if (value.HasValue)
            {
                if (Convert.ToInt32(value.Value) > args.MaxValue)
                {
                    e.Description = string.Format(Resource.IDS_THERECOMMENDEDVALUEFOR_0_IS_1_ORLESS, RuleArgs.GetPropertyName(target, e), args.MaxValue.ToString());
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Warning-level lower bound, the counterpart of NullableRecommendedIntegerMaxValue.
        /// </summary>
        public static bool NullableRecommendedIntegerMinValue<T>(object target, RuleArgs e) where T : struct
        {
            e.Severity = RuleSeverity.Warning;
            IntegerMinValueRuleArgs args = (IntegerMinValueRuleArgs)e;
            System.Nullable<T> value = (System.Nullable<T>)Csla.Utilities.CallByName(target, e.PropertyName, CallType.Get);
            if (value.HasValue)
            {
                if (Convert.ToInt32(value.Value) < args.MinValue)
                {
                    e.Description = string.Format(Resource.IDS_THERECOMMENDEDVALUEFOR_0_IS_1_ORGREATER, RuleArgs.GetPropertyName(target, e), args.MinValue.ToString());
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks that the current user holds args.Permission for the crib that STATION.CribOf
        /// returns for the bin. The whole check is skipped while the AutoLocalContext flag
        /// SuspendPermissionChecking is true, and when args.ClientOnly is set it runs only in the
        /// client logical execution location. A null or empty bin passes, and Severity is not set
        /// here.
        /// </summary>
        public static bool CribBinPermissionRequired(object target, RuleArgs e)
        {
            CribBinPermissionRuleArgs args = (CribBinPermissionRuleArgs)e;
            if (!AutoLocalContext<bool>.GetCurrent("SuspendPermissionChecking"))
            {
                if (!args.ClientOnly || ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client)
                {
                    string bin = (string)Csla.Utilities.CallByName(target, args.PropertyName, CallType.Get);

                    if (!string.IsNullOrEmpty(bin))
                    {
                        // Check for permissions.
                        if (!SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(args.Permission, STATION.CribOf(bin)))
                        {
                            e.Description = string.Format(Resource.IDS_PERMISSION_0_REQUIREDFORCRIBBIN_1, args.Permission, bin);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Fails when the property, converted by QueryHelper.ChangeType, equals zero; the result is
        /// unboxed as int, so the conversion must yield a boxed int.
        /// </summary>
        public static bool NonZeroValue(object target, RuleArgs e)
        {
            object val = Csla.Utilities.CallByName(target, e.PropertyName, CallType.Get);
            int value = (int)QueryHelper.ChangeType(val, typeof(int));

            if (value == 0)
            {
                e.Description = string.Format(Resource.IDS_ANONZEROVALUEMUSTBEPROVIDEDFORFIELD_0, RuleArgs.GetPropertyName(target, e));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same zero test as NonZeroValue, but the failure is worded as a missing value rather than
        /// a zero value.
        /// </summary>
        public static bool NonZeroForeignKeyValue(object target, RuleArgs e)
        {
            object val = Csla.Utilities.CallByName(target, e.PropertyName, CallType.Get);
            int value = (int)QueryHelper.ChangeType(val, typeof(int));

            if (value == 0)
            {
                e.Description = string.Format(Resource.IDS_AVALUEMUSTBEPROVIDEDFORFIELD_0,RuleArgs.GetPropertyName(target, e));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fails only when the nullable property has no value; any value, including default(T),
        /// passes.
        /// </summary>
        public static bool ValueRequiredForNullableField<T>(object target, RuleArgs e) where T : struct
        {
            object val = Csla.Utilities.CallByName(target, e.PropertyName, CallType.Get);
            System.Nullable<T> value = (System.Nullable<T>)val;
            if (value.HasValue == false)
            {
                e.Description = string.Format(Resource.IDS_AVALUEMUSTBEPROVIDEDFORFIELD_0, RuleArgs.GetPropertyName(target, e));
                return false;
            }

            return true;
        }


        /// <summary>
        /// Like ValueRequiredForNullableField, but the message names the blocked operation. The
        /// cast to OperationRuleArgs happens only on the failing path, so a wrong args type
        /// surfaces only when the value is null.
        /// </summary>
        public static bool OperationRequiresValueForNullableField<T>(object target, RuleArgs args) where T : struct
        {
            object val = Csla.Utilities.CallByName(target, args.PropertyName, CallType.Get);
            System.Nullable<T> value = (System.Nullable<T>)val;
            if (value.HasValue == false)
            {
                OperationRuleArgs typedArgs = (OperationRuleArgs)args;
                typedArgs.Description = string.Format(Resource.IDS_FUNCTION_0_NOTALLOWEDUNLESSAVALUEISPRESENTINFIELD_1,
                    typedArgs.OperationName,
                    RuleArgs.GetPropertyName(target, typedArgs));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any change passes while the object is new. Once it is not new, a dirty value for this
        /// property fails with a message naming the property and type T, and it keeps failing on
        /// each check until IsDirtyProperty reports the property clean.
        /// </summary>
        public static bool AllowPropertyChangeOnlyIfNew<T>(WORMapperBusinessBase<T> target, RuleArgs e) where T : WORMapperBusinessBase<T>
        {
            bool valid = true;

            if (!target.IsNew && target.IsDirtyProperty(e.PropertyName))
            {
                e.Description = string.Format("Field '{0}' cannot be changed after the {1} record is created.",
                    RuleArgs.GetPropertyName(target, e), typeof(T).Name);

                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Null or empty text passes; otherwise CommonRules.StringMinLength (imported by the using
        /// static directive) runs with the same e, which must therefore be that rule's args type.
        /// </summary>
        public static bool NonEmptyStringMinLength(object target, RuleArgs e)
        {
            object val = Csla.Utilities.CallByName(target, e.PropertyName, CallType.Get);
            string str = (string)val;
            return string.IsNullOrEmpty(str) ? true : StringMinLength(target, e);
        }

        /// <summary>
        /// Fails when a crib number that EntityKey.IsNull treats as present has no entry in Crib's
        /// cache. The value is unboxed as int, so the property must hold an int. Setting
        /// StopProcessing tells CSLA to run no further rules for this property after the failure.
        /// </summary>
        public static bool CribExists(object target, RuleArgs e)
        {
            object cribNumber = ReflectHelper.GetPropertyValue(target, e.PropertyName);
            if (!Wilson.ORMapper.Internals.EntityKey.IsNull(cribNumber, false))
            {
                // Try to fetch the Crib from cache.
                if (Crib.GetCachedCrib((int)cribNumber) == null)
                {
                    e.Description = string.Format(Resource.IDS_MSG_KEYVALUEDOESNOTEXIST, "Crib", RuleArgs.GetPropertyName(target, e), cribNumber);
                    e.StopProcessing = true;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fails only when there is a current employee whose access type for the site is NoAccess;
        /// an empty site number or no current employee passes.
        /// </summary>
        public static bool HasSiteAccess(object target, RuleArgs e)
        {
            string siteNum = ReflectHelper.GetPropertyValue(target, e.PropertyName) as string;
            bool retVal = true;
            if (!string.IsNullOrEmpty(siteNum))
            {
                EMPLOYEE emp = SecurityMgrProxy.SecurityMgr.CurrentEmployee;
                // Do we have access to the current site.
                if (emp != null && emp.GetSiteAccessType(siteNum) == SiteAccessType.NoAccess)
                {
                    e.Description = string.Format(Resource.IDS_MSG_SITEACCESSREQUIRED, siteNum);
                    retVal = false;
                }
            }
            return retVal;
        }
        
		public static bool ValidateEMailAddress(object target, RuleArgs e)
        {
            string email = ReflectHelper.GetPropertyValue(target, e.PropertyName) as string;
            if (!string.IsNullOrEmpty(email) && !System.Text.RegularExpressions.Regex.IsMatch(email, @".+@.+\..+"))
            {
                e.Description = Resource.IDS_MSG_INVALIDEMAILADDRESS;
                e.Severity = RuleSeverity.Error;
            }
            else
            {
                e.Description = Resource.IDS_RESTARTAGENTTOIMMEDIATEUPDATE;
                e.Severity = RuleSeverity.Information;
            }

            return false;
        }

        public static bool ValidateSecondEMailAddress(object target, RuleArgs e)
        {
            return ValidateEMailAddress(target, e);
        }

        /// <summary>
        /// Always fails at Information severity, so it attaches the
        /// IDS_RESTARTAGENTTOIMMEDIATEUPDATE note whenever it runs, whatever the value.
        /// </summary>
        public static bool AlertEMailInfo(object target, RuleArgs e)
        {
            e.Description = Resource.IDS_RESTARTAGENTTOIMMEDIATEUPDATE;
            e.Severity = RuleSeverity.Information;

            return false;
        }

        public static bool AlertSecondEMailInfo(object target, RuleArgs e)
        {
            return AlertEMailInfo(target, e);
        }
    }
}
