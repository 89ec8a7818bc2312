// Stands in for the phone's display and touch input: prints the current page as text and taps, types, picks and goes back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Rg.Plugins.Popup.Services;

namespace DraveRel.Platform
{
    /// <summary>
    /// A plain text screen over the current page. Every call runs on the UI thread (callable from any thread);
    /// call <see cref="UiPlatform.WaitIdle"/> after an action to let the app settle before the next <see cref="Show"/>.
    /// Failures (nothing matching, disabled control) throw <see cref="InvalidOperationException"/>.
    /// </summary>
    public static class Screen
    {
        sealed class Item
        {
            public string Kind, Name, Text, Extra;
            public int Depth;
            public Element Element;
            public Action Tap;                  // set for things that act on their own (buttons, switches, rows…)
            public Action RowTap;               // the enclosing list row, when inside one
            public Span Span;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static readonly FieldInfo nameScopeValues = typeof(NameScope).GetField("_values", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly ConditionalWeakTable<Picker, object> focusHooks = new ConditionalWeakTable<Picker, object>();
        static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        /// <summary>The current screen as text: an open dialog first, then the top popup, or the visible page (type, title, controls with their x:Name).</summary>
        public static string Show() => UiPlatform.Invoke(() =>
        {
            var sb = new StringBuilder();
            var dialog = TopDialog();
            if (dialog != null)
            {
                sb.AppendLine($"[{dialog.Kind}] {Quote(dialog.Title)}");
                if (!string.IsNullOrEmpty(dialog.Message)) sb.AppendLine("  " + Quote(dialog.Message));
                if (dialog.Kind == "prompt") sb.AppendLine($"  entry {Quote(dialog.Text)} placeholder {Quote(dialog.Placeholder)}");
                foreach (var b in dialog.Buttons) sb.AppendLine("  button " + Quote(b));
                sb.AppendLine("under the dialog:");
            }
            var page = CurrentPage(out var popupOver);
            if (page == null) return sb.Append("(no page)").AppendLine().ToString();
            sb.Append(page.GetType().Name);
            if (!string.IsNullOrEmpty(page.Title)) sb.Append(' ').Append(Quote(page.Title));
            if (popupOver != null) sb.Append(" (popup over ").Append(popupOver.GetType().Name).Append(')');
            if (page.IsBusy) sb.Append(" (busy)");
            sb.AppendLine();
            foreach (var item in Items(page))
            {
                sb.Append(new string(' ', 2 * (item.Depth + 1))).Append(item.Kind);
                if (item.Name != null) sb.Append(" [").Append(item.Name).Append(']');
                if (item.Text != null) sb.Append(' ').Append(Quote(item.Text));
                if (item.Extra != null) sb.Append(' ').Append(item.Extra);
                if (item.Element is VisualElement ve && !ve.IsEnabled) sb.Append(" (disabled)");
                sb.AppendLine();
            }
            return sb.ToString();
        });

        /// <summary>
        /// Taps the element with this x:Name, else the one showing this text (buttons before labels): button click/command,
        /// tap gesture, image button, switch/checkbox toggle, toolbar item, tab, list row (ListView tap, CollectionView selection),
        /// or a button of an open dialog.
        /// </summary>
        public static void Tap(string nameOrText) => UiPlatform.Invoke(() =>
        {
            var dialog = TopDialog();
            if (dialog != null)
            {
                var button = dialog.Buttons.FirstOrDefault(b => Same(b, nameOrText))
                    ?? throw new InvalidOperationException($"the {dialog.Kind} has no button '{nameOrText}'");
                Presenter.Close(dialog, button);
                return;
            }
            var item = Find(nameOrText, null);
            if (item.Element is VisualElement ve && !ve.IsEnabled && item.Kind != "label")
                throw new InvalidOperationException($"'{nameOrText}' is disabled");
            // A disabled layout takes no touches inside it.
            for (var p = item.Element?.Parent; p != null; p = p.Parent)
                if (p is VisualElement pe && !pe.IsEnabled) throw new InvalidOperationException($"'{nameOrText}' is inside a disabled {p.GetType().Name}");
            // A list row whose whole view has a tap gesture: the touch lands on that view, not on the row.
            if (item.Kind == "item" && ((item.Element as ViewCell)?.View ?? item.Element as View) is View row && row.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
            { FireTaps(row.GestureRecognizers, row); return; }
            if (item.Tap != null) { item.Tap(); return; }
            if (item.Span != null) { FireTaps(item.Span.GestureRecognizers, (View)item.Element); return; }
            for (var e = item.Element; e != null && !(e is Page) && !(e is Cell) && !(e is ItemsView) && !(e is ListView); e = e.Parent)
                if (e is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                {
                    if (!v.IsEnabled) throw new InvalidOperationException($"'{nameOrText}' is disabled");
                    FireTaps(v.GestureRecognizers, v);
                    return;
                }
            if (item.RowTap != null) { item.RowTap(); return; }
            throw new InvalidOperationException($"'{nameOrText}' is not tappable");
        });

        /// <summary>
        /// Types text into the entry/editor/search bar with this x:Name (or placeholder), raising Focused, TextChanged, Completed and Unfocused; or into an open prompt.
        /// With <paramref name="complete"/> false it stops after TextChanged: the entry keeps its focus (the keyboard stays up).
        /// </summary>
        public static void Type(string name, string text, bool complete = true) => UiPlatform.Invoke(() =>
        {
            var dialog = TopDialog();
            if (dialog != null && dialog.Kind == "prompt") { dialog.Text = text; return; }
            var item = Find(name, i => i.Element is InputView || i.Element is SearchBar);
            var view = (VisualElement)item.Element;
            if (!view.IsEnabled) throw new InvalidOperationException($"'{name}' is disabled");
            Focus(view, true);
            if (view is SearchBar bar) bar.Text = text; else ((InputView)view).Text = text;
            if (!complete) return;
            switch (view)
            {
                case Entry entry: ((IEntryController)entry).SendCompleted(); break;
                case Editor editor: ((IEditorController)editor).SendCompleted(); break;
                case SearchBar search: ((ISearchBarController)search).OnSearchButtonPressed(); break;
            }
            Focus(view, false);
        });

        /// <summary>Picks an item (by its shown text) in the picker with this x:Name, or sets a date/time picker or a slider, or taps a day of a calendar (invariant date/time/number text).</summary>
        public static void Pick(string name, string value) => UiPlatform.Invoke(() =>
        {
            var item = Find(name, i => i.Element is Picker || i.Element is DatePicker || i.Element is TimePicker || i.Element is Slider || TapDate(i.Element) != null);
            var view = (VisualElement)item.Element;
            if (!view.IsEnabled) throw new InvalidOperationException($"'{name}' is disabled");
            Focus(view, true);
            switch (view)
            {
                case Picker picker:
                    var index = picker.Items.ToList().FindIndex(s => Same(s, value));
                    if (index < 0) throw new InvalidOperationException($"picker '{name}' has no item '{value}'");
                    picker.SelectedIndex = index;
                    break;
                case DatePicker date: date.Date = DateTime.Parse(value, CultureInfo.InvariantCulture).Date; break;
                case TimePicker time: time.Time = TimeSpan.Parse(value, CultureInfo.InvariantCulture); break;
                case Slider slider: slider.Value = double.Parse(value, CultureInfo.InvariantCulture); break;
                default: TapDate(view).Invoke(view, new object[] { DateTime.Parse(value, CultureInfo.InvariantCulture).Date }); break;
            }
            Focus(view, false);
        });

        /// <summary>
        /// Swipes the list row with this x:Name or text (or the row holding that element) aside, as the phone's swipe does:
        /// a cell with a ContextView (the actions behind its content) shows it.
        /// </summary>
        public static void Swipe(string nameOrText) => UiPlatform.Invoke(() =>
        {
            var e = Find(nameOrText, null).Element;
            while (e != null && !(e is Cell)) e = e.Parent;
            if (!(e?.GetType().GetProperty("ContextView")?.GetValue(e) is View actions)) throw new InvalidOperationException($"'{nameOrText}' has no row that swipes");
            actions.IsVisible = true;
        });

        /// <summary>Navigates the shown web view to a URL as the platform does: Navigating first (a handler may cancel), then the page is loaded and Navigated raised.</summary>
        public static void Browse(string url) => UiPlatform.Invoke(() =>
        {
            var web = Items(CurrentPage(out _) ?? throw new InvalidOperationException("no page is shown")).Select(i => i.Element).OfType<WebView>().FirstOrDefault()
                ?? throw new InvalidOperationException("no web view is shown");
            var source = new UrlWebViewSource { Url = url };
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, source, url);
            ((IWebViewController)web).SendNavigating(navigating);
            if (navigating.Cancel) return;
            ((IElementController)web).SetValueFromRenderer(WebView.SourceProperty, source);
            ((IWebViewController)web).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, url, WebNavigationResult.Success));
        });

        /// <summary>
        /// Presses the back button: cancels an open dialog, else closes the top popup (unless its OnBackButtonPressed keeps it),
        /// else sends back to the top modal or main page (NavigationPage pops, a modal page pops itself).
        /// Returns false when nothing took it (the phone would leave the app).
        /// </summary>
        /// <summary>Cancels every open dialog and closes every popup (a test's clean start).</summary>
        public static void CloseDialogs()
        {
            UiPlatform.Invoke(Presenter.CloseAll);
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync(false);
            UiPlatform.WaitIdle();
        }

        public static bool Back() => UiPlatform.Invoke(() =>
        {
            var dialog = TopDialog();
            if (dialog != null) { Presenter.Close(dialog, null); return true; }
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
            {
                if (!popups[popups.Count - 1].SendBackButtonPressed()) PopupNavigation.Instance.PopAsync();
                return true;
            }
            var root = Presenter.Root();
            // An open flyout drawer closes first, as the phone's drawer does.
            var drawer = ContainerChain(Presenter.Leaf(root ?? new ContentPage())).OfType<FlyoutPage>().FirstOrDefault(f => f.IsPresented);
            if (drawer != null) { drawer.IsPresented = false; return true; }
            return root?.SendBackButtonPressed() ?? false;
        });

        static Dialog TopDialog()
        {
            lock (Presenter.Dialogs) return Presenter.Dialogs.LastOrDefault();
        }

        static Page CurrentPage(out Page popupOver)
        {
            var root = Presenter.Root();
            var popups = PopupNavigation.Instance.PopupStack;
            popupOver = popups.Count > 0 && root != null ? Presenter.Leaf(root) : null;
            return popups.Count > 0 ? popups[popups.Count - 1] : root == null ? null : Presenter.Leaf(root);
        }

        static Item Find(string target, Func<Item, bool> filter)
        {
            var page = CurrentPage(out _) ?? throw new InvalidOperationException("no page is shown");
            var items = Items(page).Where(i => filter == null || filter(i)).ToList();
            Item nth = null;
            var hash = target.LastIndexOf('#');
            if (hash > 0 && int.TryParse(target.Substring(hash + 1), out var n))
            {
                var key = target.Substring(0, hash);
                // NAME#N: the Nth of the elements sharing that x:Name (the parts of repeated controls);
                // KIND#N: else the Nth element of that kind with neither name nor text (a button built in code bare).
                nth = items.Where(i => i.Name == key).Skip(n - 1).FirstOrDefault()
                    ?? items.Where(i => i.Kind == key && i.Name == null && string.IsNullOrEmpty(i.Text)).Skip(n - 1).FirstOrDefault();
            }
            var found = nth ?? items.FirstOrDefault(i => i.Name == target)
                ?? items.Where(i => Same(i.Text, target) || (i.Element is InputView || i.Element is SearchBar) && Same(i.Extra, "placeholder " + Quote(target)))
                        .OrderBy(i => i.Kind == "label" ? 1 : 0).FirstOrDefault()
                ?? items.Where(i => i.Text != null && i.Text.IndexOf(target, StringComparison.OrdinalIgnoreCase) >= 0)
                        .OrderBy(i => i.Kind == "label" ? 1 : 0).FirstOrDefault();
            return found ?? throw new InvalidOperationException($"nothing named or showing '{target}' on {page.GetType().Name}");
        }

        static List<Item> Items(Page page)
        {
            var items = new List<Item>();
            var names = new Dictionary<object, string>();
            foreach (var p in ContainerChain(page))
                foreach (var t in p.ToolbarItems)
                    items.Add(new Item { Kind = "toolbar", Text = t.Text, Name = t.StyleId ?? NameOf(t, names), Element = t, Tap = ((IMenuItemController)t).Activate });
            // FlyoutPage covers MasterDetailPage, which derives from it.
            var fp = ContainerChain(page).OfType<FlyoutPage>().FirstOrDefault();
            if (fp != null && !fp.IsPresented) items.Add(new Item { Kind = "menu", Name = "menu", Element = fp, Tap = () => fp.IsPresented = true });
            if (ContainerChain(page).Skip(1).OfType<MultiPage<Page>>().FirstOrDefault() is MultiPage<Page> tabs)
                foreach (var child in tabs.Children)
                    items.Add(new Item { Kind = "tab", Text = child.Title, Extra = child == tabs.CurrentPage ? "(current)" : null, Element = child, Tap = () => tabs.CurrentPage = child });
            Walk(page, 0, null, items, names);
            return items;
        }

        static IEnumerable<Page> ContainerChain(Page page)
        {
            for (Element e = page; e is Page p; e = e.Parent) yield return p;
        }

        static void Walk(Element e, int depth, Action rowTap, List<Item> items, Dictionary<object, string> names)
        {
            if (e == null) return;
            // As the phone's picker renderer does, a picker's Focus() opens it (shown while focused, even when hidden).
            if (e is Picker pick && focusHooks.TryAdd(pick, null)) pick.FocusChangeRequested += (s, a) => { Focus(pick, a.Focus); a.Result = true; };
            if (e is VisualElement ve && !ve.IsVisible && !(ve is Picker && ve.IsFocused)) return;
            Learn(e, names);
            Item Add(string kind, string text, string extra = null, Action tap = null)
            {
                // An entry, or an element with no text, that has no name goes by its AutomationId (the id UI automation uses).
                var item = new Item { Kind = kind, Text = text, Extra = extra, Depth = depth, Element = e, Tap = tap, RowTap = rowTap, Name = NameOf(e, names) ?? (text == null || e is InputView ? e.AutomationId : null) };
                items.Add(item);
                return item;
            }
            switch (e)
            {
                case Label l:
                    Add("label", l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text,
                        l.GestureRecognizers.OfType<TapGestureRecognizer>().Any() ? "(tappable)" : null);
                    if (l.FormattedText != null)
                        foreach (var span in l.FormattedText.Spans.Where(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
                            items.Add(new Item { Kind = "link", Text = span.Text, Depth = depth + 1, Element = l, Span = span, RowTap = rowTap });
                    return;
                case Button b: Add("button", b.Text, null, ((IButtonController)b).SendClicked); return;
                case ImageButton ib: Add("imagebutton", null, Describe(ib.Source), ((IButtonController)ib).SendClicked); return;
                case Entry en: Add(en.IsPassword ? "password" : "entry", en.Text ?? "", "placeholder " + Quote(en.Placeholder)); return;
                case Editor ed: Add("editor", ed.Text ?? "", "placeholder " + Quote(ed.Placeholder)); return;
                case SearchBar sb: Add("search", sb.Text ?? "", "placeholder " + Quote(sb.Placeholder)); return;
                case Switch sw: Add("switch", null, sw.IsToggled ? "on" : "off", () => sw.IsToggled = !sw.IsToggled); return;
                case CheckBox cb: Add("checkbox", null, cb.IsChecked ? "checked" : "unchecked", () => cb.IsChecked = !cb.IsChecked); return;
                case RadioButton rb: Add("radio", rb.Content?.ToString(), rb.IsChecked ? "checked" : "unchecked", () => rb.IsChecked = true); return;
                // An app's own radio (a bare View with Checked and Text) that its custom renderer draws: a touch checks it.
                case View cr when !(cr is Layout) && cr.GetType().GetProperty("Checked")?.PropertyType == typeof(bool):
                    var check = cr.GetType().GetProperty("Checked");
                    Add("radio", cr.GetType().GetProperty("Text")?.GetValue(cr) as string, (bool)check.GetValue(cr) ? "checked" : "unchecked", () => check.SetValue(cr, true)); return;
                case Picker pk: Add("picker", pk.SelectedIndex >= 0 && pk.SelectedIndex < pk.Items.Count ? pk.Items[pk.SelectedIndex] : "", $"title {Quote(pk.Title)} items [{string.Join("|", pk.Items)}]"); return;
                case DatePicker dp: Add("datepicker", dp.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)); return;
                case TimePicker tp: Add("timepicker", tp.Time.ToString(@"hh\:mm", CultureInfo.InvariantCulture)); return;
                case Slider sl: Add("slider", null, sl.Value.ToString(CultureInfo.InvariantCulture)); return;
                case WebView wv: Add("web", (wv.Source as UrlWebViewSource)?.Url); return;
                case ActivityIndicator ai: if (ai.IsRunning) Add("busy", null); return;
                case ListView lv: WalkList(lv, depth, Add, items, names); return;
                case ItemsView iv: WalkItems(iv, depth, Add, items, names); return;
                case Image im when im.GestureRecognizers.Count == 0: return;
                case View cal when TapDate(cal) != null: Add("calendar", null); break;
            }
            if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                Add(e is Image img ? "image" : "tappable", e is Image img2 ? null : Texts(e), e is Image img3 ? Describe(img3.Source) : null);
            foreach (var child in ((IElementController)e).LogicalChildren.ToList())
                Walk(child, depth, rowTap, items, names);
        }

        static void WalkList(ListView lv, int depth, Func<string, string, string, Action, Item> add, List<Item> items, Dictionary<object, string> names)
        {
            add("list", null, null, null);
            Walk(lv.Header as View, depth + 1, null, items, names);
            var templated = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            for (int g = 0; g < templated.Count; g++)
            {
                if (lv.IsGroupingEnabled)
                {
                    var group = templated.GetGroup(g);
                    WalkCell(templated[g], depth + 1, null, items, names, "group");
                    for (int i = 0; i < group.Count; i++)
                    {
                        int gi = g, ii = i; var cell = group[i];
                        WalkCell(cell, depth + 2, () => lv.NotifyRowTapped(gi, ii, cell), items, names, "item");
                    }
                }
                else
                {
                    int i = g; var cell = templated[g];
                    WalkCell(cell, depth + 1, () => lv.NotifyRowTapped(i, cell), items, names, "item");
                }
            }
            Walk(lv.Footer as View, depth + 1, null, items, names);
        }

        static void WalkCell(Cell cell, int depth, Action rowTap, List<Item> items, Dictionary<object, string> names, string kind)
        {
            if (cell == null) return;
            Learn(cell, names);
            var item = new Item { Kind = kind, Depth = depth, Element = cell, Tap = rowTap, Name = NameOf(cell, names) };
            items.Add(item);
            switch (cell)
            {
                case TextCell tc: item.Text = tc.Text; item.Extra = string.IsNullOrEmpty(tc.Detail) ? null : Quote(tc.Detail); break;
                case SwitchCell sc: item.Text = sc.Text; item.Extra = sc.On ? "on" : "off"; item.Tap = () => sc.On = !sc.On; break;
                case EntryCell ec: item.Text = ec.Text; item.Extra = "label " + Quote(ec.Label); break;
                case ViewCell vc: item.Text = Texts(vc.View); Walk(vc.View, depth + 1, rowTap, items, names); break;
            }
        }

        static void WalkItems(ItemsView iv, int depth, Func<string, string, string, Action, Item> add, List<Item> items, Dictionary<object, string> names)
        {
            add("list", null, null, null);
            var source = iv.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>();
            if (iv is GroupableItemsView g && g.IsGrouped)
                source = source.SelectMany(group => (group as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>());
            var views = itemViews.GetOrCreateValue(iv);
            var list = source.ToList();
            foreach (var stale in views.Keys.Where(k => !list.Contains(k)).ToList()) views.Remove(stale);
            foreach (var data in list)
            {
                Action rowTap = null;
                if (iv is SelectableItemsView sel && sel.SelectionMode != SelectionMode.None)
                    rowTap = () =>
                    {
                        if (sel.SelectionMode == SelectionMode.Single) sel.SelectedItem = data;
                        else if (!sel.SelectedItems.Contains(data)) sel.SelectedItems.Add(data);
                    };
                if (data == null || !views.TryGetValue(data, out var view))
                {
                    view = ItemView(iv, data);
                    if (data != null) views[data] = view;
                }
                var selected = iv is SelectableItemsView s && (Equals(s.SelectedItem, data) || (s.SelectedItems?.Contains(data) ?? false));
                items.Add(new Item { Kind = "item", Depth = depth + 1, Element = view, Tap = rowTap, Text = view == null ? data?.ToString() : Texts(view), Extra = selected ? "(selected)" : null });
                if (view != null) Walk(view, depth + 2, rowTap, items, names);
            }
        }

        static View ItemView(ItemsView iv, object data)
        {
            var template = iv.ItemTemplate?.SelectDataTemplate(data, iv);
            if (template == null) return null;
            var content = template.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view == null) return null;
            view.BindingContext = data;
            view.Parent = iv;
            return view;
        }

        /// <summary>A calendar control's TapDate(DateTime) (what a finger on a day does), or null.</summary>
        static MethodInfo TapDate(Element e) => e?.GetType().GetMethod("TapDate", new[] { typeof(DateTime) });

        static void FireTaps(IList<IGestureRecognizer> recognizers, View sender)
        {
            foreach (var tap in recognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(sender);
        }

        static void Focus(VisualElement view, bool focused)
        {
            ((IElementController)view).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);
        }

        /// <summary>Records x:Names: from XAML name scopes and from the fields of in-app classes (pages, views, cells).</summary>
        static void Learn(Element e, Dictionary<object, string> names)
        {
            if (NameScope.GetNameScope(e) is NameScope scope && nameScopeValues?.GetValue(scope) is Dictionary<object, string> values)
                foreach (var pair in values) names.TryAdd(pair.Key, pair.Value);
            var type = e.GetType();
            if (type.Assembly == typeof(Element).Assembly) return;
            if (!fieldCache.TryGetValue(type, out var fields))
            {
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t.Assembly != typeof(Element).Assembly; t = t.BaseType)
                    list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => typeof(Element).IsAssignableFrom(f.FieldType) && !f.Name.Contains('<')));
                fieldCache[type] = fields = list.ToArray();
            }
            foreach (var f in fields)
                if (f.GetValue(e) is Element value) names.TryAdd(value, f.Name);
        }

        static string NameOf(Element e, Dictionary<object, string> names) =>
            !string.IsNullOrEmpty(e.StyleId) ? e.StyleId : names.TryGetValue(e, out var name) ? name : null;

        /// <summary>The visible label and button texts inside an element, joined by " | ".</summary>
        static string Texts(Element root)
        {
            var parts = new List<string>();
            void Visit(Element e)
            {
                if (e is VisualElement ve && !ve.IsVisible) return;
                if (e is Label l) { var t = l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text; if (!string.IsNullOrWhiteSpace(t)) parts.Add(t.Trim()); return; }
                if (e is Button b) { if (!string.IsNullOrWhiteSpace(b.Text)) parts.Add(b.Text.Trim()); return; }
                foreach (var child in ((IElementController)e).LogicalChildren) Visit(child);
            }
            if (root != null) Visit(root);
            return parts.Count == 0 ? null : string.Join(" | ", parts);
        }

        static string Describe(ImageSource source) => source switch
        {
            FileImageSource f => "image " + f.File,
            UriImageSource u => "image " + u.Uri,
            null => null,
            _ => "image",
        };

        static bool Same(string a, string b) => a != null && b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

        static string Quote(string s) => s == null ? "\"\"" : "\"" + s.Replace("\r", "").Replace("\n", "\\n") + "\"";
    }
}
