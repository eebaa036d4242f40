/*
 * Builds, in code, the content shown after an approved payment: a two-row grid with a bold
 * thank-you sentence that embeds the bound payment amount, and below it a rating view and a close
 * button. Styles and the amount converter are looked up through the owning page held in root, so
 * root must be set before LoadDataTemplate runs. Each lookup is cast with `as`, so a resource of
 * another type comes through as null.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Feedback;

namespace Lanmerix.Mobile.UI.Core.Payments
{
    public partial class PayitPaymentResult : LanmerixContentPage
    {
        private sealed partial class ApprovedPaymentTemplate
        {
            /// <summary>
            /// Every resource lookup in LoadDataTemplate dereferences this, so it must be assigned
            /// first or those calls throw NullReferenceException.
            /// </summary>
            internal PayitPaymentResult root;

            internal object LoadDataTemplate()
            {
                // Held in a variable so its binding can be attached before it is placed between
                // the two fixed spans.
                var amountSpan = new Span
                {
                    FontAttributes = FontAttributes.Bold
                };
                // The binding resolves PaymentAmount against the inherited BindingContext. The
                // converter comes from the page's resources, and "true|true|false" is passed to
                // it unchanged for it to interpret.
                amountSpan.SetBinding(Span.TextProperty, new Binding(
                    "PaymentAmount",
                    converter: root.FindStaticResource("ConvertFormattedAmount") as IValueConverter,
                    converterParameter: "true|true|false"));

                var messageLayout = new StackLayout
                {
                    Children =
                    {
                        new Label
                        {
                            Style = root.FindStaticResource("PrimaryLabel") as Style,
                            FormattedText = new FormattedString
                            {
                                Spans =
                                {
                                     new Span
                                     {
                                         // The sentence is split into three bold spans so only the
                                         // middle one changes with the bound amount while the
                                         // whole line reads as one run.
                                         Text = "Thank you, your payment of ",
                                         FontAttributes = FontAttributes.Bold,
                                     },
                                     amountSpan,
                                     new Span
                                     {
                                         Text = " was received.",
                                         FontAttributes = FontAttributes.Bold
                                     }
                                },
                            }
                        },
                    }
                };
                // Row 0 is star-sized, so the message takes whatever height the button area
                // leaves.
                Grid.SetRow(messageLayout, 0);

                var closeButton = new LanmerixButton();
                // The label text comes from the "CloseButton" translation key, resolved
                // immediately by calling ProvideValue with a null service provider.
                closeButton.SetValue(LanmerixButton.TextProperty, new TranslateExtension { Text = "CloseButton" }.ProvideValue(null));
                closeButton.Style = root.FindStaticResource("ButtoncloseStyle") as Style;
                closeButton.VerticalOptions = LayoutOptions.CenterAndExpand;
                // Resolves DoneCommand against the same inherited BindingContext as PaymentAmount.
                closeButton.SetBinding(ContentButton.CommandProperty, new Binding("DoneCommand"));
                closeButton.AutomationId = "CompleteButton";

                var buttonLayout = new StackLayout
                {
                    Children =
                    {
                        new RateUsView
                        {
                            // The 50-unit bottom margin separates the rating view from the close
                            // button.
                            Margin = new Thickness(0,0,0,50)
                        },
                        closeButton
                    }
                };
                Grid.SetRow(buttonLayout, 1);

                // Row 1 is Auto-sized to the rating view and button, and the grid fills
                // vertically, so extra height goes to the message row.
                return new Grid
                {
                    RowDefinitions = new RowDefinitionCollection
                        {
                            new RowDefinition { Height = GridLength.Star },
                            new RowDefinition { Height = GridLength.Auto }
                        },
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children =
                        {
                            messageLayout,
                            buttonLayout
                        }
                };
            }
        }
    }
}
