/*
 * Response that returns the validation errors for a submitted form section as ValidationInput
 * entries.
 */
using Core.Base;
using DraveRel.Models;
using System.Collections.Generic;

namespace DraveRel.ServiceModels
{
    public class FormVerifySectionOneResponse : BaseResponse
    {
        public List<ValidationInput> validationErrors { get; set; }
    }

}
