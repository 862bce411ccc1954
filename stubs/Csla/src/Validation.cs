// Stand-in for the CSLA .NET framework (not served by any registry): validation rules
// (Csla.Validation) - rule registration per object, checking with priorities and dependent
// properties, broken-rule bookkeeping and the common rule methods.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Csla.Core;

namespace Csla.Validation
{
    public enum RuleSeverity { Error, Warning, Information }

    public delegate bool RuleHandler(object target, RuleArgs e);
    public delegate bool RuleHandler<T, R>(T target, R e) where R : RuleArgs;

    /// <summary>Arguments handed to a rule method.</summary>
    [Serializable]
    public class RuleArgs
    {
        /// <summary>Gives a display name for a property of an object.</summary>
        public delegate bool GetFriendlyPropertyNameHandler(object target, string propertyName, out string friendlyName);

        private string _description;

        public RuleArgs(string propertyName) { PropertyName = propertyName; Severity = RuleSeverity.Error; }
        public RuleArgs(string propertyName, string friendlyName) : this(propertyName) { PropertyFriendlyName = friendlyName; }
        public RuleArgs(string propertyName, RuleSeverity severity) : this(propertyName) { Severity = severity; }
        public RuleArgs(IPropertyInfo propertyInfo) : this(propertyInfo.Name, propertyInfo.FriendlyName) { }

        public string PropertyName { get; private set; }
        public string PropertyFriendlyName { get; set; }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public RuleSeverity Severity { get; set; }
        public bool StopProcessing { get; set; }

        /// <summary>The name a message shows for the property of the rule.</summary>
        public static string GetPropertyName(RuleArgs e)
        {
            return string.IsNullOrEmpty(e.PropertyFriendlyName) ? e.PropertyName : e.PropertyFriendlyName;
        }

        public static string GetPropertyName(object target, RuleArgs e)
        {
            return GetPropertyName(e);
        }

        /// <summary>Text that names the rule arguments in the rule name.</summary>
        public override string ToString() { return PropertyName; }
    }

    /// <summary>Rule arguments holding named values.</summary>
    [Serializable]
    public class DecoratedRuleArgs : RuleArgs
    {
        private readonly Dictionary<string, object> _decorations = new Dictionary<string, object>();

        public DecoratedRuleArgs(string propertyName) : base(propertyName) { }
        public DecoratedRuleArgs(string propertyName, string friendlyName) : base(propertyName, friendlyName) { }
        public DecoratedRuleArgs(IPropertyInfo propertyInfo) : base(propertyInfo) { }

        public object this[string key]
        {
            get { object v; return _decorations.TryGetValue(key, out v) ? v : null; }
            set { _decorations[key] = value; }
        }

        public override string ToString()
        {
            var sb = new StringBuilder(base.ToString());
            if (_decorations.Count > 0)
            {
                sb.Append("?");
                sb.Append(string.Join("&", _decorations.Select(d => d.Key + "=" + Convert.ToString(d.Value))));
            }
            return sb.ToString();
        }
    }

    /// <summary>Parses a rule name of the form rule://method/property?args.</summary>
    public class RuleDescription
    {
        public RuleDescription(string ruleString)
        {
            int schemeEnd = ruleString.IndexOf("://", StringComparison.Ordinal);
            Scheme = schemeEnd < 0 ? string.Empty : ruleString.Substring(0, schemeEnd);
            string rest = schemeEnd < 0 ? ruleString : ruleString.Substring(schemeEnd + 3);
            string query = string.Empty;
            int q = rest.IndexOf('?');
            if (q >= 0)
            {
                query = rest.Substring(q + 1);
                rest = rest.Substring(0, q);
            }
            int slash = rest.IndexOf('/');
            MethodName = Uri.UnescapeDataString(slash < 0 ? rest : rest.Substring(0, slash));
            PropertyName = slash < 0 ? string.Empty : Uri.UnescapeDataString(rest.Substring(slash + 1));
            Arguments = new Dictionary<string, string>();
            if (query.Length > 0)
                foreach (var pair in query.Split('&'))
                {
                    var parts = pair.Split(new[] { '=' }, 2);
                    Arguments[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : null;
                }
        }

        public string Scheme { get; private set; }
        public string MethodName { get; private set; }
        public string PropertyName { get; private set; }
        public Dictionary<string, string> Arguments { get; private set; }

        internal static string Build(string methodName, RuleArgs args)
        {
            var text = args.ToString();
            var q = text.IndexOf('?');
            var property = q < 0 ? text : text.Substring(0, q);
            var query = q < 0 ? string.Empty : text.Substring(q);
            return "rule://" + Uri.EscapeDataString(methodName) + "/" + Uri.EscapeDataString(property ?? string.Empty) + query;
        }
    }

    /// <summary>A rule that failed.</summary>
    [Serializable]
    public class BrokenRule
    {
        internal BrokenRule(string ruleName, RuleArgs args)
        {
            RuleName = ruleName;
            Description = args.Description;
            Property = args.PropertyName;
            Severity = args.Severity;
        }

        public string RuleName { get; private set; }
        public string Description { get; private set; }
        public string Property { get; private set; }
        public RuleSeverity Severity { get; private set; }

        public override string ToString() { return Description; }
    }

    /// <summary>The broken rules of an object.</summary>
    [Serializable]
    public class BrokenRulesCollection : Collection<BrokenRule>
    {
        /// <summary>
        /// This stub derives from Collection and raises no list-change events, whereas CSLA's
        /// BrokenRulesCollection is a read-only binding list that does. The flag lifts the
        /// read-only guard only while Change runs.
        /// </summary>
        [NonSerialized] private bool _changing;

        public BrokenRulesCollection() { }

        private void CheckChanging()
        {
            if (!_changing) throw new NotSupportedException("The broken rules collection is read-only");
        }

        protected override void InsertItem(int index, BrokenRule item) { CheckChanging(); base.InsertItem(index, item); }
        protected override void RemoveItem(int index) { CheckChanging(); base.RemoveItem(index); }
        protected override void SetItem(int index, BrokenRule item) { CheckChanging(); base.SetItem(index, item); }
        protected override void ClearItems() { CheckChanging(); base.ClearItems(); }

        private void Change(Action<IList<BrokenRule>> change)
        {
            _changing = true;
            try { change(this); }
            finally { _changing = false; }
        }

        public int ErrorCount { get { return this.Count(r => r.Severity == RuleSeverity.Error); } }
        public int WarningCount { get { return this.Count(r => r.Severity == RuleSeverity.Warning); } }

        internal void Add(string ruleName, RuleArgs args)
        {
            Remove(ruleName);
            Change(l => l.Add(new BrokenRule(ruleName, args)));
        }

        internal void Remove(string ruleName)
        {
            Change(l =>
            {
                for (int i = l.Count - 1; i >= 0; i--)
                    if (l[i].RuleName == ruleName) l.RemoveAt(i);
            });
        }

        internal void Reset(List<BrokenRule> rules)
        {
            Change(l =>
            {
                l.Clear();
                foreach (var r in rules) l.Add(r);
            });
        }

        /// <summary>Removes one entry without re-running any rule.</summary>
        public void RemoveAtDirect(int index) { Change(l => l.RemoveAt(index)); }

        public BrokenRule GetFirstBrokenRule(string property)
        {
            return GetFirstMessage(property, RuleSeverity.Error);
        }

        public BrokenRule GetFirstMessage(string property)
        {
            return this.FirstOrDefault(r => r.Property == property);
        }

        public BrokenRule GetFirstMessage(string property, RuleSeverity severity)
        {
            return this.FirstOrDefault(r => r.Property == property && r.Severity == severity);
        }

        public string[] ToArray() { return this.Select(r => r.Description).ToArray(); }

        public string[] ToArray(RuleSeverity severity)
        {
            return this.Where(r => r.Severity == severity).Select(r => r.Description).ToArray();
        }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, ToArray());
        }

        public string ToString(RuleSeverity severity)
        {
            return string.Join(Environment.NewLine, ToArray(severity));
        }
    }

    /// <summary>Raised when an invalid object is saved.</summary>
    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException() { }
        public ValidationException(string message) : base(message) { }
        public ValidationException(string message, Exception innerException) : base(message, innerException) { }
        protected ValidationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }

    /// <summary>One registered rule: method, arguments and priority.</summary>
    internal sealed class RuleMethod
    {
        internal RuleMethod(Func<object, RuleArgs, bool> invoke, MethodInfo method, RuleArgs args, int priority)
        {
            Invoke = invoke;
            Args = args;
            Priority = priority;
            RuleName = RuleDescription.Build(method.Name, args);
        }

        internal Func<object, RuleArgs, bool> Invoke { get; private set; }
        internal RuleArgs Args { get; private set; }
        internal int Priority { get; private set; }
        internal string RuleName { get; private set; }
    }

    /// <summary>The rules of one object, checked against it.</summary>
    [Serializable]
    public class ValidationRules : IUndoableState
    {
        object IUndoableState.Snapshot() { return _brokenRules.ToList(); }

        void IUndoableState.Restore(object state) { _brokenRules.Reset((List<BrokenRule>)state); }

        [NonSerialized] private object _target;
        [NonSerialized] private RuleSet _instanceRules;
        [NonSerialized] private RuleSet _typeRules;
        [NonSerialized] private bool _addingTypeRules;
        private BrokenRulesCollection _brokenRules = new BrokenRulesCollection();

        /// <summary>Rules and dependent properties, of one type (shared) or of one object.</summary>
        private sealed class RuleSet
        {
            internal readonly Dictionary<string, List<RuleMethod>> Rules = new Dictionary<string, List<RuleMethod>>();
            internal readonly Dictionary<string, List<string>> Dependencies = new Dictionary<string, List<string>>();
        }

        private static readonly Dictionary<Type, RuleSet> _sharedRules = new Dictionary<Type, RuleSet>();
        private static readonly object _sharedLock = new object();

        internal ValidationRules(object target) { SetTarget(target); }

        internal void SetTarget(object target)
        {
            _target = target;
            _instanceRules = new RuleSet();
            _typeRules = null;
        }

        /// <summary>Gives the object the rules of its type; the first object of a type
        /// registers them by running addTypeRules once.</summary>
        internal void InitializeTypeRules(Action addTypeRules)
        {
            Type type = _target.GetType();
            lock (_sharedLock)
            {
                if (_sharedRules.TryGetValue(type, out _typeRules)) return;
                _typeRules = new RuleSet();
                _sharedRules[type] = _typeRules;
                _addingTypeRules = true;
                try
                {
                    addTypeRules();
                }
                catch
                {
                    _sharedRules.Remove(type);
                    throw;
                }
                finally
                {
                    _addingTypeRules = false;
                }
            }
        }

        private RuleSet Target { get { return _addingTypeRules || _instanceRules == null ? _typeRules : _instanceRules; } }

        private IEnumerable<RuleSet> Sets
        {
            get
            {
                if (_typeRules != null) yield return _typeRules;
                if (_instanceRules != null) yield return _instanceRules;
            }
        }


        public BrokenRulesCollection GetBrokenRules() { return _brokenRules; }
        internal BrokenRulesCollection BrokenRules { get { return _brokenRules; } }

        internal bool IsValid { get { return _brokenRules.ErrorCount == 0; } }

        #region AddRule

        private void Add(Func<object, RuleArgs, bool> invoke, MethodInfo method, RuleArgs args, int priority)
        {
            var key = args.PropertyName ?? string.Empty;
            var rules = Target.Rules;
            List<RuleMethod> list;
            if (!rules.TryGetValue(key, out list)) rules[key] = list = new List<RuleMethod>();
            var rule = new RuleMethod(invoke, method, args, priority);
            if (list.Any(r => r.RuleName == rule.RuleName)) return;
            list.Add(rule);
        }

        public void AddRule(RuleHandler handler, string propertyName) { AddRule(handler, new RuleArgs(propertyName), 0); }
        public void AddRule(RuleHandler handler, string propertyName, int priority) { AddRule(handler, new RuleArgs(propertyName), priority); }
        public void AddRule(RuleHandler handler, IPropertyInfo propertyInfo) { AddRule(handler, new RuleArgs(propertyInfo), 0); }
        public void AddRule(RuleHandler handler, IPropertyInfo propertyInfo, int priority) { AddRule(handler, new RuleArgs(propertyInfo), priority); }
        public void AddRule(RuleHandler handler, RuleArgs args) { AddRule(handler, args, 0); }
        public void AddRule(RuleHandler handler, RuleArgs args, int priority)
        {
            Add((t, e) => handler(t, e), handler.Method, args, priority);
        }

        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, string propertyName) { AddRule<T, RuleArgs>(handler, new RuleArgs(propertyName), 0); }
        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, string propertyName, int priority) { AddRule<T, RuleArgs>(handler, new RuleArgs(propertyName), priority); }
        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, IPropertyInfo propertyInfo) { AddRule<T, RuleArgs>(handler, new RuleArgs(propertyInfo), 0); }
        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, IPropertyInfo propertyInfo, int priority) { AddRule<T, RuleArgs>(handler, new RuleArgs(propertyInfo), priority); }
        public void AddRule<T, R>(RuleHandler<T, R> handler, R args) where R : RuleArgs { AddRule(handler, args, 0); }
        public void AddRule<T, R>(RuleHandler<T, R> handler, R args, int priority) where R : RuleArgs
        {
            Add((t, e) => handler((T)t, (R)e), handler.Method, args, priority);
        }

        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, RuleArgs args) { AddRule<T, RuleArgs>(handler, args, 0); }
        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, RuleArgs args, int priority) { AddRule<T, RuleArgs>(handler, args, priority); }

        // A rule method whose target parameter is typed (bool Rule(MyType target, RuleArgs e))
        // passed without type arguments: called through its own signature.
        public void AddRule(Delegate handler, string propertyName) { AddRule(handler, new RuleArgs(propertyName), 0); }
        public void AddRule(Delegate handler, string propertyName, int priority) { AddRule(handler, new RuleArgs(propertyName), priority); }
        public void AddRule(Delegate handler, IPropertyInfo propertyInfo) { AddRule(handler, new RuleArgs(propertyInfo), 0); }
        public void AddRule(Delegate handler, IPropertyInfo propertyInfo, int priority) { AddRule(handler, new RuleArgs(propertyInfo), priority); }
        public void AddRule(Delegate handler, RuleArgs args) { AddRule(handler, args, 0); }
        public void AddRule(Delegate handler, RuleArgs args, int priority)
        {
            var ps = handler.Method.GetParameters();
            if (handler.Method.ReturnType != typeof(bool) || ps.Length != 2 || !ps[1].ParameterType.IsInstanceOfType(args))
                throw new ArgumentException("Rule method " + handler.Method.Name + " must be bool (target, RuleArgs)");
            Add((t, e) =>
            {
                try { return (bool)handler.DynamicInvoke(t, e); }
                catch (TargetInvocationException ex) { throw ex.InnerException; }
            }, handler.Method, args, priority);
        }

        /// <summary>Checking property A also checks property B (and, bidirectional, the reverse).</summary>
        public void AddDependentProperty(string propertyName, string dependentPropertyName)
        {
            var dependencies = Target.Dependencies;
            List<string> list;
            if (!dependencies.TryGetValue(propertyName, out list)) dependencies[propertyName] = list = new List<string>();
            if (!list.Contains(dependentPropertyName)) list.Add(dependentPropertyName);
        }

        public void AddDependentProperty(string propertyName, string dependentPropertyName, bool isBidirectional)
        {
            AddDependentProperty(propertyName, dependentPropertyName);
            if (isBidirectional) AddDependentProperty(dependentPropertyName, propertyName);
        }

        public void AddDependentProperty(IPropertyInfo propertyInfo, IPropertyInfo dependentPropertyInfo)
        { AddDependentProperty(propertyInfo.Name, dependentPropertyInfo.Name); }

        public void AddDependentProperty(IPropertyInfo propertyInfo, IPropertyInfo dependentPropertyInfo, bool isBidirectional)
        { AddDependentProperty(propertyInfo.Name, dependentPropertyInfo.Name, isBidirectional); }

        #endregion

        #region CheckRules

        /// <summary>Checks the rules of a property and of the properties that depend on it;
        /// returns the names of the properties checked.</summary>
        public string[] CheckRules(string propertyName)
        {
            var checkedNames = new List<string> { propertyName };
            CheckRulesFor(propertyName);
            foreach (var set in Sets.ToList())
            {
                List<string> dependents;
                if (!set.Dependencies.TryGetValue(propertyName, out dependents)) continue;
                foreach (var d in dependents)
                {
                    if (checkedNames.Contains(d)) continue;
                    checkedNames.Add(d);
                    CheckRulesFor(d);
                }
            }
            return checkedNames.ToArray();
        }

        public string[] CheckRules(IPropertyInfo propertyInfo) { return CheckRules(propertyInfo.Name); }

        /// <summary>Checks every rule of the object.</summary>
        public void CheckRules()
        {
            foreach (var key in Sets.SelectMany(r => r.Rules.Keys).Distinct().ToList()) CheckRulesFor(key);
        }

        private void CheckRulesFor(string propertyName)
        {
            var list = new List<RuleMethod>();
            foreach (var set in Sets)
            {
                List<RuleMethod> rules;
                if (set.Rules.TryGetValue(propertyName ?? string.Empty, out rules)) list.AddRange(rules);
            }
            if (list.Count == 0) return;
            bool stop = false;
            foreach (var rule in list.OrderBy(r => r.Priority).ToList())
            {
                if (stop)
                {
                    _brokenRules.Remove(rule.RuleName);
                    continue;
                }
                rule.Args.Description = string.Empty;
                rule.Args.StopProcessing = false;
                var severity = rule.Args.Severity;
                bool passed;
                try
                {
                    passed = rule.Invoke(_target, rule.Args);
                }
                catch (Exception ex)
                {
                    throw new ValidationException("Rule " + rule.RuleName + " failed: " + ex.Message, ex);
                }
                if (passed) _brokenRules.Remove(rule.RuleName);
                else _brokenRules.Add(rule.RuleName, rule.Args);
                rule.Args.Severity = severity;
                if (rule.Args.StopProcessing) stop = true;
            }
        }

        #endregion
    }

    /// <summary>Rule methods that most objects use.</summary>
    public static class CommonRules
    {
        private static object GetValue(object target, string propertyName)
        {
            return Csla.Utilities.CallByName(target, propertyName, CallType.Get);
        }

        public static bool StringRequired(object target, RuleArgs e)
        {
            var value = (string)GetValue(target, e.PropertyName);
            if (string.IsNullOrEmpty(value))
            {
                e.Description = string.Format("{0} required", RuleArgs.GetPropertyName(target, e));
                return false;
            }
            return true;
        }

        [Serializable]
        public class MaxLengthRuleArgs : DecoratedRuleArgs
        {
            public MaxLengthRuleArgs(string propertyName, int maxLength) : base(propertyName) { this["MaxLength"] = maxLength; }
            public MaxLengthRuleArgs(IPropertyInfo propertyInfo, int maxLength) : base(propertyInfo) { this["MaxLength"] = maxLength; }
            public MaxLengthRuleArgs(string propertyName, string friendlyName, int maxLength) : base(propertyName, friendlyName) { this["MaxLength"] = maxLength; }
            public int MaxLength { get { return (int)this["MaxLength"]; } }
        }

        public static bool StringMaxLength(object target, RuleArgs e)
        {
            int max = (int)((DecoratedRuleArgs)e)["MaxLength"];
            var value = (string)GetValue(target, e.PropertyName);
            if (!string.IsNullOrEmpty(value) && value.Length > max)
            {
                e.Description = string.Format("{0} can not exceed {1} characters", RuleArgs.GetPropertyName(target, e), max);
                return false;
            }
            return true;
        }

        /// <summary>The minimum length is the "MinLength" argument; null counts as empty.</summary>
        public static bool StringMinLength(object target, RuleArgs e)
        {
            int min = (int)((DecoratedRuleArgs)e)["MinLength"];
            var value = (string)GetValue(target, e.PropertyName);
            if ((value ?? string.Empty).Length < min)
            {
                e.Description = string.Format("{0} must be at least {1} characters", RuleArgs.GetPropertyName(target, e), min);
                return false;
            }
            return true;
        }

        [Serializable]
        public class IntegerMaxValueRuleArgs : DecoratedRuleArgs
        {
            public IntegerMaxValueRuleArgs(string propertyName, int maxValue) : base(propertyName) { this["MaxValue"] = maxValue; }
            public IntegerMaxValueRuleArgs(IPropertyInfo propertyInfo, int maxValue) : base(propertyInfo) { this["MaxValue"] = maxValue; }
            public IntegerMaxValueRuleArgs(string propertyName, string friendlyName, int maxValue) : base(propertyName, friendlyName) { this["MaxValue"] = maxValue; }
            public int MaxValue { get { return (int)this["MaxValue"]; } }
        }

        public static bool IntegerMaxValue(object target, RuleArgs e)
        {
            int max = (int)((DecoratedRuleArgs)e)["MaxValue"];
            int value = Convert.ToInt32(GetValue(target, e.PropertyName));
            if (value > max)
            {
                e.Description = string.Format("{0} can not exceed {1}", RuleArgs.GetPropertyName(target, e), max);
                return false;
            }
            return true;
        }

        [Serializable]
        public class IntegerMinValueRuleArgs : DecoratedRuleArgs
        {
            public IntegerMinValueRuleArgs(string propertyName, int minValue) : base(propertyName) { this["MinValue"] = minValue; }
            public IntegerMinValueRuleArgs(IPropertyInfo propertyInfo, int minValue) : base(propertyInfo) { this["MinValue"] = minValue; }
            public IntegerMinValueRuleArgs(string propertyName, string friendlyName, int minValue) : base(propertyName, friendlyName) { this["MinValue"] = minValue; }
            public int MinValue { get { return (int)this["MinValue"]; } }
        }

        public static bool IntegerMinValue(object target, RuleArgs e)
        {
            int min = (int)((DecoratedRuleArgs)e)["MinValue"];
            int value = Convert.ToInt32(GetValue(target, e.PropertyName));
            if (value < min)
            {
                e.Description = string.Format("{0} can not be less than {1}", RuleArgs.GetPropertyName(target, e), min);
                return false;
            }
            return true;
        }

        [Serializable]
        public class MaxValueRuleArgs<T> : DecoratedRuleArgs
        {
            public MaxValueRuleArgs(string propertyName, T maxValue) : base(propertyName) { this["MaxValue"] = maxValue; }
            public MaxValueRuleArgs(IPropertyInfo propertyInfo, T maxValue) : base(propertyInfo) { this["MaxValue"] = maxValue; }
            public MaxValueRuleArgs(string propertyName, string friendlyName, T maxValue) : base(propertyName, friendlyName) { this["MaxValue"] = maxValue; }
            public T MaxValue { get { return (T)this["MaxValue"]; } }
        }

        public static bool MaxValue<T>(object target, RuleArgs e) where T : IComparable
        {
            T max = (T)((DecoratedRuleArgs)e)["MaxValue"];
            T value = (T)GetValue(target, e.PropertyName);
            if (value.CompareTo(max) > 0)
            {
                e.Description = string.Format("{0} can not exceed {1}", RuleArgs.GetPropertyName(target, e), max);
                return false;
            }
            return true;
        }

        [Serializable]
        public class MinValueRuleArgs<T> : DecoratedRuleArgs
        {
            public MinValueRuleArgs(string propertyName, T minValue) : base(propertyName) { this["MinValue"] = minValue; }
            public MinValueRuleArgs(IPropertyInfo propertyInfo, T minValue) : base(propertyInfo) { this["MinValue"] = minValue; }
            public MinValueRuleArgs(string propertyName, string friendlyName, T minValue) : base(propertyName, friendlyName) { this["MinValue"] = minValue; }
            public T MinValue { get { return (T)this["MinValue"]; } }
        }

        public static bool MinValue<T>(object target, RuleArgs e) where T : IComparable
        {
            T min = (T)((DecoratedRuleArgs)e)["MinValue"];
            T value = (T)GetValue(target, e.PropertyName);
            if (value.CompareTo(min) < 0)
            {
                e.Description = string.Format("{0} can not be less than {1}", RuleArgs.GetPropertyName(target, e), min);
                return false;
            }
            return true;
        }

        [Serializable]
        public class RegExRuleArgs : DecoratedRuleArgs
        {
            public enum NullResultOptions { ReturnFalse, ReturnTrue, ConvertToEmptyString }

            public RegExRuleArgs(string propertyName, string pattern) : this(propertyName, pattern, NullResultOptions.ReturnFalse) { }
            public RegExRuleArgs(string propertyName, string pattern, NullResultOptions nullResult) : base(propertyName)
            {
                this["RegEx"] = new Regex(pattern);
                this["NullOption"] = nullResult;
            }
            public RegExRuleArgs(string propertyName, Regex regex) : base(propertyName)
            {
                this["RegEx"] = regex;
                this["NullOption"] = NullResultOptions.ReturnFalse;
            }
            public Regex RegEx { get { return (Regex)this["RegEx"]; } }
            public NullResultOptions NullResult { get { return (NullResultOptions)this["NullOption"]; } }
        }

        public static bool RegExMatch(object target, RuleArgs e)
        {
            var args = (RegExRuleArgs)e;
            var value = GetValue(target, e.PropertyName);
            bool ok;
            if (value == null)
            {
                if (args.NullResult == RegExRuleArgs.NullResultOptions.ReturnTrue) return true;
                if (args.NullResult == RegExRuleArgs.NullResultOptions.ConvertToEmptyString) ok = args.RegEx.IsMatch(string.Empty);
                else ok = false;
            }
            else ok = args.RegEx.IsMatch(value.ToString());
            if (!ok)
            {
                e.Description = string.Format("{0} does not match regular expression", RuleArgs.GetPropertyName(target, e));
                return false;
            }
            return true;
        }
    }
}
