/*
 * Navigation contract that mirrors Xamarin.Forms INavigation and exposes the wrapped instance as
 * BaseNavigation. It adds going back to a page type, plus pushing and popping Rg popup pages.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace DraveRel.Extensions
{
    public interface IExtendedNavigation
    {
        INavigation BaseNavigation { get; }

        IReadOnlyList<Page> ModalStack { get; }

        IReadOnlyList<Page> NavigationStack { get; }

        void InsertPageBefore(Page page, Page before);

        /// <summary>
        /// The parameterless PopAsync returns a NavigationResult, while the animated overload
        /// returns the popped Page, so the two overloads are not interchangeable.
        /// </summary>
        Task<NavigationResult> PopAsync();

        Task<Page> PopAsync(bool animated);

        Task<Page> PopModalAsync();

        Task<Page> PopModalAsync(bool animated);

        Task PopToRootAsync();

        Task PopToRootAsync(bool animated);

        Task<NavigationResult> PushAsync(Page page, bool animated = true);

        Task PushModalAsync(Page page);

        Task PushModalAsync(Page page, bool animated);

        void RemovePage(Page page);

        Task<NavigationResult> GoBackToPageAsync(System.Type pageType);

        Task<NavigationResult> PushPopupAsync(PopupPage page);

        Task<NavigationResult> PopPopupAsync();
    }
}
