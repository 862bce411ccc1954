/*
 * Integrity rule whose foreign side exposes custom fields, so the foreign key lives in a custom
 * field read by name and is always typed as string.
 */
using System;
using ValviVik.CribMaster.Util;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.Data.Custom
{
    public class CustomToBuiltInTableReferentialIntegrityRule : Csla.WORMapper.Util.ReferentialIntegrityRule
    {
        public CustomToBuiltInTableReferentialIntegrityRule(Type primaryType, Type foreignType, string customFieldName, IntegrityRule flags)
            : base(primaryType, foreignType, customFieldName, flags)
        {
            // Rejecting any other foreign type here lets GetPropertyValue cast without a check.
            if (!typeof(IWxCustomFields).IsAssignableFrom(foreignType))
                throw new ArgumentException(string.Format("Type {0} does not implement IWxCustomFields", foreignType));
        }

        /// <summary>
        /// This allows us to grab the property value from the foreign object that contains it
        /// </summary>
        public override object GetPropertyValue(Csla.WORMapper.Util.IForeignKeyRules source, string property)
        {
            return ((IWxCustomFields)source)[property];
        }
        public override Type GetForeignKeyColumnType() { return typeof(String); }
    }
}
