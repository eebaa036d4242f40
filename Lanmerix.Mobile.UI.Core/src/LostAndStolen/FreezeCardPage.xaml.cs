/*
 * Builds a freeze-card screen entirely in code: a card preview, a freeze toggle bound to the view
 * model's Istoggled, explanatory bullets and a lost-or-stolen warning, all in a scroll view set as
 * the page's inner content. Page-local styles are created before the views that use them. Two
 * SkiaSharp canvases share one routine to draw their divider lines.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SkiaSharp;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;
using Lanmerix.Mobile.UI.Core.Effects;
using Lanmerix.Mobile.UI.Model.LostAndStolen;

public partial class FreezeCardPage : LanmerixContentPage
{
    public FreezeCardPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Builds the page in code; active and frozen card views share one grid cell and are switched
    /// only by Istoggled, one set through InverseBoolConverter, so exactly one shows.
    /// </summary>
    void InitializeComponent()
    {
        var resources = new ResourceDictionary();
        Resources = resources;

        var inverseBoolConverter = new InverseBoolConverter();
        resources.Add("InverseBoolConverter", inverseBoolConverter);

        var gridStyle = new Style(typeof(Grid))
        {
            Setters =
            {
                new Setter { Property = Grid.RowSpacingProperty, Value = 0d },
                new Setter { Property = Microsoft.Maui.Controls.Layout.PaddingProperty, Value = new Thickness(0) },
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Fill }
            }
        };
        resources.Add("GridStyle", gridStyle);

        var cardImageStyle = new Style(typeof(Image))
        {
            Setters =
            {
                new Setter { Property = Image.AspectProperty, Value = Aspect.AspectFill }
            }
        };
        resources.Add("CardImageStyle", cardImageStyle);

        var cardDigitStyle = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.FontSizeProperty, Value = 19d },
                new Setter { Property = Label.FontFamilyProperty, Value = "Montserrat" },
                new Setter { Property = Label.TextColorProperty, Value = Colors.White },
                new Setter { Property = View.MarginProperty, Value = new Thickness(26, 0, 0, 0) },
                new Setter { Property = TypographyEffect.LetterSpacingProperty, Value = 1.5 },
                new Setter { Property = TypographyEffect.FontWeightProperty, Value = FontWeight.Medium },
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start },
                new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start }
            }
        };
        resources.Add("CardDigitStyle", cardDigitStyle);

        var cardShadowStyle = new Style(typeof(Image))
        {
            Setters =
            {
                new Setter { Property = VisualElement.WidthRequestProperty, Value = 20d },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = 20d },
                new Setter { Property = View.MarginProperty, Value = new Thickness(18) },
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start },
                new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start }
            }
        };
        resources.Add("CardShadowStyle", cardShadowStyle);

        var lostCardBoxViewStyle = new Style(typeof(BoxView))
        {
            Setters =
            {
                new Setter { Property = BoxView.ColorProperty, Value = Colors.White },
                new Setter { Property = VisualElement.OpacityProperty, Value = 0.8 },
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand },
                new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = 202d },
                new Setter { Property = BoxView.CornerRadiusProperty, Value = new CornerRadius(12) }
            }
        };
        resources.Add("LostCardBoxViewStyle", lostCardBoxViewStyle);

        var lostCardExclamationImageStyle = new Style(typeof(Image))
        {
            Setters =
            {
                new Setter
                {
                    Property = View.MarginProperty,
                    Value = new OnSize<Thickness>
                    {
                        Tiny = new Thickness(0, 0, 0, 7),
                        Small = new Thickness(0, 0, 0, 7),
                        Medium = new Thickness(0, 0, 0, 7),
                        Large = new Thickness(0, 0, 0, 7)
                    }
                }
            }
        };
        resources.Add("LostCardExclamationImageStyle", lostCardExclamationImageStyle);

        var lostAndStolenCardTextStyle = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter
                {
                    Property = View.MarginProperty,
                    Value = new OnSize<Thickness>
                    {
                        Tiny = new Thickness(20, 0, 19, 0),
                        Small = new Thickness(20, 0, 19, 0),
                        Medium = new Thickness(36, 0, 35, 0),
                        Large = new Thickness(36, 0, 35, 0)
                    }
                },
                new Setter { Property = Label.TextColorProperty, Value = GetApplicationResource("GlobalColorTextBlack") },
                new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = TypographyEffect.LineHeightProperty, Value = 20d },
                new Setter { Property = Label.FontSizeProperty, Value = 14d }
            }
        };
        resources.Add("LostAndStolenCardTextStyle", lostAndStolenCardTextStyle);

        var stackLayoutStyle = new Style(typeof(StackLayout))
        {
            Setters =
            {
                new Setter { Property = Microsoft.Maui.Controls.Layout.PaddingProperty, Value = new Thickness(0) },
                new Setter { Property = StackBase.SpacingProperty, Value = 0d }
            }
        };
        resources.Add("StackLayoutStyle", stackLayoutStyle);

        var mainIconStyle = new Style(typeof(Image))
        {
            Setters =
            {
                new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start },
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center }
            }
        };
        resources.Add("MainIconStyle", mainIconStyle);

        var imageGridStyle = new Style(typeof(Grid))
        {
            Setters =
            {
                new Setter { Property = VisualElement.WidthRequestProperty, Value = 361d },
                new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                new Setter
                {
                    Property = View.MarginProperty,
                    Value = new OnSize<Thickness>
                    {
                        Tiny = new Thickness(20, 8, 20, 10),
                        Small = new Thickness(20, 8, 20, 10),
                        Medium = new Thickness(33, 10, 33, 15),
                        Large = new Thickness(33, 10, 33, 15)
                    }
                }
            }
        };
        resources.Add("ImageGridStyle", imageGridStyle);

        var labelStyle = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.TextColorProperty, Value = GetApplicationResource("GlobalColorTextBlack") }
            }
        };
        resources.Add("LabelStyle", labelStyle);

        var titleStyle = new Style(typeof(Label))
        {
            BaseResourceKey = "LabelStyle",
            Setters =
            {
                new Setter { Property = Label.FontSizeProperty, Value = 16d },
                new Setter { Property = TypographyEffect.FontWeightProperty, Value = FontWeight.Semibold }
            }
        };
        resources.Add("TitleStyle", titleStyle);

        var subTitleStyle = new Style(typeof(Label))
        {
            BaseResourceKey = "LabelStyle",
            Setters =
            {
                new Setter { Property = TypographyEffect.LetterSpacingProperty, Value = 0d },
                new Setter
                {
                    Property = Label.FontSizeProperty,
                    Value = new OnSize<double> { Tiny = 12, Small = 12, Medium = 13, Large = 13 }
                }
            }
        };
        resources.Add("SubTitleStyle", subTitleStyle);

        var editIconStyle = new Style(typeof(Image))
        {
            Setters =
            {
                new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand },
                new Setter
                {
                    Property = View.MarginProperty,
                    Value = new OnSize<Thickness>
                    {
                        Tiny = new Thickness(0, 0, 6, 0),
                        Small = new Thickness(0, 0, 6, 0),
                        Medium = new Thickness(0, 0, 12, 0),
                        Large = new Thickness(0, 0, 12, 0)
                    }
                }
            }
        };
        resources.Add("EditIconStyle", editIconStyle);

        var marginBulletPoint = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.TextColorProperty, Value = Color.FromArgb("#172934") },
                new Setter
                {
                    Property = View.MarginProperty,
                    Value = new OnSize<Thickness>
                    {
                        Tiny = new Thickness(0, 1, 0, 0),
                        Small = new Thickness(0, 1, 0, 0),
                        Medium = new Thickness(0, 0, 4, 0),
                        Large = new Thickness(0, 0, 4, 0)
                    }
                }
            }
        };
        resources.Add("MarginBulletPoint", marginBulletPoint);

        var contentTextSection = new Style(typeof(StackLayout))
        {
            Setters =
            {
                new Setter
                {
                    Property = View.MarginProperty,
                    Value = new OnSize<Thickness>
                    {
                        Tiny = new Thickness(30, 0, 10, 30),
                        Small = new Thickness(30, 0, 10, 30),
                        Medium = new Thickness(35, 0, 10, 20),
                        Large = new Thickness(35, 0, 10, 20)
                    }
                }
            }
        };
        resources.Add("ContentTextSection", contentTextSection);

        var labelBulletPointFontStyle = new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = Label.TextColorProperty, Value = Color.FromArgb("#172934") },
                new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap },
                new Setter
                {
                    Property = TypographyEffect.LineHeightProperty,
                    Value = new OnSize<int> { Tiny = 15, Small = 15, Medium = 18, Large = 18 }
                },
                new Setter
                {
                    Property = Label.FontSizeProperty,
                    Value = new OnSize<double> { Tiny = 12, Small = 12, Medium = 13, Large = 13 }
                },
                new Setter { Property = TypographyEffect.FontWeightProperty, Value = FontWeight.Regular }
            }
        };
        resources.Add("LabelBulletPointFontStyle", labelBulletPointFontStyle);

        var defaultTextStyle = new Style(typeof(Label))
        {
            BaseResourceKey = "BaseText",
            Setters =
            {
                new Setter
                {
                    Property = Label.FontSizeProperty,
                    Value = new OnSize<double> { Tiny = 12, Small = 12, Medium = 13, Large = 13 }
                },
                new Setter { Property = TypographyEffect.LineHeightProperty, Value = 24d },
                new Setter { Property = Label.TextColorProperty, Value = GetApplicationResource("GlobalColorTextBlack") },
                new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start },
                new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap }
            }
        };
        resources.Add("DefaultTextStyle", defaultTextStyle);

        var defaultTextStyleSpan = new Style(typeof(Label))
        {
            BaseResourceKey = "DefaultTextStyle",
            Setters =
            {
                new Setter { Property = TypographyEffect.FontWeightProperty, Value = FontWeight.Semibold }
            }
        };
        resources.Add("DefaultTextStyleSpan", defaultTextStyleSpan);

        BackgroundColor = Colors.White;
        Title = "Freeze card";
        AutomationId = "FreezeCardScreen";
        this.SetBinding(LanmerixContentPage.BackCommandProperty, "BackCommand");

        // Card shown while the card is active
        var cardImage = new Image
        {
            Source = ImageSource.FromFile("card_background_new.png"),
            AutomationId = "CardImage",
            Style = cardImageStyle
        };
        var cardBorder = new Border
        {
            Padding = new Thickness(0),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(12) },
            Content = cardImage
        };
        cardBorder.SetBinding(VisualElement.IsVisibleProperty, nameof(FreezeCardViewModel.Istoggled), converter: inverseBoolConverter);

        var cardNumberLabel = new Label
        {
            Style = cardDigitStyle,
            HorizontalOptions = LayoutOptions.Center
        };
        cardNumberLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(FreezeCardViewModel.Istoggled), converter: inverseBoolConverter);
        cardNumberLabel.SetBinding(Label.TextProperty, nameof(FreezeCardViewModel.CardNumber));

        var cardShadowImage = new Image
        {
            Source = ImageSource.FromFile("registerLoadingLogoLanmerixWhite.png"),
            AutomationId = "CardShadow",
            Style = cardShadowStyle
        };
        cardShadowImage.SetBinding(VisualElement.IsVisibleProperty, nameof(FreezeCardViewModel.Istoggled), converter: inverseBoolConverter);

        // Card shown while the card is frozen
        var frozenCardImage = new Image
        {
            Source = ImageSource.FromFile("card_background_new.png"),
            AutomationId = "LostCardImage",
            Style = cardImageStyle
        };
        var frozenCardBorder = new Border
        {
            Padding = new Thickness(0),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(12) },
            Content = frozenCardImage
        };
        frozenCardBorder.SetBinding(VisualElement.IsVisibleProperty, nameof(FreezeCardViewModel.Istoggled));

        var frozenCardNumberLabel = new Label
        {
            Style = cardDigitStyle,
            HorizontalOptions = LayoutOptions.Center
        };
        frozenCardNumberLabel.SetBinding(Label.TextProperty, nameof(FreezeCardViewModel.CardNumber));
        frozenCardNumberLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(FreezeCardViewModel.Istoggled));

        var frozenOverlay = new BoxView
        {
            Style = lostCardBoxViewStyle
        };
        frozenOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(FreezeCardViewModel.Istoggled));
        Grid.SetColumn(frozenOverlay, 0);
        Grid.SetRow(frozenOverlay, 0);

        var frozenShadowImage = new Image
        {
            Source = ImageSource.FromFile("registerLoadingLogoLanmerixWhite.png"),
            AutomationId = "CardShadow",
            Style = cardShadowStyle
        };
        var frozenIcon = new Image
        {
            Source = ImageSource.FromFile("CardFrozan.png"),
            HeightRequest = 50,
            Style = lostCardExclamationImageStyle
        };
        var frozenLabel = new Label
        {
            Text = "Your card is frozen",
            Style = lostAndStolenCardTextStyle
        };
        var frozenStack = new StackLayout
        {
            Children = { frozenShadowImage, frozenIcon, frozenLabel }
        };
        frozenStack.SetBinding(VisualElement.IsVisibleProperty, nameof(FreezeCardViewModel.Istoggled));
        Grid.SetColumn(frozenStack, 0);
        Grid.SetRow(frozenStack, 0);

        var cardGrid = new Grid
        {
            Margin = new Thickness(0, 45, 0, 0),
            Style = gridStyle,
            RowDefinitions = { new RowDefinition(new GridLength(182)) },
            ColumnDefinitions = { new ColumnDefinition(new GridLength(321)) },
            Children =
            {
                cardBorder,
                cardNumberLabel,
                cardShadowImage,
                frozenCardBorder,
                frozenCardNumberLabel,
                frozenOverlay,
                frozenStack
            }
        };

        var cardStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.Center,
            Spacing = 0,
            Children = { cardGrid }
        };

        var topDivider = new SKCanvasView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 28, 0, 0),
            HeightRequest = 1,
            VerticalOptions = LayoutOptions.Start
        };
        topDivider.PaintSurface += OnDrawLineDividerTop;

        // Freeze toggle row
        var freezeIcon = new Image
        {
            Source = ImageSource.FromFile("FreezeCard.png"),
            Style = mainIconStyle,
            AutomationId = "MainIcon"
        };
        Grid.SetRow(freezeIcon, 0);
        Grid.SetColumn(freezeIcon, 0);

        var titleLabel = new Label
        {
            Style = titleStyle,
            AutomationId = "TitleLabel",
            Margin = new Thickness(0, 0, 0, 9)
        };
        titleLabel.SetBinding(Label.TextProperty, nameof(FreezeCardViewModel.CellTitle));

        var subtitleLabel = new Label
        {
            TextColor = Colors.Black,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            AutomationId = "SubtitleLabel"
        };
        subtitleLabel.SetBinding(Label.TextProperty, nameof(FreezeCardViewModel.CellSubTitle));

        var titleStack = new StackLayout
        {
            Margin = new Thickness(16, 0, 0, 16),
            VerticalOptions = LayoutOptions.Center,
            Padding = new Thickness(0),
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Style = stackLayoutStyle,
            Children = { titleLabel, subtitleLabel }
        };
        Grid.SetRow(titleStack, 0);
        Grid.SetColumn(titleStack, 1);

        var freezeSwitch = new SwitchCell
        {
            HorizontalOptions = LayoutOptions.End,
            Style = editIconStyle,
            BackgroundColor = Colors.Transparent,
            AutomationId = "FreezeToggleButton"
        };
        freezeSwitch.SetBinding(SwitchCell.IsToggledProperty, nameof(FreezeCardViewModel.Istoggled));
        Grid.SetRow(freezeSwitch, 0);
        Grid.SetColumn(freezeSwitch, 2);

        var freezeGrid = new Grid
        {
            ColumnSpacing = 0,
            RowSpacing = 0,
            Padding = new Thickness(0),
            Style = imageGridStyle,
            RowDefinitions = { new RowDefinition(new GridLength(50)) },
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(50)),
                new ColumnDefinition(new GridLength(211)),
                new ColumnDefinition(GridLength.Auto)
            },
            Children = { freezeIcon, titleStack, freezeSwitch }
        };

        var freezeRow = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 0, 0, 0),
            VerticalOptions = LayoutOptions.Start,
            Children = { freezeGrid }
        };

        var bottomDivider = new SKCanvasView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = 1,
            VerticalOptions = LayoutOptions.End,
            Margin = new Thickness(0)
        };
        bottomDivider.PaintSurface += OnDrawLineDividerBottom;

        // What happens when the card is frozen
        var infoTitleLabel = new Label
        {
            Text = "What happens when my card is frozen?",
            Style = titleStyle,
            Margin = (Thickness)new OnSize<Thickness>
            {
                Tiny = new Thickness(15, 15, 13, 18),
                Small = new Thickness(15, 15, 13, 18),
                Medium = new Thickness(25, 18, 13, 22),
                Large = new Thickness(25, 18, 13, 22)
            }
        };

        var spendingBulletRow = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.StartAndExpand,
            Style = contentTextSection,
            Children =
            {
                new LineSpacingLabel
                {
                    Text = "• ",
                    Style = marginBulletPoint
                },
                new LineSpacingLabel
                {
                    Text = "Both in-store and online spending will be blocked",
                    Style = labelBulletPointFontStyle,
                    AutomationId = "LabelBulletPoint2"
                }
            }
        };

        var subscriptionsBulletRow = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.StartAndExpand,
            Style = contentTextSection,
            Children =
            {
                new LineSpacingLabel
                {
                    Text = "• ",
                    Style = marginBulletPoint
                },
                new LineSpacingLabel
                {
                    Text = "Any upcoming subscriptions could be impacted",
                    Style = labelBulletPointFontStyle,
                    AutomationId = "LabelBulletPoint2"
                }
            }
        };

        var remainBullet = new LineSpacingLabel
        {
            Text = "• ",
            Style = marginBulletPoint
        };
        Grid.SetColumn(remainBullet, 0);

        var remainText = new LineSpacingLabel
        {
            Text = "The freeze will remain in place until you choose to unfreeze your card or report it lost or stolen",
            Style = labelBulletPointFontStyle,
            AutomationId = "LabelBulletPoint2"
        };
        Grid.SetColumn(remainText, 1);

        var remainBulletRow = new Grid
        {
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star)),
            VerticalOptions = LayoutOptions.StartAndExpand,
            Style = contentTextSection,
            Children = { remainBullet, remainText }
        };

        var bulletsStack = new StackLayout
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.StartAndExpand,
            Children = { spendingBulletRow, subscriptionsBulletRow, remainBulletRow }
        };

        var infoStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Spacing = 0,
            Padding = new Thickness(0),
            Children = { infoTitleLabel, bulletsStack }
        };

        // Lost or stolen warning
        var warningIcon = new Image
        {
            HeightRequest = 20,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.StartAndExpand,
            Source = ImageSource.FromFile("orangeExclamationIcon.png"),
            AutomationId = "MainIcon",
            Margin = OnPlatformThickness("6,15,0,0", "6,12,0,0")
        };
        Grid.SetRow(warningIcon, 0);
        Grid.SetColumn(warningIcon, 0);

        var warningLabel = new Label
        {
            Style = defaultTextStyle,
            Margin = OnPlatformThickness("6,6,12,12", "6,12,12,12"),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span
                    {
                        Text = "Warning:",
                        FontAttributes = FontAttributes.Bold,
                        Style = defaultTextStyleSpan
                    },
                    new Span
                    {
                        LineHeight = 1.2,
                        Text = " If you suspect your card is lost or has been stolen, return to the ‘Manage my Card’ menu and select 'Lost or Stolen Card' to report this."
                    }
                }
            }
        };

        var warningTextStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Children = { warningLabel }
        };
        Grid.SetRow(warningTextStack, 0);
        Grid.SetColumn(warningTextStack, 1);

        var warningGrid = new Grid
        {
            ColumnSpacing = 0,
            RowSpacing = 0,
            Padding = new Thickness(0),
            RowDefinitions = { new RowDefinition(GridLength.Auto) },
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(30)),
                new ColumnDefinition(new GridLength(300))
            },
            Children = { warningIcon, warningTextStack }
        };

        var warningBorder = new Border
        {
            BackgroundColor = Color.FromArgb("#F7E4BE"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0),
            Margin = OnPlatformThickness("0,0,0,30", "0,0,0,50"),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(12) },
            Content = warningGrid
        };

        var warningStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.EndAndExpand,
            Children = { warningBorder }
        };

        var contentStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Children =
            {
                cardStack,
                topDivider,
                freezeRow,
                bottomDivider,
                infoStack,
                warningStack
            }
        };

        var scrollView = new ScrollView
        {
            Content = contentStack
        };

        SetValue(LanmerixContentPage.InnerContentProperty, scrollView);
    }

    /// <summary>
    /// Throws if the key is absent from application resources.
    /// </summary>
    static object GetApplicationResource(string key) => Application.Current.Resources[key];

    /// <summary>
    /// The first string applies on iOS and the second on Android, each in left,top,right,bottom
    /// order.
    /// </summary>
    static OnPlatform<Thickness> OnPlatformThickness(string iOS, string android) => new OnPlatform<Thickness>
    {
        Platforms =
        {
            new On { Platform = new List<string> { "iOS" }, Value = iOS },
            new On { Platform = new List<string> { "Android" }, Value = android }
        }
    };

    /// <summary>
    /// Top and bottom dividers share one routine, so they look the same.
    /// </summary>
    private void OnDrawLineDividerTop(object sender, SKPaintSurfaceEventArgs e) => DrawLineDivider(e);

    private void OnDrawLineDividerBottom(object sender, SKPaintSurfaceEventArgs e) => DrawLineDivider(e);

    /// <summary>
    /// A divider line across the whole canvas in the table divider colour.
    /// </summary>
    private static void DrawLineDivider(SKPaintSurfaceEventArgs e)
    {
        var canvas = e.Surface.Canvas;
        // Clearing first stops a repaint from drawing over earlier content.
        canvas.Clear();
        using var paint = new SKPaint
        {
            Color = ((Color)Application.Current.Resources["GlobalColorTableViewBackground"]).ToSKColor(),
            StrokeWidth = e.Info.Height
        };
        // The stroke is as wide as the canvas is tall and runs along its middle, so it fills the
        // canvas top to bottom. For example, a height of 3 gives y = 1.5 with a stroke width of 3.
        canvas.DrawLine(0, e.Info.Height / 2f, e.Info.Width, e.Info.Height / 2f, paint);
    }
}
