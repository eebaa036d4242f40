/*
 * Builds the money transfer introduction page in code as three sections stacked in one scroll
 * view: an offer tile, questions and answers, and actions. The constructor sets the view model as
 * binding context and then calls InitializeComponent. That method fills page resources with label
 * and button styles before building controls that fetch them through FindResource, which checks
 * the page, then the application, and throws when neither has the key. Most offer text is a
 * FormattedString mixing TextSpan and BoundSpan parts. IsPromotionRate, used directly or through
 * the inverse bool converter, switches between promotional and standard rate content.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;
using Lanmerix.Mobile.UI.Model.MoneyTransfer;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

public partial class SetupYourMoneyTransferInfo : LanmerixContentPage
{
    public SetupYourMoneyTransferInfo(SetupYourMoneyTransferInfoViewModel vm)
    {
        // The view model is set before the controls are built, so every SetBinding below resolves
        // against it as soon as its element joins the tree.
        BindingContext = vm;
        InitializeComponent();
    }

    /// <summary>
    /// AddStyles must run before any FindResource call for the page-level style keys, or those
    /// lookups reach the application resources and throw.
    /// </summary>
    private void InitializeComponent()
    {
        Resources = new ResourceDictionary();
        AddStyles(Resources);

        SetValue(LanmerixContentPage.HasPageHeaderProperty, true);
        Title = "Set up your Money Transfer";

        var inverseBoolConverter = (IValueConverter)FindResource("InverseBoolConverter");

        // Offer tile
        var offerContent = new StackLayout { Padding = new Thickness(20, 32, 20, 32) };
        offerContent.SetValue(VisualElement.BackgroundColorProperty, FindResource("PanelBackground"));

        var limitedOfferLabel = new Label
        {
            VerticalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            Text = "Limited offer",
            FontSize = 14,
            TextColor = Colors.White
        };
        limitedOfferLabel.SetValue(TypographyEffect.FontWeightProperty, Core.Effects.FontWeight.Bold);

        var limitedOfferBadge = new Border
        {
            Background = new SolidColorBrush(Color.FromArgb("#8EC34A")),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            HeightRequest = 27,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(13.5) },
            Margin = CreateBadgeMargin(),
            Content = new Grid
            {
                BackgroundColor = Color.FromArgb("#8EC34A"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(14, 4, 14, 4),
                Children = { limitedOfferLabel }
            }
        };
        limitedOfferBadge.SetBinding(VisualElement.IsVisibleProperty, "IsPromotionRate");
        offerContent.Children.Add(limitedOfferBadge);

        var promotionRateLabel = new Label
        {
            Style = (Style)FindResource("TileHighlightTextStyle"),
            Margin = new Thickness(0, 15, 0, 10),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    BoundSpan("AerPercentage", "{0:0.##}%", true),
                    TextSpan(" interest over "),
                    BoundSpan("Duration", bold: true),
                    TextSpan(Environment.NewLine),
                    TextSpan(" with a "),
                    BoundSpan("Fee", "{0:0.##}%", true),
                    TextSpan(" fee")
                }
            }
        };
        promotionRateLabel.SetBinding(VisualElement.IsVisibleProperty, "IsPromotionRate");
        offerContent.Children.Add(promotionRateLabel);

        var standardRateLabel = new Label
        {
            Style = (Style)FindResource("TileHighlightTextStyle"),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    BoundSpan("AprPercentage", "{0:0.##}%", true),
                    TextSpan(" interest with a "),
                    BoundSpan("Fee", "{0:0.##}%", true),
                    TextSpan(" fee")
                }
            }
        };
        standardRateLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPromotionRate", converter: inverseBoolConverter));
        offerContent.Children.Add(standardRateLabel);

        var cashRateLabel = new Label
        {
            Style = (Style)FindResource("TileTextStyle"),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    BoundSpan("DefaultCashRateFormatted"),
                    TextSpan("% after "),
                    BoundSpan("Duration")
                }
            }
        };
        cashRateLabel.SetBinding(VisualElement.IsVisibleProperty, "IsPromotionRate");
        offerContent.Children.Add(cashRateLabel);

        var getStartedButton = new LanmerixButton();
        getStartedButton.SetValue(LanmerixButton.TextProperty, "Get started");
        getStartedButton.SetBinding(ContentButton.CommandProperty, "NextCommand");
        getStartedButton.SetValue(VisualElement.StyleProperty, FindResource("DoneButton"));
        getStartedButton.SetValue(View.MarginProperty, new Thickness(0, 15, 0, 15));
        getStartedButton.SetValue(LanmerixButton.FontSizeProperty, 18d);
        offerContent.Children.Add(getStartedButton);

        offerContent.Children.Add(new Label
        {
            Text = "Available to transfer",
            Style = (Style)FindResource("TileTextStyle"),
            Margin = new Thickness(0, 0, 0, 6)
        });

        offerContent.Children.Add(new Label
        {
            Style = (Style)FindResource("TileHighlightTextStyle"),
            Margin = new Thickness(0, 0, 0, 15),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    BoundSpan("MinAmountDisplay", bold: true),
                    TextSpan(" to ", true),
                    BoundSpan("MaxAmountDisplay", bold: true)
                }
            }
        });

        var offerEndsLabel = new Label
        {
            Style = (Style)FindResource("TileTextStyle"),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    TextSpan("Offer ends ", true),
                    BoundSpan("OfferEndDate", "{0:dd MMMM yyyy}", true)
                }
            }
        };
        offerEndsLabel.SetBinding(VisualElement.IsVisibleProperty, "IsPromotionRate");

        var offerEndsBadge = new Border
        {
            BackgroundColor = Color.FromArgb("#FFF5E3"),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            HeightRequest = 37,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) },
            Margin = CreateBadgeMargin(),
            Content = new Grid
            {
                BackgroundColor = Color.FromArgb("#FFF5E3"),
                Margin = new Thickness(20, 8, 20, 8),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Children = { offerEndsLabel }
            }
        };
        offerEndsBadge.SetBinding(VisualElement.IsVisibleProperty, "IsPromotionRate");
        offerContent.Children.Add(offerEndsBadge);

        var divider = new Border
        {
            HeightRequest = 1,
            BackgroundColor = Color.FromArgb("#F0F0F0"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 0, 0, 15)
        };
        divider.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPromotionRate", converter: inverseBoolConverter));
        offerContent.Children.Add(divider);

        var minimumFeeLabel = new Label
        {
            Style = (Style)FindResource("TileTextStyle"),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    // Fee is the rate; the minimum is the 300p floor of the one-off fee.
                    TextSpan("Subject to a minimum fee of £3")
                }
            }
        };
        minimumFeeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPromotionRate", converter: inverseBoolConverter));
        offerContent.Children.Add(minimumFeeLabel);

        var offerSection = new StackLayout
        {
            Children =
            {
                new StackLayout
                {
                    Margin = new Thickness(30, 37, 30, 37),
                    Children =
                    {
                        new Border
                        {
                            Stroke = new SolidColorBrush(Color.FromArgb("#EAEAEA")),
                            StrokeThickness = 1,
                            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(12) },
                            Content = offerContent
                        }
                    }
                }
            }
        };
        offerSection.SetValue(VisualElement.BackgroundColorProperty, FindResource("PanelBorderColor"));

        // Questions and answers
        var infoSection = new StackLayout { Margin = new Thickness(30, 40, 30, 0) };
        infoSection.Children.Add(CreateHeading("What is a Money Transfer?"));
        infoSection.Children.Add(CreateText("It lets you transfer cash from your Lanmerix Credit Card to your bank account.", new Thickness(0, 0, 0, 25)));
        infoSection.Children.Add(CreateHeading("When will I get the money?"));
        infoSection.Children.Add(CreateText("Request a transfer before 3pm on a working day to get the cash in your account that same day.", new Thickness(0, 0, 0, 25)));
        infoSection.Children.Add(CreateHeading("Just so you know"));
        infoSection.Children.Add(CreateText("Money Transfers cost more than using your credit card for purchases. Only use this service if you need to and check you can make your minimum payments on time.", new Thickness(0, 0, 0, 25)));

        var offerPeriodHeading = CreateHeading("What happens at the end of my offer period?");
        offerPeriodHeading.SetBinding(VisualElement.IsVisibleProperty, "IsPromotionRate");
        infoSection.Children.Add(offerPeriodHeading);

        var offerPeriodText = CreateText(null, new Thickness(0, 0, 0, 25));
        offerPeriodText.SetBinding(VisualElement.IsVisibleProperty, "IsPromotionRate");
        offerPeriodText.FormattedText = new FormattedString
        {
            Spans =
            {
                TextSpan("Try and pay off your balance transfer before the end of the promotional period, if you can. Any outstanding balance (including your "),
                BoundSpan("Fee", "{0:0.##}%"),
                TextSpan(" fee) will be charged at your standard variable cash rate, which is currently "),
                BoundSpan("DefaultCashRateFormatted"),
                TextSpan("% p/a.")
            }
        };
        infoSection.Children.Add(offerPeriodText);

        var keepOfferHeading = CreateHeading("How do I keep my money transfer offer?");
        keepOfferHeading.SetBinding(VisualElement.IsVisibleProperty, "IsPromotionRate");
        infoSection.Children.Add(keepOfferHeading);

        var keepOfferText = CreateText(null, new Thickness(0, 0, 0, 25));
        keepOfferText.SetBinding(VisualElement.IsVisibleProperty, "IsPromotionRate");
        keepOfferText.FormattedText = new FormattedString
        {
            Spans =
            {
                TextSpan("The key is to make your payments on time. If you miss two payments in a row during the offer period, you’ll be charged your standard variable cash rate of "),
                BoundSpan("DefaultCashRateFormatted"),
                TextSpan("% p/a on your outstanding balance from the date of the second missed payment.")
            }
        };
        infoSection.Children.Add(keepOfferText);

        infoSection.Children.Add(CreateHeading("Keep in mind"));
        infoSection.Children.Add(CreateText("We may not be able to approve your money transfer if:"));
        infoSection.Children.Add(CreateText("• Your financial circumstances have changed.", new Thickness(10, 0, 0, 0)));
        infoSection.Children.Add(CreateText("• Your account is not in order, for example, if you have missed a payment.", new Thickness(10, 0, 0, 0)));

        // Actions
        var callButton = new LanmerixButton();
        callButton.SetValue(LanmerixButton.TextProperty, "Call Lanmerix");
        callButton.SetBinding(ContentButton.CommandProperty, "CallLanmerixCommand");
        callButton.SetValue(VisualElement.StyleProperty, FindResource("OutlineButtonStyle"));

        var termsTap = new TapGestureRecognizer();
        termsTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenTermsPageCommand");

        var termsLabel = new Label
        {
            Text = "View Money Transfer terms",
            Style = (Style)FindResource("TermsLabelStyle")
        };
        termsLabel.GestureRecognizers.Add(termsTap);

        var actionsSection = new StackLayout
        {
            VerticalOptions = LayoutOptions.EndAndExpand,
            Margin = new Thickness(30, 35, 30, 40),
            Children =
            {
                callButton,
                new StackLayout
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(0, 23, 0, 20),
                    Children = { termsLabel }
                }
            }
        };

        var scrollView = new ScrollView
        {
            Content = new StackLayout
            {
                Spacing = 0,
                Children = { offerSection, infoSection, actionsSection }
            }
        };

        SetValue(LanmerixContentPage.InnerContentProperty, scrollView);
    }

    /// <summary>
    /// Every style except TermsLabelStyle names an application base style by BaseResourceKey
    /// ("BaseText" or "ButtonStyle"), and these setters apply on top of it; that base is named by
    /// key, not fetched through FindResource.
    /// </summary>
    private void AddStyles(ResourceDictionary resources)
    {
        // The FindResource calls in these setters run while the style is built, so a missing
        // application colour key fails here, not at render time.
        resources.Add("TileHighlightTextStyle", new Style(typeof(Label))
        {
            BaseResourceKey = "BaseText",
            Setters =
            {
                new Setter { Property = Label.FontSizeProperty, Value = 16d },
                new Setter { Property = TypographyEffect.LineHeightProperty, Value = 20d },
                new Setter { Property = Label.TextColorProperty, Value = FindResource("GlobalColorTextBlack") },
                new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center }
            }
        });

        // Same as TileHighlightTextStyle except for font size 14 instead of 16; both centre their
        // text to suit the offer tile.
        resources.Add("TileTextStyle", new Style(typeof(Label))
        {
            BaseResourceKey = "BaseText",
            Setters =
            {
                new Setter { Property = Label.FontSizeProperty, Value = 14d },
                new Setter { Property = TypographyEffect.LineHeightProperty, Value = 20d },
                new Setter { Property = Label.TextColorProperty, Value = FindResource("GlobalColorTextBlack") },
                new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center }
            }
        });

        // This is the start-aligned body style that CreateText gives every answer paragraph and
        // bullet in the questions section.
        resources.Add("DefaultTextStyle", new Style(typeof(Label))
        {
            BaseResourceKey = "BaseText",
            Setters =
            {
                new Setter { Property = Label.FontSizeProperty, Value = 14d },
                new Setter { Property = TypographyEffect.LineHeightProperty, Value = 20d },
                new Setter { Property = Label.TextColorProperty, Value = FindResource("GlobalColorTextBlack") },
                new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start }
            }
        });

        // This style sets a bottom margin of 5. A label that sets Margin itself replaces it, so
        // headings keep it only because CreateHeading sets none.
        resources.Add("SemiboldTextStyle", new Style(typeof(Label))
        {
            BaseResourceKey = "BaseText",
            Setters =
            {
                new Setter { Property = Label.FontSizeProperty, Value = 14d },
                new Setter { Property = Label.TextColorProperty, Value = FindResource("GlobalColorTextBlack") },
                new Setter { Property = TypographyEffect.LineHeightProperty, Value = 24d },
                new Setter { Property = TypographyEffect.FontWeightProperty, Value = Core.Effects.FontWeight.Semibold },
                new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start },
                new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 0, 5) }
            }
        });

        // Height and font size come from application resources, so they follow the shared button
        // sizing rather than fixed numbers.
        resources.Add("OutlineButtonStyle", new Style(typeof(LanmerixButton))
        {
            BaseResourceKey = "ButtonStyle",
            Setters =
            {
                new Setter { Property = LanmerixButton.TextColorProperty, Value = FindResource("GlobalColorTextBranded") },
                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Colors.White },
                new Setter { Property = RoundedContentView.BorderWidthProperty, Value = 1d },
                new Setter { Property = VisualElement.HeightRequestProperty, Value = FindResource("BottomButtonHeight") },
                new Setter { Property = LanmerixButton.FontSizeProperty, Value = FindResource("ButtonFontSize") },
                new Setter { Property = RoundedContentView.BorderColorProperty, Value = FindResource("GlobalColorTextBranded") },
                new Setter { Property = View.MarginProperty, Value = new Thickness(16, 10) }
            }
        });

        // Has no base style, so the terms link gets its whole look from these setters; its branded
        // colour matches the outline call button.
        resources.Add("TermsLabelStyle", new Style(typeof(Label))
        {
            Setters =
            {
                new Setter { Property = TypographyEffect.FontWeightProperty, Value = Core.Effects.FontWeight.Semibold },
                new Setter { Property = Label.FontSizeProperty, Value = 14d },
                new Setter { Property = TypographyEffect.LineHeightProperty, Value = 17d },
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.Underline },
                new Setter { Property = Label.TextColorProperty, Value = FindResource("GlobalColorTextBranded") }
            }
        });
    }

    private Label CreateHeading(string text)
    {
        return new Label
        {
            Text = text,
            Style = (Style)FindResource("SemiboldTextStyle")
        };
    }

    /// <summary>
    /// With the default margin the label has zero spacing. Callers pass null text when they assign
    /// FormattedText afterwards, which then supplies the content.
    /// </summary>
    private Label CreateText(string text, Thickness margin = default)
    {
        // The style is fetched on every call, so all text labels share the single DefaultTextStyle
        // instance held in page resources.
        return new Label
        {
            Text = text,
            Style = (Style)FindResource("DefaultTextStyle"),
            Margin = margin
        };
    }

    private static Thickness CreateBadgeMargin()
    {
        // The result depends on the device size category. Tiny and Small get 10 on each side and
        // Medium and Large get 18, so badges sit wider on larger screens.
        return (Thickness)new OnSize<Thickness>
        {
            // The cast yields a plain Thickness value, so the margin is fixed when the badge is
            // built, and each call gives each badge its own copy.
            Tiny = new Thickness(10, 10, 10, 0),
            Small = new Thickness(10, 10, 10, 0),
            Medium = new Thickness(18, 10, 18, 0),
            Large = new Thickness(18, 10, 18, 0)
        };
    }

    /// <summary>
    /// This makes static text for mixing with BoundSpan parts in one FormattedString. Bold only
    /// changes FontAttributes.
    /// </summary>
    private static Span TextSpan(string text, bool bold = false)
    {
        // A static span has no binding, so its text stays as built even when the binding context
        // changes.
        var span = new Span { Text = text };
        if (bold)
        {
            span.FontAttributes = FontAttributes.Bold;
        }
        return span;
    }

    private static Span BoundSpan(string path, string stringFormat = null, bool bold = false)
    {
        var span = new Span();
        // With a null format the value's ToString is shown. "{0:0.##}" drops trailing zeros and
        // rounds to two places, so 3 shows "3", 2.5 shows "2.5" and 2.456 shows "2.46".
        span.SetBinding(Span.TextProperty, new Binding(path, stringFormat: stringFormat));
        // For example, with Fee 3 and AprPercentage 2.5 the standard tile reads "2.5% interest
        // with a 3% fee", and both bound values are bold.
        if (bold)
        {
            span.FontAttributes = FontAttributes.Bold;
        }
        return span;
    }

    /// <summary>
    /// AddStyles also calls this while page Resources is only partly filled, so a style can use
    /// only keys added before it or application keys.
    /// </summary>
    private object FindResource(string key)
    {
        // Page resources are checked first, so a key added in AddStyles takes precedence over an
        // application resource with the same name.
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }
        // This fallback covers shared keys such as converters, colours and base button styles
        // defined for the whole app.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            // Reached only when the page lacks the key, as for GlobalColorTextBlack or
            // InverseBoolConverter, which AddStyles never adds.
            return value;
        }
        // A missing key stops page construction with an exception rather than leaving a null style
        // or converter.
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }
}
