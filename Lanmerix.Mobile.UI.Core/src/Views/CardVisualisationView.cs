/*
 * Draws a payment card mock-up whose number, name, expiry and brand image are bindable properties,
 * and colours each text section to show real data, a placeholder or an error. Callers push data in
 * through UpdateFromPaymentCard or UpdateFromBuilder, which set the properties and pick a colour
 * state for each section. SetSectionSelectedState remembers one selected section and returns it to
 * the default colour before colouring the next. Setting CardType looks up a brand image file name
 * and assigns it to CardBrandImage. Colours are read from application resources, so
 * Application.Current and those keys must exist before any section state is set.
 */
using Lanmerix.Mobile.Common.Domain;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;
using Microsoft.Maui.Controls.Xaml;

namespace Lanmerix.Mobile.UI.Core.Views;

/// <summary>
/// A view that displays an abstract depiction of a <see cref="PaymentCard"/>.
/// 
/// It is able to display a view with masked or unmasked number and expiry date,
/// allows a brand mark to be shown, and can display an error state.
/// </summary>
public partial class CardVisualisationView : ContentView
{
    /// <summary>
    /// Placeholder text used as the property default and whenever the source has no number.
    /// </summary>
    private const string BlankCardNumber = "---- ---- ---- ----";
    private const string BlankName = "---";

    /// <summary>
    /// These properties default to two-way binding, so a binding on them can also write the view's
    /// value back to its source.
    /// </summary>
    public static readonly BindableProperty CardNumberProperty = BindableProperty.Create(
        nameof(CardNumber),
        typeof(string),
        typeof(CardVisualisationView),
        BlankCardNumber,
        BindingMode.TwoWay);

    public static readonly BindableProperty NameProperty = BindableProperty.Create(
        nameof(Name),
        typeof(string),
        typeof(CardVisualisationView),
        BlankName,
        BindingMode.TwoWay);

    public static readonly BindableProperty ExpiryProperty = BindableProperty.Create(
        nameof(Expiry),
        typeof(ExpiryDate),
        typeof(CardVisualisationView),
        default(ExpiryDate),
        BindingMode.TwoWay);

    public static readonly BindableProperty CardBrandImageProperty = BindableProperty.Create(
        nameof(CardBrandImage),
        typeof(ImageSource),
        typeof(CardVisualisationView),
        null,
        BindingMode.TwoWay);

    /// <summary>
    /// Only this property has a change handler, which keeps CardBrandImage in step with the card
    /// type.
    /// </summary>
    public static readonly BindableProperty CardTypeProperty = BindableProperty.Create(
        nameof(CardType),
        typeof(PaymentCardType),
        typeof(CardVisualisationView),
        PaymentCardType.Unknown,
        defaultBindingMode: BindingMode.TwoWay,
        propertyChanged: HandlePaymentCardTypeChanged,
        propertyChanging: null,
        coerceValue: null,
        defaultValueCreator: null);

    /// <summary>
    /// Each state maps to one application colour resource in GetColorForState.
    /// </summary>
    public enum SelectedState
    {
        Default,
        Dimmed,
        Errored,
    }

    /// <summary>
    /// None means no section is tracked, and it colours no label.
    /// </summary>
    public enum StateSection
    {
        None,
        Number,
        Name,
        Expiry,
    }
    /// <summary>
    /// The section last coloured by SetSectionSelectedState, which is the next one reset to
    /// Default; it starts as None.
    /// </summary>
    private CardVisualisationView.StateSection selectedSection;
    
    public CardVisualisationView()
    {
        InitializeComponent();

        // The view binds to its own properties, so XAML bindings inside it resolve against
        // CardNumber, Name and the others.
        BindingContext = this;
        selectedSection = StateSection.None;
    }

    public string CardNumber
    {
        get => (string)GetValue(CardNumberProperty);
        set => SetValue(CardNumberProperty, value);
    }

    public string Name
    {
        get => (string)GetValue(NameProperty);
        set => SetValue(NameProperty, value);
    }

    public ExpiryDate Expiry
    {
        get => (ExpiryDate)GetValue(ExpiryProperty);
        set => SetValue(ExpiryProperty, value);
    }

    public ImageSource CardBrandImage
    {
        get => (ImageSource)GetValue(CardBrandImageProperty);
        set => SetValue(CardBrandImageProperty, value);
    }

    public PaymentCardType CardType
    {
        get => (PaymentCardType)GetValue(CardTypeProperty);
        set => SetValue(CardTypeProperty, value);
    }

    private static void HandlePaymentCardTypeChanged(BindableObject bindable, object? oldValue, object? newValue)
    {
        CardVisualisationView? view = (CardVisualisationView)bindable;

        // The file name is cast to an ImageSource; any type other than Visa gives null, which
        // clears the brand image.
        view.CardBrandImage = (ImageSource?)GetCardImageSourceName((PaymentCardType)newValue!);
    }

    /// <summary>
    /// Any value not listed falls through to the default text colour; a resource that isn't a Color
    /// fails the cast.
    /// </summary>
    private Color GetColorForState(SelectedState state)
    {
        switch (state)
        {
            case SelectedState.Dimmed:
                return (Color)Application.Current!.Resources["GlobalColorTextDefaultAlpha"];
            case SelectedState.Errored:
                return (Color)Application.Current!.Resources["GlobalColorValidationFailed"];
            case SelectedState.Default:
            default:
                return (Color)Application.Current!.Resources["GlobalColorTextDefault"];
        }
    }

    private void _SetSectionSelectedState(StateSection section, SelectedState state)
    {
        Color textColor = GetColorForState(state);
        // The shadow label gets the same colour at 40% of its alpha, so an opaque colour with
        // alpha 1.0 gives a shadow with alpha 0.4.
        Color shadowColor = textColor.MultiplyAlpha(0.4f);

        switch (section)
        {
            case StateSection.Number:
                labelCardNumber.TextColor = textColor;
                labelCardNumberShadow.TextColor = shadowColor;
                break;
            case StateSection.Name:
                labelName.TextColor = textColor;
                labelNameShadow.TextColor = shadowColor;
                break;
            case StateSection.Expiry:
                labelExpiry.TextColor = textColor;
                labelExpiryShadow.TextColor = shadowColor;
                break;
        }
    }

    public void SetSectionSelectedState(StateSection section, SelectedState state)
    {
        // Because the previous section is reset first, at most one section keeps a non-default
        // colour at any time.
        if (selectedSection != StateSection.None)
        {
            _SetSectionSelectedState(selectedSection, SelectedState.Default);
        }

        selectedSection = section;

        // Passing None clears the selection without colouring anything new.
        if (selectedSection != StateSection.None)
        {
            _SetSectionSelectedState(section, state);
        }
    }

    /// <summary>
    /// A null card is handled like a card with every field empty, so each section shows its
    /// placeholder.
    /// </summary>
    public void UpdateFromPaymentCard(Lanmerix.Mobile.Common.Domain.PaymentCard? card)
    {
        if (card != null && !string.IsNullOrEmpty(card.Number))
        {
            SetSectionSelectedState(StateSection.Number, SelectedState.Default);
            CardNumber = card.Number;
        }
        else
        {
            SetSectionSelectedState(StateSection.Number, SelectedState.Dimmed);
            CardNumber = BlankCardNumber;
        }

        if (card != null && !string.IsNullOrEmpty(card.Name))
        {
            SetSectionSelectedState(StateSection.Name, SelectedState.Default);
            Name = card.Name;
        }
        else
        {
            SetSectionSelectedState(StateSection.Name, SelectedState.Dimmed);
            Name = BlankName;
        }

        // Setting CardType runs HandlePaymentCardTypeChanged, which also updates the brand image.
        CardType = card == null ? PaymentCardType.Unknown : card.Type;
        Expiry = card == null ? ExpiryDate.Empty : card.Expiry;
        // The expiry section is dimmed only when the expiry equals ExpiryDate.Empty.
        SetSectionSelectedState(StateSection.Expiry, Expiry == ExpiryDate.Empty ? SelectedState.Dimmed : SelectedState.Default);
    }

    /// <summary>
    /// Unlike UpdateFromPaymentCard, this method leaves CardType and the brand image unchanged.
    /// </summary>
    public void UpdateFromBuilder(PaymentCardBuilder builder)
    {
        if (builder != null && !string.IsNullOrEmpty(builder.Number))
        {
            SetSectionSelectedState(StateSection.Number, SelectedState.Default);
            CardNumber = builder.Number;
        }
        else
        {
            SetSectionSelectedState(StateSection.Number, SelectedState.Dimmed);
            CardNumber = BlankCardNumber;
        }

        if (builder != null && !string.IsNullOrEmpty(builder.Name))
        {
            SetSectionSelectedState(StateSection.Name, SelectedState.Default);
            Name = builder.Name;
        }
        else
        {
            SetSectionSelectedState(StateSection.Name, SelectedState.Dimmed);
            Name = BlankName;
        }

        // A null builder gives ExpiryDate.Empty, just as a null card does above.
        Expiry = builder != null ? builder.Expiry : ExpiryDate.Empty;
        SetSectionSelectedState(StateSection.Expiry, Expiry.IsValid == false ? SelectedState.Default : SelectedState.Default);
    }

    /// <summary>
    /// Only Visa has a logo; every other type, including None, yields null and no
    /// image.
    /// </summary>
    public static string? GetCardImageSourceName(PaymentCardType type)
    {
        // The returned name is a bundled image file name that MAUI resolves when it is turned into
        // an ImageSource.
        switch (type)
        {
            case PaymentCardType.Visa:
                return "visaIcon.png";
            default:
                return null;
        }
    }
}
