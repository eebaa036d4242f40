// Stand-in for the phone: starts the app as Android does and lets a person (or a test) look at the screen,
// tap, type, hold, press back and wait; an app the app opens puts it in the background until the person's next
// command. Part of the phone stand-in (stubs/Device), nothing more.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Dispatching;

namespace DeviceStandIn;

/// <summary>
/// The phone with the app running on it. Each action waits until the app's pending work has settled
/// and returns the screen as text; an unknown target changes nothing and says so.
/// </summary>
public sealed class Phone : IDisposable
{
    public static TimeSpan SettleTimeout { get; set; } = TimeSpan.FromSeconds(30);

    readonly UiThread ui;
    readonly Dialogs dialogs = new();
    readonly Func<IEnumerable<Page>> popups;
    readonly Func<Task> popPopup;
    readonly List<Exception> errors = new();
    int errorsShown, appsShown;
    int notificationsShown;
    bool away;
    VisualElement held;

    /// <summary>What the app has asked Android to open (share sheet, dialler, browser, store), one line each.</summary>
    public Func<IReadOnlyList<string>> Apps { get; set; }

    /// <summary>Another app opening a link (`open` and the URL): Android hands it to the running app; what it said, or null.</summary>
    public Func<string, string> Open { get; set; }

    public IServiceProvider Services { get; private set; }
    public Window Window { get; private set; }
    public IReadOnlyList<Exception> Errors { get { lock (errors) return errors.ToList(); } }

    Phone(Func<IEnumerable<Page>> popups, Func<Task> popPopup)
    {
        this.popups = popups;
        this.popPopup = popPopup;
        ui = new UiThread(Report);
    }

    /// <summary>An exception the app left unhandled on the main thread (Android would stop the app here).</summary>
    void Report(Exception e)
    {
        lock (errors)
            errors.Add(e);
        Console.Error.WriteLine($"! unhandled on the main thread: {e}");
    }

    /// <summary>
    /// Starts the app as Android does, on the main thread: the application's OnCreate (which builds the
    /// MauiApp and returns its services), the application's handler, then the activity (if given) and the
    /// app's window (IApplication.CreateWindow) with its lifecycle: created, activated, page appearing.
    /// popups / popPopup show and close the popup stack that lies over the window (Mopups).
    /// </summary>
    public static Phone Start(Func<IServiceProvider> onCreate, Action activity = null,
        Func<IEnumerable<Page>> popups = null, Func<Task> popPopup = null)
    {
        var phone = new Phone(popups, popPopup);
        phone.ui.Invoke(() => phone.Boot(onCreate, activity));
        phone.ui.Settle(SettleTimeout);
        return phone;
    }

    /// <summary>Starts an app given as a plain MauiApp builder.</summary>
    public static Phone Start(Func<MauiApp> createMauiApp, Func<IEnumerable<Page>> popups = null, Func<Task> popPopup = null) =>
        Start(() => createMauiApp().Services, null, popups, popPopup);

    void Boot(Func<IServiceProvider> onCreate, Action activity)
    {
        DispatcherProvider.SetCurrent(ui);
        SystemUI.Connect(ui, dialogs);
        Services = onCreate();
        var application = Services.GetRequiredService<IApplication>();
        ((Element)application).Handler = new StandInHandler(new MauiContext(new PhoneServices(Services, ui, dialogs)), ui);

        activity?.Invoke();
        var scope = Services.CreateScope();
        foreach (var service in scope.ServiceProvider.GetServices<IMauiInitializeScopedService>())
            service.Initialize(scope.ServiceProvider);
        var context = new MauiContext(new PhoneServices(scope.ServiceProvider, ui, dialogs));
        Window = (Window)application.CreateWindow(new ActivationState(context));
        Window.Handler = new StandInHandler(context, ui);
        ((IWindow)Window).Created();
        ((IWindow)Window).Activated();
    }

    /// <summary>The screen as text, once the app's pending work has settled.</summary>
    public string Screen()
    {
        ui.Settle(SettleTimeout);
        // Another app the last action opened shows over this one, once; Android puts this one in the background
        // (paused, stopped) until the person's next command brings them back to it.
        var apps = ui.Invoke(() => Apps?.Invoke()) ?? [];
        if (apps.Count > appsShown && !away)
        {
            away = true;
            ui.Invoke(() => Run(() => { ((IWindow)Window).Deactivated(); ((IWindow)Window).Stopped(); }));
            ui.Settle(SettleTimeout);
        }
        var text = ui.Invoke(() => Read().Text);
        for (; appsShown < apps.Count; appsShown++)
            text = $"== opened: {apps[appsShown]} ==\n" + text;
        var notifications = Push.Notifications();
        for (; notificationsShown < notifications.Count; notificationsShown++)
            text = $"== notification: {notifications[notificationsShown]} ==\n" + text;
        lock (errors)
            for (; errorsShown < errors.Count; errorsShown++)
                text += $"! error: {errors[errorsShown].GetType().Name}: {errors[errorsShown].Message}\n";
        return text;
    }

    /// <summary>
    /// The person back in the app from another one: the activity restarted, then resumed. An app started for a result
    /// takes the command first as its answer (back: cancelled), which the activity gets; whether it took it.
    /// </summary>
    bool ComeBack(bool back)
    {
        if (!away)
            return false;
        away = false;
        var answered = false;
        ui.Invoke(() => Run(() => { answered = Android.App.SystemUI.Answer(!back); ((IWindow)Window).Resumed(); ((IWindow)Window).Activated(); }));
        return answered;
    }

    /// <summary>A finger held on a button for a while, then lifted: the screen while it is held, then after.</summary>
    public string Hold(string target, double seconds)
    {
        if (Do("hold", target) is { } refused)
            return refused + "\n" + Screen();
        ui.Wait(TimeSpan.FromSeconds(seconds));
        var whileHeld = Screen();
        ui.Invoke(() => Run(() => Touch.Up(held)));
        return $"(held)\n{whileHeld}(lifted)\n{Screen()}";
    }

    public string Tap(string target) => Act(Do("tap", target));
    public string Type(string target, string text) => Act(Do("type", $"{target} {text}"));
    public string Wait(double seconds) { ui.Wait(TimeSpan.FromSeconds(seconds)); return Screen(); }

    /// <summary>Android's back key: the top popup, else the modal page or the page (OnBackButtonPressed, then pop).</summary>
    public string Back()
    {
        var said = ui.Invoke(() =>
        {
            bool handled = true;
            if (dialogs.Open is { } dialog)
                Run(() => dialog.Choose(null));
            else if (popups?.Invoke().LastOrDefault() is { } popup)
                Run(() => { if (!popup.SendBackButtonPressed()) popPopup?.Invoke(); });
            else if (OpenDrawer(Window.Navigation.ModalStack.LastOrDefault() ?? Window.Page) is { } drawer)
                drawer.IsPresented = false;
            else
                Run(() => handled = ((IWindow)Window).BackButtonClicked());
            return handled ? null : "back: nothing to go back to (Android would leave the app)";
        });
        return (said == null ? "" : said + "\n") + Screen();
    }

    /// <summary>An open flyout on screen, which Android's drawer closes on back before the page sees it.</summary>
    static FlyoutPage OpenDrawer(Page page) => page switch
    {
        FlyoutPage { IsPresented: true } open => open,
        FlyoutPage flyout => OpenDrawer(flyout.Detail),
        NavigationPage nav => OpenDrawer(nav.CurrentPage),
        TabbedPage tabs => OpenDrawer(tabs.CurrentPage),
        _ => null,
    };

    /// <summary>One command line as the console takes it; null for quit.</summary>
    public string Command(string line)
    {
        var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var verb = parts.Length > 0 ? parts[0] : "";
        var rest = parts.Length > 1 ? parts[1] : "";
        if (verb != "quit" && ComeBack(verb == "back"))
            return Screen();
        switch (verb)
        {
            case "quit":
                return null;
            case "back":
                return Back();
            case "touch":
                return (SystemUI.Touch(ui, rest.Trim()) is { } untouched ? untouched + "\n" : "") + Screen();
            case "add":
                return (SystemUI.Add(rest.Trim()) is { } notAdded ? notAdded + "\n" : "") + Screen();
            case "wait":
                return double.TryParse(rest, System.Globalization.CultureInfo.InvariantCulture, out var s) ? Wait(s) : "wait: give seconds\n";
            case "drag":
                var (target, by) = (rest[..Math.Max(0, rest.LastIndexOf(' '))], rest[(rest.LastIndexOf(' ') + 1)..]);
                if (!double.TryParse(by, System.Globalization.CultureInfo.InvariantCulture, out var dy))
                    return "drag: give a target and how far down (negative: up)\n";
                return (Do(verb, target, dy) is { } refused ? refused + "\n" : "") + Screen();
            case "push":
                return Push.Deliver(rest) + Screen();
            case "open":
                return (ui.Invoke(() => Open?.Invoke(rest.Trim())) is { } notTaken ? notTaken + "\n" : "") + Screen();
            case "hold":
                var (button, time) = (rest[..Math.Max(0, rest.LastIndexOf(' '))], rest[(rest.LastIndexOf(' ') + 1)..]);
                return double.TryParse(time, System.Globalization.CultureInfo.InvariantCulture, out var t) ? Hold(button, t) : "hold: give a target and seconds\n";
            case "go":
                return (Do(verb, rest) is { } nowhere ? nowhere + "\n" : "") + Screen();
            case "tap" or "type":
                var said = Do(verb, rest);
                return (said == null ? "" : said + "\n") + Screen();
            default:
                return $"unknown command '{verb}' (tap, type, hold, drag, go, open, push, touch, add finger, back, wait, quit)\n";
        }
    }

    string Act(string said) => said == null ? Screen() : throw new InvalidOperationException($"{said}\n{Screen()}");

    /// <summary>Finds the target on the top layer of the screen and acts on it; what went wrong, or null.</summary>
    string Do(string verb, string rest, double dy = 0)
    {
        ui.Settle(SettleTimeout);
        return ui.Invoke(() =>
        {
            var spots = Read().Spots;
            if (verb == "drag")
            {
                if (Find(spots.Where(s => s.Drag != null), rest.Trim()) is not { } surface)
                    return $"drag: no '{rest}' on screen";
                Run(() => surface.Drag(dy));
                return null;
            }
            if (verb == "hold")
            {
                if (Find(spots.Where(s => s.Element is IButton), rest.Trim()) is not { Element: VisualElement button })
                    return $"hold: no '{rest}' on screen";
                if (!button.IsEnabled)
                    return $"hold: '{rest}' is disabled";
                held = button;
                Run(() => Touch.Down(button));
                return null;
            }
            if (verb == "go")
            {
                if (spots.FirstOrDefault(s => s.Element is WebView) is not { Element: WebView web })
                    return "go: no web page on screen";
                Run(() => Touch.Go(web, rest.Trim()));
                return null;
            }
            if (verb == "tap")
            {
                var spot = Find(spots.Where(s => s.Tap != null), rest.Trim());
                if (spot == null)
                    return $"tap: no '{rest}' on screen";
                if (spot.Element is VisualElement { IsEnabled: false })
                    return $"tap: '{rest}' is disabled";
                Run(spot.Tap);
                return null;
            }
            // type <AutomationId or placeholder> <text>: the longest leading words that name a field.
            var words = rest.Split(' ');
            for (int n = words.Length; n >= 1; n--)
                if (Find(spots.Where(s => s.Type != null), string.Join(' ', words[..n]), loose: false) is { } field)
                {
                    Run(() => field.Type(string.Join(' ', words[n..])));
                    return null;
                }
            return $"type: no field '{rest}' on screen";
        });
    }

    void Run(Action action)
    {
        try { action(); }
        catch (Exception e) { Report(e); }
    }

    Screen Read() => new(Window, popups?.Invoke(), dialogs);

    /// <summary>By AutomationId, then by the exact text, then ignoring case, then (loose) the one text that contains it; "[n]" after it picks the n-th that share it, "button [n]" the n-th button shown.</summary>
    static Spot Find(IEnumerable<Spot> spots, string target, bool loose = true)
    {
        var list = spots.ToList();
        // "<target> [n]": the n-th of the things on screen that share that AutomationId or text.
        if (System.Text.RegularExpressions.Regex.Match(target, @"^(.+) \[(\d+)\]$") is { Success: true } nth)
            return list.Where(s => s.Id == nth.Groups[1].Value || s.Text?.Trim() == nth.Groups[1].Value || nth.Groups[1].Value == "button" && s.Button).ElementAtOrDefault(int.Parse(nth.Groups[2].Value) - 1);
        var found = list.FirstOrDefault(s => s.Id == target)
            ?? list.FirstOrDefault(s => s.Text?.Trim() == target)
            ?? list.FirstOrDefault(s => string.Equals(s.Text?.Trim(), target, StringComparison.OrdinalIgnoreCase));
        if (found != null || target.Length == 0 || !loose)
            return found;
        // An image's file name ([file]) is not text a person sees: it is aimed at whole.
        var containing = list.Where(s => s.Element is not (Image or ImageButton) && s.Text?.Contains(target, StringComparison.OrdinalIgnoreCase) == true).ToList();
        // A list item and the one label it shows carry the same text: one text on screen.
        return containing.Select(s => s.Text).Distinct().Count() == 1 ? containing[0] : null;
    }

    /// <summary>Runs the phone on a console: the screen after start and after each command read from input.</summary>
    public static int RunConsole(Func<Phone> start, TextReader input, TextWriter output)
    {
        using var phone = start();
        output.Write(phone.Screen());
        while (input.ReadLine() is { } line)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith('#'))
                continue;
            if (input != Console.In || Console.IsInputRedirected)
                output.WriteLine($"> {line.Trim()}");
            var said = phone.Command(line);
            if (said == null)
                break;
            output.Write(said);
            output.Flush();
        }
        return 0;
    }

    public void Dispose() => ui.Dispose();
}
