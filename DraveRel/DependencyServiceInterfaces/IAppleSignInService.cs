/*
 * Apple sign-in contract where the ValueTask alias is a tuple of AppleAccount and bool, not
 * System.Threading.Tasks.ValueTask.
 */
using DraveRel.Models;
using System.Threading.Tasks;

using ValueTask = System.ValueTuple<DraveRel.Models.AppleAccount, bool>;

namespace DraveRel.DependencyServiceInterfaces
{

    public interface IAppleSignInService
    {
        bool IsAvailable { get; }
        Task<ValueTask> SignInAsync();
    }
}
