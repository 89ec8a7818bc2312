using Core.Base;

namespace DraveRel.ServiceModels
{
    public class PreFlightResponse : BaseResponse
    {

        /// <summary>
        ///  The post API encodes the url to normalize it i.e converts space if exist in names to '+' characters, 
        ///  but some clients may have spaces in their names, such as names with middle names and two last names.
        ///  The get request angticipate a database read which caches the decoded plain text space instead of '+' characters,
        ///  which means we need to decode it as well before using it anywhere in the app.
        /// </summary>
        /// <value>The name.</value>
        private string _name;
        public string Name
        {
            // Only the getter decodes. For example, a stored "Mary+Ann" reads as "Mary Ann", while
            // the field keeps the '+'. Null stays null.
            get { return _name?.Replace('+', ' '); }
            set { _name = value; }
        }

        private string _lastName;
        public string LastName
        {
            // Same decoding as Name. A literal '+' in a last name also reads back as a space.
            get { return _lastName?.Replace('+', ' '); }
            set { _lastName = value; }
        }

        /// <summary>
        /// Returned unchanged. No '+' decoding applies to Email.
        /// </summary>
        public string Email { get; set; }
        public string Token { get; set; }
        public string AppleUserId { get; set; }

        public string Status { get; set; }
        public string StatusMessage { get; set; }

    }
}
