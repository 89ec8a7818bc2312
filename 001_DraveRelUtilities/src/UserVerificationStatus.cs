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
        /// <summary>
        /// Profile photo or document still to be uploaded
        /// </summary>
        To_Be_Uploaded,
        /// <summary>
        /// Registered
        /// </summary>
        Registered,
        /// <summary>
        /// Approved
        /// </summary>
        Approved,
        /// <summary>
        /// Active
        /// </summary>
        Active
    }
}
