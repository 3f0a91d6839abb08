// Stand-in for the phone's display: draws the shown page as numbered lines of text and keeps, for each
// number, what a finger or the keyboard can do with that element.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    /// <summary>One numbered element of the screen.</summary>
    public sealed class Item
    {
        public int Number;
        public string Text;
        public Element Element;
        public Func<string> Tap;          // null: not tappable; returns an error or null
        public Func<string, string> Type; // null: takes no text
        public Func<string> Pick;         // list row
        public Func<string> Enter;        // keyboard return
        public Func<string> Scroll;       // a list: scroll to its end
    }

    /// <summary>Something drawn over a page (a popup, a slide menu): the host's plug-ins say what shows.</summary>
    public interface IOverlay
    {
        /// <summary>The element shown over the page, with a caption, or null.</summary>
        (string Caption, Element Content) Over(Page page);
        /// <summary>Closes it (the back key); false if nothing was shown.</summary>
        bool Close(Page page);
    }

    public sealed class Display
    {
        readonly Handset phone;
        readonly StringBuilder text = new StringBuilder();
        List<Item> items = new List<Item>();
        // Content made from item templates stays the same between screens, so a number taps what was shown.
        readonly ConditionalWeakTable<ListView, HashSet<Cell>> seen = new ConditionalWeakTable<ListView, HashSet<Cell>>();
        readonly ConditionalWeakTable<object, Dictionary<object, View>> templated = new ConditionalWeakTable<object, Dictionary<object, View>>();

        public Display(Handset phone) { this.phone = phone; }

        public IReadOnlyList<Item> Items => items;
        public List<Page> Tabs { get; } = new List<Page>();
        public Page TabHost { get; private set; }
        readonly List<ToolbarItem> tools = new List<ToolbarItem>();
        public FlyoutPage Flyout { get; private set; }

        /// <summary>A page of pages (tabbed page, carousel page).</summary>
        public static bool IsMulti(Page page)
        {
            for (var t = page?.GetType(); t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(MultiPage<>))
                    return true;
            return false;
        }

        public static Page CurrentOf(Page multi) => ((IPageContainer<Page>)multi).CurrentPage;

        public static IList<Page> ChildrenOf(Page multi) => ((IElementController)multi).LogicalChildren.OfType<Page>().ToList();

        public static void SetCurrent(Page multi, Page child) => multi.GetType().GetProperty("CurrentPage").SetValue(multi, child);

        /// <summary>The page the user sees, through containers (tabs, navigation, menu).</summary>
        public static Page Shown(Page page)
        {
            while (true)
            {
                switch (page)
                {
                    case FlyoutPage f: page = f.IsPresented ? f.Flyout : f.Detail; break;
                    case NavigationPage n: page = n.CurrentPage; break;
                    case var m when IsMulti(m): page = CurrentOf(m); break;
                    default: return page;
                }
                if (page == null) return null;
            }
        }

        public static Page Root()
        {
            var main = Application.Current?.MainPage;
            if (main == null) return null;
            return main.Navigation.ModalStack.LastOrDefault() ?? main;
        }

        public string Draw()
        {
            text.Clear();
            items = new List<Item>();
            Tabs.Clear();
            TabHost = null;
            Flyout = null;
            tools.Clear();
            var root = Root();
            if (root == null)
            {
                text.AppendLine("(no page)");
                return text.ToString();
            }
            // A popup covers the whole screen; a slide menu covers its page's content.
            var shown = Shown(root);
            var popup = shown == null ? default : phone.Overlays.Select(o => o.Over(shown)).FirstOrDefault(o => o.Content is Page);
            if (popup.Content is Page p)
            {
                text.AppendLine(Title(shown) + " (covered)");
                text.AppendLine("== " + popup.Caption);
                DrawPage(p, "", true);
            }
            else
                DrawPage(root, "");
            return text.ToString();
        }

        void DrawPage(Page page, string path, bool covered = false)
        {
            switch (page)
            {
                case FlyoutPage f:
                    Flyout = f;
                    tools.AddRange(f.ToolbarItems);
                    if (f.IsPresented && f.Flyout != null)
                    {
                        text.AppendLine("Menu open (back or menu to close)");
                        DrawPage(f.Flyout, path);
                    }
                    else if (f.Detail != null)
                        DrawPage(f.Detail, path + " [menu]");
                    return;
                case NavigationPage n:
                    tools.AddRange(n.ToolbarItems);
                    if (n.CurrentPage != null)
                        DrawPage(n.CurrentPage, path + (n.Navigation.NavigationStack.Count > 1 ? " [back]" : ""));
                    return;
                case var m when IsMulti(m):
                    TabHost = m;
                    tools.AddRange(m.ToolbarItems);
                    Tabs.AddRange(ChildrenOf(m));
                    var current = CurrentOf(m);
                    text.AppendLine(Title(m) + path);
                    text.AppendLine("Tabs: " + string.Join("  ", Tabs.Select((c, i) =>
                        "(" + (i + 1) + ") " + (c.Title ?? c.GetType().Name) + (c == current ? "*" : ""))));
                    if (current != null)
                        DrawPage(current, "");
                    return;
            }
            if (!covered)
                text.AppendLine(Title(page) + path);
            var overlay = covered ? default : phone.Overlays.Select(o => o.Over(page)).FirstOrDefault(o => o.Content != null && !(o.Content is Page));
            if (overlay.Content != null)
            {
                text.AppendLine("== " + overlay.Caption);
                Walk(overlay.Content, null);
                return;
            }
            if (!covered)
                tools.AddRange(page.ToolbarItems);
            else
                tools.Clear();
            foreach (var tool in tools)
                Add("Toolbar " + Quote(string.IsNullOrEmpty(tool.Text) ? ImageText(tool.IconImageSource) : tool.Text), tool, () =>
                {
                    if (!tool.IsEnabled) return "disabled";
                    ((IMenuItemController)tool).Activate();
                    return null;
                });
            foreach (var child in ((IElementController)page).LogicalChildren)
                Walk(child, null);
        }

        static string Title(Page page) => "# " + (string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title + " (" + page.GetType().Name + ")");

        static string Quote(string s) => "\"" + (s ?? "").Replace("\n", " ") + "\"";

        // Typing an address into a web view opens it: the page answers, and a redirect (as a sign-in
        // dialog gives) takes the view to its Location, which is not loaded further. The page hears Navigated.
        static string Browse(WebView view, string url)
        {
            var result = WebNavigationResult.Success;
            try
            {
                using (var client = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { AllowAutoRedirect = false }))
                {
                    var answer = client.GetAsync(url).GetAwaiter().GetResult();
                    if (answer.Headers.Location != null)
                        url = new Uri(new Uri(url), answer.Headers.Location).ToString();
                }
            }
            catch (Exception) { result = WebNavigationResult.Failure; }
            var source = new UrlWebViewSource { Url = url };
            view.Source = source;
            ((IWebViewController)view).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, url, result));
            return null;
        }

        Item Add(string line, Element element, Func<string> tap = null, string indent = "")
        {
            var item = new Item { Number = items.Count + 1, Text = line, Element = element, Tap = tap };
            items.Add(item);
            text.AppendLine(indent + "[" + item.Number + "] " + line);
            return item;
        }

        static bool Shows(Element e) => !(e is VisualElement v) || v.IsVisible;

        static IEnumerable<TapGestureRecognizer> Taps(Element e) =>
            (e as View)?.GestureRecognizers.OfType<TapGestureRecognizer>() ?? Enumerable.Empty<TapGestureRecognizer>();

        static bool Enabled(Element e)
        {
            for (; e != null; e = e.Parent)
                if (e is VisualElement v && !v.IsEnabled)
                    return false;
            return true;
        }

        /// <summary>The tap of the element or of the nearest tappable element around it.</summary>
        static Func<string> TapOf(Element e)
        {
            for (var at = e; at != null && !(at is Page) && !(at is Cell); at = at.Parent)
            {
                var view = at as View;
                var taps = Taps(at).ToList();
                if (taps.Count > 0)
                    return () =>
                    {
                        if (!Enabled(view)) return "disabled";
                        // One tap fires every tap recognizer found, whatever its
                        // NumberOfTapsRequired. On a device, a recognizer that needs two taps
                        // ignores a single one.
                        foreach (var tap in taps)
                            tap.SendTapped(view);
                        return null;
                    };
            }
            return null;
        }

        // Texts inside an element, for rows and tappable blocks.
        static IEnumerable<string> Texts(Element e)
        {
            if (!Shows(e)) yield break;
            string own = null;
            switch (e)
            {
                case Label l: own = l.Text ?? l.FormattedText?.ToString(); break;
                case Button b: own = b.Text; break;
                case Entry en: own = en.IsPassword ? new string('*', (en.Text ?? "").Length) : en.Text; break;
                case Editor ed: own = ed.Text; break;
            }
            if (!string.IsNullOrWhiteSpace(own))
                yield return own.Replace("\n", " ").Trim();
            foreach (var child in Children(e))
                foreach (var t in Texts(child))
                    yield return t;
        }

        // Image sources inside an element, for rows that show no text.
        static IEnumerable<string> Images(Element e)
        {
            if (!Shows(e)) yield break;
            var source = SourceOf(e);
            if (!string.IsNullOrEmpty(source))
                yield return source;
            foreach (var child in Children(e))
                foreach (var s in Images(child))
                    yield return s;
        }

        static IEnumerable<Element> Children(Element e)
        {
            if (e is ListView || e is ItemsView)
                return Enumerable.Empty<Element>();
            return ((IElementController)e).LogicalChildren;
        }

        static string SourceOf(Element e)
        {
            var property = e.GetType().GetProperty("Source", BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !typeof(ImageSource).IsAssignableFrom(property.PropertyType)) return null;
            return ImageText(property.GetValue(e) as ImageSource);
        }

        static string ImageText(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource f: return f.File;
                case UriImageSource u: return u.Uri?.ToString();
                case null: return "";
                default: return source.ToString();
            }
        }

        void Walk(Element e, string indent)
        {
            if (!Shows(e)) return;
            var inRow = indent != null;
            var tap = TapOf(e);
            switch (e)
            {
                case Label l:
                    if (!inRow)
                        Add((Taps(l).Any() ? "Tap " : "Label ") + Quote(l.Text ?? l.FormattedText?.ToString()), l, tap);
                    else if (Taps(l).Any())
                        Add("Tap " + Quote(l.Text ?? l.FormattedText?.ToString()), l, tap, indent);
                    return;
                case Button b:
                    // A tap here raises only Clicked (and runs the button's command). A button on
                    // a device also raises Pressed before Clicked and Released after it, and this
                    // stub never sends those.
                    Add("Button " + Quote(b.Text) + (b.IsEnabled ? "" : " (disabled)"), b, () =>
                    {
                        if (!Enabled(b)) return "disabled";
                        ((IButtonController)b).SendClicked();
                        return null;
                    }, indent ?? "");
                    return;
                case ImageButton ib:
                    Add("ImageButton " + Quote(SourceOf(ib)), ib, () =>
                    {
                        if (!Enabled(ib)) return "disabled";
                        ((IButtonController)ib).SendClicked();
                        return null;
                    }, indent ?? "");
                    return;
                case Entry en:
                    AddInput("Entry", en, en.Placeholder, en.IsPassword ? new string('*', (en.Text ?? "").Length) : en.Text,
                        s => en.Text = s, () => ((IEntryController)en).SendCompleted(), indent);
                    return;
                case SearchBar sb:
                    AddInput("SearchBar", sb, sb.Placeholder, sb.Text, s => sb.Text = s, () => ((ISearchBarController)sb).OnSearchButtonPressed(), indent);
                    return;
                case Editor ed:
                    AddInput("Editor", ed, ed.Placeholder, ed.Text, s => ed.Text = s, () => ((IEditorController)ed).SendCompleted(), indent);
                    return;
                case Switch sw:
                    Add("Switch " + (sw.IsToggled ? "on" : "off"), sw, () => { if (!Enabled(sw)) return "disabled"; sw.IsToggled = !sw.IsToggled; return null; }, indent ?? "");
                    return;
                case CheckBox cb:
                    Add("CheckBox " + (cb.IsChecked ? "[x]" : "[ ]"), cb, () => { if (!Enabled(cb)) return "disabled"; cb.IsChecked = !cb.IsChecked; return null; }, indent ?? "");
                    return;
                case Picker pk:
                    var names = pk.Items.ToList();
                    var picker = Add("Picker " + Quote(pk.Title) + " = " + Quote(pk.SelectedIndex >= 0 && pk.SelectedIndex < names.Count ? names[pk.SelectedIndex] : "")
                        + " of " + string.Join(" | ", names), pk, null, indent ?? "");
                    picker.Type = s =>
                    {
                        int index = names.FindIndex(n => string.Equals(n, s, StringComparison.OrdinalIgnoreCase));
                        if (index < 0 && int.TryParse(s, out var k) && k >= 1 && k <= names.Count) index = k - 1;
                        if (index < 0) return "no such choice: " + s;
                        pk.SelectedIndex = index;
                        return null;
                    };
                    return;
                case DatePicker dp:
                    var date = Add("DatePicker " + dp.Date.ToString("yyyy-MM-dd"), dp, null, indent ?? "");
                    date.Type = s => { if (!DateTime.TryParse(s, out var d)) return "not a date: " + s; dp.Date = d; return null; };
                    return;
                case TimePicker tp:
                    var time = Add("TimePicker " + tp.Time.ToString(@"hh\:mm"), tp, null, indent ?? "");
                    time.Type = s => { if (!TimeSpan.TryParse(s, out var t)) return "not a time: " + s; tp.Time = t; return null; };
                    return;
                case Stepper st:
                    var step = Add("Stepper " + st.Value, st, null, indent ?? "");
                    step.Type = s => { if (!double.TryParse(s, out var v)) return "not a number: " + s; st.Value = v; return null; };
                    return;
                case ActivityIndicator ai:
                    if (ai.IsRunning && !inRow) text.AppendLine("(busy)");
                    return;
                case WebView wv:
                    var web = Add("WebView " + Quote((wv.Source as UrlWebViewSource)?.Url ?? (wv.Source as HtmlWebViewSource)?.Html), wv, null, indent ?? "");
                    web.Type = url => Browse(wv, url);
                    return;
                case ListView lv:
                    DrawList(lv, indent);
                    return;
                case ItemsView iv:
                    DrawItems(iv, iv.ItemsSource, iv.ItemTemplate, indent, item =>
                    {
                        if (iv is SelectableItemsView sv)
                            sv.SelectedItem = item;
                        return null;
                    });
                    return;
            }
            var source = SourceOf(e);
            if (source != null)
            {
                if (tap != null && Taps(e).Any())
                    Add("Image " + Quote(source), e, tap, indent ?? "");
                return;
            }
            var children = ((IElementController)e).LogicalChildren;
            if (children.Count == 0 && ItemsOf(e, out var itemsSource, out var template))
            {
                DrawItems(e, itemsSource, template, indent, null);
                return;
            }
            if (Taps(e).Any())
            {
                Add("Tap " + Quote(string.Join(" | ", Texts(e))), e, tap, indent ?? "");
                if (!inRow) indent = "    ";
            }
            foreach (var child in children)
                Walk(child, indent);
        }

        void AddInput(string kind, InputView view, string placeholder, string value, Action<string> set, Action enter, string indent)
        {
            var item = Add(kind + (string.IsNullOrEmpty(placeholder) ? "" : " (" + placeholder + ")") + " = " + Quote(value)
                + (view.IsReadOnly ? " (read-only)" : ""), view, null, indent ?? "");
            item.Type = s =>
            {
                if (!Enabled(view) || view.IsReadOnly) return "cannot type there";
                // The whole text is set in one step, so TextChanged fires once with the final
                // value, and the new text replaces the old one. Typing on a device changes Text
                // one character at a time.
                Handset.SetFocus(view, true);
                set(s);
                Handset.SetFocus(view, false);
                return null;
            };
            item.Enter = () => { enter(); return null; };
        }

        // A control of a plug-in that shows rows from ItemsSource with ItemTemplate.
        static bool ItemsOf(Element e, out IEnumerable source, out DataTemplate template)
        {
            source = e.GetType().GetProperty("ItemsSource")?.GetValue(e) as IEnumerable;
            template = e.GetType().GetProperty("ItemTemplate")?.GetValue(e) as DataTemplate;
            return source != null;
        }

        void DrawList(ListView lv, string indent)
        {
            var list = Add("List", lv, null, indent ?? "");
            list.Scroll = () =>
            {
                // Scrolled to the end, every row has come into view once.
                if (!seen.TryGetValue(lv, out var cells))
                    seen.Add(lv, cells = new HashSet<Cell>());
                var templatedItems = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
                var all = lv.IsGroupingEnabled
                    ? Enumerable.Range(0, templatedItems.Count).SelectMany(g => templatedItems.GetGroup(g).Cast<Cell>())
                    : templatedItems.Cast<Cell>();
                // Each cell gets ItemAppearing at most once for each list, and no cell ever gets
                // ItemDisappearing. A ListView on a device raises ItemDisappearing as rows leave
                // the screen and ItemAppearing again when they come back.
                foreach (var cell in all.ToList())
                    if (cells.Add(cell))
                        lv.SendCellAppearing(cell);
                return null;
            };
            var header = lv.HeaderElement;
            if (header != null) Walk(header, indent);
            var templatedItems = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            if (lv.IsGroupingEnabled)
            {
                for (int g = 0; g < templatedItems.Count; g++)
                {
                    var group = templatedItems.GetGroup(g);
                    text.AppendLine((indent ?? "") + "-- " + (group.HeaderContent is TextCell tc ? tc.Text : string.Join(" | ", CellTexts(group.HeaderContent))));
                    for (int i = 0; i < group.Count; i++)
                    {
                        int gi = g, ii = i;
                        var cell = group[i];
                        DrawRow(cell, indent, () => { lv.NotifyRowTapped(gi, ii, cell); return null; });
                    }
                }
            }
            else
            {
                for (int i = 0; i < templatedItems.Count; i++)
                {
                    int ii = i;
                    var cell = templatedItems[i];
                    DrawRow(cell, indent, () => { lv.NotifyRowTapped(ii, cell); return null; });
                }
            }
            var footer = lv.FooterElement;
            if (footer != null) Walk(footer, indent);
        }

        static IEnumerable<string> CellTexts(Cell cell)
        {
            switch (cell)
            {
                case TextCell t:
                    return new[] { t.Text, t.Detail }.Where(s => !string.IsNullOrEmpty(s));
                case SwitchCell s:
                    return new[] { s.Text, s.On ? "on" : "off" };
                case EntryCell en:
                    return new[] { en.Label, en.Text };
                case ViewCell v when v.View != null:
                    return Texts(v.View);
            }
            return Enumerable.Empty<string>();
        }

        void DrawRow(Cell cell, string indent, Func<string> pick)
        {
            if (cell == null) return;
            var row = Add("Row " + Quote(string.Join(" | ", CellTexts(cell))), cell, pick, indent ?? "");
            row.Pick = pick;
            if (cell is ViewCell vc && vc.View != null)
                WalkRow(vc.View, indent);
        }

        // The elements inside a row; a tap on the whole row is the row's own line.
        void WalkRow(View view, string indent)
        {
            if (!Taps(view).Any())
                Walk(view, (indent ?? "") + "    ");
            else if (Shows(view))
                foreach (var child in ((IElementController)view).LogicalChildren)
                    Walk(child, (indent ?? "") + "    ");
        }

        void DrawItems(Element owner, IEnumerable source, DataTemplate template, string indent, Func<object, string> select)
        {
            if (source == null) return;
            var list = Add("List", owner, null, indent ?? "");
            list.Scroll = () => phone.Scroll != null && phone.Scroll(owner) ? null : "this list does not scroll";
            if (!templated.TryGetValue(owner, out var views))
                templated.Add(owner, views = new Dictionary<object, View>(ReferenceEqualityComparer.Instance));
            foreach (var data in source.Cast<object>().ToList())
            {
                View view = null;
                if (data != null && !views.TryGetValue(data, out view))
                {
                    var chosen = template is DataTemplateSelector selector ? selector.SelectTemplate(data, owner) : template;
                    var content = chosen?.CreateContent();
                    view = content as View ?? (content as ViewCell)?.View;
                    if (view != null)
                    {
                        view.BindingContext = data;
                        views[data] = view;
                    }
                }
                var texts = view != null ? Texts(view).ToList() : new List<string> { data?.ToString() };
                if (texts.Count == 0 && view != null)
                    texts = Images(view).ToList();
                var d = data;
                var row = Add("Row " + Quote(string.Join(" | ", texts)), view, null, indent ?? "");
                if (select != null)
                    row.Pick = row.Tap = () => select(d);
                else if (view != null)
                    row.Tap = TapOf(view);
                if (view != null)
                    WalkRow(view, indent);
            }
        }
    }
}
