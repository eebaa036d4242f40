/*
 * Shows a payment's choices: a carousel item template built in code displays each option's title,
 * formatted amount and description in a shadowed frame, and a content slot lets the hosting page
 * put its own button under the options. Focus changes on the amount entry are passed to the
 * binding context when it is an IPaymentOptionsPageViewModel. Styles and the amount converter are
 * looked up in this view's resources first, then in the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Payments;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PaymentOptions : ContentView
{
    private ScrollView scrollView;
    private StackLayout stackLayout;
    private IndicatorView indicatorView;
    private Label paymentRecommendedDescriptor, paymentRecommendedAmount, paymentOverlimitDescriptor, paymentOverlimitAmount;
    private Label paymentMinimumDescriptor, paymentMinimumAmount, paymentFullBalanceDescriptor, paymentFullBalanceAmount;
    private LanmerixCurrencyEntry paymentAmountEntry;
    private StackLayout errorMessage;
    private ContentView buttonContentContainer;

    public PaymentOptions()
    {
        InitializeComponent();
    }

    /// <summary>The page's button under the options (BeginPaymentPage sets its Next button here).</summary>
    public View ButtonContent
    {
        get => buttonContentContainer.Content;
        set => buttonContentContainer.Content = value;
    }

    /// <summary>
    /// Tells the payment options whether the amount entry has focus.
    /// </summary>
    private void EntryFocusChanged(object sender, FocusEventArgs e)
    {
        // Any other binding context, or a null PaymentOptions, is ignored, so the handler does
        // nothing on an unbound view.
        if (BindingContext is IPaymentOptionsPageViewModel page && page.PaymentOptions != null)
            page.PaymentOptions.EnterAmountFocused = e.IsFocused;
    }

    private DataTemplate CreatePaymentItemTemplate()
    {
        // The factory runs once per item, so each carousel item gets its own labels, bound to that
        // item's Title, Amount and Description.
        return new DataTemplate(() =>
        {
            var headerLabel = new Label
            {
                Style = (Style)FindResource("PaymentCarouselHeader"),
                HorizontalOptions = LayoutOptions.Center,
                AutomationId = "PaymentCarouselHeader"
            };
            headerLabel.SetBinding(Label.TextProperty, new Binding("Title"));

            var amountLabel = new Label
            {
                Style = (Style)FindResource("PaymentCarouselAmount"),
                HorizontalOptions = LayoutOptions.Center,
                AutomationId = "PaymentCarouselAmount"
            };
            // If FormattedAmountConverter is not found, FindResource returns null and Amount is
            // bound with no converter.
            amountLabel.SetBinding(Label.TextProperty, new Binding("Amount", converter: (IValueConverter)FindResource("FormattedAmountConverter")));

            var descriptionLabel = new Label
            {
                Style = (Style)FindResource("PaymentCarouselDescription"),
                HorizontalOptions = LayoutOptions.Center,
                AutomationId = "PaymentCarouselDescription"
            };
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("Description"));

            var stack = new StackLayout
            {
                Spacing = 0
            };
            stack.Children.Add(headerLabel);
            stack.Children.Add(amountLabel);
            stack.Children.Add(descriptionLabel);

            // The 30-unit bottom margin leaves space below each card, and the outer 16-unit
            // horizontal padding insets the card from the item's edges.
            var frame = new ExtendedFrame
            {
                HasShadow = true,
                Padding = new Thickness(14, 16),
                Margin = new Thickness(0, 0, 0, 30),
                Content = stack
            };

            return new ContentView
            {
                Padding = new Thickness(16, 2),
                Content = frame
            };
        });
    }

    private object FindResource(string key)
    {
        // A key defined in both places resolves to this view's value; a key found in neither
        // yields null, which the casts above pass on as no style.
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;

        if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;

        return null;
    }
}
