using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Csla.Core;
using Csla.WORMapper.Util;
using Csla.Validation;

namespace Csla.WORMapper.Validation
{
    /// <summary>
    /// Used to determine if a business object is invalid due to broken business rules and
    /// uses other methods you can register to determine if the broken rule is valid.
    /// </summary>
    /// <example>
    /// An example of a case where you might need this is for flexible credit card 
    /// validation.  A FM can be setup to allow passing on required fields for debit cards.
    /// </example>
    public class BrokenRulesAnalyzer
    {
        /// <summary>
        /// Defines a method to repair a specific business rule.
        /// </summary>
        public class RuleRepairMethod
        {
            /// <summary>
            /// Defines a method to repair a specific business rule.
            /// </summary>
            public RuleRepairMethod(Type sourceType, string methodName, Func<BusinessBase, bool> repairMethod)
                : this(sourceType, methodName, (BusinessBase bo, BrokenRule rule) => repairMethod(bo)) {}

            /// <summary>
            /// Defines a method to repair a specific business rule.
            /// </summary>
            public RuleRepairMethod(Type sourceType, string methodName, Func<BusinessBase, BrokenRule, bool> repairMethod)
            {
                this.SourceType = sourceType;
                this.MethodName = methodName;
                this.RepairMethod = repairMethod;
            }

            /// <summary>
            /// Defines the method which determines if the broken rule is repairable and makes the repair if applicable.
            /// </summary>
            public string MethodName { get; protected set; }
            /// <summary>
            /// Defines the type of the business object.
            /// </summary>
            public Type SourceType { get; protected set; }
            /// <summary>
            /// Defines the business rule to repair.
            /// </summary>
            public Func<BusinessBase, BrokenRule, bool> RepairMethod { get; protected set; }
        }

        #region Advertised Methods

        /// <summary>
        /// Initializes a new instance of the BrokenRulesAnalyzer class.
        /// </summary>
        public BrokenRulesAnalyzer() { }
        
        /// <summary>
        /// Adds a business rule to the list of supported broken rule methods.
        /// </summary>
        /// <param name="sourceType">The type of business object.</param>
        /// <param name="methodName">The name of the business rule method to analyze.</param>
        /// <param name="repairMethod">The delegate to execute to analyze the business rule.</param>
        public void AddRuleRepairMethod(Type sourceType, string methodName, Func<BusinessBase, bool> repairMethod)
        {
            // Call the overload and ignore the BrokenRule argument
            this.RepairMethodList.Add(new RuleRepairMethod(sourceType, methodName, repairMethod));
        }

        /// <summary>
        /// Adds a business rule to the list of supported broken rule methods.
        /// </summary>
        /// <param name="sourceType">The type of business object.</param>
        /// <param name="methodName">The name of the business rule method to analyze.</param>
        /// <param name="repairMethod">The delegate to execute to analyze the business rule.</param>
        public void AddRuleRepairMethod(Type sourceType, string methodName, Func<BusinessBase, BrokenRule, bool> repairMethod)
        {
            this.RepairMethodList.Add(new RuleRepairMethod(sourceType, methodName, repairMethod));
        }

        /// <summary>
        /// Returns true of the criteria map to a collection of supported broken rule methods.
        /// </summary>
        /// <param name="sourceType">The business type.</param>
        /// <param name="methodName">The business rule method.</param>
        /// <returns>Returns RuleRepairMethod or null if not found.</returns>
        public RuleRepairMethod FindRuleRepairMethod(Type sourceType, string methodName)
        {
            // With no repair method ever registered the list is null and every lookup returns
            // null.
            if(_repairList != null)
                foreach (RuleRepairMethod rule in this._repairList)
                {
                    // Type must match exactly; a rule registered for a base type does not match a
                    // derived type. Method names match without regard to case.
                    if ((sourceType == rule.SourceType) &&
                            methodName.Equals(rule.MethodName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return rule;
                    }
                }

            return null;
        }

        /// <summary>
        /// Determines if all broken rules of error severity can be resolved
        /// </summary>
        /// <param name="BO">The base object to analyze.</param>
        /// <returns>Returns true if all broken rules for the BO can be resolved.</returns>
        public bool CanRepairObject(BusinessBase BO)
        {
            return CanRepairObject(BO, RuleSeverity.Error);
        }

        /// <summary>
        /// Determines if all broken rules to a certain broken level can be resolved
        /// </summary>
        /// <param name="BO">The base object to analyze.</param>
        /// <param name="maxSeverity">The maximum severity of broken rules to analyze.</param>
        /// <returns>Returns true if all broken rules for the BO can be resolved.</returns>
        public bool CanRepairObject(BusinessBase BO, RuleSeverity maxSeverity)
        {
            bool rslt = true;

            // Valid objects can still hold warnings, so warning or information checks always look
            // at the rules.
            if (!BO.IsValid || maxSeverity >= RuleSeverity.Warning)
            {
                foreach (BrokenRule rule in BO.BrokenRulesCollection)
                {
                    // Rules less important than maxSeverity are ignored; Error checks only errors.
                    if (rule.Severity <= maxSeverity)
                    {
                        RuleDescription criteria = new RuleDescription(rule.RuleName);
                        // Repairability is decided by the method part of the rule name and the
                        // object's runtime type only.
                        if (FindRuleRepairMethod(BO.GetType(), criteria.MethodName) == null)
                        {
                            rslt = false;
                            break;
                        }
                    }
                }
            }
            return rslt;
        }

        /// <summary>
        /// Analyzes broken rules and makes repairs to those known to be repairable.
        /// </summary>
        /// <param name="BO">The Base object to evaluate.</param>
        public bool RepairObject(BusinessBase BO)
        {
            BrokenRule unfixed;
            return RepairObject(BO, out unfixed);
        }

        /// <summary>
        /// Analyzes broken rules and makes repairs to those known to be repairable.
        /// </summary>
        /// <param name="BO">The Base object to evaluate.</param>
        /// <param name="unfixed">Broken rule that was not fixed.</param>
        public bool RepairObject(BusinessBase BO, out BrokenRule unfixed)
        {
            bool rslt = true;
            unfixed = null;

            // Only errors make an object invalid, so an object with only warnings is returned as
            // repaired without running any repair method.
            if (!BO.IsValid)
            {
                // Get Copy - Collection will be modified and can therefore NOT be iterated over
                List<BrokenRule> rules = new List<BrokenRule>(BO.BrokenRulesCollection);

                // Iterate through each broken rule
                foreach (var rule in rules)
                {
                    // Make sure rule hasn't already been removed by another check
                    if (BO.BrokenRulesCollection.Contains(rule))
                    {
                        RuleDescription ruleDef = new RuleDescription(rule.RuleName);

                        var ruleRepair = FindRuleRepairMethod(BO.GetType(), ruleDef.MethodName);
                        // Rules without a registered repair method are left broken and do not make
                        // the result false.
                        if (ruleRepair != null)
                        {
                            // Run auto fix rule analysis
                            rslt = ruleRepair.RepairMethod(BO, rule);
                            if (!rslt)
                            {
                                unfixed = rule;
                                // Stops at the first failed repair, so later rules are not tried
                                // and unfixed holds that rule.
                                break;
                            }
                        }
                    }
                }
            }

            return rslt;
        }

        /// <summary>
        /// Determines if a broken rule is still broken for the specified method name.
        /// </summary>
        /// <param name="rules">The broken rules collection</param>
        /// <param name="methodName">The method name to search for.</param>
        /// <returns>Returns true if the rule is still broken.</returns>
        public static bool RuleIsBroken(BrokenRulesCollection rules, string methodName)
        {
            return BrokenRulesAnalyzer.RuleIsBroken(rules, methodName, string.Empty);
        }

        /// <summary>
        /// Determines if a broken rule is still broken for the specified method name.
        /// </summary>
        /// <param name="rules">The broken rules collection</param>
        /// <param name="methodName">The method name to search for.</param>
        /// <param name="propertyName">The property to confirm a match.</param>
        /// <returns>Returns true if the rule is still broken.</returns>
        public static bool RuleIsBroken(BrokenRulesCollection rules, string methodName, string propertyName)
        {
            return BrokenRulesAnalyzer.FindBrokenRule(rules,methodName,propertyName) != null;
        }

        /// <summary>
        /// Searches for a specific broken rule for the specified method name.
        /// </summary>
        /// <param name="rules">The broken rules collection</param>
        /// <param name="methodName">The method name to search for.</param>
        /// <param name="propertyName">The property to confirm a match.</param>
        /// <returns>Returns broken Rule or null if no match is found.</returns>
        public static BrokenRule FindBrokenRule(BrokenRulesCollection rules, string methodName, string propertyName)
        {
            foreach (var rule in rules)
            {
                RuleDescription desc = new RuleDescription(rule.RuleName);
                // Method name only, ignoring case; the type and severity parts of the rule name
                // are not compared.
                if (desc.MethodName.Equals(methodName, StringComparison.OrdinalIgnoreCase))
                {
                    // An empty propertyName matches any property; otherwise the comparison is
                    // exact and case-sensitive.
                    if (string.IsNullOrEmpty(propertyName) || propertyName.Equals(rule.Property))
                    {
                        return rule;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// <para>
        /// Removes all broken rules of the specified severity.
        /// </para>
        ///
        /// <para>
        /// This method should not be called until all broken rules are checked for last before 
        /// saving an object.  This method should only be called once the caller is prepared to 
        /// save to ensure these rules don't return.
        /// </para>
        /// </summary>
        /// <param name="minSeverity">The minimum severity rules to remove.</param>
        /// <param name="rules">The broken rules collection</param>
        public static void ClearBrokenRules(BrokenRulesCollection rules, RuleSeverity minSeverity)
        {
            // Broken rules wont automatically remove when base object is Isvalid=false.
            for (int i = rules.Count - 1; i >= 0; i--)
            {
                // Removes the given severity and everything less important: Warning removes
                // warnings and information, Error removes all.
                if (rules[i].Severity >= minSeverity)
                    rules.RemoveAtDirect(i);
            }
        }

        /// <summary>
        /// <para>
        /// Removes a broken rule for the specified method name.
        /// </para>
        /// 
        /// <para>
        /// This method should not be called until all broken rules are checked for last before 
        /// saving an object.  This method should only be called once the caller is prepared to 
        /// save to ensure these rules don't return.
        /// </para>
        /// </summary>
        /// <param name="rules">The broken rules collection</param>
        /// <param name="methodName">The method name to remove.</param>
        public static void RemoveBrokenRule(BrokenRulesCollection rules, string methodName)
        {
            BrokenRulesAnalyzer.RemoveBrokenRule(rules, methodName, string.Empty);
        }

        /// <summary>
        /// <para>
        /// Removes all rules with a severity equal to or greater than the one provided.
        /// </para>
        /// 
        /// <para>
        /// This method should not be called until all broken rules are checked for last before 
        /// saving an object.  This method should only be called once the caller is prepared to 
        /// save to ensure these rules don't return.
        /// </para>
        /// </summary>
        /// <param name="rules">The broken rules collection</param>
        /// <param name="minSeverity">The minimum severity of the rules to remove.</param>
        public static bool RemoveBrokenRules(BrokenRulesCollection rules, RuleSeverity minSeverity)
        {
            // Returns true only if at least one rule was removed.
            return BrokenRulesAnalyzer.RemoveBrokenRules(rules, (rule, r) => rule.Severity >= minSeverity);
        }

        /// <summary>
        /// <para>
        /// Removes the broken rules for the specified method name and, optionally, property.
        /// </para>
        /// 
        /// <para>
        /// This method should not be called until all broken rules are checked for last before 
        /// saving an object.  This method should only be called once the caller is prepared to 
        /// save to ensure these rules don't return.
        /// </para>
        /// </summary>
        /// <param name="rules">The broken rules collection</param>
        /// <param name="methodName">The method name to remove.</param>
        /// <param name="propertyName">The property to confirm a match.</param>
        public static bool RemoveBrokenRule(BrokenRulesCollection rules, string methodName, string propertyName)
        {
            return BrokenRulesAnalyzer.RemoveBrokenRules(rules,
                (BrokenRule rule, RuleDescription r) => r.MethodName.Equals(methodName,StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(propertyName) || propertyName.Equals(rule.Property)));
        }

        /// <summary>
        /// Removes all rules for which the decision function returns true.
        /// </summary>
        /// <param name="rules">The broken rules collection.</param>
        /// <param name="decide">Function to determine broken rule should be removed.</param>
        public static bool RemoveBrokenRules(BrokenRulesCollection rules, Func<BrokenRule, RuleDescription, bool> decide)
        {
            bool rslt = false;

            // Broken rules wont automatically remove when base object is Isvalid=false.
            for (int i = rules.Count - 1; i >= 0; i--)
            {
                var rule = rules[i];
                RuleDescription r = new RuleDescription(rule.RuleName);

                if (decide(rule, r))
                {
                    rules.RemoveAtDirect(i);
                    rslt = true;
                }
            }

            return rslt;
        }

        /// <summary>
        /// The validation rules are invoked first when data portal attempts to save an object.  
        /// The problem is when data or rules entered by the user make a rule pass that was broken/fail, none of the
        /// other business rules are re-invoked/checked.  This is a problem in that flags like Dirty/I/U/D/IsValid are still
        /// setup for a fail and will fail to save.
        /// </summary>
        /// <param name="rules">The ValidationRules collection to check.</param>
        /// <param name="list">The BrokenRulesCollection for the rules to check.</param>
        /// <param name="decide">Function to determine if the broken rule at hand requires it's rule to be rechecked.</param>
        public static void RecheckRules(ValidationRules rules
                                      , BrokenRulesCollection list
                                      , Func<BrokenRule, bool> decide)
        {
            if (list.Count > 0)
            {
                // Each property is checked once, however many of its rules are broken.
                List<string> propertes = new List<string>();
                foreach (BrokenRule rule in list)
                {
                    if (decide(rule))
                    {
                        if (!propertes.Contains(rule.Property))
                        {
                            propertes.Add(rule.Property);
                        }
                    }
                }

                // Rerun relevant rules
                foreach (string property in propertes)
                {
                    // CheckRules for a property reruns every rule on it, not only the broken ones,
                    // and may change the list that was just read.
                    rules.CheckRules(property);
                }
            }
        }

        /// <summary>
        /// The validation rules are invoked first when data portal attempts to save an object.  
        /// The problem is when data or rules entered by the user make a rule pass that was broken/fail, none of the
        /// other business rules are re-invoked/checked.  This is a problem in that flags like Dirty/I/U/D/IsValid are still
        /// setup for a fail and will fail to save.
        /// </summary>
        /// <param name="rules">The ValidationRules collection to check.</param>
        /// <param name="list">The BrokenRulesCollection for the rules to check.</param>
        public static void RecheckRules(ValidationRules rules
                                      , BrokenRulesCollection list)
        {
            RecheckRules(rules, list, x => true);
        }

        /// <summary>
        /// The validation rules are invoked first when data portal attempts to save an object.  
        /// The problem is when data or rules entered by the user make a rule pass that was broken/fail, none of the
        /// other business rules are re-invoked/checked.  This is a problem in that flags like Dirty/I/U/D/IsValid are still
        /// setup for a fail and will fail to save.
        /// </summary>
        /// <param name="source">The object with the rules to check.</param>
        public static void RecheckRules(ICslaValidation source)
        {
            RecheckRules(source, x => true);
        }

        /// <summary>
        /// The validation rules are invoked first when data portal attempts to save an object.  
        /// The problem is when data or rules entered by the user make a rule pass that was broken/fail, none of the
        /// other business rules are re-invoked/checked.  This is a problem in that flags like Dirty/I/U/D/IsValid are still
        /// setup for a fail and will fail to save.
        /// </summary>
        /// <param name="source">The object with the rules to check.</param>
        /// <param name="decide">
        /// Function to determine if the broken rule at hand requires it's rule to be rechecked.
        /// </param>
        public static void RecheckRules(ICslaValidation source
                                      , Func<BrokenRule, bool> decide)
        {
            RecheckRules(source.ValidationRules, source.BrokenRulesCollection, decide);
        }

        #endregion

        #region Helper Methods: Get formatted error information

        /// <summary>
        /// Gets the first error from this object.
        /// </summary>
        /// <param name="message">string to populate with error message.</param>
        /// <returns>Returns true if an error was found.</returns>
        public static bool GetFirstBrokenRule(object bo, out string message)
        {
            return GetFirstBrokenRule(bo, RuleSeverity.Error, out message);
        }

        /// <summary>
        /// Gets the first error from this object.
        /// </summary>
        /// <param name="message">string to populate with error message.</param>
        /// <returns>Returns true if an error was found.</returns>
        public static bool GetFirstBrokenRule(object bo, RuleSeverity severity, out string message)
        {
            bool brokenFound = false;

            message = string.Empty;

            // Get child collection with found errors
            BrokenObjectsCollection children = BrokenObjectsCollection.Create(bo, severity);
            if (children.Count > 0)
            {
                // Only the first object found in the graph is reported; the message may come from
                // the root or from a child.
                message = BrokenRulesAnalyzer.GetErrorString(children[0].BrokenRulesCollection, Environment.NewLine, severity);
                if (string.IsNullOrEmpty(message))
                {
                    // Used when the chosen rules have no description text. The type and value
                    // shown are those of bo, while the rule name comes from the child.
                    message = string.Format("Unknown error in object type '{0}', value '{1}', rule [{2}]", bo.GetType(),
                                            bo.ToString(), children[0].BrokenRulesCollection[0].RuleName);
                }

                brokenFound = true;
            }
            return brokenFound;
        }

        /// <summary>
        /// Gets a listing of the error objects.
        /// </summary>
        /// <param name="severity">Gets errors and warnings depnding on this value.</param>
        /// <returns>Returns list of broken errors from business object.</returns>
        public static List<BrokenRule> GetBrokenRules(object bo, RuleSeverity severity, string[] rulesToIgnore = null)
        {
            List<BrokenRule> rslt = new List<BrokenRule>();

            BrokenObjectsCollection children = BrokenObjectsCollection.Create(bo, severity);
            foreach (BusinessBase child in children)
            {
                foreach (var brokenRule in child.BrokenRulesCollection)
                {
                    // The ignore list is compared with the whole rule name, not the method part.
                    if (brokenRule.Severity <= severity && (null == rulesToIgnore || !rulesToIgnore.Contains(brokenRule.RuleName)))
                    {
                        rslt.Add(brokenRule);
                    }
                }
            }

            return rslt;
        }

        /// <summary>
        /// Gets error and warning messages from broken rules.
        /// </summary>
        /// <param name="rules">List of broken rules.</param>
        /// <param name="separator">An optional method to specify how to separate the error messages.</param>
        /// <param name="severity">The minimum level of error to include into the return error set.</param>
        /// <returns>
        /// Returns string that contains all error messages to report to the user or other caller.
        /// The caller can also use to log data about the object to help isolate issue.
        /// </returns>
        public static string GetErrorString(BrokenRulesCollection rules, string separator, RuleSeverity severity)
        {
            return BrokenRulesAnalyzer.GetErrorString(rules, separator, x => x.Severity <= severity);
        }

        /// <summary>
        /// Gets error and warning messages from broken rules.
        /// </summary>
        /// <param name="rules">List of broken rules.</param>
        /// <param name="separator">An optional method to specify how to separate the error messages.</param>
        /// <returns>
        /// Returns string that contains all error messages to report to the user or other caller.
        /// The caller can also use to log data about the object to help isolate issue.
        /// </returns>
        public static string GetErrorString(BrokenRulesCollection rules, string separator, Func<BrokenRule, bool> decide)
        {
            StringBuilder sb = new StringBuilder();
            // No separator goes before the first message. A skipped duplicate still adds a
            // separator, so repeated descriptions can leave double separators.
            bool appendSep = true;
            foreach (BrokenRule rule in rules)
            {
                if (decide(rule))
                {
                    // Don't print a leading separator.
                    if (appendSep)
                        appendSep = false;
                    else
                        sb.Append(separator);

                    // Some fields will fail/generate an error multiple times.  Each description
                    //   is only added once.
                    if (!sb.ToString().Contains(rule.Description))
                        sb.Append(rule.Description);
                }
            }

            return sb.ToString();
        }

        #endregion

        #region Helper Methods: Validators for programmed rules
        /// <summary>
        /// Repeats processing of a rule.
        /// </summary>
        /// <param name="rules">The broken rules collection</param>
        /// <param name="ruleName">The name of the broken rule, this rule is the combination of the classname.propertyname.rulemethodname.severity</param>
        /// <param name="e">The RuleArgs e.</param>
        public static bool RepeatBrokenRule(BrokenRulesCollection rules, string ruleName, RuleArgs e)
        {
            // Here ruleName is compared only with the method part of each broken rule's name,
            // since FindBrokenRule splits names through RuleDescription.
            BrokenRule rule = FindBrokenRule(rules, ruleName, string.Empty);
            if (rule != null)
            {
                // Rule still broken
                e.Description = rule.Description;
                e.Severity = rule.Severity;
                // Returning false reports the stored failure without rerunning the rule's check.
                return false; // Avoids stack overflow with recursion.
            }

            return true;
        }

        #endregion

        #region Properties


        /// <summary>
        /// Gets the repair method list.
        /// </summary>
        /// <value>The repair method list.</value>
        private List<RuleRepairMethod> RepairMethodList
        {
            get
            {
                if (_repairList == null)
                {
                    _repairList = new List<RuleRepairMethod>();
                }

                return _repairList;
            }
        }
        #endregion

        #region Fields


        /// <summary>
        /// List of rules which are checked for accept-able broken state.
        /// </summary>
        private List<RuleRepairMethod> _repairList;
        #endregion
    }
}
