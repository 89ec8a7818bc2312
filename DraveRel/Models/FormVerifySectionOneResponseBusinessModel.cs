/*
 * Reports whether section-one verification succeeded, with a validation error list that starts
 * empty rather than null.
 */
using System.Collections.Generic;

namespace DraveRel.Models
{
    public class FormVerifySectionOneResponseBusinessModel
    {
        public bool IsSuccess { get; set; }

        public IList<ValidationInput> ValidationErrors { get; set; } = new List<ValidationInput>();
    }
}
