/*
 * Drives an entry's style and placeholder text from validation state held in attached properties.
 * A change to any style or state property goes through StylePropertyChanged. That callback makes
 * sure a ValidationBehavior is attached, adding the shared Default instance if none is, and then
 * restyles the entry. Placeholder properties refresh only the placeholders. Once attached, focus,
 * blur and text events call UpdateStyle, which picks one style by priority and then calls
 * UpdatePlaceholder. The behavior keeps no per-entry state, so one instance can serve many
 * entries.
 */
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Extensions;

namespace Lanmerix.Mobile.UI.Core.Behaviors;

public class ValidationBehavior : Behavior<LanmerixEntry>
{
    /// <summary>
    /// Each attached property is registered with LanmerixEntry as its declaring type. HasError
    /// starts false, so no error style shows until a binding or caller sets it true.
    /// </summary>
    public static readonly BindableProperty HasErrorProperty =
        BindableProperty.CreateAttached("HasError", typeof(bool), typeof(LanmerixEntry), false,
            propertyChanged: StylePropertyChanged);

    /// <summary>
    /// Defaults to true. When false, typing no longer restyles the entry, and only focus changes
    /// and property changes trigger updates.
    /// </summary>
    public static readonly BindableProperty UseDefaultPristineBehaviorProperty =
        BindableProperty.CreateAttached("UseDefaultPristineBehavior", typeof(bool), typeof(LanmerixEntry), true,
            propertyChanged: StylePropertyChanged);

    /// <summary>
    /// Defaults to true, so an unfocused fresh entry gets the pristine style. The error style and
    /// error placeholder stay hidden until this is set false.
    /// </summary>
    public static readonly BindableProperty IsPristineProperty =
        BindableProperty.CreateAttached("IsPristine", typeof(bool), typeof(LanmerixEntry), true,
            propertyChanged: StylePropertyChanged);

    /// <summary>
    /// Fallback for every state whose own style is null; it is also the style for empty, error-free
    /// text and the usual style while focused.
    /// </summary>
    public static readonly BindableProperty DefaultStyleProperty =
        BindableProperty.CreateAttached("DefaultStyle", typeof(Style), typeof(LanmerixEntry), default(Style),
            propertyChanged: StylePropertyChanged);

    public static readonly BindableProperty DoneStyleProperty =
        BindableProperty.CreateAttached("DoneStyle", typeof(Style), typeof(LanmerixEntry), default(Style),
            propertyChanged: StylePropertyChanged);

    public static readonly BindableProperty ErrorStyleProperty =
        BindableProperty.CreateAttached("ErrorStyle", typeof(Style), typeof(LanmerixEntry), default(Style),
            propertyChanged: StylePropertyChanged);

    public static readonly BindableProperty PristineStyleProperty =
        BindableProperty.CreateAttached("PristineStyle", typeof(Style), typeof(LanmerixEntry), default(Style),
            propertyChanged: StylePropertyChanged);

    /// <summary>
    /// When true, a focused entry that is not pristine and has an error keeps the error style
    /// instead of switching to the default one.
    /// </summary>
    public static readonly BindableProperty UpdateLiveProperty =
        BindableProperty.CreateAttached("UpdateLive", typeof(bool), typeof(LanmerixEntry), false,
            propertyChanged: StylePropertyChanged);

    /// <summary>
    /// When true, the error placeholder may also be applied while the entry is focused; otherwise
    /// it is applied only when unfocused.
    /// </summary>
    public static readonly BindableProperty UpdatePlaceholdersLiveProperty =
        BindableProperty.CreateAttached("UpdatePlaceholdersLive", typeof(bool), typeof(LanmerixEntry), false,
            propertyChanged: StylePropertyChanged);

    /// <summary>
    /// Placeholder strings use PlaceholderPropertyChanged, which refreshes only the placeholders
    /// and does not attach the behavior.
    /// </summary>
    public static readonly BindableProperty DefaultPlaceholderProperty =
        BindableProperty.CreateAttached("DefaultPlaceholder", typeof(string), typeof(LanmerixEntry), default(string),
            propertyChanged: PlaceholderPropertyChanged);

    public static readonly BindableProperty ErrorPlaceholderProperty =
        BindableProperty.CreateAttached("ErrorPlaceholder", typeof(string), typeof(LanmerixEntry), default(string),
            propertyChanged: PlaceholderPropertyChanged);

    public static readonly BindableProperty FocusedPlaceholderProperty =
        BindableProperty.CreateAttached("FocusedPlaceholder", typeof(string), typeof(LanmerixEntry), default(string),
            propertyChanged: PlaceholderPropertyChanged);

    /// <summary>
    /// Shared instance that CheckAttached adds to any entry lacking a ValidationBehavior; one
    /// instance can serve many entries because the handlers read all state from the sender.
    /// </summary>
    public static ValidationBehavior Default = new ValidationBehavior();

    protected override void OnAttachedTo(LanmerixEntry bindable)
    {
        base.OnAttachedTo(bindable);

        bindable.Unfocused += Unfocused;
        bindable.Focused += Focused;
        bindable.TextChanged += TextChanged;
    }

    protected override void OnDetachingFrom(LanmerixEntry bindable)
    {
        base.OnDetachingFrom(bindable);

        // Unsubscribing mirrors OnAttachedTo, so a detached entry stops being restyled by focus
        // and text events.
        bindable.Unfocused -= Unfocused;
        bindable.Focused -= Focused;
        bindable.TextChanged -= TextChanged;
    }

    private void Focused(object sender, FocusEventArgs e)
    {
        // The sender is walked up to its LanmerixEntry, so events raised by an inner element still
        // restyle the owning entry.
        UpdateStyle(((Element)sender).ParentElement<LanmerixEntry>(), true);
    }

    private void Unfocused(object sender, FocusEventArgs e)
    {
        // Passing false sends the entry through the pristine, error, empty-text and done branches
        // of UpdateStyle.
        UpdateStyle(((Element)sender).ParentElement<LanmerixEntry>(), false);
    }

    private void TextChanged(object sender, TextChangedEventArgs e)
    {
        var entry = ((Element)sender).ParentElement<LanmerixEntry>();
        // Restyles on each text change using the current focus state, so a focused entry normally
        // keeps its focused style while typing. This handler does not change IsPristine or
        // HasError.
        if ((bool)entry.GetValue(UseDefaultPristineBehaviorProperty))
        {
            UpdateStyle(entry, entry.IsFocused);
        }
    }

    /// <summary>
    /// Chooses one style by priority: focused, then pristine, then error, then empty text, then
    /// done, each falling back to DefaultStyle when its own style is null. Example: unfocused,
    /// IsPristine false, HasError true and ErrorStyle null gives DefaultStyle.
    /// </summary>
    private static void UpdateStyle(LanmerixEntry entry, bool isFocused)
    {
        if (isFocused)
        {
            UpdateFocusedStyle(entry);
        }
        else if (GetIsPristine(entry))
        {
            entry.Style = GetPristineStyle(entry) ?? GetDefaultStyle(entry);
        }
        else if (GetHasError(entry))
        {
            entry.Style = GetErrorStyle(entry) ?? GetDefaultStyle(entry);
        }
        else if (string.IsNullOrEmpty(entry.Text))
        {
            // A non-pristine, error-free entry with empty text gets the default style rather than
            // the done style.
            entry.Style = GetDefaultStyle(entry);
        }
        else
        {
            entry.Style = GetDoneStyle(entry) ?? GetDefaultStyle(entry);
        }

        // Placeholders are refreshed after each style change, so both reflect the same state.
        UpdatePlaceholder(entry, isFocused);
    }

    private static void UpdateFocusedStyle(LanmerixEntry entry)
    {
        // While focused the default style is used, unless UpdateLive is on and the entry is
        // non-pristine and in error; then the error style applies, or the default one if none is
        // set.
        if (GetUpdateLive(entry) && !GetIsPristine(entry) && GetHasError(entry))
        {
            entry.Style = GetErrorStyle(entry) ?? GetDefaultStyle(entry);
            return;
        }

        entry.Style = GetDefaultStyle(entry);
    }

    /// <summary>
    /// Picks placeholders by priority: error, then focused, then default, then empty strings.
    /// </summary>
    private static void UpdatePlaceholder(LanmerixEntry entry, bool isFocused)
    {
        var errorPlaceholder = GetErrorPlaceholder(entry);
        var focusedPlaceholder = GetFocusedPlaceholder(entry);
        var defaultPlaceholder = GetDefaultPlaceholder(entry);

        // The error branch sets only EditingPlaceholder and leaves Placeholder as it was. It needs
        // non-blank error text and a non-pristine entry with an error, plus either no focus or
        // UpdatePlaceholdersLive on.
        if ((!isFocused || GetUpdatePlaceholdersLive(entry)) &&
            !string.IsNullOrWhiteSpace(errorPlaceholder) &&
            !GetIsPristine(entry) &&
            GetHasError(entry))
        {
            entry.EditingPlaceholder = errorPlaceholder;
            return;
        }

        if (isFocused && !string.IsNullOrWhiteSpace(focusedPlaceholder))
        {
            // When focused, Placeholder shows the focused text while EditingPlaceholder keeps the
            // default text, which may be null or blank.
            entry.Placeholder = focusedPlaceholder;
            entry.EditingPlaceholder = defaultPlaceholder;
            return;
        }

        if (!string.IsNullOrWhiteSpace(defaultPlaceholder))
        {
            entry.Placeholder = defaultPlaceholder;
            entry.EditingPlaceholder = defaultPlaceholder;
            return;
        }

        // With no usable placeholder text both are cleared, so no earlier text lingers.
        entry.Placeholder = string.Empty;
        entry.EditingPlaceholder = string.Empty;
    }

    /// <summary>
    /// Each Get and Set pair below reads or writes one attached property; a Set that changes the
    /// value fires that property's change callback.
    /// </summary>
    public static bool GetHasError(BindableObject bindable)
    {
        return (bool)bindable.GetValue(HasErrorProperty);
    }

    public static void SetHasError(BindableObject bindable, bool value)
    {
        bindable.SetValue(HasErrorProperty, value);
    }

    public static bool GetIsPristine(BindableObject bindable)
    {
        return (bool)bindable.GetValue(IsPristineProperty);
    }

    public static void SetIsPristine(BindableObject bindable, bool value)
    {
        bindable.SetValue(IsPristineProperty, value);
    }

    public static bool GetUseDefaultPristineBehavior(BindableObject bindable)
    {
        return (bool)bindable.GetValue(UseDefaultPristineBehaviorProperty);
    }

    public static void SetUseDefaultPristineBehavior(BindableObject bindable, bool value)
    {
        bindable.SetValue(UseDefaultPristineBehaviorProperty, value);
    }

    public static Style GetDefaultStyle(BindableObject bindable)
    {
        return (Style)bindable.GetValue(DefaultStyleProperty);
    }

    public static void SetDefaultStyle(BindableObject bindable, Style value)
    {
        bindable.SetValue(DefaultStyleProperty, value);
    }

    public static Style GetDoneStyle(BindableObject bindable)
    {
        return (Style)bindable.GetValue(DoneStyleProperty);
    }

    public static void SetDoneStyle(BindableObject bindable, Style value)
    {
        bindable.SetValue(DoneStyleProperty, value);
    }

    public static Style GetErrorStyle(BindableObject bindable)
    {
        return (Style)bindable.GetValue(ErrorStyleProperty);
    }

    public static void SetErrorStyle(BindableObject bindable, Style value)
    {
        bindable.SetValue(ErrorStyleProperty, value);
    }

    public static Style GetPristineStyle(BindableObject bindable)
    {
        return (Style)bindable.GetValue(PristineStyleProperty);
    }

    public static void SetPristineStyle(BindableObject bindable, Style value)
    {
        bindable.SetValue(PristineStyleProperty, value);
    }

    public static bool GetUpdateLive(BindableObject bindable)
    {
        return (bool)bindable.GetValue(UpdateLiveProperty);
    }

    public static void SetUpdateLive(BindableObject bindable, bool value)
    {
        bindable.SetValue(UpdateLiveProperty, value);
    }

    public static bool GetUpdatePlaceholdersLive(BindableObject bindable)
    {
        return (bool)bindable.GetValue(UpdatePlaceholdersLiveProperty);
    }

    public static void SetUpdatePlaceholdersLive(BindableObject bindable, bool value)
    {
        bindable.SetValue(UpdatePlaceholdersLiveProperty, value);
    }

    public static string GetDefaultPlaceholder(BindableObject bindable)
    {
        return (string)bindable.GetValue(DefaultPlaceholderProperty);
    }

    public static void SetDefaultPlaceholder(BindableObject bindable, string value)
    {
        bindable.SetValue(DefaultPlaceholderProperty, value);
    }

    public static string GetErrorPlaceholder(BindableObject bindable)
    {
        return (string)bindable.GetValue(ErrorPlaceholderProperty);
    }

    public static void SetErrorPlaceholder(BindableObject bindable, string value)
    {
        bindable.SetValue(ErrorPlaceholderProperty, value);
    }

    public static string GetFocusedPlaceholder(BindableObject bindable)
    {
        return (string)bindable.GetValue(FocusedPlaceholderProperty);
    }

    public static void SetFocusedPlaceholder(BindableObject bindable, string value)
    {
        bindable.SetValue(FocusedPlaceholderProperty, value);
    }

    /// <summary>
    /// Runs for each change to a style or state property; setting a value equal to the current one
    /// raises no callback. The cast assumes the property was set on a LanmerixEntry.
    /// </summary>
    private static void StylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var entry = bindable as LanmerixEntry;
        // Attaching first ensures that later focus and text events keep restyling the entry after
        // this update.
        CheckAttached(entry);
        UpdateStyle(entry, entry.IsFocused);
    }

    private static void PlaceholderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var entry = bindable as LanmerixEntry;
        // Refreshes the placeholders with the current focus state but leaves the style and the
        // behavior list untouched.
        UpdatePlaceholder(entry, entry.IsFocused);
    }

    private static void CheckAttached(LanmerixEntry entry)
    {
        // Checks for any ValidationBehavior instance, not just Default, so an entry given its own
        // instance in markup does not get a second one. Adding Default runs OnAttachedTo and
        // subscribes its events.
        if (!entry.Behaviors.Any(x => x is ValidationBehavior))
        {
            entry.Behaviors.Add(Default);
        }
    }

    public static void ForceUpdateStyle(LanmerixEntry entry, bool isFocused)
    {
        // Lets callers restyle with a focus flag of their choosing instead of the entry's
        // IsFocused, without waiting for an event.
        UpdateStyle(entry, isFocused);
    }
}
