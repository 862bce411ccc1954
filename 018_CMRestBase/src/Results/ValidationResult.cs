/*
 * Turns an object's broken business rules into a serializable answer with a fixed message and one
 * error per broken rule.
 */
namespace CMRestBase.Results
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Body of a 400 answer: the rules an object broke, so nothing was saved.
    /// </summary>
    [DataContract]
    public class ValidationResult
    {
        public ValidationResult(Csla.Core.BusinessBase obj)
        {
            // Each rule gives one error with its property and description; no broken rules gives
            // an empty list, not null.
            Errors = obj.BrokenRulesCollection
                .Select(r => new ValidationError { Property = r.Property, Message = r.Description }).ToList();
            Message = Resources.ApiKeywords.badRequest;
        }

        /// <summary>
        /// The DataMember names make the JSON keys lowercase: "message" and "errors".
        /// </summary>
        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "errors")]
        public List<ValidationError> Errors { get; set; }
    }

    [DataContract]
    public class ValidationError
    {
        [DataMember(Name = "property")]
        public string Property { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }
    }
}
