namespace DraveRel
{
    /// <summary>
    /// Category of a compliance tag.
    /// </summary>
    public enum CategoryType
    {
        OnBoarding,
        AutonomousInterview,
        SkillSet
    }
}
