namespace DraveRel.Candidate.Business
{
    /// <summary>
    /// RoleStatus of a candidate's role; 1 marks a role the candidate has chosen.
    /// </summary>
    public enum PreferredRoleStatus
    {
        Active = 1
    }
}
