/*
 * Builds a card view in code: an outer vertical stack wrapping a one-row, two-column grid, with a
 * colored strip on the left and three text rows on the right. Every binding reads from the
 * paymentCard field. The card's own properties therefore drive height, visibility, strip color,
 * title, amount, due date and font size. Small helpers build the horizontal rows and the caption
 * and value labels that fill the right-hand column.
 */
namespace Lanmerix.Mobile.UI.Core.Controls
{
    [Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Controls/PaymentCard.xaml")]
    public partial class PaymentCard : Lanmerix.Mobile.UI.Core.Controls.FormCell
    {
        /// <summary>
        /// Holds the instance used as the source of every binding below; the value it has when the
        /// bindings are created is the one they keep, so it must be set before
        /// LoadHighlightCardWithThreeRowsTemplate runs.
        /// </summary>
        private global::Microsoft.Maui.Controls.StackLayout paymentCard;

        /// <summary>
        /// Returns the finished tree, which stays hidden unless IsHighlightCardWithThreeRows is
        /// true.
        /// </summary>
        private global::Microsoft.Maui.Controls.View LoadHighlightCardWithThreeRowsTemplate()
        {
            var highlightCardStack = new global::Microsoft.Maui.Controls.StackLayout
            {
                ClassId = "HighlightCardWithThreeRowsStack",
                HorizontalOptions = global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand,
                VerticalOptions = global::Microsoft.Maui.Controls.LayoutOptions.Center,
                Spacing = 0d
            };
            // CustomHeight is bound here, on the grid and on the grid's single row, so all three
            // layers share one height and the strip fills it fully.
            highlightCardStack.SetBinding(global::Microsoft.Maui.Controls.VisualElement.HeightRequestProperty,
                new global::Microsoft.Maui.Controls.Binding("CustomHeight", source: paymentCard));
            // Visibility follows the flag, so the view can be added once and switched on or off
            // without rebuilding it.
            highlightCardStack.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty,
                new global::Microsoft.Maui.Controls.Binding("IsHighlightCardWithThreeRows", source: paymentCard));

            var cardGrid = new global::Microsoft.Maui.Controls.Grid
            {
                HorizontalOptions = global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand,
                VerticalOptions = global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand
            };
            cardGrid.SetBinding(global::Microsoft.Maui.Controls.VisualElement.HeightRequestProperty,
                new global::Microsoft.Maui.Controls.Binding("CustomHeight", source: paymentCard));
            // Star widths split the space 2:98; in a 300-unit-wide grid the strip gets 6 units and
            // the content column 294.
            cardGrid.ColumnDefinitions.Add(new global::Microsoft.Maui.Controls.ColumnDefinition
            {
                Width = new global::Microsoft.Maui.GridLength(2d, global::Microsoft.Maui.GridUnitType.Star)
            });
            cardGrid.ColumnDefinitions.Add(new global::Microsoft.Maui.Controls.ColumnDefinition
            {
                Width = new global::Microsoft.Maui.GridLength(98d, global::Microsoft.Maui.GridUnitType.Star)
            });
            // The only row takes its height from CustomHeight as well, so the strip stretches to
            // the card's full height rather than to its content.
            var cardRow = new global::Microsoft.Maui.Controls.RowDefinition();
            cardRow.SetBinding(global::Microsoft.Maui.Controls.RowDefinition.HeightProperty,
                new global::Microsoft.Maui.Controls.Binding("CustomHeight", source: paymentCard));
            cardGrid.RowDefinitions.Add(cardRow);

            // CornerRadius runs top-left, top-right, bottom-left, bottom-right, so only the two
            // left corners of the strip are rounded.
            var highlightStrip = new global::Microsoft.Maui.Controls.BoxView
            {
                HorizontalOptions = global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand,
                CornerRadius = new global::Microsoft.Maui.CornerRadius(10d, 0d, 10d, 0d),
                VerticalOptions = global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand
            };
            highlightStrip.SetBinding(global::Microsoft.Maui.Controls.BoxView.ColorProperty,
                new global::Microsoft.Maui.Controls.Binding("CardHighlightColor", source: paymentCard));
            global::Microsoft.Maui.Controls.Grid.SetColumn(highlightStrip, 0);
            global::Microsoft.Maui.Controls.Grid.SetRow(highlightStrip, 0);
            cardGrid.Children.Add(highlightStrip);

            // The left margin of 6 plus the horizontal padding of 6 puts the text 12 units from
            // the strip, and Spacing of 5 separates the three rows.
            var contentStack = new global::Microsoft.Maui.Controls.StackLayout
            {
                Margin = new global::Microsoft.Maui.Thickness(6d, 0d, 0d, 0d),
                VerticalOptions = global::Microsoft.Maui.Controls.LayoutOptions.Center,
                Padding = new global::Microsoft.Maui.Thickness(6d, 0d),
                Spacing = 5d
            };
            global::Microsoft.Maui.Controls.Grid.SetRow(contentStack, 0);
            global::Microsoft.Maui.Controls.Grid.SetColumn(contentStack, 1);

            var titleStack = CreateHorizontalRow();
            // The extra bottom margin of 5 adds to the stack's spacing, so the title sits 10 units
            // above the amount row.
            titleStack.Margin = new global::Microsoft.Maui.Thickness(0d, 0d, 0d, 5d);
            var titleLabel = new global::Microsoft.Maui.Controls.Label
            {
                VerticalOptions = global::Microsoft.Maui.Controls.LayoutOptions.StartAndExpand,
                HorizontalOptions = global::Microsoft.Maui.Controls.LayoutOptions.StartAndExpand
            };
            titleLabel.SetDynamicResource(global::Microsoft.Maui.Controls.VisualElement.StyleProperty, "PaymentsCardSummaryBalanceSemiBold");
            titleLabel.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty,
                new global::Microsoft.Maui.Controls.Binding("Title", source: paymentCard));
            titleStack.Children.Add(titleLabel);
            contentStack.Children.Add(titleStack);

            var amountStack = CreateHorizontalRow();
            // Each detail row pairs a fixed caption with a label bound to one card property;
            // PrimaryDesc feeds the amount and SecondaryDesc the due date.
            amountStack.Children.Add(CreateCaptionLabel("Amount : "));
            amountStack.Children.Add(CreateValueLabel("PrimaryDesc"));
            contentStack.Children.Add(amountStack);

            var dueDateStack = CreateHorizontalRow();
            dueDateStack.Children.Add(CreateCaptionLabel("Due date : "));
            dueDateStack.Children.Add(CreateValueLabel("SecondaryDesc"));
            contentStack.Children.Add(dueDateStack);

            cardGrid.Children.Add(contentStack);
            highlightCardStack.Children.Add(cardGrid);
            return highlightCardStack;
        }

        /// <summary>
        /// Zero spacing and padding keep a caption and its value side by side with no gap, so any
        /// space must come from the caption text itself.
        /// </summary>
        private static global::Microsoft.Maui.Controls.StackLayout CreateHorizontalRow()
        {
            return new global::Microsoft.Maui.Controls.StackLayout
            {
                Orientation = global::Microsoft.Maui.Controls.StackOrientation.Horizontal,
                HorizontalOptions = global::Microsoft.Maui.Controls.LayoutOptions.Start,
                Spacing = 0d,
                Padding = new global::Microsoft.Maui.Thickness(0d)
            };
        }

        /// <summary>
        /// The caption text is fixed at creation, and only its font size stays bound to the card.
        /// </summary>
        private global::Microsoft.Maui.Controls.Label CreateCaptionLabel(string text)
        {
            var label = new global::Microsoft.Maui.Controls.Label { Text = text };
            label.SetDynamicResource(global::Microsoft.Maui.Controls.VisualElement.StyleProperty, "PaymentsCardSummaryBalanceInfo");
            // The local binding overrides any font size the dynamic style sets, so
            // PrimaryDescFontSize controls both captions and values.
            label.SetBinding(global::Microsoft.Maui.Controls.Label.FontSizeProperty,
                new global::Microsoft.Maui.Controls.Binding("PrimaryDescFontSize", source: paymentCard));
            return label;
        }

        /// <summary>
        /// textPath names the card property to display; a path the card lacks leaves the label
        /// empty.
        /// </summary>
        private global::Microsoft.Maui.Controls.Label CreateValueLabel(string textPath)
        {
            var label = new global::Microsoft.Maui.Controls.Label();
            label.SetDynamicResource(global::Microsoft.Maui.Controls.VisualElement.StyleProperty, "PaymentsCardSummaryBalanceSemiBold");
            label.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty,
                new global::Microsoft.Maui.Controls.Binding(textPath, source: paymentCard));
            // Captions and values share the same font-size source, so each pair in a row keeps the
            // same size.
            label.SetBinding(global::Microsoft.Maui.Controls.Label.FontSizeProperty,
                new global::Microsoft.Maui.Controls.Binding("PrimaryDescFontSize", source: paymentCard));
            return label;
        }
    }
}
