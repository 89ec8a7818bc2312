namespace DraveRel.Models
{
    /// <summary>
    /// Text and voice may both be set. Newtonsoft.Json sends the voice bytes as Base64.
    /// </summary>
    public class HelpRequestDetailsModel
    {
        /// <summary>
        /// Gets or sets the help issue text message.
        /// </summary>
        /// <value>The help issue text message.</value>
        public string HelpIssueTextMessage { get; set; }

        /// <summary>
        /// Gets or sets the help issue voice message.
        /// </summary>
        /// <value>The help issue voice message.</value>
        public byte[] HelpIssueVoiceMessage { get; set; }

        /// <summary>
        /// Gets or sets the extension.
        /// </summary>
        /// <value>The extension.</value>
        public string Extension { get; set; }
    }
}
