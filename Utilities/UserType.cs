namespace DraveRel.Utilities
{
    /// <summary>
    /// Values start at 1, so default(UserType) matches no role.
    /// </summary>
    public enum UserType
    {
        /// Value assigned to user role "Candidate"
        CANDIDATE = 1,
        /// Value assigned to user role "Staff Planner"
        PLANNER = 2,
        /// Value assigned to user role "Admin"
        IT_ADMIN = 3,

        /// Value assigned to user role "Client"
        CLIENT = 4,
        Candidate = 5,
        candidate = 6,
        Candidates = 7
    }
}
