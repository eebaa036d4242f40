/*
 * Wraps a FlatEntry between two content slots, with a small label above them. Each of this view's
 * own bindable properties is bound into the inner entry. Text is bound two-way, so values set here
 * flow down and typed text flows back. The entry's TextChanged, Focused and Unfocused handlers
 * first refresh the label above, then raise this view's events of the same names. IsFocused and
 * Focus are answered by the inner entry.
 */
using Lanmerix.Mobile.UI.Core.Converters;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// The app's text field: an entry with optional views on its left and right, and above it the
/// EditingPlaceholder (shown while the field has text or focus). Text, focus and text-change
/// events come from the inner entry, so a handler's sender is that entry (whose ParentElement is
/// this field).
/// </summary>
public class LanmerixEntry : ContentView
{
    /// <summary>
    /// A field's text is never null, as on the phone: a view model's unset value shows as empty,
    /// and the entry behaviours read the text as it changes.
    /// </summary>
    public static readonly BindableProperty TextProperty =
        BindableProperty.Create(nameof(Text), typeof(string), typeof(LanmerixEntry), string.Empty, BindingMode.TwoWay,
            coerceValue: (_, value) => value ?? string.Empty);

    public static readonly BindableProperty PlaceholderProperty =
        BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(LanmerixEntry), string.Empty);

    /// <summary>
    /// Changing the label's text also rechecks its visibility, so setting it to empty hides the
    /// label.
    /// </summary>
    public static readonly BindableProperty EditingPlaceholderProperty =
        BindableProperty.Create(nameof(EditingPlaceholder), typeof(string), typeof(LanmerixEntry), string.Empty,
            propertyChanged: (bindable, _, _) => ((LanmerixEntry)bindable).UpdateEditingPlaceholder());

    public static readonly BindableProperty KeyboardProperty =
        BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(LanmerixEntry), Keyboard.Default);

    /// <summary>
    /// Coercion runs before the value is stored, so the inner entry's MaxLength only receives
    /// non-negative values: −1 becomes int.MaxValue, and 10 stays 10.
    /// </summary>
    public static readonly BindableProperty MaximumLengthProperty =
        BindableProperty.Create(nameof(MaximumLength), typeof(int), typeof(LanmerixEntry), int.MaxValue,
            coerceValue: (_, value) => (int)value < 0 ? int.MaxValue : value);

    public static readonly BindableProperty IsPasswordProperty =
        BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(LanmerixEntry), false);

    public static readonly BindableProperty FormatterProperty =
        BindableProperty.Create(nameof(Formatter), typeof(ValueConverter<string, string>), typeof(LanmerixEntry));

    public static readonly BindableProperty HasDefaultFocusProperty =
        BindableProperty.Create(nameof(HasDefaultFocus), typeof(bool), typeof(LanmerixEntry), false);

    public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create(nameof(FontSize), typeof(double), typeof(LanmerixEntry), 16.0);

    public static readonly BindableProperty FontFamilyProperty =
        BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(LanmerixEntry));

    public static readonly BindableProperty TextColorProperty =
        BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LanmerixEntry), Colors.Black);

    /// <summary>
    /// Setting a view puts it in the left slot; setting null empties the slot.
    /// </summary>
    public static readonly BindableProperty LeftContentProperty =
        BindableProperty.Create(nameof(LeftContent), typeof(View), typeof(LanmerixEntry),
            propertyChanged: (bindable, _, newValue) => ((LanmerixEntry)bindable).leftContent.Content = (View)newValue);

    public static readonly BindableProperty RightContentProperty =
        BindableProperty.Create(nameof(RightContent), typeof(View), typeof(LanmerixEntry),
            propertyChanged: (bindable, _, newValue) => ((LanmerixEntry)bindable).rightContent.Content = (View)newValue);

    private readonly FlatEntry entry = new() { HorizontalOptions = LayoutOptions.FillAndExpand };
    /// <summary>
    /// The label uses a fixed 12-point font and stays hidden until UpdateEditingPlaceholder shows
    /// it.
    /// </summary>
    private readonly Label editingPlaceholder = new() { FontSize = 12, IsVisible = false };
    private readonly ContentView leftContent = new() { VerticalOptions = LayoutOptions.Center };
    private readonly ContentView rightContent = new() { VerticalOptions = LayoutOptions.Center };

    public LanmerixEntry()
    {
        // The binding is two-way: typed text updates Text, and because Text is coerced, the entry
        // is never handed null.
        entry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
        entry.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(Placeholder), source: this));
        entry.SetBinding(InputView.KeyboardProperty, new Binding(nameof(Keyboard), source: this));
        entry.SetBinding(InputView.MaxLengthProperty, new Binding(nameof(MaximumLength), source: this));
        entry.SetBinding(Entry.IsPasswordProperty, new Binding(nameof(IsPassword), source: this));
        entry.SetBinding(FlatEntry.FormatterProperty, new Binding(nameof(Formatter), source: this));
        entry.SetBinding(Entry.FontSizeProperty, new Binding(nameof(FontSize), source: this));
        entry.SetBinding(Entry.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
        entry.SetBinding(Entry.TextColorProperty, new Binding(nameof(TextColor), source: this));
        // ClassId and AutomationId are copied down, so the inner entry carries the same ids as
        // this view.
        entry.SetBinding(ClassIdProperty, new Binding(nameof(ClassId), source: this));
        entry.SetBinding(AutomationIdProperty, new Binding(nameof(AutomationId), source: this));
        editingPlaceholder.SetBinding(Label.TextProperty, new Binding(nameof(EditingPlaceholder), source: this));

        // The label is updated before the event is passed on, so handlers already see it in its
        // new state.
        entry.TextChanged += (sender, e) =>
        {
            UpdateEditingPlaceholder();
            TextChanged?.Invoke(sender, e);
        };
        entry.Focused += (sender, e) =>
        {
            UpdateEditingPlaceholder();
            Focused?.Invoke(sender, e);
        };
        entry.Unfocused += (sender, e) =>
        {
            UpdateEditingPlaceholder();
            Unfocused?.Invoke(sender, e);
        };

        // The label sits above a row made of the left slot, the entry and the right slot, 4 units
        // apart.
        Content = new VerticalStackLayout
        {
            Children =
            {
                editingPlaceholder,
                new HorizontalStackLayout { Spacing = 4, Children = { leftContent, entry, rightContent } }
            }
        };
    }

    public event EventHandler<TextChangedEventArgs> TextChanged;

    /// <summary>
    /// The new keyword hides VisualElement.Focused. A handler added through a VisualElement-typed
    /// reference attaches to the base event, not to this one, which is the event raised from the
    /// entry.
    /// </summary>
    public new event EventHandler<FocusEventArgs> Focused;

    public new event EventHandler<FocusEventArgs> Unfocused;

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public string EditingPlaceholder
    {
        get => (string)GetValue(EditingPlaceholderProperty);
        set => SetValue(EditingPlaceholderProperty, value);
    }

    public Keyboard Keyboard
    {
        get => (Keyboard)GetValue(KeyboardProperty);
        set => SetValue(KeyboardProperty, value);
    }

    /// <summary>The longest text allowed; -1 (or any negative) for no limit.</summary>
    public int MaximumLength
    {
        get => (int)GetValue(MaximumLengthProperty);
        set => SetValue(MaximumLengthProperty, value);
    }

    public bool IsPassword
    {
        get => (bool)GetValue(IsPasswordProperty);
        set => SetValue(IsPasswordProperty, value);
    }

    public ValueConverter<string, string> Formatter
    {
        get => (ValueConverter<string, string>)GetValue(FormatterProperty);
        set => SetValue(FormatterProperty, value);
    }

    public bool HasDefaultFocus
    {
        get => (bool)GetValue(HasDefaultFocusProperty);
        set => SetValue(HasDefaultFocusProperty, value);
    }

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    public string FontFamily
    {
        get => (string)GetValue(FontFamilyProperty);
        set => SetValue(FontFamilyProperty, value);
    }

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public View LeftContent
    {
        get => (View)GetValue(LeftContentProperty);
        set => SetValue(LeftContentProperty, value);
    }

    public View RightContent
    {
        get => (View)GetValue(RightContentProperty);
        set => SetValue(RightContentProperty, value);
    }

    /// <summary>
    /// This hides the base IsFocused; read through a base-typed reference, it returns this
    /// ContentView's own state instead.
    /// </summary>
    public new bool IsFocused => entry.IsFocused;

    public new bool Focus() => entry.Focus();

    /// <summary>
    /// For example, with the label text set: an empty, unfocused entry hides the label, focusing
    /// the entry shows it, and text typed before losing focus keeps it shown. An empty
    /// EditingPlaceholder keeps the label hidden in every case.
    /// </summary>
    private void UpdateEditingPlaceholder() =>
        editingPlaceholder.IsVisible = !string.IsNullOrEmpty(EditingPlaceholder) && (!string.IsNullOrEmpty(entry.Text) || entry.IsFocused);
}
