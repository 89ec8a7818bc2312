/*
 * Response model whose assignmentDetails JSON object is read into an AssignmentServiceModel
 * holding a deep-link URL and additional notes.
 */
using Core.Base;
using Newtonsoft.Json;

namespace DraveRel.ServiceModels
{
    public class AssigmentDetailResponse : BaseResponse
    {
        [JsonProperty(PropertyName = "assignmentDetails")]
        public AssignmentServiceModel assignmentServiceModel { get; set; }
    }

    public class AssignmentServiceModel
    {
        public string deepLinkURL { get; set; }
        public string additionalNotes { get; set; }
    }
}
