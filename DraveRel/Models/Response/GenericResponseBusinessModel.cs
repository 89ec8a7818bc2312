/*
 * Extends the base response with a success flag and a validation error list that starts empty,
 * each error naming a field and its message.
 */
using Core.Base;
using System.Collections.Generic;

namespace DraveRel.Models.Response
{
    public class GenericResponseBusinessModel : BaseResponse
    {
        public bool IsSuccess { get; set; }
        public IList<ValidationInput> ValidationErrors { get; set; } = new List<ValidationInput>();
    }
}
