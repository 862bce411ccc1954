using System;
using System.Configuration;
using Csla;
using Csla.Core;
using Csla.Validation;

namespace Csla.WORMapper.Validation
{
    /// <summary>
    /// Extends Csla.Validation.ValidationException to include reference to the business object causing the exception.
    /// </summary>
    /// <remarks>
    /// When a business object is in an invalid state and an attempt it made to save it this exception is thrown.
    /// The critical error is that the user does not know which object is causing the exception.  This exception
    /// class provides a reference to the object causing the exception.
    /// </remarks>
    [Serializable]
    public class ValidationExceptionEx : ValidationException
    {
        /// <summary>
        /// Held as object so the object and string overloads can store any source; the BusinessBase
        /// overloads only narrow what callers may pass in.
        /// </summary>
        private object _businessObject;

        /// <summary>
        /// Provides a reference to the business object being saved when this exception was thrown.
        /// </summary>
        public object BusinessObject
        {
            get { return _businessObject; }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationExceptionEx">ValidationException</see> class with a specified error message.
        /// </summary>
        /// <param name="businessObject">The object on which the exception was thrown.</param>
        /// <param name="message">The error message that explains the reason for the exception</param>
        /// <remarks>
        /// This constructor includes reference to the business object causing the exception.
        /// A new constructor was provided to include the source business object on the exception in addition to
        /// maintaining backwards compatibility.
        /// </remarks>
        public ValidationExceptionEx(BusinessBase businessObject, string message)
            : base(message)
        {
            // Null is accepted and stored as is; BusinessObject then returns null.
            _businessObject = businessObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationExceptionEx">ValidationException</see> class with a specified error message.
        /// </summary>
        /// <param name="businessObject">The object on which the exception was thrown.</param>
        /// <remarks>
        /// This constructor includes reference to the business object causing the exception.
        /// A new constructor was provided to include the source business object on the exception in addition to
        /// maintaining backwards compatibility.
        /// </remarks>
        public ValidationExceptionEx(BusinessBase businessObject)
            : this(businessObject, GetMessage(businessObject))
        {
            // Repeats the assignment already made by the chained constructor; removing it changes
            // nothing.
            _businessObject = businessObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationExceptionEx">ValidationException</see> class with a specified error message.
        /// </summary>
        /// <param name="businessObject">The object on which the exception was thrown.</param>
        /// <param name="message">The error message that explains the reason for the exception</param>
        /// <remarks>
        /// This constructor includes reference to the business object causing the exception.
        /// A new constructor was provided to include the source business object on the exception in addition to
        /// maintaining backwards compatibility.
        /// </remarks>
        public ValidationExceptionEx(object businessObject, string message)
            : base(message)
        {
            _businessObject = businessObject;
        }


        /// <summary>
        /// Builds the default message: the object's own errors first, then the first invalid
        /// child's errors, then a generic type-and-value sentence. A null object yields an empty
        /// string rather than throwing.
        /// </summary>
        private static string GetMessage(BusinessBase businessObject)
        {
            if (businessObject != null)
            {
                // Determine if the object has errors or generate error message from first child
                var message = businessObject.BrokenRulesCollection.ToString(Csla.Validation.RuleSeverity.Error);

                // An empty message here means the object itself has no error-severity rules, so
                // the invalid state must come from something it holds.
                if (string.IsNullOrEmpty(message))
                {
                    // Walks the whole graph, including the object itself, but the object had no
                    // error text, so the first entry with text is normally a child.
                    var childInvalidObjects = BrokenObjectsCollection.Create(businessObject, RuleSeverity.Error);
                    if (childInvalidObjects.Count > 0)
                    {
                        // Generate error message
                        message = childInvalidObjects[0].BrokenRulesCollection.ToString(RuleSeverity.Error);

                        // Identity is appended for the child that supplied the message, not for
                        // the object being saved.
                        if (_includeObjectIdentity)
                        {
                            message = AppendObjectIdentity(childInvalidObjects[0], message);
                        }
                    }
                }
                else if (_includeObjectIdentity)
                {
                    // Append object information
                    message = AppendObjectIdentity(businessObject, message);
                }

                // Reached when neither the object nor any child produced error text, so the caller
                // still gets a non-empty message.
                if (string.IsNullOrEmpty(message))
                {
                    message = string.Format("Object '{0}' of type '{1}' is invalid and cannot be saved", businessObject.ToString(),
                        businessObject.GetType().Name);
                }

                return message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Example: a Part whose ToString gives "A1" and message "Name required" gives "Name
        /// required [Part:A1]".
        /// </summary>
        private static string AppendObjectIdentity(object broken, string message)
        {
            return message + string.Format(" [{0}:{1}]", broken.GetType().Name, broken.ToString());
        }

        /// <summary>
        /// <see cref="ValidationExceptionEx">ValidationException</see> class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="ex">The outter exception that is the cause of this exception</param>
        /// <param name="businessObject">The object on which the exception was thrown.</param>
        /// <remarks>
        /// This constructor includes reference to the business object causing the exception.
        /// A new constructor was provided to include the source business object on the exception in addition to
        /// maintaining backwards compatibility.
        /// </remarks>
        public ValidationExceptionEx(string message, Exception ex, object businessObject)
            : base(message, ex)
        {
            _businessObject = businessObject;
        }

        /// <summary>
        /// Initializes a new instance of this class with serialized data.
        /// </summary>
        /// <param name="info">
        ///  The <see cref="SerializationInfo">SerializationInfo</see> that holds the 
        ///  serialized object data about the exception being thrown.
        /// </param>
        /// <param name="context">
        ///  The <see cref="StreamingContext">StreamingContext</see> that contains 
        ///  contextual information about the source or destination.
        /// </param>
        protected ValidationExceptionEx(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
            // Must use the same key written in GetObjectData, or deserialization fails to find the
            // value.
            _businessObject = (object)info.GetValue("_businessObject", typeof(object));
        }

        /// <summary>
        /// Implements <see cref="ISerializable">ISerializable</see>
        /// and overrides the base <see cref="Exception.GetObjectData">Exception.GetObjectData</see>
        /// function to setup serialization of the exception.
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">
        ///  The source and destination of the serialized stream associated 
        ///  with the object.
        /// </param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The stored object is serialized with the exception, so it must itself be
            // serializable or serializing the exception fails.
            info.AddValue("_businessObject", _businessObject);
        }

        /// <summary>
        /// On unless the setting is exactly "false"; a missing key, or any other text such as
        /// "False", leaves it enabled.
        /// </summary>
        internal static readonly bool UseValidateExceptionEx = !"false".Equals(ConfigurationManager.AppSettings["EnableValidateExceptionEx"]);
        /// <summary>
        /// Off unless the setting is exactly "true"; the comparison is case-sensitive, so "True"
        /// keeps it off.
        /// </summary>
        private static readonly bool _includeObjectIdentity = "true".Equals(ConfigurationManager.AppSettings["ExceptionIncludeID"]);
    }
}
