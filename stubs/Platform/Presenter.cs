// Stands in for the phone platform's renderer: page lifecycle (Appearing/Disappearing) and alert/action-sheet/prompt dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Rg.Plugins.Popup.Services;

namespace DraveRel.Platform
{
    /// <summary>A dialog the app opened (DisplayAlert, DisplayActionSheet, DisplayPromptAsync), waiting for an answer.</summary>
    sealed class Dialog
    {
        internal Action<string> Answer;
        internal Action Cancel;

        /// <summary>"alert", "actionsheet" or "prompt".</summary>
        public string Kind { get; internal set; }
        /// <summary>Title.</summary>
        public string Title { get; internal set; }
        /// <summary>Message.</summary>
        public string Message { get; internal set; }
        /// <summary>Button texts, in order.</summary>
        public IReadOnlyList<string> Buttons { get; internal set; }
        /// <summary>Text typed into a prompt.</summary>
        public string Text { get; internal set; }
        /// <summary>Placeholder of a prompt.</summary>
        public string Placeholder { get; internal set; }
    }

    /// <summary>Plays the renderer's part: marks shown pages as on screen, lays them out, raises Appearing/Disappearing and holds open dialogs.</summary>
    static class Presenter
    {
        static readonly object subscriber = new object();
        static readonly PropertyInfo platformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static List<Page> shown = new List<Page>();

        /// <summary>True while a dialog waits for the user.</summary>
        internal static bool HasDialog { get { lock (dialogs) return dialogs.Count > 0; } }

        /// <summary>Open dialogs, oldest first.</summary>
        internal static List<Dialog> Dialogs => dialogs;

        internal static void Init()
        {
            PopupNavigation.Showing += page => Render(page);
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, a) => Open(new Dialog
            {
                Kind = "alert", Title = a.Title, Message = a.Message,
                Buttons = new[] { a.Accept, a.Cancel }.Where(b => b != null).ToArray(),
                Answer = b => a.SetResult(a.Accept != null && b == a.Accept),
                Cancel = () => a.SetResult(false),
            }));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, a) => Open(new Dialog
            {
                Kind = "actionsheet", Title = a.Title,
                Buttons = new[] { a.Destruction }.Concat(a.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { a.Cancel }).Where(b => b != null).ToArray(),
                Answer = b => a.SetResult(b),
                Cancel = () => a.SetResult(a.Cancel),
            }));
            MessagingCenter.Subscribe<Page, PromptArguments>(subscriber, Page.PromptSignalName, (page, a) =>
            {
                Dialog d = null;
                d = new Dialog
                {
                    Kind = "prompt", Title = a.Title, Message = a.Message, Text = a.InitialValue ?? "", Placeholder = a.Placeholder,
                    Buttons = new[] { a.Accept, a.Cancel }.Where(b => b != null).ToArray(),
                    Answer = b => a.SetResult(b == a.Accept ? d.Text : null),
                    Cancel = () => a.SetResult(null),
                };
                Open(d);
            });
        }

        static void Open(Dialog dialog)
        {
            lock (dialogs) dialogs.Add(dialog);
        }

        /// <summary>Answers the top dialog with a button text (null = cancelled by back).</summary>
        internal static void Close(Dialog dialog, string button)
        {
            lock (dialogs) dialogs.Remove(dialog);
            if (button == null) dialog.Cancel(); else dialog.Answer(button);
        }

        /// <summary>Cancels every open dialog, as a user backing out of each would.</summary>
        internal static void CloseAll()
        {
            List<Dialog> open;
            lock (dialogs) open = dialogs.ToList();
            foreach (var dialog in open) Close(dialog, null);
        }

        /// <summary>The page tree root now on screen: the top modal page, else the main page.</summary>
        internal static Page Root()
        {
            var main = Application.Current?.MainPage;
            if (main == null) return null;
            var modals = main.Navigation.ModalStack;
            return modals.Count > 0 ? modals[modals.Count - 1] : main;
        }

        /// <summary>The innermost page the user sees under any popup.</summary>
        internal static Page Leaf(Page page)
        {
            switch (page)
            {
                case NavigationPage n when n.CurrentPage != null: return Leaf(n.CurrentPage);
                case FlyoutPage f: return Leaf(f.IsPresented && f.Flyout != null ? f.Flyout : f.Detail);
                case MultiPage<Page> mp when mp.CurrentPage != null: return Leaf(mp.CurrentPage);
                default: return page;
            }
        }

        static void Collect(Page page, List<Page> chain)
        {
            if (page == null) return;
            chain.Add(page);
            switch (page)
            {
                case NavigationPage n: Collect(n.CurrentPage, chain); break;
                case FlyoutPage f: Collect(f.Flyout, chain); Collect(f.Detail, chain); break;
                case MultiPage<Page> mp: Collect(mp.CurrentPage, chain); break;
            }
        }

        /// <summary>Brings lifecycle in line with what is on screen; runs on the UI thread after each queued item.</summary>
        internal static void Update()
        {
            var chain = new List<Page>();
            Collect(Root(), chain);
            var gone = shown.Where(p => !chain.Contains(p)).Reverse().ToList();
            var come = chain.Where(p => !shown.Contains(p)).ToList();
            shown = chain;
            foreach (var page in gone) Safe(page.SendDisappearing);
            foreach (var page in come) { Enable(page); Safe(page.SendAppearing); }
            foreach (var popup in PopupNavigation.Instance.PopupStack) Enable(popup);
        }

        static void Enable(Page page)
        {
            if (page.IsPlatformEnabledValue()) return;
            Safe(() => platformEnabled.SetValue(page, true));
            Render(page);
            var screen = Device.Info.ScaledScreenSize;
            Safe(() => page.Layout(new Rectangle(0, 0, screen.Width, screen.Height)));
        }

        /// <summary>Runs the renderer stand-ins of <see cref="UiPlatform.Renderers"/> on the page's views, as the platform attaches renderers when a page comes on screen.</summary>
        static void Render(Element e)
        {
            if (UiPlatform.Renderers.TryGetValue(e.GetType(), out var render)) Safe(() => render(e));
            if (e is ScrollView scroll) scroll.ScrollToRequested += ScrollFinished;
            foreach (var child in ((IElementController)e).LogicalChildren.ToList())
                if (!(child is Page)) Render(child);
        }

        /// <summary>A scroll view's renderer scrolls at once (nothing is drawn) and reports the scroll finished, which completes ScrollToAsync.</summary>
        static void ScrollFinished(object sender, ScrollToRequestedEventArgs e)
        {
            var scroll = (IScrollViewController)sender;
            var to = e.Mode == ScrollToMode.Element ? scroll.GetScrollPositionForElement((VisualElement)e.Element, e.Position) : new Point(e.ScrollX, e.ScrollY);
            scroll.SetScrolledPosition(to.X, to.Y);
            scroll.SendScrollFinished();
        }

        static bool IsPlatformEnabledValue(this Page page) => (bool)platformEnabled.GetValue(page);

        static void Safe(Action action)
        {
            try { action(); }
            catch (Exception ex) { UiPlatform.ReportError(ex); }
        }
    }
}
