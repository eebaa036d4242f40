// Stand-in for the phone's display and touch screen: reads what a person would see from the app's visual
// tree as lines of text, and keeps, for each thing shown, what a tap or typing on it does on Android.
// Part of the phone stand-in (stubs/Device), nothing more.
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;

namespace DeviceStandIn;

/// <summary>One thing on screen a person can aim at: by its AutomationId or by its text (a button shown also by its place).</summary>
sealed record Spot(Element Element, string Text, string Id, Action Tap, Action<string> Type, Action<double> Drag = null, bool Button = false);

/// <summary>One reading of the screen: its text, and the spots of the top layer (the only one a tap reaches).</summary>
sealed class Screen
{
    static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> realized = new();
    static readonly MethodInfo sendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic);

    readonly StringBuilder text = new();
    readonly Dictionary<Element, Action> items = new();   // item roots of lists -> what tapping the item does
    readonly Dialogs dialogs;
    List<Spot> spots = new();
    int indent, inItem;

    public List<Spot> Spots { get; private set; }
    public string Text => text.ToString();

    public Screen(Window window, IEnumerable<Page> popups, Dialogs dialogs)
    {
        this.dialogs = dialogs;
        if (dialogs.Open is { } dialog)
        {
            Line(string.IsNullOrEmpty(dialog.Title) ? "== dialog ==" : $"== dialog \"{dialog.Title}\" ==");
            if (!string.IsNullOrEmpty(dialog.Message))
                Line($"label: {dialog.Message}", new Spot(null, dialog.Message, null, null, null));
            foreach (var choice in dialog.Choices)
                Line($"button: {choice}", new Spot(null, choice, null, () => dialog.Choose(choice), null));
            Layer();
        }
        foreach (var popup in (popups ?? []).Reverse())
        {
            PageLayer("popup", popup);
            Layer();
        }
        var modal = window?.Navigation.ModalStack.LastOrDefault();
        if (modal != null || window?.Page != null)
            PageLayer(modal != null ? "modal" : "page", modal ?? window.Page);
        Layer();
    }

    void Layer()
    {
        Spots ??= spots;
        spots = new();
    }

    void Line(string line, Spot spot = null, bool print = true)
    {
        if (print)
            text.Append(' ', indent * 2).AppendLine(line.TrimEnd());
        if (spot != null)
            spots.Add(print && line.StartsWith("button:") ? spot with { Button = true } : spot);
    }

    void PageLayer(string kind, Page page)
    {
        var bars = new List<(string, Spot)>();   // what the page's containers show around it: tabs, the menu button
        while (true)
        {
            if (page is NavigationPage { CurrentPage: { } current })
                page = current;
            else if (page is FlyoutPage flyout)
            {
                if (!flyout.IsPresented)
                    bars.Add(($"button: ☰ {flyout.Flyout?.Title}", new Spot(flyout, $"☰ {flyout.Flyout?.Title}", null, () => flyout.IsPresented = true, null)));
                page = flyout.IsPresented ? flyout.Flyout : flyout.Detail;
            }
            else if (page is TabbedPage { CurrentPage: { } tab } tabs)
            {
                foreach (var t in tabs.Children)
                    bars.Add(($"tab: {t.Title}{(t == tab ? " (selected)" : "")}{IdOf(t)}", new Spot(t, t.Title, t.AutomationId, () => tabs.CurrentPage = t, null)));
                page = tab;
            }
            else
                break;
        }
        Line($"== {kind}: {page.GetType().Name}{(string.IsNullOrEmpty(page.Title) ? "" : $" \"{page.Title}\"")} ==");
        foreach (var (line, spot) in bars)
            Line(line, spot);
        foreach (var item in page.ToolbarItems)
            if (item.IsEnabled)
                Line($"button: {item.Text}{IdOf(item)}", new Spot(item, item.Text, item.AutomationId, () => ((IMenuItemController)item).Activate(), null));
        Children(page);
    }

    void Children(Element element)
    {
        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren())
            if (child is Element e)
                Walk(e);
    }

    void Walk(Element element)
    {
        if (element is VisualElement { IsVisible: false })
            return;
        string id = element.AutomationId;
        switch (element)
        {
            case Label label:
                var shown = label.FormattedText is { } formatted ? string.Concat(formatted.Spans.Select(s => s.Text)) : label.Text;
                if (!string.IsNullOrWhiteSpace(shown))
                    Line($"label: {shown}{IdOf(label)}", new Spot(label, shown, id, () => TapAt(label), null), print: inItem == 0);
                return;
            case Button button:
                Line($"button: {button.Text}{Off(button)}{IdOf(button)}", new Spot(button, button.Text, id, () => Click(button), null));
                return;
            case View tappable when (tappable is Lanmerix.Mobile.UI.Core.Controls.ContentButton || !string.IsNullOrEmpty(id) && tappable.GestureRecognizers.OfType<TapGestureRecognizer>().Any()) && Texts(tappable) is { Length: > 0 } text:
                // A view the app makes a button of (its ContentButton, or a tap gesture over content with an AutomationId), as Android
                // shows it; a finger on one of its texts taps it too.
                Line($"button: {text}{Off(tappable)}{IdOf(tappable)}", new Spot(tappable, text, id, () => TapAt(tappable), null));
                foreach (var part in text.Split(" | ").Where(p => p != text))
                    Line(null, new Spot(tappable, part, null, () => TapAt(tappable), null), print: false);
                return;
            case ImageButton image:
                Line($"button: [{Source(image.Source)}]{Off(image)}{IdOf(image)}", new Spot(image, $"[{Source(image.Source)}]", id, () => Click(image), null));
                return;
            case RadioButton radio:
                var content = radio.Content is View v ? Texts(v) : radio.Content?.ToString();
                Line($"radio: {(radio.IsChecked ? "(o)" : "( )")} {content}{IdOf(radio)}", new Spot(radio, content, id, () => radio.IsChecked = true, null));
                return;
            case CheckBox check:
                Line($"checkbox: {(check.IsChecked ? "[x]" : "[ ]")}{IdOf(check)}", new Spot(check, null, id, () => check.IsChecked = !check.IsChecked, null));
                return;
            case Switch toggle:
                Line($"switch: {(toggle.IsToggled ? "on" : "off")}{Off(toggle)}{IdOf(toggle)}", new Spot(toggle, null, id, () => toggle.IsToggled = !toggle.IsToggled, null));
                return;
            case View { Handler.PlatformView: Android.Widget.Spinner spinner } list:
                // A list the app draws as an Android spinner: its item, with the spinner's arrow; a tap opens it.
                var item = Touch.Shown(spinner);
                Line($"picker: {item} ▾{Off(list)}{IdOf(list)}", new Spot(list, $"{item} ▾", id, () => Touch.Open(spinner, dialogs), null));
                return;
            case InputView input when input is Entry or Editor or SearchBar:
                // What the field shows: its EditText's text where the app draws one (formatted as typed).
                var value = (input.Handler?.PlatformView as Android.Widget.TextView)?.Text ?? input.Text;
                value = input is Entry { IsPassword: true } ? new string('*', value?.Length ?? 0) : value;
                var kind = input is Editor ? "editor" : "entry";
                Line($"{kind}: \"{input.Placeholder}\" {value}{Off(input)}{IdOf(input)}", new Spot(input, input.Placeholder, id, () => Focus(input), text => Type(input, text)));
                return;
            case Picker picker:
                var items = picker.Items.ToList();
                var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < items.Count ? items[picker.SelectedIndex] : "";
                Line($"picker: \"{picker.Title}\" {selected}{Off(picker)}{IdOf(picker)}", new Spot(picker, picker.Title, id,
                    () => dialogs.Show(picker.Title, null, items, c => { if (c != null) picker.SelectedIndex = items.IndexOf(c); }),
                    text => picker.SelectedIndex = items.IndexOf(text)));
                return;
            case DatePicker date:
                // The date spot has no tap: a person cannot open the calendar dialog that Android
                // shows when the field is tapped, and the date is set only by typing text, which
                // DateTime.Parse reads.
                Line($"date: {date.Date?.ToString(date.Format)}{IdOf(date)}", new Spot(date, null, id, null, text => date.Date = DateTime.Parse(text)));
                return;
            case Image icon when id == null && inItem == 0 && Tappable(icon) == null && InTappable(icon) && Source(icon.Source) is { Length: > 0 } file:
                // An icon inside a view that takes taps (an add or edit icon on a row), aimed at by its file name.
                Line($"image: [{file}]", new Spot(icon, $"[{file}]", null, () => TapAt(icon), null));
                return;
            case ActivityIndicator { IsRunning: true }:
                Line("(busy)");
                return;
            case SKCanvasView canvas when canvas.EnableTouchEvents:
                // A surface the app draws and reads touches on: what it tells accessibility, and a finger may drag on it.
                var named = AutomationProperties.GetName(canvas);
                var owner = canvas.Parent is VisualElement p && string.IsNullOrEmpty(id) ? p.AutomationId : id;
                Line($"canvas: {named}{(string.IsNullOrEmpty(owner) ? "" : $" #{owner}")}", new Spot(canvas, named, owner, null, null, dy => Drag(canvas, dy)));
                return;
            case WebView web:
                Line($"web: {Touch.Address(web) ?? (web.Source as UrlWebViewSource)?.Url ?? (web.Source is HtmlWebViewSource ? "(html)" : "")}{IdOf(web)}", new Spot(web, null, id, null, null));
                return;
            case ListView list:
                ListItems(list);
                return;
            case TableView table:
                foreach (var section in table.Root)
                {
                    if (!string.IsNullOrEmpty(section.Title))
                        Line($"label: {section.Title}");
                    foreach (var cell in section)
                        Cell(cell, () => ((ITableViewController)table).Model.RowSelected(cell));
                }
                return;
            case ItemsView view:
                Items(view);
                return;
        }
        if (id != null || Tappable(element) != null)
        {
            bool image = element is Image && inItem == 0;
            Line(image ? $"image: [{Source(((Image)element).Source)}]{IdOf(element)}" : null, new Spot(element, image ? $"[{Source(((Image)element).Source)}]" : null, id, () => TapAt(element), null), print: image);
        }
        Children(element);
    }

    // ----- lists -----

    void ListItems(ListView list)
    {
        Header(list.Header, list.HeaderTemplate, list);
        var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
        var groups = list.IsGroupingEnabled ? templated.Count : 1;
        for (int g = 0; g < groups; g++)
        {
            var group = list.IsGroupingEnabled ? templated.GetGroup(g) : templated;
            if (list.IsGroupingEnabled && group.HeaderContent is { } header)
                Cell(header, null, header: true);
            // Every row is read, unlike Android's list, which builds rows only for the part on
            // screen.
            for (int i = 0; i < group.Count; i++)
            {
                var cell = group[i];
                int gi = g, ii = i;
                Cell(cell, () => { if (list.IsGroupingEnabled) list.NotifyRowTapped(gi, ii, cell); else list.NotifyRowTapped(ii, cell); },
                    list.SelectedItem != null && Equals(list.SelectedItem, cell.BindingContext));
            }
        }
        Header(list.Footer, list.FooterTemplate, list);
    }

    void Cell(Cell cell, Action tap, bool selected = false, bool header = false)
    {
        if (!cell.IsEnabled)
            tap = null;
        switch (cell)
        {
            case SwitchCell sc:
                Line($"switch: {sc.Text} {(sc.On ? "on" : "off")}{IdOf(sc)}", new Spot(sc, sc.Text, sc.AutomationId, () => sc.On = !sc.On, null));
                break;
            case EntryCell ec:
                Line($"entry: {ec.Label} \"{ec.Placeholder}\" {ec.Text}{IdOf(ec)}", new Spot(ec, ec.Placeholder ?? ec.Label, ec.AutomationId, null, t => ec.Text = t));
                break;
            case TextCell tc:
                Item(tc, string.Join(" | ", new[] { tc.Text, tc.Detail }.Where(t => !string.IsNullOrEmpty(t))), tap, selected, header);
                break;
            case ViewCell { View: { } view }:
                ItemView(view, tap, selected, header);
                break;
        }
    }

    void Items(ItemsView view)
    {
        var source = view.ItemsSource?.Cast<object>().ToList() ?? [];
        if (view is StructuredItemsView structured)
            Header(structured.Header, structured.HeaderTemplate, view);
        if (source.Count == 0)
            Header(view.EmptyView, view.EmptyViewTemplate, view);
        if (view is CarouselView carousel)
            source = source.Skip(carousel.Position).Take(1).ToList();
        var selectable = view as SelectableItemsView;
        // Every item in the source is read and realized, with no scrolling. Android's RecyclerView
        // makes views only for the items that fit on screen, so this reading also lists items a
        // person on a phone would reach only by scrolling.
        foreach (var entry in source)
        {
            if (view is GroupableItemsView { IsGrouped: true } grouped)
            {
                Realized(view, entry, grouped.GroupHeaderTemplate, null, false);
                foreach (var item in (IEnumerable)entry)
                    Realized(view, item, view.ItemTemplate, () => Select(selectable, item), Selected(selectable, item));
            }
            else
                Realized(view, entry, view.ItemTemplate, () => Select(selectable, entry), Selected(selectable, entry));
        }
        if (view is StructuredItemsView footer)
            Header(footer.Footer, footer.FooterTemplate, view);
    }

    /// <summary>An item's view, made once from its template as the platform's adapter does, kept while the list lives.</summary>
    void Realized(ItemsView view, object item, DataTemplate template, Action select, bool selected)
    {
        if (template == null)
        {
            if (select != null)
                Item(null, item?.ToString(), select, selected);
            return;
        }
        var cache = realized.GetOrCreateValue(view);
        if (!cache.TryGetValue(item ?? "", out var itemView))
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, view);
            itemView = (View)template.CreateContent();
            itemView.BindingContext = item;
            view.AddLogicalChild(itemView);
            cache[item ?? ""] = itemView;
        }
        ItemView(itemView, select, selected, select == null);
    }

    static bool Selected(SelectableItemsView view, object item) =>
        view != null && (Equals(view.SelectedItem, item) || view.SelectedItems?.Contains(item) == true);

    static void Select(SelectableItemsView view, object item)
    {
        if (view?.SelectionMode == SelectionMode.Single)
            view.SelectedItem = item;
        else if (view?.SelectionMode == SelectionMode.Multiple && !view.SelectedItems.Remove(item))
            view.SelectedItems.Add(item);
    }

    void Header(object header, DataTemplate template, Element parent)
    {
        switch (header)
        {
            case View view:
                Walk(view);
                break;
            case string s:
                Line($"label: {s}", new Spot(null, s, null, null, null));
                break;
            case not null when template != null:
                var made = (View)template.CreateContent();
                made.BindingContext = header;
                (parent as ItemsView)?.AddLogicalChild(made);
                Walk(made);
                break;
        }
    }

    void ItemView(View view, Action tap, bool selected, bool header)
    {
        if (!view.IsVisible)
            return;
        if (tap != null)
            items[view] = tap;
        Item(view, Texts(view), () => TapAt(view), selected, header);
        indent++;
        inItem++;
        Walk(view);
        inItem--;
        indent--;
    }

    void Item(Element element, string shown, Action tap, bool selected, bool header = false) =>
        Line($"{(header ? "group" : "item")}: {shown}{(selected ? " (selected)" : "")}{IdOf(element)}", new Spot(element, shown, element?.AutomationId, tap, null));

    /// <summary>The texts of the labels in a view, in order, as one line.</summary>
    static string Texts(View view)
    {
        var texts = new List<string>();
        Collect(view, texts);
        return string.Join(" | ", texts);
    }

    static void Collect(Element element, List<string> texts)
    {
        if (element is VisualElement { IsVisible: false })
            return;
        if (element is Label label)
        {
            var shown = label.FormattedText is { } f ? string.Concat(f.Spans.Select(s => s.Text)) : label.Text;
            if (!string.IsNullOrWhiteSpace(shown))
                texts.Add(shown);
            return;
        }
        foreach (var child in ((IVisualTreeElement)element).GetVisualChildren())
            if (child is Element e)
                Collect(e, texts);
    }

    // ----- touch -----

    /// <summary>A tap reaches the innermost view under the finger that takes taps, as Android's touch dispatch does, and runs each of its tap gestures for one tap.</summary>
    void TapAt(Element element)
    {
        for (var e = element; e != null && e is not Page; e = e.Parent)
        {
            if (e is VisualElement { IsEnabled: false })
                return;
            if (Tappable(e) is { } taps)
            {
                // SendTapped gets a null position getter, so a handler that asks
                // TappedEventArgs.GetPosition for the finger's place gets no point here, unlike
                // Android, where the touch gives one.
                foreach (var tap in taps)
                    sendTapped.Invoke(tap, [e, null]);
                return;
            }
            if (items.TryGetValue(e, out var item))
            {
                item();
                return;
            }
        }
    }

    static bool InTappable(Element element)
    {
        for (var e = element.Parent; e != null && e is not Page; e = e.Parent)
            if (Tappable(e) != null)
                return true;
        return false;
    }

    /// <summary>The view's gestures that one tap runs; null when it takes no taps.</summary>
    static TapGestureRecognizer[] Tappable(Element element) =>
        (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().Where(t => t.NumberOfTapsRequired <= 1).ToArray() is { Length: > 0 } taps ? taps : null;

    /// <summary>A button's touch: the finger down, then lifted.</summary>
    static void Click(VisualElement button)
    {
        Touch.Down(button);
        Touch.Up(button);
    }

    /// <summary>
    /// A finger put on the middle of a drawn surface, moved dy down (up when negative), held still, then lifted.
    /// The platform's layout gives the surface the size its container asks for before anything is drawn on it.
    /// </summary>
    static void Drag(SKCanvasView canvas, double dy)
    {
        for (var e = canvas as VisualElement; canvas.Height <= 0 && e != null; e = e.Parent as VisualElement)
            if (e.WidthRequest > 0 && e.HeightRequest > 0)
                ((IView)canvas).Arrange(new Rect(0, 0, e.WidthRequest, e.HeightRequest));
        var touch = (ISKCanvasViewController)canvas;
        var from = new SKPoint((float)canvas.Width / 2, (float)canvas.Height / 2);
        // The finger jumps to the end point in one move, which is sent twice, unlike an Android
        // touch screen, which reports a stream of moves as the finger travels.
        var to = new SKPoint(from.X, from.Y + (float)dy);
        touch.OnTouch(new SKTouchEventArgs(1, SKTouchAction.Pressed, from, true));
        touch.OnTouch(new SKTouchEventArgs(1, SKTouchAction.Moved, to, true));
        touch.OnTouch(new SKTouchEventArgs(1, SKTouchAction.Moved, to, true));
        touch.OnTouch(new SKTouchEventArgs(1, SKTouchAction.Released, to, false));
    }

    static WeakReference<VisualElement> focused = new(null);

    static void Focus(VisualElement input)
    {
        if (focused.TryGetTarget(out var previous) && previous != input)
        {
            ((IView)previous).IsFocused = false;
            (previous.Handler?.PlatformView as Android.Views.View)?.ClearFocus();
        }
        focused = new(input);
        ((IView)input).IsFocused = true;
    }

    /// <summary>Types text as the keyboard does: the field is cleared, then one key at a time (each its own
    /// message on the main thread), within MaxLength; through the field's EditText where the app draws one.</summary>
    static void Type(InputView input, string text)
    {
        Focus(input);
        if (input.Handler?.PlatformView is Android.Widget.EditText field)
        {
            Touch.Type(field, text, input.Dispatcher);
            return;
        }
        input.Text = "";
        foreach (var key in text)
            input.Dispatcher.Dispatch(() =>
            {
                if ((input.Text?.Length ?? 0) < input.MaxLength)
                    input.Text += key;
            });
    }

    static string Off(VisualElement e) => e.IsEnabled ? "" : " (disabled)";
    static string IdOf(Element e) => string.IsNullOrEmpty(e?.AutomationId) ? "" : $" #{e.AutomationId}";
    static string Source(ImageSource source) => (source as FileImageSource)?.File ?? "";
}
