/*
 * Holds one integer constant that marks the private candidate pool as 0.
 */
namespace DraveRel.Utilities
{
    public static class CandidatePoolType
    {
        public const int PRIVATE_POOL = 0;
        }
    }
