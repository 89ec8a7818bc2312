using Core.Base;

namespace DraveRel
{
    /// <summary>
    /// Verify o t p response.
    /// </summary>
    public class VerifyOTPResponse : BaseResponse
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:DraveRel.VerifyOTPResponse"/> is otp matching.
        /// </summary>
        /// <value><c>true</c> if is otp matching; otherwise, <c>false</c>.</value>
        public bool isOtpMatching { get; set; }
    }
}
