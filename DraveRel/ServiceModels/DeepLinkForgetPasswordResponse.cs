/*
 * Response holding a list of status entries, each with an integer code, a message and a severity;
 * unlike most responses here, it does not extend BaseResponse.
 */
using System.Collections.Generic;

namespace DraveRel.ServiceModels
{
    public class DeepLinkForgetPasswordResponseClass
    {
        public int StatusCode { get; set; }
        public string StatusMessage { get; set; }

        public int Severity { get; set; }
    }

    public class DeepLinkForgetPasswordResponse
    {
        public List<DeepLinkForgetPasswordResponseClass> responses { get; set; }
    }
}
