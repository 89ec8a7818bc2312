/*
 * Contract for an awaitable source of SocialUserData used at sign-in.
 */
using System.Threading.Tasks;

namespace DraveRel.Core.AuthenticationClient.Interface
{
    public interface ISocialSignIn
    {
        Task<SocialUserData> GetSignInData();
    }
}
