namespace DraveRel.CustomControls
{
    /// <summary>
    /// Image a radio button draws for its checked state.
    /// </summary>
    public enum RadioButtonImageType
    {
        CircleFilled
    }
}
