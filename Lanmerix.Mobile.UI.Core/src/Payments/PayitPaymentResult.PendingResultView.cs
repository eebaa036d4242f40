/*
 * Builds, in code, the pending-payment screen of a payment result page: a two-row grid with three
 * formatted message labels above a close button. Styles and the amount converter come from
 * FindResource, which checks the page's resources before the application's. The amount text and
 * the button command are bindings, so they resolve against the page's BindingContext through the
 * PaymentAmount and DoneCommand paths.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Feedback;
using Lanmerix.Mobile.UI.Core.Payments;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PayitPaymentResult : LanmerixContentPage
{
    private Grid CreatePendingResultView()
    {
        // The Star row takes all remaining height for the messages, while the Auto row sizes to
        // the button and keeps it at the bottom.
        var layout = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto)
            },
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var messageLayout = new StackLayout();
        Grid.SetRow(messageLayout, 0);

        // A null from FindResource casts to a null Style and leaves the default look, but a
        // resource of another type under this key makes the cast throw.
        var pendingLabel = new Label { Style = (Style)FindResource("PrimaryLabel") };
        var pendingText = new FormattedString();
        pendingText.Spans.Add(new Span { Text = "Thank you, your payment of ", FontAttributes = FontAttributes.Bold });
        var amountSpan = new Span();
        // The amount is bound rather than set, so its text is the converter's output for
        // PaymentAmount, with the pipe-separated parameter handed to the converter as is.
        amountSpan.SetBinding(Span.TextProperty, new Binding(
            "PaymentAmount",
            converter: (IValueConverter)FindResource("ConvertFormattedAmount"),
            converterParameter: "true|true|false"));
        amountSpan.FontAttributes = FontAttributes.Bold;
        pendingText.Spans.Add(amountSpan);
        pendingText.Spans.Add(new Span { Text = " is pending.", FontAttributes = FontAttributes.Bold });
        pendingLabel.FormattedText = pendingText;
        messageLayout.Children.Add(pendingLabel);

        var statusLabel = new Label { Style = (Style)FindResource("SecondaryLabel") };
        var statusText = new FormattedString();
        statusText.Spans.Add(new Span { Text = "We are unable to get a confirmed status from your bank on this payment. We'll update your balance automatically within" });
        statusText.Spans.Add(new Span { Text = " 4 working days", TextColor = Color.FromArgb("#007BB5") });
        statusText.Spans.Add(new Span { Text = ", otherwise your bank has declined the payment." });
        statusLabel.FormattedText = statusText;
        messageLayout.Children.Add(statusLabel);

        var contactLabel = new Label { Style = (Style)FindResource("AdditionalLabel") };
        var contactText = new FormattedString();
        contactText.Spans.Add(new Span { Text = "You can contact your bank to get an update " });
        contactText.Spans.Add(new Span { Text = "on the payment." });
        contactLabel.FormattedText = contactText;
        messageLayout.Children.Add(contactLabel);

        layout.Children.Add(messageLayout);

        var buttonLayout = new StackLayout();
        Grid.SetRow(buttonLayout, 1);

        var closeButton = new LanmerixButton();
        // The label is resolved once here by calling the translation extension directly with no
        // service provider, not through a binding.
        closeButton.SetValue(LanmerixButton.TextProperty, ((IMarkupExtension)new TranslateExtension { Text = "CloseButton" }).ProvideValue(null));
        closeButton.Style = (Style)FindResource("ButtoncloseStyle");
        closeButton.VerticalOptions = LayoutOptions.CenterAndExpand;
        closeButton.SetBinding(ContentButton.CommandProperty, "DoneCommand");
        closeButton.AutomationId = "CompleteButton";
        buttonLayout.Children.Add(closeButton);

        layout.Children.Add(buttonLayout);

        return layout;
    }

    private object FindResource(string key)
    {
        // Page resources are searched first, so a page-level entry overrides an application entry
        // with the same key.
        if (Resources.TryGetValue(key, out var value))
            return value;

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;

        // Callers cast this result, so a missing key yields a null style or converter rather than
        // an exception.
        return null;
    }
}
