/*
 * Assignment entry status codes, held as string constants rather than numbers.
 */
namespace DraveRel
{
    public static class AssignmentEntryStatus
    {

        public const string Created = "1";
        public const string CheckedIn = "2";
        public const string Submitted = "3";

    }
}
