/*
 * A response that carries only what BaseResponse holds, with no fields of its own.
 */
using Core.Base;

namespace DraveRel.Candidate.ServiceModels
{
    public class UpdateLanguageResponse : BaseResponse
    {
    }
}
