/*
 * Declares two support requests, a callback and a message, each reporting a boolean.
 */
using System.Threading.Tasks;

namespace DraveRel.Controller.Interfaces
{
    public interface ISupportController
    {
        Task<bool> RequestSupportCallBackAsync();
        Task<bool> SendSupportMessageAsync(string message);
    }
}
