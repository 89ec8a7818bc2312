/*
 * Apple sign-in credential states, with Authorized at zero as the default.
 */
namespace DraveRel.Models
{
    public enum AppleSignInCredentialState
    {
        Authorized,
        Revoked,
        NotFound,
        Unknown
    }
}
