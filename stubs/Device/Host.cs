// Stand-in for MAUI's Android platform layer as the phone runs it: the application and window contexts,
// handlers with no platform view behind them (and the app's own handlers for its text fields and spinners),
// the animation ticker on the main thread, and the system dialogs behind DisplayAlert / DisplayActionSheet.
// Part of the phone stand-in (stubs/Device), nothing more.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Controls.Internals;

namespace DeviceStandIn;

/// <summary>
/// The handler every page, the window and the application get: no platform view, no drawing. It completes a
/// NavigationPage's navigation request, as the platform does once its fragments have moved, and gives each
/// page that comes into the window a handler in the window's context, as the platform does when it shows it;
/// so too each view the app has its own handler for on an Android text field or spinner (the phone types into
/// that field and opens that spinner).
/// </summary>
sealed class StandInHandler(IMauiContext context, UiThread ui) : IViewHandler
{
    public object PlatformView { get; } = new();
    public IElement VirtualView { get; private set; }
    IView IViewHandler.VirtualView => VirtualView as IView;
    public IMauiContext MauiContext => context;
    public bool HasContainer { get; set; }
    public object ContainerView => null;

    public void SetMauiContext(IMauiContext mauiContext) { }

    public void SetVirtualView(IElement view)
    {
        VirtualView = view;
        if (view is Window window)
        {
            window.DescendantAdded += (_, e) => Attach(e.Element);
            Attach(window);
        }
    }

    void Attach(Element element)
    {
        if (element is Page { Handler: null } page)
            page.Handler = new StandInHandler(context, ui);
        else if (element is View { Handler: null } view && OnAndroidView(context.Handlers.GetHandlerType(view.GetType())))
        {
            var handler = (IViewHandler)context.Handlers.GetHandler(view.GetType());
            handler.SetMauiContext(context);
            view.Handler = handler;
            // MAUI's Android view handler keeps the view's focus as its platform view's.
            ((Android.Views.View)handler.PlatformView).FocusChange += (_, e) => ((IView)view).IsFocused = e.HasFocus;
        }
        foreach (var child in ((IElementController)element).LogicalChildren)
            Attach(child);
    }

    /// <summary>MAUI's Android view handlers focus and unfocus their platform view (net10.0's leave a focus request unanswered).</summary>
    static StandInHandler()
    {
        ViewHandler.ViewCommandMapper.AppendToMapping(nameof(IView.Focus), (IViewHandler handler, IView _, object args) =>
        {
            if (handler.PlatformView is Android.Views.View view && args is FocusRequest request)
                request.TrySetResult(view.RequestFocus());
        });
        ViewHandler.ViewCommandMapper.AppendToMapping(nameof(IView.Unfocus), (IViewHandler handler, IView _, object _) =>
            (handler.PlatformView as Android.Views.View)?.ClearFocus());
    }

    /// <summary>A handler (ViewHandler&lt;view, platform view&gt;) whose platform view is an Android text field or spinner.</summary>
    static bool OnAndroidView(Type handler)
    {
        for (var t = handler; t != null; t = t.BaseType)
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ViewHandler<,>))
                return typeof(Android.Widget.EditText).IsAssignableFrom(t.GetGenericArguments()[1])
                    || typeof(Android.Widget.Spinner).IsAssignableFrom(t.GetGenericArguments()[1]);
        return false;
    }

    public void Invoke(string command, object args = null)
    {
        if (command == nameof(IStackNavigation.RequestNavigation) && VirtualView is IStackNavigation stack && args is NavigationRequest request)
            ui.Post(() => stack.NavigationFinished(request.NavigationStack));
    }

    public void UpdateValue(string property) { }
    public void DisconnectHandler() => VirtualView = null;
    public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;
    public void PlatformArrange(Rect frame) { }
}

/// <summary>The app's services as the platform's contexts see them, with the phone's animation ticker and dialogs.</summary>
sealed class PhoneServices(IServiceProvider app, UiThread ui, Dialogs dialogs) : IKeyedServiceProvider
{
    readonly AnimationManager animations = new(new UiTicker(ui));

    public object GetService(Type type) =>
        type == typeof(IAnimationManager) ? animations : type == typeof(ITicker) ? animations.Ticker : app.GetService(type);

    public object GetKeyedService(Type type, object key) => key switch
    {
        "Microsoft.Maui.Controls.DisplayAlert" => new Func<Page, AlertArguments, Task<bool>>(dialogs.Alert),
        "Microsoft.Maui.Controls.DisplayActionSheet" => new Func<Page, ActionSheetArguments, Task<string>>(dialogs.ActionSheet),
        _ => (app as IKeyedServiceProvider)?.GetKeyedService(type, key),
    };

    public object GetRequiredKeyedService(Type type, object key) =>
        GetKeyedService(type, key) ?? throw new InvalidOperationException($"No service {type} for key {key}");
}

/// <summary>MAUI's animation ticker, ticking on the main thread as Android's Choreographer does.</summary>
public sealed class UiTicker(IDispatcher ui) : Ticker
{
    IDispatcherTimer timer;
    public override bool IsRunning => timer?.IsRunning ?? false;

    public override void Start()
    {
        if (timer != null)
            return;
        timer = ui.CreateTimer();
        timer.Interval = TimeSpan.FromMilliseconds(1000.0 / MaxFps);
        timer.Tick += (_, _) => Fire?.Invoke();
        timer.Start();
    }

    public override void Stop()
    {
        timer?.Stop();
        timer = null;
    }
}

/// <summary>The system dialog on top of the app (an alert, an action sheet or a picker's list): a title and choices.</summary>
sealed class Dialogs
{
    public sealed record Dialog(string Title, string Message, IReadOnlyList<string> Choices, Action<string> Choose);

    public Dialog Open { get; private set; }

    public void Show(string title, string message, IEnumerable<string> choices, Action<string> choose)
    {
        Open = null;
        Open = new Dialog(title, message, choices.Where(c => !string.IsNullOrEmpty(c)).ToList(), choice =>
        {
            Open = null;
            choose(choice);
        });
    }

    public Task<bool> Alert(Page page, AlertArguments a)
    {
        var done = new TaskCompletionSource<bool>();
        Show(a.Title, a.Message, [a.Accept, a.Cancel], c => done.TrySetResult(c != null && c == a.Accept));
        return done.Task;
    }

    public Task<string> ActionSheet(Page page, ActionSheetArguments a)
    {
        var done = new TaskCompletionSource<string>();
        Show(a.Title, null, [.. a.Buttons, a.Destruction, a.Cancel], c => done.TrySetResult(c ?? a.Cancel));
        return done.Task;
    }
}
