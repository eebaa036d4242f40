/*
 * Builds the view tree for a payment card's action layout: one row with a bound icon, a bound
 * title and a fixed forward arrow. The stack returned here shows or hides itself through the
 * card's ActionCardWithOneRow property, and every binding reads properties of the card itself
 * rather than its BindingContext.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class PaymentCard : FormCell
{
    private View LoadActionCardWithOneRowTemplate()
    {
        var actionCardStack = new StackLayout
        {
            ClassId = "ActionCardWithOneRowStack",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Spacing = 0
        };
        // Visibility is bound to the card's own ActionCardWithOneRow value, so this template stays
        // built but hidden when that value is false.
        actionCardStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("ActionCardWithOneRow", source: this));

        var grid = new Grid
        {
            Padding = new Thickness(10),
            RowSpacing = 10
        };
        // Star widths split the width left after padding 15:70:15; for example, 300 wide minus 10
        // on each side leaves 280, giving columns of 42, 196 and 42.
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        var actionIcon = new Image
        {
            Margin = new Thickness(0, 0, 0, 0),
            AutomationId = "EditorAddIcon4"
        };
        Grid.SetColumn(actionIcon, 0);
        // All three children span both auto rows, so each is laid out across the full row area.
        Grid.SetRowSpan(actionIcon, 2);
        // Unlike the forward arrow's fixed file, this icon changes with the card's
        // ActionIconSource.
        actionIcon.SetBinding(Image.SourceProperty, new Binding("ActionIconSource", source: this));
        actionIcon.SetDynamicResource(VisualElement.StyleProperty, "TypeIcon");
        grid.Children.Add(actionIcon);

        var titleLabel = new Label
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.StartAndExpand
        };
        titleLabel.SetDynamicResource(VisualElement.StyleProperty, "PaymentsCardSummaryBalanceSemiBold");
        titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: this));
        Grid.SetRow(titleLabel, 0);
        Grid.SetRowSpan(titleLabel, 2);
        Grid.SetColumn(titleLabel, 1);
        grid.Children.Add(titleLabel);

        var forwardIcon = new Image
        {
            Source = ImageSource.FromFile("forwardIconGrey.png"),
            Margin = new Thickness(0, 0, 0, 0),
            AutomationId = "EditorAddIcon5"
        };
        Grid.SetColumn(forwardIcon, 2);
        Grid.SetRowSpan(forwardIcon, 2);
        forwardIcon.SetDynamicResource(VisualElement.StyleProperty, "ForwardIcon");
        grid.Children.Add(forwardIcon);

        actionCardStack.Children.Add(grid);
        return actionCardStack;
    }
}
