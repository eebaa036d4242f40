/*
 * Builds the direct debit amount screen in code. Page styles and converters go into Resources
 * first. A scrolling column then holds the amount carousel, a 2×2 grid of payment-type buttons,
 * the fixed amount entry, the percentage stepper and the error messages, with the Next button
 * below the scroll area. IsFixedAmountSelected, IsFixedPercentageSelected and HasParameterError
 * decide which of these parts are visible.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Behaviors;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;
using Lanmerix.Mobile.UI.Core.Effects;

namespace Lanmerix.Mobile.UI.Core.DirectDebits;

public partial class BeginDirectDebitPage : LanmerixContentPage
{
    /// <summary>
    /// Assigned only inside InitializeComponent; the MemberNotNull attribute on it lets the
    /// constructor leave both fields non-null.
    /// </summary>
    private ScrollView scrollView;
    private IndicatorView indicatorView;

    public BeginDirectDebitPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Reads application-level resources, so every key must exist in Application.Current.Resources
    /// before this page is built, or the indexer throws.
    /// </summary>
    private static object StaticResource(string key) => Application.Current.Resources[key];

    /// <summary>
    /// Resolves a translation key through the markup extension outside XAML, passing no service
    /// provider.
    /// </summary>
    private static object Translate(string key) =>
        new TranslateExtension { Text = key }.ProvideValue(null);

    /// <summary>
    /// RadioButtonSelected names its base by the key "RadioButtonDefault", so that style must be
    /// added under exactly that name.
    /// </summary>
    [MemberNotNull(nameof(scrollView), nameof(indicatorView))]
    private void InitializeComponent()
    {
        var formattedAmountConverter = new FormattedAmountConverter();
        var percentageConverter = new PercentageConverter();

        var resources = new ResourceDictionary();
        Resources = resources;
        resources.Add("FormattedAmountConverter", formattedAmountConverter);
        resources.Add("PercentageConverter", percentageConverter);

        var radioButtonDefault = new Style(typeof(LanmerixButton));
        radioButtonDefault.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Colors.White });
        radioButtonDefault.Setters.Add(new Setter { Property = RoundedContentView.BorderWidthProperty, Value = 1d });
        radioButtonDefault.Setters.Add(new Setter { Property = RoundedContentView.BorderColorProperty, Value = StaticResource("GlobalColorTextDefault") });
        radioButtonDefault.Setters.Add(new Setter { Property = LanmerixButton.TextColorProperty, Value = StaticResource("GlobalColorTextBlack") });
        radioButtonDefault.Setters.Add(new Setter { Property = LanmerixButton.FontSizeProperty, Value = StaticResource("RadioFontSize") });
        radioButtonDefault.Setters.Add(new Setter { Property = TypographyEffect.LineHeightProperty, Value = StaticResource("RadioLineHeight") });
        radioButtonDefault.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d) });
        resources.Add("RadioButtonDefault", radioButtonDefault);

        var radioButtonSelected = new Style(typeof(LanmerixButton)) { BaseResourceKey = "RadioButtonDefault" };
        radioButtonSelected.Setters.Add(new Setter { Property = LanmerixButton.TextColorProperty, Value = StaticResource("GlobalBrandCallToActionColor") });
        radioButtonSelected.Setters.Add(new Setter { Property = RoundedContentView.BorderColorProperty, Value = StaticResource("GlobalBrandCallToActionColor") });
        radioButtonSelected.Setters.Add(new Setter { Property = RoundedContentView.BorderWidthProperty, Value = 2d });
        resources.Add("RadioButtonSelected", radioButtonSelected);

        SetValue(Page.TitleProperty, Translate("DirectDebitAmountTitle"));
        AutomationId = "DirectDebitAmountOptionsScreen";

        var pageLayout = new StackLayout { Spacing = 0d };

        scrollView = new ScrollView { VerticalOptions = LayoutOptions.FillAndExpand };
        var contentLayout = new StackLayout();

        // Amount carousel
        var amountsGroup = new FormGroup();
        amountsGroup.SetValue(FormGroup.TitleProperty, Translate("DirectDebitAmounts"));

        indicatorView = new IndicatorView
        {
            IndicatorColor = Colors.LightGray,
            SelectedIndicatorColor = Colors.Gray,
            IndicatorSize = 8d,
            HorizontalOptions = LayoutOptions.Center
        };

        var amountCarousel = new CarouselView
        {
            IndicatorView = indicatorView,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
            HeightRequest = 243d,
            VerticalOptions = LayoutOptions.Start,
            AutomationId = "PaymentTypeCarousel"
        };
        amountCarousel.SetBinding(ItemsView.ItemsSourceProperty, new Binding("DirectDebitAmounts"));
        amountCarousel.SetBinding(CarouselView.PositionProperty, new Binding("PageIndicatorPosition"));
        amountCarousel.ItemTemplate = CreatePaymentCarouselItemTemplate();

        amountsGroup.Children.Add(amountCarousel);
        amountsGroup.Children.Add(indicatorView);
        contentLayout.Children.Add(amountsGroup);

        // Payment type choice
        var paymentTypeGroup = new FormGroup();
        paymentTypeGroup.SetValue(FormGroup.TitleProperty, Translate("DirectDebitChooseAmount"));

        var paymentTypeGrid = new Grid
        {
            Margin = new Thickness(16d, 1d),
            ColumnSpacing = 10d,
            RowSpacing = 10d
        };
        paymentTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        paymentTypeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        paymentTypeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(57d) });
        paymentTypeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(57d) });

        var minimumButton = CreatePaymentTypeButton("DirectDebitPaymentTypeMinimumAmount", "DirectDebitPaymentTypeMinimumPaymentButtonTitle", radioButtonDefault, radioButtonSelected, "IsMinimumSelected");
        paymentTypeGrid.Children.Add(minimumButton);

        var fullBalanceButton = CreatePaymentTypeButton("DirectDebitPaymentTypeFullAmount", "DirectDebitPaymentTypeFullBalanceButtonTitle", radioButtonDefault, radioButtonSelected, "IsFullBalanceSelected");
        Grid.SetColumn(fullBalanceButton, 1);
        paymentTypeGrid.Children.Add(fullBalanceButton);

        var fixedAmountButton = CreatePaymentTypeButton("DirectDebitPaymentTypeFixedAmount", "DirectDebitPaymentTypeFixedAmountButtonTitle", radioButtonDefault, radioButtonSelected, "IsFixedAmountSelected");
        Grid.SetRow(fixedAmountButton, 1);
        paymentTypeGrid.Children.Add(fixedAmountButton);

        var percentageButton = CreatePaymentTypeButton("DirectDebitPaymentTypePercentage", "DirectDebitPaymentTypeFixedPercentageButtonTitle", radioButtonDefault, radioButtonSelected, "IsFixedPercentageSelected");
        Grid.SetRow(percentageButton, 1);
        Grid.SetColumn(percentageButton, 1);
        paymentTypeGrid.Children.Add(percentageButton);

        paymentTypeGroup.Children.Add(paymentTypeGrid);
        contentLayout.Children.Add(paymentTypeGroup);

        // Fixed amount entry
        var fixedAmountGroup = new FormGroup();
        fixedAmountGroup.SetValue(FormGroup.TitleProperty, Translate("DirectDebitEnterFixedAmount"));
        fixedAmountGroup.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFixedAmountSelected"));

        var fixedAmountEntry = new LanmerixCurrencyEntry { AutomationId = "DirectDebitEnterFixedAmount" };
        fixedAmountEntry.SetValue(LanmerixEntry.PlaceholderProperty, Translate("DirectDebitEnterAmount"));
        fixedAmountEntry.SetBinding(LanmerixEntry.TextProperty, new Binding("FixedAmount", BindingMode.TwoWay, formattedAmountConverter, "true|false"));
        fixedAmountEntry.SetValue(View.MarginProperty, new Thickness(16d, 0d));
        fixedAmountEntry.SetValue(ValidationBehavior.DefaultStyleProperty, StaticResource("LozengeEntry"));
        fixedAmountEntry.SetValue(ValidationBehavior.ErrorStyleProperty, StaticResource("LanmerixEntryInvalid"));
        fixedAmountEntry.SetValue(ValidationBehavior.DoneStyleProperty, StaticResource("LanmerixEntryDone"));
        fixedAmountEntry.SetValue(ValidationBehavior.PristineStyleProperty, StaticResource("LanmerixEntryPristine"));
        fixedAmountEntry.SetBinding(ValidationBehavior.IsPristineProperty, new Binding("FixedAmountIsZero"));
        fixedAmountEntry.SetBinding(ValidationBehavior.HasErrorProperty, new Binding("HasParameterError"));
        fixedAmountEntry.SetValue(ValidationBehavior.UpdateLiveProperty, true);
        fixedAmountEntry.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("DirectDebitEnterAmount"));
        fixedAmountEntry.SetBinding(ValidationBehavior.ErrorPlaceholderProperty, new Binding("ErrorPlaceholderText"));
        fixedAmountEntry.SetValue(ValidationBehavior.UpdatePlaceholdersLiveProperty, true);

        fixedAmountGroup.Children.Add(fixedAmountEntry);
        contentLayout.Children.Add(fixedAmountGroup);

        // Percentage stepper
        var percentageGroup = new FormGroup();
        percentageGroup.SetValue(FormGroup.TitleProperty, Translate("DirectDebitEnterFixedPercentage"));
        percentageGroup.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFixedPercentageSelected"));

        var percentageStepper = new StepControl
        {
            HorizontalOptions = LayoutOptions.Center,
            WidthRequest = 200d,
            AutomationId = "FixedParameterEntry"
        };
        percentageStepper.SetBinding(StepControl.HasErrorProperty, new Binding("HasParameterError"));
        percentageStepper.SetBinding(StepControl.TextProperty, new Binding("Percentage", BindingMode.TwoWay, percentageConverter));
        percentageStepper.SetBinding(StepControl.DecrementCommandProperty, new Binding("DecrementPercentageCommand"));
        percentageStepper.SetBinding(StepControl.IncrementCommandProperty, new Binding("IncrementPercentageCommand"));

        percentageGroup.Children.Add(percentageStepper);
        contentLayout.Children.Add(percentageGroup);

        // Error messages
        var errorLayout = new StackLayout
        {
            HeightRequest = 46d,
            Margin = new Thickness(16d, 0d),
            Spacing = 2d
        };
        errorLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasParameterError"));

        var errorLabel = new Label { AutomationId = "ErrorLabel" };
        errorLabel.SetBinding(Label.TextProperty, new Binding("PrimaryErrorMessage"));
        errorLabel.SetValue(VisualElement.StyleProperty, StaticResource("ErrorLabel"));
        errorLabel.FontAttributes = FontAttributes.Bold;
        errorLayout.Children.Add(errorLabel);

        var errorMessageLabel = new Label { AutomationId = "ErrorLabelMessage" };
        errorMessageLabel.SetBinding(Label.TextProperty, new Binding("SecondaryErrorMessage"));
        errorMessageLabel.SetValue(VisualElement.StyleProperty, StaticResource("ErrorLabel"));
        errorLayout.Children.Add(errorMessageLabel);

        contentLayout.Children.Add(errorLayout);

        scrollView.Content = contentLayout;
        pageLayout.Children.Add(scrollView);

        // Next button
        var doneButton = new LanmerixButton { AutomationId = "DoneButton" };
        doneButton.SetValue(VisualElement.HeightRequestProperty, (double)StaticResource("BottomButtonHeight"));
        doneButton.SetValue(LanmerixButton.TextProperty, Translate("Next"));
        doneButton.SetValue(LanmerixButton.TextColorProperty, StaticResource("GlobalColorTextDefaultLight"));
        doneButton.SetValue(VisualElement.StyleProperty, StaticResource("DoneButton"));
        doneButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.End);
        doneButton.SetBinding(ContentButton.CommandProperty, new Binding("NextCommand"));
        doneButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("CanContinue"));
        pageLayout.Children.Add(doneButton);

        SetValue(LanmerixContentPage.InnerContentProperty, pageLayout);
    }

    /// <summary>
    /// Selection is two-way bound per button, so the view model decides which of the four payment
    /// types is selected.
    /// </summary>
    private static LanmerixButton CreatePaymentTypeButton(string automationId, string titleKey, Style defaultStyle, Style selectedStyle, string isSelectedPath)
    {
        var button = new LanmerixButton { AutomationId = automationId };
        button.SetValue(LanmerixButton.HorizontalTextAlignmentProperty, TextAlignment.Center);
        button.SetValue(LanmerixButton.TextProperty, Translate(titleKey));
        button.SetValue(LanmerixButton.CanToggleProperty, true);
        button.SetValue(VisualElement.StyleProperty, defaultStyle);
        // Because the selected style builds on the default, it only changes the text colour,
        // border colour and border width (2 instead of 1).
        button.SetValue(LanmerixButton.SelectedStyleProperty, selectedStyle);
        button.SetBinding(LanmerixButton.IsSelectedProperty, new Binding(isSelectedPath, BindingMode.TwoWay));
        return button;
    }
}
