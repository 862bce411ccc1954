/*
 * Exposes an object's CSLA broken-rules collection and its validation rules.
 */
using Csla.Validation;

namespace Csla.WORMapper.Util
{
   public interface ICslaValidation
   {
      BrokenRulesCollection BrokenRulesCollection { get; }

      ValidationRules ValidationRules { get; }
   }
}
