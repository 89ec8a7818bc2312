/*
 * Carries a status string, a message, a list of validation errors and a separate boolean I9Status
 * flag.
 */
using System.Collections.Generic;
using DraveRel.Models.Request;

namespace DraveRel.Models
{
    public class I9DetailsBO
    {
        public string Status { get; set; }

        public string Message { get; set; }

        public List<ValidationErrorBO> ValidationErrors { get; set; }

        public bool I9Status { get; set; }
    }
}
