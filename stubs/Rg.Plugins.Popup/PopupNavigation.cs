// Stands in for Rg.Plugins.Popup PopupNavigation, IPopupNavigation and the INavigation extensions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace Rg.Plugins.Popup.Contracts
{
    /// <summary>The popup stack.</summary>
    public interface IPopupNavigation
    {
        /// <summary>Popups shown, bottom first.</summary>
        IReadOnlyList<PopupPage> PopupStack { get; }
        /// <summary>Shows a popup on top.</summary>
        Task PushAsync(PopupPage page, bool animate = true);
        /// <summary>Closes the top popup.</summary>
        Task PopAsync(bool animate = true);
        /// <summary>Closes every popup.</summary>
        Task PopAllAsync(bool animate = true);
        /// <summary>Closes one popup.</summary>
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    /// <summary>Access to the popup stack.</summary>
    public static class PopupNavigation
    {
        /// <summary>The one popup stack.</summary>
        public static IPopupNavigation Instance { get; } = new PopupStackImpl();

        /// <summary>Raised as a popup comes on screen, before its Appearing: where the stand-in platform attaches its renderers.</summary>
        public static event Action<PopupPage> Showing;

        /// <summary>Closes the top popup (the older static form).</summary>
        public static Task PopAsync(bool animate = true) => Instance.PopAsync(animate);

        sealed class PopupStackImpl : IPopupNavigation
        {
            readonly List<PopupPage> stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack { get { lock (stack) return stack.ToArray(); } }

            // Like a phone's popup layer, the stack changes on the UI thread whatever thread asks.
            public Task PushAsync(PopupPage page, bool animate = true) => Device.InvokeOnMainThreadAsync(() =>
            {
                if (page == null) throw new ArgumentNullException(nameof(page));
                lock (stack)
                {
                    if (stack.Contains(page)) throw new InvalidOperationException("This popup is already shown");
                    stack.Add(page);
                }
                // Parented to the application, as a shown page is, so app resources and styles reach it.
                page.Parent = Application.Current;
                Showing?.Invoke(page);
                page.SendAppearing();
            });

            public Task PopAsync(bool animate = true)
            {
                PopupPage top;
                lock (stack) top = stack.LastOrDefault();
                if (top == null) throw new IndexOutOfRangeException("No popup is shown");
                return RemovePageAsync(top, animate);
            }

            public async Task PopAllAsync(bool animate = true)
            {
                foreach (var page in PopupStack.Reverse())
                    await RemovePageAsync(page, animate);
            }

            public Task RemovePageAsync(PopupPage page, bool animate = true) => Device.InvokeOnMainThreadAsync(() =>
            {
                lock (stack)
                    if (page == null || !stack.Remove(page)) throw new InvalidOperationException("This popup is not shown");
                page.SendDisappearing();
                page.Parent = null;
            });
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    /// <summary>Popup calls on a page's <see cref="INavigation"/>.</summary>
    public static class NavigationExtension
    {
        /// <summary>Shows a popup.</summary>
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true) => PopupNavigation.Instance.PushAsync(page, animate);

        /// <summary>Closes the top popup.</summary>
        public static Task PopPopupAsync(this INavigation sender, bool animate = true) => PopupNavigation.Instance.PopAsync(animate);
    }
}
