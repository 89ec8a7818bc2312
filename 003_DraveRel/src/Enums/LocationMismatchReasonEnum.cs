namespace DraveRel.Enums
{
    public enum LocationMismatchReasonEnum
    {
        /// <summary>
        /// Unknown is the default value.
        /// </summary>
        Unknown,
        DeniedPermissions,
        LocationMismatch
    }
}
