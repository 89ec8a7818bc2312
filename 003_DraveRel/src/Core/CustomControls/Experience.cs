namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A candidate's experience level in a role, by the level id the server stores; the name is
    /// what CandidateAddRoles shows for the level.
    /// </summary>
    public enum Experience
    {
        None = 0,
        Beginner = 1,
        Intermediate = 2,
        Advanced = 3,
        Expert = 4
    }
}
