/*
 * Shows an alert with accept and cancel labels and awaits a bool answer.
 */
using System.Threading.Tasks;

namespace DraveRel.DependencyServiceInterfaces
{
    public interface IDisplayAlertDependencyService
    {
        Task<bool> DisplayAlert(string title, string message, string accept, string cancel);
    }
}
