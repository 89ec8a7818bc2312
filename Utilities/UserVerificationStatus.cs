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
        Verified,
        Approved = 4,
        To_Be_Uploaded = 5,
        Active = 6,
        Registered = 7
    }
}
