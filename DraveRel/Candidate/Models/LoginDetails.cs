/*
 * Carries an email, a password and a flag for social-account login.
 */
namespace DraveRel.Candidate.Models
{
    public class LoginDetails
    {
        public string Email { get; set; }

        public string Password { get; set; }

        public bool isSocialAccount { get; set; }
    }
}
