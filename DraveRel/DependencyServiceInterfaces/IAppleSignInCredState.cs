/*
 * Asynchronously looks up the Apple sign-in credential state for a given user id.
 */
using DraveRel.Models;
using System.Threading.Tasks;

namespace DraveRel.DependencyServiceInterfaces
{
    public interface IAppleSignInCredState
    {
        Task<AppleSignInCredentialState> GetCredentialStateAsync(string userId);
    }
}
