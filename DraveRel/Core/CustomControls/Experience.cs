namespace DraveRel.Core.CustomControls
{
    /// <summary>
    /// A candidate's experience level in a role, by the level id the server stores; the name is
    /// what CandidateAddRoles shows for the level.
    /// </summary>
    public enum Experience
    {
        Select = -1, // no level chosen: the picker prompt (res_cand_profile_bankAccountDetails_pickerSelect) a card shows then
        None = 0,
        Beginner = 1,
        Intermediate = 2,
        Advanced = 3,
        Expert = 4
    }
}
