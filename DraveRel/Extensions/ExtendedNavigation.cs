/*
 * Wraps a Xamarin.Forms INavigation and adds popup support, a jump back to an earlier page type,
 * and result objects in place of thrown exceptions. The parameterless PopAsync, PushAsync,
 * GoBackToPageAsync and the popup methods catch any exception and return it inside a
 * NavigationResult. The remaining members pass straight through to BaseNavigation, so their
 * exceptions reach the caller. Every stack view is read live from the wrapped navigation, never
 * copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DraveRel.Extensions
{
    public class ExtendedNavigation : IExtendedNavigation
    {
        public INavigation BaseNavigation { get; }

        public IReadOnlyList<Page> ModalStack => BaseNavigation.ModalStack;

        public IReadOnlyList<Page> NavigationStack => BaseNavigation.NavigationStack;

        /// <summary>
        /// A null navigation throws here, so BaseNavigation is never null afterwards.
        /// </summary>
        public ExtendedNavigation(INavigation navigation) =>
            BaseNavigation = navigation ?? throw new ArgumentNullException(nameof(navigation));

        public void InsertPageBefore(Page page, Page before)
        {
            BaseNavigation.InsertPageBefore(page, before);
        }

        /// <summary>
        /// Failures are returned to the caller rather than thrown, and are not reported to crash
        /// tracking.
        /// </summary>
        public async Task<NavigationResult> PopAsync()
        {
            try
            {
                await BaseNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                return new NavigationResult(ex);
            }

            return new NavigationResult();
        }

        public Task<Page> PopAsync(bool animated)
        {
            return BaseNavigation.PopAsync(animated);
        }

        public Task<Page> PopModalAsync()
        {
            return BaseNavigation.PopModalAsync();
        }

        public Task<Page> PopModalAsync(bool animated)
        {
            return BaseNavigation.PopModalAsync(animated);
        }

        public Task PopToRootAsync()
        {
            return BaseNavigation.PopToRootAsync();
        }

        public Task PopToRootAsync(bool animated)
        {
            return BaseNavigation.PopToRootAsync(animated);
        }

        /// <summary>
        /// Of the wrapped calls, only this one also reports its failure through AppCenter Crashes
        /// before returning it.
        /// </summary>
        public async Task<NavigationResult> PushAsync(Page page, bool animated = true)
        {
            try
            {
                await BaseNavigation.PushAsync(page, animated);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
                return new NavigationResult(ex);
            }

            return new NavigationResult();
        }

        public Task PushModalAsync(Page page)
        {
            return BaseNavigation.PushModalAsync(page);
        }

        public Task PushModalAsync(Page page, bool animated)
        {
            return BaseNavigation.PushModalAsync(page, animated);
        }

        public void RemovePage(Page page)
        {
            BaseNavigation.RemovePage(page);
        }


        /// <summary>
        ///     Goes back to a specific page in the navigation stack.
        /// </summary>
        /// <param name="pageType">Page type.</param>
        public async Task<NavigationResult> GoBackToPageAsync(Type pageType)
        {
            // A type that is not derived from Page fails fast with an error result, before the
            // stack is touched.
            if (!pageType.IsSubclassOf(typeof(Page))) return new NavigationResult(new InvalidOperationException("Page to navigate to is not of type Page"));
            // Matches the exact runtime type, not subclasses, and picks the occurrence closest to
            // the root.
            var destinationPage = NavigationStack.FirstOrDefault(x => x.GetType() == pageType);

            if (destinationPage == null) return new NavigationResult(new InvalidOperationException($"Page type {pageType} not found in the nav stack."));

            var indexOfDestination = NavigationStack.IndexOf(destinationPage);
            if (indexOfDestination < 0) return new NavigationResult(new InvalidOperationException($"Page type {pageType} not found in the nav stack."));

            // Counts the pages above the destination. For example, with stack A,B,C,D,E and B at
            // index 1, this gives 5 − 2 = 3.
            var indexsBeforeDestination = NavigationStack.Count - (1 + indexOfDestination);
            
            // Removes the page just below the top each time, so the top page stays in place. In
            // the example, two passes remove D and then C, leaving A,B,E.
            for (var i = 1; i < indexsBeforeDestination; i++)
            {
                var pageBeforeTheLast = NavigationStack[NavigationStack.Count - 2];
                BaseNavigation.RemovePage(pageBeforeTheLast);
            }

            try
            {
                // A single animated pop of the remaining top page then reveals the destination, so
                // the user sees one transition.
                await BaseNavigation.PopAsync();
            }
            catch (Exception ex)
            {
                return new NavigationResult(ex);
            }

            return new NavigationResult();
        }

        public async Task<NavigationResult> PushPopupAsync(PopupPage page)
        {
            try
            {
                await BaseNavigation.PushPopupAsync(page, true);
            }
            catch (Exception ex)
            {
                return new NavigationResult(ex);
            }

            return new NavigationResult();
        }

        public async Task<NavigationResult> PopPopupAsync()
        {
            try
            {
                await BaseNavigation.PopPopupAsync(true);
            }
            catch (Exception ex)
            {
                return new NavigationResult(ex);
            }

            return new NavigationResult();
        }
    }

    /// <summary>
    /// Success is true only from the parameterless constructor. The other constructor keeps the
    /// exception and sets Success to false.
    /// </summary>
    public class NavigationResult
    {
        public NavigationResult()
        {
            Success = true;
        }

        public NavigationResult(Exception ex)
        {
            Exception = ex;
            Success = false;
        }

        public Exception Exception { get; set; }

        public bool Success { get; set; }
    }
}
