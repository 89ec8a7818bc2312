/*
 * Request body that identifies the shift to confirm by its integer assignmentId.
 */
namespace DraveRel.ServiceModels
{
    public class ConfirmShiftRequest
    {
        public int assignmentId { get; set; }
    }
}
