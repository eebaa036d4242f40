/*
 * Builds the plain action card variant of PaymentCard: a stack whose visibility follows
 * IsPlainActionCard, wrapping a two-column grid with a title and description on the left and a
 * forward icon on the right. The labels bind to the card's own properties, so they update as those
 * properties change. Styles are looked up in the application resources by key.
 */
using Lanmerix.Mobile.UI.Core.Extensions;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Grid = Microsoft.Maui.Controls.Grid;
using Label = Microsoft.Maui.Controls.Label;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class PaymentCard : FormCell
{
    private View CreatePlainActionCardView()
    {
        var stack = new StackLayout
        {
            ClassId = "PlainActionCardStack",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Spacing = 0
        };
        // The binding source is this card, not its BindingContext, so the whole stack shows or
        // hides with the card's own IsPlainActionCard value.
        stack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPlainActionCard", source: this));

        var grid = new Grid
        {
            Padding = new Thickness(10),
            RowSpacing = 6
        };
        // Together with the next column, this splits the width 8:2 after the 10-unit padding. For
        // example, a 320-wide grid leaves 300, giving about 240 for the text and 60 for the icon.
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
        // Both rows are Auto, so each is only as tall as its label.
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var titleLabel = new Label
        {
            Style = GetStyle("PaymentsCardSummaryBalanceSemiBold"),
            Margin = new Thickness(10, 10, 0, 0),
            VerticalOptions = LayoutOptions.StartAndExpand,
            HorizontalOptions = LayoutOptions.StartAndExpand
        };
        titleLabel.SetBinding(Label.FontSizeProperty, new Binding("TitleFontSize", source: this));
        titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: this));
        Grid.SetRow(titleLabel, 0);
        Grid.SetColumn(titleLabel, 0);
        grid.Children.Add(titleLabel);

        var descriptionLabel = new Label
        {
            Style = GetStyle("PaymentsCardSummaryBalanceInfo"),
            Margin = new Thickness(10, 0, 0, 10),
            VerticalOptions = LayoutOptions.StartAndExpand,
            HorizontalOptions = LayoutOptions.StartAndExpand
        };
        descriptionLabel.SetBinding(Label.TextColorProperty, new Binding("PrimaryDescFontColor", source: this));
        descriptionLabel.SetBinding(Label.FontSizeProperty, new Binding("PrimaryDescFontSize", source: this));
        descriptionLabel.SetBinding(Label.TextProperty, new Binding("PrimaryDesc", source: this));
        Grid.SetRow(descriptionLabel, 1);
        Grid.SetColumn(descriptionLabel, 0);
        grid.Children.Add(descriptionLabel);

        var forwardIcon = new Image
        {
            Source = ImageSource.FromFile("forwardIconGrey.png"),
            Margin = new Thickness(0, 0, 0, 0),
            Style = GetStyle("ForwardIcon"),
            AutomationId = "EditorAddIcon1"
        };
        Grid.SetColumn(forwardIcon, 1);
        // The icon spans both text rows so it sits beside the title and the description together.
        Grid.SetRowSpan(forwardIcon, 2);
        grid.Children.Add(forwardIcon);

        stack.Children.Add(grid);
        return stack;
    }

    /// <summary>
    /// This returns null when there is no current application, the key is missing or the value is
    /// not a Style.
    /// </summary>
    private static Style GetStyle(string key) =>
        Application.Current?.Resources.TryGetValue(key, out var value) == true ? value as Style : null;
}
