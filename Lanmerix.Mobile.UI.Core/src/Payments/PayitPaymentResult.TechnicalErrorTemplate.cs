using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments {

    public partial class PayitPaymentResult : LanmerixContentPage {

        private sealed partial class TechnicalErrorTemplate {

            /// <summary>
            /// The owning page. Set it before LoadDataTemplate, because every style and converter
            /// lookup goes through it.
            /// </summary>
            internal PayitPaymentResult root;

            /// <summary>
            /// Builds a fresh element tree on each call, with its own name scope. That lets both
            /// button names be registered again for every item without clashing.
            /// </summary>
            internal object LoadDataTemplate() {
                var grid = new Grid();
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(grid, nameScope);

                var payWithCustomerCardButton = new LanmerixButton();
                nameScope.RegisterName("PayWithCustomerCard", payWithCustomerCardButton);
                // StyleId falls back to the registered name only when nothing has set it yet.
                if (payWithCustomerCardButton.StyleId == null)
                    payWithCustomerCardButton.StyleId = "PayWithCustomerCard";

                var payWithAnotherCardButton = new LanmerixButton();
                nameScope.RegisterName("PayWithAnotherCard", payWithAnotherCardButton);
                if (payWithAnotherCardButton.StyleId == null)
                    payWithAnotherCardButton.StyleId = "PayWithAnotherCard";

                // Row 1 is sized to the buttons, and the star row 0 takes whatever height is left.
                grid.RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto));
                grid.VerticalOptions = LayoutOptions.FillAndExpand;

                var messageLayout = new StackLayout();
                messageLayout.SetValue(Grid.RowProperty, 0);

                var titleLabel = new Label();
                titleLabel.SetValue(VisualElement.StyleProperty, FindStaticResource("PrimaryLabel"));
                var titleText = new FormattedString();
                titleText.Spans.Add(new Span { Text = "Something went wrong.", FontAttributes = FontAttributes.Bold });
                titleLabel.FormattedText = titleText;
                messageLayout.Children.Add(titleLabel);

                var detailLabel = new Label();
                detailLabel.SetValue(VisualElement.StyleProperty, FindStaticResource("SecondaryLabel"));
                var detailText = new FormattedString();
                detailText.Spans.Add(new Span { Text = "We were unable to connect to your bank. " });
                var bankMessageSpan = new Span();
                // Resolved against the item's binding context. The fixed text above ends in a
                // space so the two spans read as one sentence.
                bankMessageSpan.SetBinding(Span.TextProperty, new Binding("PayitUIMessage"));
                detailText.Spans.Add(bankMessageSpan);
                detailLabel.FormattedText = detailText;
                messageLayout.Children.Add(detailLabel);
                grid.Children.Add(messageLayout);

                var buttonsLayout = new StackLayout();
                buttonsLayout.SetValue(Grid.RowProperty, 1);

                var retryLayout = new StackLayout { VerticalOptions = LayoutOptions.EndAndExpand };
                // Through the inverter, this group shows only when PayitRetry is false. The card
                // group below shows only when it is true, so exactly one of the two is visible.
                retryLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("PayitRetry", converter: (IValueConverter)FindStaticResource("inverter")));

                var tryButton = new LanmerixButton();
                tryButton.SetValue(LanmerixButton.TextProperty, "Try again");
                tryButton.SetValue(VisualElement.StyleProperty, FindStaticResource("ButtonanotheraccStyle"));
                tryButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
                tryButton.SetBinding(ContentButton.CommandProperty, new Binding("TryCommand"));
                tryButton.SetValue(Element.AutomationIdProperty, "TryButton");
                retryLayout.Children.Add(tryButton);
                buttonsLayout.Children.Add(retryLayout);

                var cardLayout = new StackLayout { VerticalOptions = LayoutOptions.EndAndExpand };
                cardLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("PayitRetry"));

                payWithCustomerCardButton.SetBinding(LanmerixButton.TextProperty, new Binding("PayWithCustomerCardText"));
                // Hidden when CardUnexpired is false. The other-card button has no visibility
                // binding and always shows with its group.
                payWithCustomerCardButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("CardUnexpired"));
                payWithCustomerCardButton.SetBinding(ContentButton.CommandProperty, new Binding("ContinueCommand"));
                payWithCustomerCardButton.SetValue(VisualElement.StyleProperty, FindStaticResource("ButtonanotheraccStyle"));
                payWithCustomerCardButton.SetValue(Element.AutomationIdProperty, "PayWithCustomerCard");
                cardLayout.Children.Add(payWithCustomerCardButton);

                payWithAnotherCardButton.SetBinding(LanmerixButton.TextProperty, new Binding("PayWithAnotherCardText"));
                payWithAnotherCardButton.SetBinding(ContentButton.CommandProperty, new Binding("PayWithAnotherCardCommand"));
                payWithAnotherCardButton.SetValue(VisualElement.StyleProperty, FindStaticResource("ButtonanotheraccStyle"));
                payWithAnotherCardButton.SetValue(Element.AutomationIdProperty, "PayWithAnotherCard");
                cardLayout.Children.Add(payWithAnotherCardButton);
                buttonsLayout.Children.Add(cardLayout);

                var closeButton = new LanmerixButton();
                // Translated once when the template loads; the text is not bound and won't follow
                // later changes.
                closeButton.SetValue(LanmerixButton.TextProperty, ((IMarkupExtension)new TranslateExtension { Text = "CloseButton" }).ProvideValue(null));
                closeButton.SetValue(VisualElement.StyleProperty, FindStaticResource("ButtoncloseStyle"));
                closeButton.SetBinding(ContentButton.CommandProperty, new Binding("DoneCommand"));
                closeButton.SetValue(Element.AutomationIdProperty, "CompleteButton");
                buttonsLayout.Children.Add(closeButton);

                grid.Children.Add(buttonsLayout);
                return grid;
            }

            /// <summary>
            /// Looks in page resources first, then application resources; an unknown key throws
            /// KeyNotFoundException.
            /// </summary>
            private object FindStaticResource(string key) => root.FindStaticResource(key);
        }
    }
}
