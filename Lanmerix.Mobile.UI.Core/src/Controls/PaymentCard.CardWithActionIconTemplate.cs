/*
 * Builds the content for a payment card's action-icon layout: a padded two-row grid with a leading
 * icon, a title over a description, and a trailing arrow. Every changing value is bound to a
 * property of the container passed in, not to the item or any BindingContext, and the item
 * argument is never read. Styles are fetched by key through GetResource, which checks the
 * container's own resources before the application's, so a card can override an app-wide style.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System.Runtime.CompilerServices;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    /// <summary>
    /// Represents a card displaying payment information.
    /// </summary>
    public partial class PaymentCard : FormCell
    {
        /// <summary>
        /// Creator method for the card info content.
        /// </summary>
        /// <param name="item"> The contents of the card. </param>
        /// <param name="container"> Card container. </param>
        private static object LoadCardInfoContent(object item, BindableObject container)
        {
            // Proportional column widths 15 + 80 + 5 = 100 share the width left after two 10-unit
            // gaps and 10 padding on each side; the text column takes 80 of those 100 shares.
            var grid = new Grid
            {
                ClassId = "CardWithActionIconGrid",
                RowSpacing = 6,
                ColumnSpacing = 10,
                Padding = new Thickness(10),
                VerticalOptions = LayoutOptions.Center,

                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) }
                },

                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            // Because the binding source is the container itself, the whole grid shows or hides as
            // the container's IsCardWithActionIcon changes, whatever BindingContext the grid
            // inherits.
            grid.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(IsCardWithActionIcon), source: container));

            var actionIcon = new Image
            {
                Margin = new Thickness(0, 0, 0, 0),
                Style = GetResource(container, "TypeIcon") as Style,
                AutomationId = "EditorAddIcon2"
            };
            // Column 0 with a span of both rows keeps the icon beside the title and description
            // together, not just the title.
            Grid.SetColumn(actionIcon, 0);
            Grid.SetRowSpan(actionIcon, 2);
            // The icon image comes only from the container's ActionIconSource; no default source
            // is set here.
            actionIcon.SetBinding(Image.SourceProperty, new Binding(nameof(ActionIconSource), source: container));
            grid.Children.Add(actionIcon);

            var titleLabel = new Label
            {
                Style = GetResource(container, "PaymentsCardSummaryBalanceSemiBold") as Style,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            // The title sits in the top row of the wide middle column, and the description goes
            // under it in the same column.
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: container));
            grid.Children.Add(titleLabel);

            var descriptionLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 0),
                Style = GetResource(container, "PaymentsCardSummaryBalanceInfo") as Style,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetRow(descriptionLabel, 1);
            Grid.SetColumn(descriptionLabel, 1);
            descriptionLabel.SetBinding(Label.TextProperty, new Binding(nameof(PrimaryDesc), source: container));
            // Font size is bound by a literal path rather than nameof, so this path is not checked
            // at compile time.
            descriptionLabel.SetBinding(Label.FontSizeProperty, new Binding("PrimaryDescFontSize", source: container));
            grid.Children.Add(descriptionLabel);

            // The arrow's image is fixed from a file; only its visibility is bound.
            var arrowIcon = new Image
            {
                Source = ImageSource.FromFile("forwardIconGrey.png"),
                Margin = new Thickness(0, 0, 0, 0),
                Style = GetResource(container, "ForwardIcon") as Style,
                AutomationId = "EditorAddIcon3"
            };
            Grid.SetColumn(arrowIcon, 2);
            Grid.SetRowSpan(arrowIcon, 2);
            // ShowArrow toggles just the arrow, so column 2 keeps its star share even when the
            // arrow is hidden.
            arrowIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(ShowArrow), source: container));
            grid.Children.Add(arrowIcon);

            return grid;
        }

        /// <summary>
        /// Looks up a resource on the card first and then on the application.
        /// </summary>
        /// <param name="container"> Card container. </param>
        /// <param name="key"> The resource key. </param>
        private static object GetResource(BindableObject container, string key)
        {
            // Only a VisualElement carries its own Resources, so any other BindableObject
            // container goes straight to the application lookup; a local entry with the same key
            // wins.
            if (container is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var localValue))
            {
                return localValue;
            }

            // Application.Current is checked for null before its resources are read.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            {
                return appValue;
            }

            // Null when neither dictionary has the key; callers apply it with "as Style", so a
            // missing or non-Style resource leaves the element's Style null.
            return null;
        }
    }
}
