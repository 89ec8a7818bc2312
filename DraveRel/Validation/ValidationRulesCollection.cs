using System.Collections.Generic;
using DraveRel.Validation.Interfaces;

namespace DraveRel.Validation
{
    /// <summary>
    /// The rules of one validatable value, checked in order.
    /// </summary>
    public class ValidationRulesCollection<T> : List<IValidationRule<T>>
    {
        public ValidationRulesCollection()
        { }

        public ValidationRulesCollection(IEnumerable<IValidationRule<T>> rules)
            : base(rules)
        { }

        public ValidationRulesCollection(params IValidationRule<T>[] rules)
            : base(rules)
        { }
    }
}
