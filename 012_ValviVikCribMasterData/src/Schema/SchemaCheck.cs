/*
 * Records whether one mapped entity type can be queried in its database and whether its foreign
 * key field sizes match. Create upper-cases the name and sets the key override. It then calls the
 * type's public static GetFirst through reflection and follows with CheckForeignKeyReferences. Any
 * exception marks the check failed and stores the innermost exception's message. A validation rule
 * on ObjectName turns the message of a failed check into a broken-rule error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Csla.Validation;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Schema
{
    [Serializable]
    public class SchemaCheck : TransactionableObject<SchemaCheck>
    {
        private bool _success;
        private string _objectName = string.Empty;
        private string _message = string.Empty;
        private string _databaseKey = string.Empty;

        private SchemaCheck() { }
        /// <summary>
        /// Rebuilt on each CheckForeignKeyReferences call from the pairs returned by
        /// CheckReferentialFieldSizes.
        /// </summary>
        private Dictionary<string, int> MismatchedColumns { get; set; }

        internal static SchemaCheck Create(string objectName, Type type, string databaseKey)
        {
            SchemaCheck sc =new SchemaCheck();
            // A null objectName throws here, before the try block, so the exception reaches the
            // caller instead of becoming a failed check.
            sc.ObjectName = objectName.ToUpperInvariant();
            sc.OverrideDatabaseKey = databaseKey;
            // The filter 1=0 is never true in SQL, so no row comes back. Success therefore only
            // means the query against the mapped table ran.
            try
            {
                // check that the record can be read.
                MethodCaller.CallMethod(type, "GetFirst",
                                          BindingFlags.FlattenHierarchy
                                          | BindingFlags.Static | BindingFlags.Public,
                                          "1=0");
                // Set before the foreign key check, which may turn it back to false with its own
                // message.
                sc.Success = true;
                sc.Message = "OK";

                // check foreign key references for compatible size and type
                sc.CheckForeignKeyReferences(type);

            }
            catch (Exception ex)
            {
                sc.Success = false;
                // Reflection wraps thrown errors, for example in TargetInvocationException, so the
                // loop walks down to the innermost exception to report its message.
                while(ex.InnerException != null)
                {
                    ex=ex.InnerException;
                }
                sc.Message = ex.Message;
            }
            return sc;
        }

        public string ObjectName
        {
            get
            {
                // With the argument true, the CSLA authorization check throws when reading is not
                // allowed.
                CanReadProperty(true); 
                return _objectName; 
            }
            internal set
            {
                CanWriteProperty(true); 
                // Only a real change calls PropertyHasChanged, which marks the object dirty and
                // reruns its rules.
                if (!string.Equals(_objectName, value))
                {
                    _objectName = value;
                    PropertyHasChanged();
                }
            }
        }

        public bool Success
        {
            get { CanReadProperty(true); return _success; }
            internal set {
                CanWriteProperty(true);
                if (!(_success.Equals(value)))
                {
                    _success = value;
                    PropertyHasChanged();
                }
            }
        }

        public string Message
        {
            get { CanReadProperty(true); return _message; }
            internal set
            {
                CanWriteProperty(true);
                if (!(string.Equals(_message, value)))
                {
                    _message = value;
                    PropertyHasChanged();
                }
            }
        }

        private void CheckForeignKeyReferences(Type type){

            MismatchedColumns = new Dictionary<string, int>();

            // Any exception here, such as a missing method, propagates to Create's catch and marks
            // the check failed.
            Dictionary<string, int> mismatchedFKsizes = type
                .GetMethod("CheckReferentialFieldSizes"
                , BindingFlags.FlattenHierarchy
                | BindingFlags.Static | BindingFlags.Public)
                .Invoke(null, null) as Dictionary<string, int>;

            if (mismatchedFKsizes.Count > 0)
            {
                Success = false;
                // For example, three entries produce "3 mismatched foreign key sizes exist".
                Message = string.Format("{0} mismatched foreign key sizes exist", mismatchedFKsizes.Count);
            }

            foreach (KeyValuePair<string, int> kv in mismatchedFKsizes)
            {
                MismatchedColumns[kv.Key] = kv.Value;
            }
        }


        public string OverrideDatabaseKey
        {
            get
            {
                CanReadProperty(true); 
                return _databaseKey; 
            }
            set
            {
                CanWriteProperty(true);
                if (!string.Equals(_databaseKey, value))
                {
                    _databaseKey = value;
                    PropertyHasChanged();
                }
            }
        }

        protected internal override string DatabaseKey
        {
            get
            {
                // An empty or null override falls back to the base key.
                return string.IsNullOrEmpty(_databaseKey) ? base.DatabaseKey : _databaseKey;
            }
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules ();
            ValidationRules.AddRule<SchemaCheck>(MessageIndicator, "ObjectName");
            // Message is linked to ObjectName both ways, so a change to Message reruns
            // MessageIndicator.
            ValidationRules.AddDependentProperty("Message", "ObjectName", true);
        }

        protected static bool MessageIndicator(SchemaCheck target, RuleArgs e)
        {
            bool result = true;
           // Only communicate non success messages
            if (!string.IsNullOrEmpty(target.Message) && !target.Success)
            {
                string myMessage = target.Message;
                e.Description = myMessage;
                e.Severity = RuleSeverity.Error;
                result = false;
            }
            return result;
        }

    }
}
