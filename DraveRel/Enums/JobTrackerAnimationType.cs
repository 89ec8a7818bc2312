namespace DraveRel
{
    /// <summary>
    /// Animation shown on a job tracker step.
    /// </summary>
    public enum JobTrackerAnimationType
    {
        None,
        Green,
        Orange,
        Red,
        red,
        CrossedRed
    }
}
