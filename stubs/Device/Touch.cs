// Stand-in for Android's input as it reaches the app's views: a finger on a button (down, held, lifted),
// the keyboard's keys in a text field the app draws with its own EditText, a spinner's list of choices, and
// a web page going to another address. Part of the phone stand-in (stubs/Device), nothing more.
using System.Runtime.CompilerServices;
using Lanmerix.Mobile.UI.Core.Controls;
using AEditText = Android.Widget.EditText;
using ASpinner = Android.Widget.Spinner;
using ATextView = Android.Widget.TextView;

namespace DeviceStandIn;

static class Touch
{
    static readonly ConditionalWeakTable<WebView, Tuple<WebViewSource, string>> addresses = new();

    /// <summary>
    /// A finger put on a button: MAUI's button handler tells it Pressed, and MauiProgram's Android touch hook
    /// (built for Android only) hands the same touch to a TapHoldButton as OnPressed.
    /// </summary>
    public static void Down(VisualElement button)
    {
        ((IButton)button).Pressed();
        (button as TapHoldButton)?.OnPressed();
    }

    /// <summary>The finger lifted: Released (the hook's OnReleased), then the click Android reports on lifting.</summary>
    public static void Up(VisualElement button)
    {
        ((IButton)button).Released();
        (button as TapHoldButton)?.OnReleased();
        ((IButton)button).Clicked();
    }

    /// <summary>
    /// The keyboard on a text field: the field is emptied, then each key (its own message on the main thread)
    /// goes in at the cursor, in place of any selection, and the field's text handling takes it from there.
    /// </summary>
    public static void Type(AEditText field, string text, IDispatcher dispatcher)
    {
        field.RequestFocus();
        if (field.Length() > 0)
            field.EditableText.Delete(0, field.Length());
        foreach (var key in text)
            dispatcher.Dispatch(() =>
            {
                if (field.HasSelection)
                    field.EditableText.Delete(field.SelectionStart, field.SelectionEnd);
                field.EditableText.Insert(field.SelectionStart, new Java.Lang.String(key.ToString()));
            });
    }

    /// <summary>What a spinner shows: its selected item, as its adapter draws it.</summary>
    public static string Shown(ASpinner spinner) =>
        spinner.SelectedItemPosition < 0 ? "" : ((ATextView)spinner.Adapter.GetView(spinner.SelectedItemPosition, null, spinner)).Text;

    /// <summary>A tap on a spinner opens its list (the adapter's drop-down rows); choosing a row selects it.</summary>
    public static void Open(ASpinner spinner, Dialogs dialogs)
    {
        var rows = Enumerable.Range(0, spinner.Adapter?.Count ?? 0).Select(i => ((ATextView)spinner.Adapter.GetDropDownView(i, null, spinner)).Text).ToList();
        dialogs.Show(null, null, rows, row => { if (row != null) spinner.SetSelection(rows.IndexOf(row), false); });
    }

    /// <summary>
    /// The web page goes to url (a link in it tapped, or its redirect): the web view's client asks the view
    /// (Navigating, which may cancel it), then the page loads, or fails for an address a web view cannot load,
    /// and the view is told (Navigated).
    /// </summary>
    public static void Go(WebView web, string url)
    {
        var view = (IWebView)web;
        if (view.Navigating(WebNavigationEvent.NewPage, url))
            return;
        addresses.AddOrUpdate(web, Tuple.Create(web.Source, url));
        var loads = Uri.TryCreate(url, UriKind.Absolute, out var uri) && uri.Scheme is "http" or "https" or "file" or "about" or "data";
        view.Navigated(WebNavigationEvent.NewPage, url, loads ? WebNavigationResult.Success : WebNavigationResult.Failure);
    }

    /// <summary>The address the web view is on, once it went on from the page it was given.</summary>
    public static string Address(WebView web) => addresses.TryGetValue(web, out var a) && a.Item1 == web.Source ? a.Item2 : null;
}
