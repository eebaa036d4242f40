/*
 * Builds the pending-payment view in code: a two-row grid with three labels of formatted text in
 * the upper row and a close button in the lower row. Styles and the amount converter are looked up
 * by key through FindResource, first in the root page's resources and then in the application's.
 * The amount is bound to PaymentAmount and the button's command to DoneCommand, both resolved
 * against the binding context the returned grid inherits.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments
{
    public partial class PayitPaymentResult
    {
        private sealed partial class PendingPaymentTemplate
        {
            /// <summary>
            /// FindResource dereferences this page, so it must be assigned before LoadDataTemplate
            /// runs, or the first lookup throws.
            /// </summary>
            internal PayitPaymentResult root;

            internal object LoadDataTemplate()
            {
                // The star row takes whatever height is left after the auto row has sized to the
                // button, which keeps the button at the bottom and the messages above it.
                var grid = new Grid
                {
                    RowDefinitions = new RowDefinitionCollection(
                        new RowDefinition(GridLength.Star),
                        new RowDefinition(GridLength.Auto)),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var messageStack = new StackLayout();
                // The row is set on the stack before it is added, because the attached value stays
                // with the child when it joins the grid.
                Grid.SetRow(messageStack, 0);

                var amount = new Span { FontAttributes = FontAttributes.Bold };
                // Only the amount is bound; the spans around it are fixed text. If the converter
                // key is missing, the cast gives null and the binding runs with no converter.
                amount.SetBinding(Span.TextProperty, new Binding(
                    "PaymentAmount",
                    converter: FindResource("ConvertFormattedAmount") as IValueConverter,
                    converterParameter: "true|true|false"));

                var primaryText = new FormattedString();
                primaryText.Spans.Add(new Span { Text = "Thank you, your payment of ", FontAttributes = FontAttributes.Bold });
                primaryText.Spans.Add(amount);
                primaryText.Spans.Add(new Span { Text = " is pending.", FontAttributes = FontAttributes.Bold });

                var primaryLabel = new Label { Style = FindResource("PrimaryLabel") as Style };
                primaryLabel.FormattedText = primaryText;
                messageStack.Children.Add(primaryLabel);

                var secondaryText = new FormattedString();
                secondaryText.Spans.Add(new Span { Text = "We are unable to get a confirmed status from your bank on this payment. We'll update your balance automatically within" });
                // This span sets its own colour, so only this phrase stands out from the label
                // style.
                secondaryText.Spans.Add(new Span { Text = " 4 working days", TextColor = Color.FromArgb("#007BB5") });
                secondaryText.Spans.Add(new Span { Text = ", otherwise your bank has declined the payment." });

                var secondaryLabel = new Label { Style = FindResource("SecondaryLabel") as Style };
                secondaryLabel.FormattedText = secondaryText;
                messageStack.Children.Add(secondaryLabel);

                var additionalText = new FormattedString();
                // The leading newline span adds a blank line above the additional message.
                additionalText.Spans.Add(new Span { Text = Environment.NewLine });
                additionalText.Spans.Add(new Span { Text = "You can contact your bank to get an update " });
                additionalText.Spans.Add(new Span { Text = "on the payment." });

                var additionalLabel = new Label { Style = FindResource("AdditionalLabel") as Style };
                additionalLabel.FormattedText = additionalText;
                messageStack.Children.Add(additionalLabel);

                grid.Children.Add(messageStack);

                var buttonStack = new StackLayout();
                Grid.SetRow(buttonStack, 1);

                var closeButton = new LanmerixButton();
                // The translation is resolved here with no service provider and stored as a fixed
                // value rather than bound.
                closeButton.SetValue(LanmerixButton.TextProperty,
                    new TranslateExtension { Text = "CloseButton" }.ProvideValue(null));
                closeButton.Style = FindResource("ButtoncloseWhiteStyle") as Style;
                closeButton.VerticalOptions = LayoutOptions.CenterAndExpand;
                closeButton.SetBinding(ContentButton.CommandProperty, new Binding("DoneCommand"));
                // UI automation locates the button through this id.
                closeButton.AutomationId = "CompleteButton";
                buttonStack.Children.Add(closeButton);

                grid.Children.Add(buttonStack);

                return grid;
            }

            private object FindResource(string key)
            {
                // The page's resources, then the application's; a missing key gives null.
                return root.Resources.TryGetValue(key, out var value) ? value
                    : Application.Current != null && Application.Current.Resources.TryGetValue(key, out value) ? value : null;
            }
        }
    }
}
