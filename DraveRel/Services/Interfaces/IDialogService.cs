/*
 * Alert contract with a two-button form that returns a bool and a one-button form. Each form can
 * optionally carry an exception.
 */
using System;
using System.Threading.Tasks;

namespace DraveRel.Services.Interfaces
{
    public interface IDialogService
    {
        Task<bool> DisplayAlert(string title, string message, string acceptText, string cancelText, Exception exception = null);

        Task DisplayAlert(string title, string message, string acceptText, Exception exception = null);
    }
}
