/*
 * Asynchronously reports the current I9 workflow step.
 */
using System.Threading.Tasks;

namespace DraveRel.Helpers
{
    public interface IWorkflowHelper
    {
        Task<WorkFlowStepType> GetCurrentI9WorkflowStepAsync();
    }
}
