/*
 * Turns a CSLA BrokenRulesCollection into DevExpress ErrorInfo values. For one property, a single
 * rule is picked and its severity is mapped. For the whole object, the collection's text is shown
 * with the highest severity present: Critical if any errors exist, then Warning, then Information.
 */
using System.ComponentModel;
using Csla.Validation;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Csla.WORMapper.Internals
{
    public static class DXDataErrorInfo
    {
        public static void GetPropertyError(BrokenRulesCollection brokenRules, string propertyName, ErrorInfo info)
        {
            // An empty collection leaves info untouched here, unlike GetError, which clears the
            // text.
            if (brokenRules.Count > 0)
            {
                BrokenRule rule = GetFirstBrokenRule(brokenRules, propertyName);
                if (rule != null)
                {
                    info.ErrorType = ConvertErrorSeverity(rule.Severity);
                    info.ErrorText = rule.Description;
                }
            }
        }
        public static BrokenRule GetFirstBrokenRule(BrokenRulesCollection brokenRules, string propertyName)
        {
            // GetFirstBrokenRule is tried first. If the collection holds any warnings, only a
            // warning for this property is looked up, so a property with just an information
            // message then returns null.
            BrokenRule foundRule = brokenRules.GetFirstBrokenRule(propertyName);
            if (foundRule == null)
            {
                if (brokenRules.WarningCount > 0)
                { foundRule = brokenRules.GetFirstMessage(propertyName, RuleSeverity.Warning); }
                else
                { foundRule = brokenRules.GetFirstMessage(propertyName); }
            }
            return foundRule;
        }
        public static void GetError(BrokenRulesCollection brokenRules, ErrorInfo info)
        {
            if (brokenRules.Count > 0)
            {
                info.ErrorText = brokenRules.ToString();
                if (brokenRules.ErrorCount > 0)
                {
                    info.ErrorType = ErrorType.Critical;
                }
                else if (brokenRules.WarningCount > 0)
                {
                    info.ErrorType = ErrorType.Warning;
                }
                else
                {
                    info.ErrorType = ErrorType.Information;
                }
            }
            else
            {
                // Only the text is cleared. ErrorType keeps whatever value info already had.
                info.ErrorText = string.Empty;
            }
        }
        public static ErrorType ConvertErrorSeverity(RuleSeverity severity)
        {
            switch (severity)
            {
                case RuleSeverity.Error:
                    return ErrorType.Critical;

                case RuleSeverity.Warning:
                    return ErrorType.Warning;

                case RuleSeverity.Information:
                    return ErrorType.Information;

                // Any severity outside the three handled values maps to ErrorType.None.
                default:
                    return ErrorType.None;
            }
        }
    }
}
