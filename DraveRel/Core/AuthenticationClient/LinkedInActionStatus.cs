/*
 * Action outcome where Completed is zero and Error is one.
 */
namespace DraveRel.Core.AuthenticationClient
{
    public enum LinkedInActionStatus
    {
        Completed = 0,
        Error
    }
}
