/*
 * Builds in code the card's plain action layout with one row: a stack holding a one-row grid, with
 * a title on the left and a forward icon on the right. Height, visibility, title text and font
 * size are bound to this card's own properties, so the view follows later changes to them. Styles
 * are looked up by key in the application's resources.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class PaymentCard : FormCell
{
    internal View LoadPlainActionCardWithOneRowTemplate()
    {
        var stack = new StackLayout
        {
            ClassId = "PlainActionCardWithOneRowStack",
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        stack.SetBinding(VisualElement.HeightRequestProperty, new Binding("CustomHeight", source: this));
        // Visibility follows the card's IsPlainActionCardWithOneRow property.
        stack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPlainActionCardWithOneRow", source: this));
        stack.VerticalOptions = LayoutOptions.CenterAndExpand;
        stack.Spacing = 0d;

        var grid = new Grid
        {
            Padding = new Thickness(0d),
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        // Star widths 8 and 2 split the width 80/20: on a 300-unit grid, the title gets 240 and
        // the icon gets 60.
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(8d, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2d, GridUnitType.Star) });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var title = new Label
        {
            Style = FindStyle("PaymentsCardSummaryBalanceSemiBold"),
            Margin = new Thickness(20d, 0d, 0d, 0d)
        };
        title.SetBinding(Label.FontSizeProperty, new Binding("TitleFontSize", source: this));
        title.SetBinding(Label.TextProperty, new Binding("Title", source: this));
        title.VerticalOptions = LayoutOptions.Center;
        title.HorizontalOptions = LayoutOptions.StartAndExpand;
        Grid.SetRow(title, 0);
        Grid.SetColumn(title, 0);
        grid.Children.Add(title);

        var forwardIcon = new Image();
        // No row is set, so the icon goes in row 0, the grid's only row, beside the title.
        Grid.SetColumn(forwardIcon, 1);
        forwardIcon.Source = ImageSource.FromFile("forwardIconGrey.png");
        forwardIcon.Margin = new Thickness(0d, 0d, 10d, 0d);
        forwardIcon.Style = FindStyle("ForwardIcon");
        forwardIcon.AutomationId = "EditorAddIcon14";
        grid.Children.Add(forwardIcon);

        stack.Children.Add(grid);
        return stack;
    }

    private static Style FindStyle(string key)
    {
        // Returns null when there is no current application, the key is missing, or the resource
        // is not a Style.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
        {
            return value as Style;
        }

        return null;
    }
}
