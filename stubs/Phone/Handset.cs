// Stand-in for the phone itself: starts the app under the console platform, shows its screen after every
// command once the app is idle, and turns the user's commands into taps, typing and keys.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public sealed class Handset : IDisposable
    {
        public const string Commands = "tap N | type N TEXT | enter N | pick N | scroll N | back | menu | tab N | ok | cancel | push KEY EVENT_ID BODY | open KEY EVENT_ID | screen | quit";

        static readonly PropertyInfo platformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        static readonly BindablePropertyKey focusedKey = (BindablePropertyKey)typeof(VisualElement).GetField("IsFocusedPropertyKey", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);

        readonly List<string> notes = new List<string>();
        readonly HashSet<Page> appeared = new HashSet<Page>();
        Display screen;

        /// <param name="dataDir">The app's data folder; default: $PHONE_DATA_DIR, else ~/.courier-phone.</param>
        public Handset(string dataDir = null)
        {
            DataDir = dataDir ?? Environment.GetEnvironmentVariable("PHONE_DATA_DIR")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".courier-phone");
            Directory.CreateDirectory(DataDir);
            var seconds = Environment.GetEnvironmentVariable("PHONE_IDLE_TIMEOUT");
            if (double.TryParse(seconds, out var s)) IdleTimeout = TimeSpan.FromSeconds(s);
            Loop = new MainLoop();
            Dialogs = new Dialogs(this);
            Loop.WaitingForUser = () => Dialogs.Pending != null;
            Loop.Crash += Crashed;
            screen = new Display(this);
        }

        public string DataDir { get; }
        public MainLoop Loop { get; }
        public Dialogs Dialogs { get; }
        public Application App { get; private set; }
        public TimeSpan IdleTimeout { get; set; } = TimeSpan.FromSeconds(30);
        public bool Quit { get; private set; }
        /// <summary>With airplane mode on, the phone has no network.</summary>
        public bool AirplaneMode { get; set; }
        /// <summary>What is drawn over pages (popups, slide menus), set by the plug-ins' host side.</summary>
        public List<IOverlay> Overlays { get; } = new List<IOverlay>();
        /// <summary>Delivers a notification (push: received, open: opened) as the push service would; set by the host side.</summary>
        public Func<bool, string, string, string, string> Notify;
        /// <summary>Scrolls a plug-in's list to its end (false: not such a list); set by the host side.</summary>
        public Func<Element, bool> Scroll;
        /// <summary>Every crash seen (exceptions out of the app's work on the main thread).</summary>
        public List<Exception> Crashes { get; } = new List<Exception>();

        static string FirstFrame(Exception e)
        {
            var line = e.StackTrace?.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
            return line == null ? "" : "(" + line + ")";
        }

        void Crashed(Exception e)
        {
            Crashes.Add(e);
            Note("Crash: " + e.GetType().Name + ": " + e.Message + " " + FirstFrame(e));
        }

        /// <summary>A line for the next screen (alerts, toasts, crashes...).</summary>
        public void Note(string line) { lock (notes) notes.Add(line); }

        /// <summary>Sets up the platform on the main thread, creates the app, starts it and waits until it is idle.</summary>
        public void Start(Func<Application> createApp)
        {
            Loop.Invoke(() =>
            {
                Device.PlatformServices = new PlatformServices(this);
                Ticker.SetDefault(null);   // Forms keeps one animation ticker for good: this phone's loop makes the next one
                Device.Info = new PhoneDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                Device.SetFlags(new List<string>());
                DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
                DependencyService.RegisterSingleton<IDeserializer>(new PropertiesStore(DataDir));
                DeviceServices.Register(this);
                PluginsHost.Join(this);
                Dialogs.Subscribe();
                App = createApp();
                Application.Current = App;
                // A page gets its platform (renderer) when it enters the app's tree or appears (popups).
                App.DescendantAdded += (sender, e) => GivePlatform(e.Element as Page);
                App.PageAppearing += (sender, page) => GivePlatform(page);
                App.SendStart();
            });
            Settle();
        }

        /// <summary>Waits until the app is idle; false if it is still busy after the timeout.</summary>
        public bool WaitIdle(TimeSpan? timeout = null)
        {
            var end = DateTime.UtcNow + (timeout ?? IdleTimeout);
            int calm = 0;
            while (DateTime.UtcNow < end)
            {
                if (Loop.IsIdle) { if (++calm >= 2) return true; }
                else calm = 0;
                Thread.Sleep(10);
            }
            return false;
        }

        // Idle, then show pages as a phone would (appearing, size, platform on) until nothing more happens.
        bool Settle()
        {
            for (int round = 0; round < 20; round++)
            {
                Loop.Invoke(ShowPages);
                if (!WaitIdle())
                {
                    Note("(still busy after " + IdleTimeout.TotalSeconds + " s)");
                    return false;
                }
                if (!Loop.Invoke(ShowPages))
                    return true;
            }
            return true;
        }

        static void GivePlatform(Page page)
        {
            if (page != null && !(bool)platformEnabled.GetValue(page))
                platformEnabled.SetValue(page, true);
        }

        public static void SetFocus(VisualElement view, bool focused) =>
            ((IElementController)view).SetValueFromRenderer(focusedKey, focused);

        // Pages with a platform: every page reachable from the main page; appeared: the ones on the screen.
        bool ShowPages()
        {
            var root = Display.Root();
            if (root == null) return false;
            var live = new List<Page>();
            var main = Application.Current.MainPage;
            Reach(main, live);
            foreach (var modal in main.Navigation.ModalStack)
                Reach(modal, live);
            foreach (var page in live)
                GivePlatform(page);

            var shown = new List<Page>();
            foreach (var page in PathOf(root))
            {
                shown.Add(page);
                if (page is FlyoutPage f && f.Flyout != null) shown.Add(f.Flyout);
            }
            bool changed = false;
            foreach (var gone in appeared.Where(p => !shown.Contains(p)).ToList())
            {
                appeared.Remove(gone);
                gone.SendDisappearing();
                changed = true;
            }
            var size = Device.Info.ScaledScreenSize;
            foreach (var flyout in shown.OfType<FlyoutPage>())
            {
                var controller = (IFlyoutPageController)flyout;
                controller.CanChangeIsPresented = true;
                controller.DetailBounds = new Rectangle(Point.Zero, size);
                controller.FlyoutBounds = new Rectangle(0, 0, size.Width * 0.8, size.Height);
            }
            if (root.Bounds.Size != size)
            {
                root.Layout(new Rectangle(Point.Zero, size));
                changed = true;
            }
            foreach (var page in shown)
            {
                // A page that its container has not laid out gets the screen (as a renderer would measure it).
                if (page.Width <= 0)
                    page.Layout(new Rectangle(Point.Zero, size));
                if (appeared.Add(page))
                {
                    page.SendAppearing();
                    changed = true;
                }
            }
            return changed;
        }

        static void Reach(Page page, List<Page> pages)
        {
            if (page == null || pages.Contains(page)) return;
            pages.Add(page);
            switch (page)
            {
                case FlyoutPage f: Reach(f.Flyout, pages); Reach(f.Detail, pages); break;
                case NavigationPage n: foreach (var p in n.Navigation.NavigationStack) Reach(p, pages); break;
                case var m when Display.IsMulti(m): foreach (var p in Display.ChildrenOf(m)) Reach(p, pages); break;
            }
        }

        /// <summary>The screen as shown now, with alerts, toasts and questions since the last one.</summary>
        public string Screen()
        {
            var text = new StringBuilder(Loop.Invoke(() => screen.Draw()));
            Dialogs.Describe(text);
            lock (notes)
            {
                foreach (var n in notes)
                    text.AppendLine(n);
                notes.Clear();
            }
            return text.ToString();
        }

        /// <summary>Runs one command; returns the screen after it once the app is idle, or a one-line error.</summary>
        public string Run(string command)
        {
            string error;
            try
            {
                error = Loop.Invoke(() => Do((command ?? "").Trim()));
            }
            catch (Exception e)
            {
                Crashed(e);
                error = null;
            }
            if (error != null)
                return "error: " + error + "\n";
            if (Quit)
                return "";
            Settle();
            return Screen();
        }

        /// <summary>The elements of the last screen drawn.</summary>
        public IReadOnlyList<Item> Items => screen.Items;

        /// <summary>Number of the first element of the last screen whose line contains the text (and starts with
        /// the kind, e.g. "Button"), or 0 when there is none.</summary>
        public int Find(string text, string kind = null) =>
            screen.Items.FirstOrDefault(i => i.Text.Contains(text) && (kind == null || i.Text.StartsWith(kind)))?.Number ?? 0;

        Item ItemAt(string n, out string error)
        {
            error = null;
            if (!int.TryParse(n, out var k))
            {
                error = "not a number: " + n;
                return null;
            }
            if (screen.Items.Count == 0)
                screen.Draw();
            if (k < 1 || k > screen.Items.Count)
            {
                error = "no element " + k + " (1-" + screen.Items.Count + ")";
                return null;
            }
            return screen.Items[k - 1];
        }

        // On the main thread: null when done, else the error line.
        string Do(string command)
        {
            var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return "empty command; commands: " + Commands;
            var verb = words[0].ToLowerInvariant();
            string Arg(int i) => words.Length > i ? words[i] : null;
            string Rest(int i) => string.Join(" ", words.Skip(i));
            Item item;
            string error;
            bool question = Dialogs.Pending != null;
            if (Dialogs.Loading != null && verb != "ok" && verb != "cancel" && verb != "quit" && verb != "screen" && verb != "back" && verb != "push" && verb != "open")
                return "the loading indicator (" + Dialogs.Loading + ") covers the screen";
            switch (verb)
            {
                case "quit":
                    Quit = true;
                    return null;
                case "screen":
                    return null;
                case "ok":
                case "cancel":
                    if (words.Length != 1) return "usage: " + verb;
                    return Dialogs.Answer(verb == "ok");
                case "tap":
                case "type":
                case "enter":
                case "pick":
                case "scroll":
                    if (words.Length < 2 || (verb == "type" ? words.Length < 2 : words.Length != 2))
                        return "usage: " + (verb == "type" ? "type N TEXT" : verb + " N");
                    if (question)
                    {
                        if (verb == "pick" && Dialogs.Pending.Options.Count > 0 && int.TryParse(Arg(1), out var option))
                            return Dialogs.Choose(option);
                        return "answer the question first (ok / cancel" + (Dialogs.Pending.Options.Count > 0 ? " / pick N" : "") + ")";
                    }
                    item = ItemAt(Arg(1), out error);
                    if (item == null) return error;
                    switch (verb)
                    {
                        case "tap":
                            return item.Tap == null ? "element " + item.Number + " is not tappable" : item.Tap();
                        case "type":
                            // The text is the rest of the line as written (spaces kept).
                            var at = command.IndexOf(words[1], command.IndexOf(' ')) + words[1].Length;
                            var typed = command.Length > at ? command.Substring(at + 1) : "";
                            return item.Type == null ? "element " + item.Number + " takes no text" : item.Type(typed);
                        case "enter":
                            return item.Enter == null ? "element " + item.Number + " has no return key" : item.Enter();
                        case "scroll":
                            return item.Scroll == null ? "element " + item.Number + " is not a list" : item.Scroll();
                        default:
                            return item.Pick == null ? "element " + item.Number + " is not a list row" : item.Pick();
                    }
                case "tab":
                    if (words.Length != 2 || !int.TryParse(Arg(1), out var tab)) return "usage: tab N";
                    if (question) return "answer the question first (ok / cancel)";
                    if (screen.Items.Count == 0) screen.Draw();
                    if (screen.TabHost == null) return "no tabs on this screen";
                    if (tab < 1 || tab > screen.Tabs.Count) return "no tab " + tab + " (1-" + screen.Tabs.Count + ")";
                    Display.SetCurrent(screen.TabHost, screen.Tabs[tab - 1]);
                    return null;
                case "menu":
                    if (words.Length != 1) return "usage: menu";
                    if (question) return "answer the question first (ok / cancel)";
                    var flyout = FindFlyout();
                    if (flyout == null) return "no menu on this screen";
                    flyout.IsPresented = !flyout.IsPresented;
                    return null;
                case "back":
                    if (words.Length != 1) return "usage: back";
                    return Back();
                case "push":
                case "open":
                    if (verb == "push" ? words.Length < 3 : words.Length != 3)
                        return "usage: " + (verb == "push" ? "push KEY EVENT_ID BODY" : "open KEY EVENT_ID");
                    if (Notify == null) return "no push service on this phone";
                    return Notify(verb == "open", Arg(1), Arg(2), Rest(3));
                default:
                    return "unknown command: " + verb + "; commands: " + Commands;
            }
        }

        // The page and the containers on the way from it to the page shown (a menu's way goes to its detail).
        static IEnumerable<Page> PathOf(Page page)
        {
            while (page != null)
            {
                yield return page;
                switch (page)
                {
                    case FlyoutPage f: page = f.Detail; break;
                    case NavigationPage n: page = n.CurrentPage; break;
                    case var m when Display.IsMulti(m): page = Display.CurrentOf(m); break;
                    default: page = null; break;
                }
            }
        }

        static FlyoutPage FindFlyout() => PathOf(Display.Root()).OfType<FlyoutPage>().FirstOrDefault();

        // The back key: closes a question, an overlay or the menu, else the pages handle it.
        string Back()
        {
            if (Dialogs.Pending != null)
                return Dialogs.Answer(false);
            var root = Display.Root();
            if (root == null) return "no page";
            var shown = Display.Shown(root);
            foreach (var overlay in Overlays)
                if (overlay.Close(shown))
                    return null;
            var flyout = FindFlyout();
            if (flyout != null && flyout.IsPresented)
            {
                flyout.IsPresented = false;
                return null;
            }
            if (root.SendBackButtonPressed())
                return null;
            if (root != Application.Current.MainPage)
            {
                root.Navigation.PopModalAsync();
                return null;
            }
            Note("back: nothing to go back to (the app would close)");
            return null;
        }

        // The next app starts as in a new process: the app's static fields get back their first values.
        // (Types with readonly statics are left as they are: their initializers must not run twice.)
        // Reflection's Invoke only makes sure a type initializer ran once; a call from IL runs it again.
        static void ForgetStatics(Assembly app)
        {
            foreach (var type in app.GetTypes())
            {
                var fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsLiteral).ToList();
                if (fields.Count == 0 || fields.Any(f => f.IsInitOnly) || type.ContainsGenericParameters
                    || type.IsDefined(typeof(CompilerGeneratedAttribute))) continue;
                foreach (var field in fields)
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                if (type.TypeInitializer == null) continue;
                var init = new DynamicMethod("init", null, Type.EmptyTypes, type, true);
                var il = init.GetILGenerator();
                il.Emit(OpCodes.Call, type.TypeInitializer);
                il.Emit(OpCodes.Ret);
                init.Invoke(null, null);
            }
        }

        public void Dispose()
        {
            try
            {
                Loop.Invoke(() =>
                {
                    Dialogs.Unsubscribe();
                    PluginsHost.Leave();
                    // The app's pages go with the phone: their subscriptions must not answer the next app's messages.
                    typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.Static | BindingFlags.NonPublic)
                        ?.Invoke(null, null);
                    if (App != null)
                        ForgetStatics(App.GetType().Assembly);
                });
            }
            catch { }
            Loop.Stop();
        }
    }
}
