/*
 * Declares two rule-argument types that carry one extra value alongside the property name, for
 * validation rules to read.
 */
using Csla.Validation;
using Csla.WORMapper.Util;


namespace ValviVik.CribMaster.Data
{
    public class CribBinPermissionRuleArgs :
        RuleArgs
    {
        private string _permission;
        public CribBinPermissionRuleArgs(string propertyName, string permission)
            : base(propertyName)
        {
            _permission = permission;
        }
        public string Permission
        {
            get { return _permission; }
        }
        /// <summary>
        /// Set after construction. No member of this class reads it.
        /// </summary>
        public bool ClientOnly { get; set; }
    }

    public class OperationRuleArgs :
            DecoratedRuleArgs
    {
        public OperationRuleArgs(string propertyName, string operationName)
            : base(propertyName)
        {
            OperationName = operationName;
        }
        public string OperationName
        {
            // Stored in the DecoratedRuleArgs indexer under the key "Operation", so any code
            // reading that key sees the same value.
            get { return (string)this["Operation"]; }
            protected set { this["Operation"] = value; }
        }
    }

}
