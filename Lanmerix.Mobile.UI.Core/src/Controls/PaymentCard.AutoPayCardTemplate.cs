/*
 * Builds the auto-pay variant of the payment card: a stack wrapping a three-column, four-row grid
 * with a type icon on the left, a middle column of title, amount, date and optional frequency
 * rows, and a forward arrow on the right. Every changing value is a binding made by CardBinding,
 * whose source is this card itself rather than its BindingContext, so the named paths are read
 * from PaymentCard. Styles and converters come from FindResource, which gives null when the
 * application or the key is absent. In that case the `as` casts leave default styling.
 */
using vcm = Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class PaymentCard : FormCell
{
    private StackLayout CreateAutoPayCardLayout()
    {
        // The whole auto-pay layout is shown only while IsAutoPayCard is true, so the card can
        // carry other layouts that are hidden in its place.
        var autoPayCardStack = new StackLayout
        {
            ClassId = "AutoPayCardStack",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Spacing = 0
        };
        autoPayCardStack.SetBinding(VisualElement.IsVisibleProperty, CardBinding("IsAutoPayCard"));

        // The two Auto columns size to the icon and the text block. The star column is the only
        // proportional one, so its weight of 15 simply claims all remaining width, which places
        // the forward arrow at the far right.
        var grid = new Grid
        {
            Padding = new Thickness(10),
            RowSpacing = 6,
            ColumnSpacing = 10,
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) }
            },
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Auto }
            }
        };

        var typeIcon = new Image
        {
            Margin = new Thickness(5, 0, 0, 0),
            Style = FindResource("TypeIcon") as Style,
            AutomationId = "EditorAddIcon8"
        };
        typeIcon.SetBinding(VisualElement.IsVisibleProperty, CardBinding("ShowIcon"));
        typeIcon.SetBinding(Image.SourceProperty, CardBinding("ActionIconSource"));
        Grid.SetColumn(typeIcon, 0);
        // Spanning all four rows puts the icon beside the whole text block rather than only the
        // title row.
        Grid.SetRowSpan(typeIcon, 4);
        grid.Children.Add(typeIcon);

        var titleStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 0, 0, 5),
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Start,
            Spacing = 5,
            Padding = new Thickness(0)
        };
        // The grid position is an attached property, so it can be set before the stack is added to
        // the grid's children.
        Grid.SetRow(titleStack, 0);
        Grid.SetColumn(titleStack, 1);
        titleStack.Children.Add(new Image
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Source = ImageSource.FromFile("addressTickFill.png"),
            Aspect = Aspect.AspectFit,
            WidthRequest = 15,
            HeightRequest = 15
        });
        var titleLabel = new Label
        {
            Margin = new Thickness(0),
            Style = FindResource("PaymentsCardSummaryBalanceSemiBold") as Style,
            VerticalTextAlignment = TextAlignment.Center,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start
        };
        titleLabel.SetBinding(Label.TextProperty, CardBinding("Title"));
        titleStack.Children.Add(titleLabel);
        grid.Children.Add(titleStack);

        var amountStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Start,
            Padding = new Thickness(0)
        };
        Grid.SetRow(amountStack, 1);
        Grid.SetColumn(amountStack, 1);
        // Each detail row pairs a fixed caption with a bound value. For example, this row shows
        // "Amount : " followed by whatever PrimaryDesc holds.
        amountStack.Children.Add(CreateInfoLabel("Amount : "));
        amountStack.Children.Add(CreateValueLabel("PrimaryDesc"));
        grid.Children.Add(amountStack);

        var dateStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Start,
            Spacing = 0,
            Padding = new Thickness(0)
        };
        Grid.SetRow(dateStack, 2);
        Grid.SetColumn(dateStack, 1);
        dateStack.Children.Add(CreateInfoLabel("To be taken on : "));
        dateStack.Children.Add(CreateValueLabel("SecondaryDesc"));
        grid.Children.Add(dateStack);

        var frequencyStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Start,
            Spacing = 0,
            Padding = new Thickness(0)
        };
        // The frequency row appears only when HasAdditionalDesc is true. The forward arrow below
        // binds the same flag, inverted.
        frequencyStack.SetBinding(VisualElement.IsVisibleProperty, CardBinding("HasAdditionalDesc"));
        Grid.SetRow(frequencyStack, 3);
        Grid.SetColumn(frequencyStack, 1);
        frequencyStack.Children.Add(CreateInfoLabel("Frequency : "));
        frequencyStack.Children.Add(CreateValueLabel("AdditionalDesc"));
        grid.Children.Add(frequencyStack);

        var forwardIcon = new Image
        {
            Source = ImageSource.FromFile("forwardIconGrey.png"),
            Margin = new Thickness(0, 0, 0, 0),
            Style = FindResource("ForwardIcon") as Style,
            AutomationId = "EditorAddIcon9"
        };
        // The arrow binds the same flag as the frequency row through the inverse converter, so
        // exactly one of the two shows: the frequency line when HasAdditionalDesc is true, the
        // arrow when it is false. If the converter resource is missing, FindResource returns null
        // and the arrow would follow the flag directly.
        forwardIcon.SetBinding(VisualElement.IsVisibleProperty,
            CardBinding("HasAdditionalDesc", FindResource("InverseBoolConverter") as IValueConverter));
        Grid.SetColumn(forwardIcon, 2);
        Grid.SetRowSpan(forwardIcon, 4);
        grid.Children.Add(forwardIcon);

        autoPayCardStack.Children.Add(grid);
        return autoPayCardStack;
    }

    /// <summary>
    /// Builds a caption label with fixed text. Its font size is bound to PrimaryDescFontSize, the
    /// same size the value labels use, so caption and value scale together.
    /// </summary>
    private Label CreateInfoLabel(string text)
    {
        var label = new Label
        {
            Style = FindResource("PaymentsCardSummaryBalanceInfo") as Style,
            Text = text
        };
        label.SetBinding(Label.FontSizeProperty, CardBinding("PrimaryDescFontSize"));
        return label;
    }

    /// <summary>
    /// textPath names a property on this card, for example "SecondaryDesc", and becomes the binding
    /// path for the label text.
    /// </summary>
    private Label CreateValueLabel(string textPath)
    {
        var label = new Label
        {
            Style = FindResource("PaymentsCardSummaryBalanceSemiBold") as Style
        };
        label.SetBinding(Label.TextProperty, CardBinding(textPath));
        label.SetBinding(Label.FontSizeProperty, CardBinding("PrimaryDescFontSize"));
        return label;
    }

    /// <summary>
    /// Because the source is this control, these bindings ignore any BindingContext set on the card
    /// or its children. A converter is applied only when one is passed.
    /// </summary>
    private Binding CardBinding(string path, IValueConverter converter = null)
    {
        return new Binding(path, converter: converter, source: this);
    }

    /// <summary>
    /// value stays null when Application.Current is null or the key is not in the application's
    /// resource dictionary. The result of TryGetValue is discarded because the null already signals
    /// absence to the callers' `as` casts.
    /// </summary>
    private static object FindResource(string key)
    {
        object value = null;
        Application.Current?.Resources.TryGetValue(key, out value);
        return value;
    }
}
