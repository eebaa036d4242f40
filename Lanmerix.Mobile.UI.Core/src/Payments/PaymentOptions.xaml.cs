using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Converters;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Behaviors;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PaymentOptions : ContentView
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("scrollView")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("stackLayout")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("indicatorView")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("paymentRecommendedDescriptor")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("paymentRecommendedAmount")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("paymentOverlimitDescriptor")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("paymentOverlimitAmount")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("paymentMinimumDescriptor")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("paymentMinimumAmount")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("paymentFullBalanceDescriptor")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("paymentFullBalanceAmount")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("paymentAmountEntry")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("errorMessage")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("buttonContentContainer")]
    private void InitializeComponent()
    {
        scrollView = new ScrollView();
        stackLayout = new StackLayout();
        indicatorView = new IndicatorView();
        paymentRecommendedDescriptor = new Label { AutomationId = "PaymentRecommendedDescriptor" };
        paymentRecommendedAmount = new Label { AutomationId = "PaymentRecommendedAmount" };

        paymentOverlimitDescriptor = new Label { AutomationId = "PaymentOverlimitDescriptor" };
        paymentOverlimitAmount = new Label { AutomationId = "PaymentOverlimitAmount" };

        paymentMinimumDescriptor = new Label { AutomationId = "PaymentMinimumDescriptor" };
        paymentMinimumAmount = new Label { AutomationId = "PaymentMinimumAmount" };

        paymentFullBalanceDescriptor = new Label { AutomationId = "PaymentFullBalanceDescriptor" };
        paymentFullBalanceAmount = new Label { AutomationId = "PaymentFullBalanceAmount" };

        paymentAmountEntry = new LanmerixCurrencyEntry();
        errorMessage = new StackLayout();

        buttonContentContainer = new ContentView();

        object FindResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        object Translate(string key) => ((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);

        LanmerixButton CreatePaymentButton(string automationId, string isSelectedPath, Label descriptor, string descriptorKey, Label amount, string amountPath)
        {
            var button = new LanmerixButton { AutomationId = automationId };
            button.SetValue(LanmerixButton.CanToggleProperty, true);
            button.SetValue(VisualElement.StyleProperty, FindResource("RadioButtonDefault"));
            button.SetValue(LanmerixButton.SelectedStyleProperty, FindResource("RadioButtonSelected"));
            button.SetBinding(LanmerixButton.IsSelectedProperty, isSelectedPath, BindingMode.TwoWay);

            var buttonStack = new StackLayout();
            buttonStack.SetValue(VisualElement.StyleProperty, FindResource("PaymentButtonStack"));

            descriptor.SetValue(Label.TextProperty, Translate(descriptorKey));
            descriptor.SetValue(VisualElement.StyleProperty, FindResource("PaymentButtonTitle"));
            buttonStack.Children.Add(descriptor);

            amount.SetBinding(Label.TextProperty, new Binding(amountPath, converter: (IValueConverter)FindResource("FormattedAmountConverter")));
            amount.SetValue(VisualElement.StyleProperty, FindResource("PaymentButtonAmount"));
            var selectedTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding(isSelectedPath),
                Value = "true"
            };
            selectedTrigger.Setters.Add(new Setter { Property = VisualElement.StyleProperty, Value = FindResource("PaymentButtonAmountSelected") });
            amount.Triggers.Add(selectedTrigger);
            buttonStack.Children.Add(amount);

            button.SetValue(ContentView.ContentProperty, buttonStack);
            return button;
        }

        var resources = new ResourceDictionary();
        Resources = resources;
        resources.Add("FormattedAmountConverter", new FormattedAmountConverter());

        var radioButtonDefault = new Style(typeof(LanmerixButton));
        radioButtonDefault.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Colors.White });
        radioButtonDefault.Setters.Add(new Setter { Property = RoundedContentView.BorderWidthProperty, Value = 1d });
        radioButtonDefault.Setters.Add(new Setter { Property = RoundedContentView.BorderColorProperty, Value = FindResource("GlobalColorTextDefault") });
        radioButtonDefault.Setters.Add(new Setter { Property = LanmerixButton.TextColorProperty, Value = FindResource("GlobalColorTextBlack") });
        radioButtonDefault.Setters.Add(new Setter { Property = LanmerixButton.FontSizeProperty, Value = FindResource("RadioFontSize") });
        radioButtonDefault.Setters.Add(new Setter { Property = TypographyEffect.LineHeightProperty, Value = FindResource("RadioLineHeight") });
        radioButtonDefault.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d) });
        resources.Add("RadioButtonDefault", radioButtonDefault);

        var radioButtonSelected = new Style(typeof(LanmerixButton)) { BaseResourceKey = "RadioButtonDefault" };
        radioButtonSelected.Setters.Add(new Setter { Property = LanmerixButton.TextColorProperty, Value = FindResource("GlobalBrandCallToActionColor") });
        radioButtonSelected.Setters.Add(new Setter { Property = RoundedContentView.BorderColorProperty, Value = FindResource("GlobalBrandCallToActionColor") });
        radioButtonSelected.Setters.Add(new Setter { Property = RoundedContentView.BorderWidthProperty, Value = 2d });
        radioButtonSelected.Setters.Add(new Setter { Property = TypographyEffect.FontWeightProperty, Value = Lanmerix.Mobile.UI.Core.Effects.FontWeight.Bold });
        resources.Add("RadioButtonSelected", radioButtonSelected);

        VerticalOptions = LayoutOptions.FillAndExpand;

        var rootLayout = new StackLayout { Spacing = 0d };

        scrollView.Padding = new Thickness(0d, 0d, 0d, 16d);
        scrollView.VerticalOptions = LayoutOptions.FillAndExpand;

        stackLayout.Spacing = 0d;
        stackLayout.Margin = new Thickness(0d);

        var carouselView = new CarouselView
        {
            IndicatorView = indicatorView,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
            AutomationId = "PaymentCarousel",
            HeightRequest = 222d,
            VerticalOptions = LayoutOptions.Start
        };
        carouselView.SetBinding(ItemsView.ItemsSourceProperty, "PaymentOptions.ValidPaymentAmounts");
        carouselView.SetBinding(CarouselView.PositionProperty, "PaymentOptions.PageIndicatorPosition");
        carouselView.SetBinding(VisualElement.IsVisibleProperty, "PaymentOptions.HasOptions");
        carouselView.ItemTemplate = CreatePaymentItemTemplate();
        stackLayout.Children.Add(carouselView);

        indicatorView.IndicatorColor = Colors.LightGray;
        indicatorView.SelectedIndicatorColor = Colors.Gray;
        indicatorView.IndicatorSize = 8d;
        indicatorView.HorizontalOptions = LayoutOptions.Center;
        stackLayout.Children.Add(indicatorView);

        var paymentAmountGroup = new FormGroup { AutomationId = "PaymentAmountDescriptor" };
        paymentAmountGroup.SetValue(FormGroup.TitleProperty, Translate("PaymentsAmountDescriptor"));
        paymentAmountGroup.SetBinding(VisualElement.IsVisibleProperty, "PaymentOptions.HasOptions");

        var paymentGrid = new PaymentGrid
        {
            Margin = new Thickness(16d, 0d),
            RowSpacing = 10d,
            ColumnSpacing = 10d
        };
        paymentGrid.SetBinding(PaymentGrid.ChildVisibilityProperty, "PaymentOptions.ShowPaymentButtons");
        paymentGrid.SetBinding(VisualElement.IsVisibleProperty, "PaymentOptions.HasOptions");
        paymentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55d) });
        paymentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55d) });

        paymentGrid.Children.Add(CreatePaymentButton("PaymentRecommendedButton", "PaymentOptions.RecommendedIsSelected",
            paymentRecommendedDescriptor, "PaymentAmountRecommended",
            paymentRecommendedAmount, "PaymentOptions.RecommendedPaymentAmount"));
        paymentGrid.Children.Add(CreatePaymentButton("PaymentOverlimitButton", "PaymentOptions.OverlimitIsSelected",
            paymentOverlimitDescriptor, "PaymentAmountOverlimit",
            paymentOverlimitAmount, "PaymentOptions.OverlimitPaymentAmount"));
        paymentGrid.Children.Add(CreatePaymentButton("PaymentMinimumButton", "PaymentOptions.MinimumIsSelected",
            paymentMinimumDescriptor, "PaymentAmountMinimum",
            paymentMinimumAmount, "PaymentOptions.MinimumPaymentAmount"));
        paymentGrid.Children.Add(CreatePaymentButton("PaymentFullBalanceButton", "PaymentOptions.FullBalanceIsSelected",
            paymentFullBalanceDescriptor, "PaymentAmountFull",
            paymentFullBalanceAmount, "PaymentOptions.FullBalanceAmount"));

        paymentAmountGroup.Children.Add(paymentGrid);
        stackLayout.Children.Add(paymentAmountGroup);

        var otherAmountGroup = new FormGroup();
        otherAmountGroup.SetValue(FormGroup.TitleProperty, Translate("PaymentsOtherAmountDescriptor"));
        otherAmountGroup.SetBinding(VisualElement.IsVisibleProperty, "PaymentOptions.ShowOtherAmount");

        paymentAmountEntry.AutomationId = "PaymentAmount";
        paymentAmountEntry.SetBinding(LanmerixEntry.PlaceholderProperty, "PaymentOptions.EntryPlaceholder");
        paymentAmountEntry.SetBinding(LanmerixEntry.TextProperty, new Binding("PaymentOptions.EnteredAmount", BindingMode.TwoWay,
            (IValueConverter)FindResource("FormattedAmountConverter"), "false|false"));
        paymentAmountEntry.Unfocused += EntryFocusChanged;
        paymentAmountEntry.Focused += EntryFocusChanged;
        paymentAmountEntry.Margin = new Thickness(16d, 0d);
        paymentAmountEntry.SetValue(ValidationBehavior.DefaultStyleProperty, FindResource("LozengeEntry"));
        paymentAmountEntry.SetValue(ValidationBehavior.PristineStyleProperty, FindResource("LanmerixEntryPristine"));
        paymentAmountEntry.SetValue(ValidationBehavior.ErrorStyleProperty, FindResource("LanmerixEntryInvalid"));
        paymentAmountEntry.SetBinding(ValidationBehavior.HasErrorProperty, "PaymentOptions.IsInError");
        paymentAmountEntry.SetBinding(ValidationBehavior.IsPristineProperty, "PaymentOptions.EntryIsPristine");
        paymentAmountEntry.SetValue(ValidationBehavior.DoneStyleProperty, FindResource("LanmerixEntryDone"));
        paymentAmountEntry.SetValue(ValidationBehavior.UpdateLiveProperty, true);
        otherAmountGroup.Children.Add(paymentAmountEntry);
        stackLayout.Children.Add(otherAmountGroup);

        errorMessage.Spacing = 2d;
        errorMessage.SetBinding(VisualElement.IsVisibleProperty, "PaymentOptions.ShowErrorMessage");
        errorMessage.Margin = new Thickness(16d, 5d);

        var primaryError = new Label { AutomationId = "PaymentPrimaryError" };
        primaryError.SetBinding(Label.TextProperty, "PaymentOptions.PrimaryErrorMessage");
        primaryError.SetValue(VisualElement.StyleProperty, FindResource("ErrorLabel"));
        primaryError.FontAttributes = FontAttributes.Bold;
        errorMessage.Children.Add(primaryError);

        var secondaryError = new Label { AutomationId = "PaymentSecondaryError" };
        secondaryError.SetBinding(Label.TextProperty, "PaymentOptions.SecondaryErrorMessage");
        secondaryError.SetValue(VisualElement.StyleProperty, FindResource("ErrorLabel"));
        errorMessage.Children.Add(secondaryError);
        stackLayout.Children.Add(errorMessage);

        scrollView.Content = stackLayout;
        rootLayout.Children.Add(scrollView);

        buttonContentContainer.VerticalOptions = LayoutOptions.EndAndExpand;
        rootLayout.Children.Add(buttonContentContainer);

        Content = rootLayout;
    }
}
