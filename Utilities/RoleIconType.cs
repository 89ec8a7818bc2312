namespace DraveRel.Utilities
{
    /// <summary>
    /// Icon type
    /// </summary>
    public enum RoleIconType
    {
        /// <summary>
        /// role type candidate outline
        /// </summary>
        CandidateOutline = 0,
        /// <summary>
        /// role type client outline
        /// </summary>
        ClientOutline,
        /// <summary>
        /// role type client selected
        /// </summary>
        ClientSelected,
        /// <summary>
        /// role type client unselected
        /// </summary>
        ClientUnselected,
        /// <summary>
        /// role type candidate selected
        /// </summary>
        CandidateSelected,
        /// <summary>
        /// role type candidate unselected
        /// </summary>
        CandidateUnSelected,
        Unselected,
        SelectedDefault,
        UnselectedDefaultfilled,
        UnselectedDefault,
        Selected,
        UnSelected,
        Assignment,
        RoleIcon,
        Highlight,
        NonHighlight,
        Normal
    }
}
