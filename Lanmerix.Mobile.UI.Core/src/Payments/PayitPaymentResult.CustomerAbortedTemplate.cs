/*
 * Builds in code the view shown when a customer aborts a payment: a two-row grid whose upper,
 * star-sized row holds a bold heading, a "no payment made" line and an amount reminder, and whose
 * lower, auto-sized row holds the payment and close buttons. Styles and the amount converter are
 * fetched by key through FindStaticResource. Text, visibility and commands are bound by property
 * name to whatever binding context the returned tree receives, so those names must match that
 * context's properties.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PayitPaymentResult : LanmerixContentPage
{
    /// <summary>
    /// Builds a new view tree on every call; the object return type leaves any cast to the caller.
    /// </summary>
    [SuppressMessage("ReSharper", "InvokeAsExtensionMethod", Justification = "Refactor is not required")]
    private object LoadDataTemplate()
    {
        var paymentAmountSpan = new Span
        {
            TextColor = Color.FromArgb("007BB5")
        };
        // The amount shown is PaymentAmountToShow after it passes through the
        // ConvertFormattedAmount converter, not the raw bound value.
        paymentAmountSpan.SetBinding(
            Span.TextProperty,
            new Binding("PaymentAmountToShow", converter: (IValueConverter)FindStaticResource("ConvertFormattedAmount")));

        var messageEndingSpan = new Span();
        messageEndingSpan.SetBinding(Span.TextProperty, "CancelledPaymentScreenMsgEnding");

        // The reminder reads as one sentence made of three spans: the fixed lead-in, the colored
        // amount, then the bound ending, so span order sets word order.
        var cancelledPaymentLabel = new Label
        {
            Style = (Style)FindStaticResource("SecondaryLabel"),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = "You still need to pay " },
                    paymentAmountSpan,
                    messageEndingSpan
                }
            }
        };
        // Only this reminder label is hidden when ShowCancelledPaymentMessage is false; the
        // heading and the "no payment" line stay visible.
        cancelledPaymentLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowCancelledPaymentMessage");

        var makeAPaymentButton = new LanmerixButton
        {
            Text = "Make a payment",
            Style = (Style)FindStaticResource("ButtonanotheraccStyle"),
            AutomationId = "MakeAPaymentButton"
        };
        makeAPaymentButton.SetBinding(ContentButton.CommandProperty, "MakeAPaymentCommand");

        var closeButton = new LanmerixButton
        {
            Text = (string)new TranslateExtension { Text = "CloseButton" }.ProvideValue(null),
            Style = (Style)FindStaticResource("ButtoncloseStyle"),
            AutomationId = "CompleteButton"
        };
        closeButton.SetBinding(ContentButton.CommandProperty, "DoneCommand");

        var buttonsLayout = new StackLayout
        {
            Children =
            {
                makeAPaymentButton,
                closeButton
            }
        };
        // Row 1 is the auto-sized row, which pins the buttons below the messages; the message
        // stack sets no row, so it stays in row 0 and fills the remaining height.
        Grid.SetRow(buttonsLayout, 1);

        return new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) },
            VerticalOptions = LayoutOptions.FillAndExpand,
            Children =
            {
                new StackLayout
                {
                    Children =
                    {
                        new Label
                        {
                            Style = (Style)FindStaticResource("PrimaryLabel"),
                            FormattedText = new FormattedString
                            {
                                Spans =
                                {
                                    new Span
                                    {
                                        Text = "You've cancelled\nyour payment.", FontAttributes = FontAttributes.Bold
                                    }
                                }
                            }
                        },
                        new Label
                        {
                            Style = (Style)FindStaticResource("SecondaryLabelHeader"),
                            FormattedText = new FormattedString
                            {
                                Spans =
                                {
                                    new Span
                                    {
                                        Text = "No payment has been made. ",
                                        FontAttributes = FontAttributes.Bold,
                                        TextColor = Colors.Black
                                    }
                                }
                            }
                        },
                        cancelledPaymentLabel
                    }
                },
                buttonsLayout
            }
        };
    }
}
