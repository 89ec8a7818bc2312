namespace DraveRel.Utilities
{
    /// <summary>
    /// User verification status
    /// </summary>
    public enum UserVerificationStatus
    {
        /// <summary>
        /// OTP pending
        /// </summary>
        OTPPending = 1,
        /// <summary>
        /// Verification pending
        /// </summary>
        VerificationPending,
        /// <summary>
        /// Verified
        /// </summary>
        Verified
    }
}
