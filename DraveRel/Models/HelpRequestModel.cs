namespace DraveRel.Models
{
    /// <summary>
    /// Text and voice content sit in RequestDetail, separate from the screen and FAQ context.
    /// </summary>
    public class HelpRequestModel
    {
        /// <summary>
        /// Gets or sets the help screen name.
        /// </summary>
        /// <value>The help screen name.</value>
        public string HelpScreenName { get; set; }

        /// <summary>
        /// Gets or sets the type of the help request.
        /// </summary>
        /// <value>The type of the help request.</value>
        public HelpRequestType HelpRequestType { get; set; }

        /// <summary>
        /// Gets or sets the faq section.
        /// </summary>
        /// <value>The faq section.</value>
        public string FaqSection { get; set; }

        /// <summary>
        /// Gets or sets the request detail.
        /// </summary>
        /// <value>The request detail.</value>
        public HelpRequestDetailsModel RequestDetail { get; set; }

    }
}
