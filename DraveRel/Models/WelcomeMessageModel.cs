/*
 * Holds a phone number as text and an extension as an int, so an absent extension reads as zero.
 */
namespace DraveRel.Models
{
    using Utilities;
    public class WelcomeMessageModel
    {
        public WelcomeMessageModel()
        {
        }

        public string PhoneNumber { get; set; }

        public int PhoneExtension { get; set; }

    }
}
