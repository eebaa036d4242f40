/*
 * Builds, in code, the "pay by bank" promotional card that PaymentCard shows when its
 * IsStaticPayItPromo property is true. CreateStaticPayItPromoStack puts a two-column grid inside a
 * stack. The left column holds a narrow coloured strip. The right column holds an icon, an intro
 * sentence, two bullet rows and a button. Height, visibility and strip colour are bound to
 * properties of this PaymentCard instance, so the card follows later changes to them, while all
 * other values are fixed when it is built. Colours and styles come from application resources
 * through FindStaticResource, so those resources must exist before this method runs.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Lanmerix.Mobile.UI.Core.Converters;
using Lanmerix.Mobile.UI.Core.Effects;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class PaymentCard : FormCell
{
    /// <summary>
    /// Builds a new element tree on every call and caches nothing, so the caller decides where the
    /// returned stack is placed.
    /// </summary>
    private StackLayout CreateStaticPayItPromoStack()
    {
        var promoStack = new StackLayout
        {
            ClassId = "StaticPayItPromoStack",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Spacing = 0
        };
        // With source set to this, the binding reads CustomHeight from the PaymentCard itself, not
        // from its BindingContext. The strip at 42 binds to the same property, so the stack and
        // the strip share one height.
        promoStack.SetBinding(VisualElement.HeightRequestProperty, new Binding("CustomHeight", source: this));
        // Whether the promo is shown is decided only by this binding; the tree is built either
        // way.
        promoStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStaticPayItPromo", source: this));

        var cardGrid = new Grid
        {
            Padding = new Thickness(0),
            VerticalOptions = LayoutOptions.FillAndExpand,
            ColumnSpacing = 20
        };
        // The star weights 2 and 98 split the width left after the 20-unit ColumnSpacing. On a
        // 400-wide card, 380 remains, which gives the strip 7.6 and the content 372.4.
        cardGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(2, GridUnitType.Star)));
        cardGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(98, GridUnitType.Star)));

        // CornerRadius is given as top-left, top-right, bottom-left, bottom-right, so only the
        // strip's left corners are rounded.
        var highlightBox = new BoxView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            CornerRadius = new CornerRadius(10, 0, 10, 0),
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        // The strip colour tracks CardHighlightColor on this PaymentCard, so changing that
        // property recolours the strip without rebuilding the tree.
        highlightBox.SetBinding(BoxView.ColorProperty, new Binding("CardHighlightColor", source: this));
        highlightBox.SetBinding(VisualElement.HeightRequestProperty, new Binding("CustomHeight", source: this));
        Grid.SetColumn(highlightBox, 0);
        cardGrid.Children.Add(highlightBox);

        var contentStack = new StackLayout
        {
            Margin = new Thickness(0, 35, 0, 0)
        };
        // The column is assigned here, but contentStack is added to the grid only at 176, after
        // all its children are in place.
        Grid.SetColumn(contentStack, 1);

        var bankIcon = new Image
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.End,
            HeightRequest = 50,
            WidthRequest = 50,
            Source = ImageSource.FromFile("PayByBankBlue.png"),
            Margin = new Thickness(0, 0, 10, 0),
            AutomationId = "EditorAddIcon15"
        };
        contentStack.Children.Add(bankIcon);

        var textStack = new StackLayout
        {
            Margin = new Thickness(0, 20, 30, 0),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };

        var introLabel = new Label
        {
            FontSize = 18,
            Margin = new Thickness(6, 0, 20, 10),
            LineHeight = 1.2,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            TextColor = (Color)FindStaticResource("GlobalColorTextBlack"),
            HorizontalOptions = LayoutOptions.StartAndExpand
        };
        introLabel.SetValue(TypographyEffect.LineHeightProperty, 22d);
        // The sentence is made of three spans with no formatting of their own, so they inherit the
        // label's font size and colour.
        var introText = new FormattedString();
        introText.Spans.Add(new Span { Text = "It’s fast, simple and secure to make a " });
        introText.Spans.Add(new Span { Text = "quick bank payment" });
        introText.Spans.Add(new Span { Text = " - no long card details required!" });
        introLabel.FormattedText = introText;
        textStack.Children.Add(introLabel);

        var firstBulletStack = new StackLayout
        {
            Margin = new Thickness(20, 0, 5, 0),
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Center,
            Spacing = 7
        };

        // If the BulletPointCircle key is missing, FindStaticResource returns null and the circle
        // gets no style.
        var firstBullet = new CircleView
        {
            Style = (Style)FindStaticResource("BulletPointCircle")
        };
        firstBulletStack.Children.Add(firstBullet);

        var firstBulletLabel = new Label
        {
            FontSize = 18,
            Margin = new Thickness(0, 0, 25, 0),
            LineHeight = 1.2,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Center,
            TextColor = (Color)FindStaticResource("GlobalColorTextBlack"),
            HorizontalOptions = LayoutOptions.Start,
            Text = "Pay directly from your banking app"
        };
        firstBulletLabel.SetValue(TypographyEffect.FontWeightProperty, FontWeight.Regular);
        firstBulletLabel.SetValue(TypographyEffect.LineHeightProperty, 22d);
        firstBulletStack.Children.Add(firstBulletLabel);
        textStack.Children.Add(firstBulletStack);

        // Unlike the first bullet row, this row uses an Auto and a Star column. That limits the
        // label to the width left beside the bullet, so its WordWrap text breaks onto new lines
        // instead of running past the edge.
        var secondBulletGrid = new Grid
        {
            Margin = new Thickness(20, 10, 5, 0),
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Center,
            ColumnSpacing = 7
        };

        // The bullet is aligned to the top with a 10-unit top margin, so it stays at the top
        // beside the wrapped text instead of being centred across all lines.
        var secondBullet = new CircleView
        {
            HorizontalOptions = LayoutOptions.Start,
            Margin = new Thickness(0, 10, 0, 0),
            Style = (Style)FindStaticResource("BulletPointCircle"),
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetColumn(secondBullet, 0);
        secondBulletGrid.Children.Add(secondBullet);

        var secondBulletLabel = new Label
        {
            LineBreakMode = LineBreakMode.WordWrap,
            FontSize = 18,
            Margin = new Thickness(0, 0, 50, 0),
            LineHeight = 1.2,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Center,
            TextColor = (Color)FindStaticResource("GlobalColorTextBlack"),
            HorizontalOptions = LayoutOptions.Start,
            Text = "Near instant update to available credit"
        };
        Grid.SetColumn(secondBulletLabel, 1);
        secondBulletLabel.SetValue(TypographyEffect.FontWeightProperty, FontWeight.Regular);
        secondBulletLabel.SetValue(TypographyEffect.LineHeightProperty, 22d);
        secondBulletGrid.Children.Add(secondBulletLabel);
        textStack.Children.Add(secondBulletGrid);

        contentStack.Children.Add(textStack);

        var payNowButton = new LanmerixButton
        {
            StyleId = "PayNowButtonBlue",
            Margin = new Thickness(10, 30, 20, 30),
            BackgroundColor = Color.FromRgb(48, 108, 176),
            HeightRequest = 60,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        // Text and text colour are set through LanmerixButton's own bindable properties, while the
        // background uses the inherited BackgroundColor.
        payNowButton.SetValue(LanmerixButton.TextProperty, "Pay by bank");
        payNowButton.SetValue(LanmerixButton.TextColorProperty, Colors.White);
        contentStack.Children.Add(payNowButton);

        cardGrid.Children.Add(contentStack);
        promoStack.Children.Add(cardGrid);
        return promoStack;
    }

    /// <summary>
    /// Looks up the key in Application.Current.Resources. Returns null when there is no current
    /// application or the key is not found. Callers cast the result directly, so a missing key
    /// becomes a null Color or Style rather than an exception.
    /// </summary>
    private static object FindStaticResource(string key)
    {
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        return null;
    }
}
