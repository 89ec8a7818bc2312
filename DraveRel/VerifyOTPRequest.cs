using DraveRel.Candidate.Models;

namespace DraveRel
{
    /// <summary>
    /// Verify o t p request.
    /// </summary>
    public class VerifyOTPRequest
    {
        /// <summary>
        /// This public parameterless constructor lets serializers create the object before setting
        /// its properties. Unset ints such as eventType then stay 0.
        /// </summary>
        public VerifyOTPRequest() { }

        /// <summary>
        /// Gets or sets the otp transaction reference identifier.
        /// </summary>
        /// <value>The otp transaction reference identifier.</value>
        public string otpTransactionReferenceId { get; set; }

        /// <summary>
        /// Gets or sets the type of the event.
        /// </summary>
        /// <value>The type of the event.</value>
        public int eventType { get; set; }

        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        /// <value>The channel.</value>
        public Channel channel { get; set; }
    }
}
