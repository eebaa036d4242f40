/*
 * Builds four registration views in code (passcode info, choose passcode, confirm passcode,
 * biometric opt-in) and appends them in that order to the base page's inner view list; their text,
 * visibility and commands come from bindings on the binding context.
 */
using System.Collections.ObjectModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;

namespace Lanmerix.Mobile.UI.Core.Registration;

public partial class RegistrationPasscodePage : RegistrationBasePage
{
	/// <summary>
	/// Assigned in InitializeComponent, which also registers each under its own name in the page's
	/// name scope.
	/// </summary>
	private PinEntry pinEntry, confirmationEntry;
	private Keypad pinKeypad, confirmationKeypad;
	private RowDefinition pinImageRow, pinConfirmImageRow;

	private void InitializeComponent()
	{
		var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);

		var topIcon = new Style(typeof(Image));
		topIcon.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
		topIcon.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 16, 0, 0) });
		topIcon.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 57d });
		topIcon.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 57d });

		var resources = new ResourceDictionary();
		resources.Add("RegistrationPadding", new Thickness(16, 0));
		resources.Add("DateTimeOffsetToDateTimeConverter", new DateTimeOffsetToDateTimeConverter());
		resources.Add("FormattedCardConverter", new FormattedCardConverter());
		resources.Add("TopIcon", topIcon);
		Resources = resources;

		SetValue(RegistrationBasePage.ProgressProperty, 1);
		AutomationId = "SetLoginPasswordScreen";

		var innerViews = (Collection<View>)GetValue(RegistrationBasePage.InnerViewsProperty);

		// Passcode information screen
		var infoScreen = new StackLayout { AutomationId = "RegistrationPasscodeInfoScreen" };
		infoScreen.Children.Add(CreateLockImage());

		var infoTitle = new Label { AutomationId = "RegistrationPasscodeSetupInfoTitle" };
		infoTitle.SetValue(Label.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationSetupPasscodeTitle" }));
		infoTitle.SetValue(VisualElement.StyleProperty, FindResource("RegistrationHeader"));
		infoScreen.Children.Add(infoTitle);

		var infoDescription = new Label { AutomationId = "RegistrationPasscodeSetupInfoDescription" };
		infoDescription.SetValue(Label.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationSetupPasscodeInfo" }));
		infoDescription.SetValue(VisualElement.StyleProperty, FindResource("InfoAlertDescription"));
		infoDescription.Margin = new Thickness(16, 0);
		infoScreen.Children.Add(infoDescription);

		var infoComplexity = new Label { AutomationId = "RegistrationPasscodeSetupInfoComplexity" };
		infoComplexity.SetValue(Label.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationSetupPasscodeComplexity" }));
		infoComplexity.SetValue(VisualElement.StyleProperty, FindResource("RegistrationHeader"));
		infoComplexity.Margin = new Thickness(20, 24);
		infoScreen.Children.Add(infoComplexity);

		var continueButton = new LanmerixButton { AutomationId = "RegistrationPasscodeInfoContinueButton" };
		continueButton.SetValue(LanmerixButton.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationSetupPasscodeContinueButton" }));
		continueButton.SetValue(LanmerixButton.TextColorProperty, FindResource("GlobalColorTextDefaultLight"));
		continueButton.SetValue(VisualElement.StyleProperty, FindResource("DoneButton"));
		continueButton.VerticalOptions = LayoutOptions.EndAndExpand;
		continueButton.SetBinding(ContentButton.CommandProperty, new Binding("NextViewCommand"));
		infoScreen.Children.Add(continueButton);

		innerViews.Add(infoScreen);

		// Choose passcode screen
		var chooseScreen = new Grid { Margin = new Thickness(0), Padding = new Thickness(0), RowSpacing = 0, AutomationId = "RegistrationPasscodeChooseScreen" };
		pinImageRow = new RowDefinition { Height = new GridLength(83) };
		nameScope.RegisterName("pinImageRow", pinImageRow);
		chooseScreen.RowDefinitions.Add(pinImageRow);
		chooseScreen.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		chooseScreen.RowDefinitions.Add(new RowDefinition { Height = new GridLength(53) });
		chooseScreen.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

		var chooseImage = CreateLockImage();
		Grid.SetRow(chooseImage, 0);
		chooseScreen.Children.Add(chooseImage);

		var setupLabel = new Label { AutomationId = "RegistrationPasscodeSetupLabel" };
		Grid.SetRow(setupLabel, 1);
		setupLabel.SetValue(Label.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationSetupPasscode" }));
		setupLabel.SetValue(VisualElement.StyleProperty, FindResource("RegistrationHeader"));
		setupLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("DoesNotHaveComplexityError"));
		chooseScreen.Children.Add(setupLabel);

		pinEntry = new PinEntry { AutomationId = "RegistrationPasscodeSetupEntry" };
		nameScope.RegisterName("pinEntry", pinEntry);
		if (pinEntry.StyleId == null)
			pinEntry.StyleId = "pinEntry";
		Grid.SetRow(pinEntry, 2);
		pinEntry.SetBinding(PinEntry.TextProperty, new Binding("Pin"));
		pinEntry.SetBinding(PinEntry.DigitsRequiredProperty, new Binding("PinLength"));
		pinEntry.Margin = new Thickness(62, 12, 62, 19);
		pinEntry.SetValue(VisualElement.StyleProperty, FindResource("RegistrationPinEntryStyle"));
		chooseScreen.Children.Add(pinEntry);

		pinKeypad = new Keypad { AutomationId = "RegistrationPasscodeSetupKeypad" };
		nameScope.RegisterName("pinKeypad", pinKeypad);
		if (pinKeypad.StyleId == null)
			pinKeypad.StyleId = "pinKeypad";
		Grid.SetRow(pinKeypad, 3);
		pinKeypad.SetValue(VisualElement.StyleProperty, FindResource("RegistrationKeypadStyle"));
		pinKeypad.Margin = new Thickness(40, 0, 40, 36);
		pinKeypad.SetValue(Grid.RowSpacingProperty, 10d);
		pinKeypad.SetValue(Grid.ColumnSpacingProperty, 10d);
		pinKeypad.SetValue(Keypad.BottomLeftEnabledProperty, false);
		chooseScreen.Children.Add(pinKeypad);

		innerViews.Add(chooseScreen);

		// Confirm passcode screen
		var confirmScreen = new Grid { Margin = new Thickness(0), Padding = new Thickness(0), RowSpacing = 0, AutomationId = "RegistrationPasscodeConfirmScreen" };
		pinConfirmImageRow = new RowDefinition { Height = new GridLength(83) };
		nameScope.RegisterName("pinConfirmImageRow", pinConfirmImageRow);
		confirmScreen.RowDefinitions.Add(pinConfirmImageRow);
		confirmScreen.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		confirmScreen.RowDefinitions.Add(new RowDefinition { Height = new GridLength(53) });
		confirmScreen.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
		confirmScreen.RowDefinitions.Add(new RowDefinition { Height = new GridLength(70) });

		var confirmImage = CreateLockImage();
		Grid.SetRow(confirmImage, 0);
		confirmScreen.Children.Add(confirmImage);

		var confirmLabel = new Label { AutomationId = "RegistrationPasscodeConfirmLabel" };
		Grid.SetRow(confirmLabel, 1);
		confirmLabel.SetValue(Label.FormattedTextProperty, ProvideValue(new TranslateFormattedExtension { Text = "RegistrationConfirmPasscode" }));
		confirmLabel.SetValue(VisualElement.StyleProperty, FindResource("RegistrationHeader"));
		confirmLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowNoError"));
		confirmScreen.Children.Add(confirmLabel);

		var confirmError1 = new Label { AutomationId = "RegistrationPasscodeConfirmErrorLabel1" };
		Grid.SetRow(confirmError1, 1);
		confirmError1.SetValue(Label.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationConfirmPasscodeError1" }));
		confirmError1.SetValue(VisualElement.StyleProperty, FindResource("InfoAlertTitleError"));
		confirmError1.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowConfirmationError"));
		confirmScreen.Children.Add(confirmError1);

		var confirmError2 = new Label { AutomationId = "RegistrationPasscodeConfirmErrorLabel2" };
		Grid.SetRow(confirmError2, 3);
		confirmError2.SetValue(Label.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationConfirmPasscodeError2" }));
		confirmError2.SetValue(VisualElement.StyleProperty, FindResource("InfoAlertTitleError"));
		confirmError2.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowConfirmationError"));
		confirmScreen.Children.Add(confirmError2);

		var complexityError = new Label { AutomationId = "RegistrationPasscodeComplexityErrorLabel" };
		Grid.SetRow(complexityError, 1);
		complexityError.SetValue(Label.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationPasscodeComplexityError" }));
		complexityError.SetValue(VisualElement.StyleProperty, FindResource("InfoAlertTitleError"));
		complexityError.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowComplexityError"));
		confirmScreen.Children.Add(complexityError);

		confirmationEntry = new PinEntry { AutomationId = "RegistrationPasscodeConfirmEntry" };
		nameScope.RegisterName("confirmationEntry", confirmationEntry);
		if (confirmationEntry.StyleId == null)
			confirmationEntry.StyleId = "confirmationEntry";
		Grid.SetRow(confirmationEntry, 2);
		confirmationEntry.SetBinding(PinEntry.TextProperty, new Binding("ConfirmationPin"));
		confirmationEntry.SetBinding(PinEntry.DigitsRequiredProperty, new Binding("PinLength"));
		confirmationEntry.Margin = new Thickness(62, 12, 62, 19);
		confirmationEntry.SetValue(VisualElement.StyleProperty, FindResource("RegistrationPinEntryStyle"));
		confirmScreen.Children.Add(confirmationEntry);

		confirmationKeypad = new Keypad { AutomationId = "RegistrationPasscodeConfirmKeypad" };
		nameScope.RegisterName("confirmationKeypad", confirmationKeypad);
		if (confirmationKeypad.StyleId == null)
			confirmationKeypad.StyleId = "confirmationKeypad";
		Grid.SetRow(confirmationKeypad, 3);
		Grid.SetRowSpan(confirmationKeypad, 2);
		confirmationKeypad.SetValue(VisualElement.StyleProperty, FindResource("RegistrationKeypadStyle"));
		confirmationKeypad.Margin = new Thickness(40, 0, 40, 36);
		confirmationKeypad.SetValue(Grid.RowSpacingProperty, 12d);
		confirmationKeypad.SetValue(Grid.ColumnSpacingProperty, 10d);
		confirmationKeypad.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowKeypad"));
		confirmationKeypad.SetValue(Keypad.BottomLeftEnabledProperty, false);
		confirmationKeypad.SetBinding(VisualElement.IsEnabledProperty, new Binding("PinKeypadEnabled"));
		confirmScreen.Children.Add(confirmationKeypad);

		var spinner = new LanmerixSpinner();
		Grid.SetRow(spinner, 3);
		Grid.SetRowSpan(spinner, 2);
		spinner.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading"));
		confirmScreen.Children.Add(spinner);

		var complexityInfo = new StackLayout();
		Grid.SetRow(complexityInfo, 3);
		complexityInfo.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowComplexityError"));

		var complexityDescription = new Label { AutomationId = "RegistrationPasscodeComplexityErrorDescriptionSecure" };
		complexityDescription.SetValue(Label.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationSetupPasscodeInfo" }));
		complexityDescription.SetValue(VisualElement.StyleProperty, FindResource("InfoAlertDescription"));
		complexityDescription.HorizontalTextAlignment = TextAlignment.Center;
		complexityDescription.HorizontalOptions = LayoutOptions.Center;
		complexityDescription.FontAttributes = FontAttributes.Bold;
		complexityDescription.Margin = new Thickness(16, 0);
		complexityInfo.Children.Add(complexityDescription);

		var complexityRules = new Label { AutomationId = "RegistrationPasscodeComplexityErrorComplexity" };
		complexityRules.SetValue(Label.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationSetupPasscodeComplexity" }));
		complexityRules.SetValue(VisualElement.StyleProperty, FindResource("RegistrationHeader"));
		complexityRules.Margin = new Thickness(20, 24);
		complexityInfo.Children.Add(complexityRules);
		confirmScreen.Children.Add(complexityInfo);

		var startAgainButton = new LanmerixButton { AutomationId = "RegistrationPasscodeConfirmStartAgainButton" };
		Grid.SetRow(startAgainButton, 4);
		startAgainButton.SetValue(LanmerixButton.TextProperty, ProvideValue(new TranslateExtension { Text = "RegistrationConfirmPasscodeStartAgain" }));
		startAgainButton.SetValue(LanmerixButton.TextColorProperty, FindResource("GlobalColorTextDefaultLight"));
		startAgainButton.SetValue(VisualElement.StyleProperty, FindResource("DoneButton"));
		startAgainButton.VerticalOptions = LayoutOptions.EndAndExpand;
		startAgainButton.SetBinding(ContentButton.CommandProperty, new Binding("PreviousViewCommand"));
		startAgainButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowError"));
		confirmScreen.Children.Add(startAgainButton);

		innerViews.Add(confirmScreen);

		// Biometric authentication screen
		var fingerprintScreen = new Grid { AutomationId = "RegistrationFingerprintScreen" };
		var fingerprintContent = new StackLayout { Margin = new Thickness(0), Padding = new Thickness(0), VerticalOptions = LayoutOptions.FillAndExpand };
		fingerprintContent.Children.Add(CreateLockImage());

		var headline = new Label { AutomationId = "UseFingerprintAuthentication", Margin = new Thickness(32, 8) };
		headline.SetBinding(Label.TextProperty, new Binding("BiometricHeadline"));
		headline.HorizontalOptions = LayoutOptions.CenterAndExpand;
		headline.HorizontalTextAlignment = TextAlignment.Center;
		headline.SetValue(VisualElement.StyleProperty, FindResource("InfoAlertTitle"));
		fingerprintContent.Children.Add(headline);

		var warningLabel = new Label { AutomationId = "SecureWithFingerprintAuthentication", Margin = new Thickness(16, 21) };
		warningLabel.SetValue(VisualElement.StyleProperty, FindResource("BrandSmallFormLabel"));
		var alertSpan = new Span { Text = "Alert: " };
		alertSpan.SetValue(Span.TextColorProperty, FindResource("GlobalColorValidationFailed"));
		var warningSpan = new Span();
		warningSpan.SetBinding(Span.TextProperty, new Binding("BiometricWarning"));
		var warningText = new FormattedString();
		warningText.Spans.Add(alertSpan);
		warningText.Spans.Add(warningSpan);
		warningLabel.FormattedText = warningText;
		fingerprintContent.Children.Add(warningLabel);

		var toggleRow = new Grid { BackgroundColor = Colors.White, HorizontalOptions = LayoutOptions.FillAndExpand };
		toggleRow.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
		toggleRow.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

		var toggleTitle = new Label { AutomationId = "RegistrationEnableFingerprintAuthenticationTitle" };
		toggleTitle.SetBinding(Label.TextProperty, new Binding("BiometricToggleTitle"));
		toggleTitle.SetValue(VisualElement.StyleProperty, FindResource("FormLabel"));
		toggleRow.Children.Add(toggleTitle);

		var biometricSwitch = new ExtendedSwitch
		{
			AutomationId = "RegistrationEnableFingerprintAuthenticationSwitch",
			Margin = new Thickness(0, 6, 16, 6),
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Center,
		};
		Grid.SetColumn(biometricSwitch, 1);
		biometricSwitch.SetBinding(Switch.IsToggledProperty, new Binding("EnableBiometricAuthentication", BindingMode.TwoWay));
		toggleRow.Children.Add(biometricSwitch);
		fingerprintContent.Children.Add(toggleRow);

		var failedLabel = new Label { AutomationId = "FingerprintAuthenticationFailed", Margin = new Thickness(16, 21) };
		failedLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("BiometricAuthenticationFailed"));
		failedLabel.SetValue(VisualElement.StyleProperty, FindResource("BrandSmallFormLabel"));
		var errorSpan = new Span();
		errorSpan.SetBinding(Span.TextProperty, new Binding("BiometricError"));
		errorSpan.SetValue(Span.TextColorProperty, FindResource("GlobalColorValidationFailed"));
		var retrySpan = new Span { Text = " Turn it back on to try again." };
		var failedText = new FormattedString();
		failedText.Spans.Add(errorSpan);
		failedText.Spans.Add(retrySpan);
		failedLabel.FormattedText = failedText;
		fingerprintContent.Children.Add(failedLabel);

		var nextButton = new LanmerixButton { AutomationId = "RegistrationFingerprintAuthenticationNextButton" };
		nextButton.SetValue(LanmerixButton.TextProperty, ProvideValue(new TranslateExtension { Text = "Next" }));
		nextButton.SetValue(LanmerixButton.TextColorProperty, FindResource("GlobalColorTextDefaultLight"));
		nextButton.SetValue(VisualElement.StyleProperty, FindResource("DoneButton"));
		nextButton.VerticalOptions = LayoutOptions.EndAndExpand;
		nextButton.SetBinding(ContentButton.CommandProperty, new Binding("DoneCommand"));
		fingerprintContent.Children.Add(nextButton);

		fingerprintScreen.Children.Add(fingerprintContent);
		innerViews.Add(fingerprintScreen);
	}

	private Image CreateLockImage()
	{
		var image = new Image { AutomationId = "RegistrationImage", Source = ImageSource.FromFile("regLockIcon.png") };
		image.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowImage"));
		image.SetValue(VisualElement.StyleProperty, FindResource("TopIcon"));
		return image;
	}

	private static object ProvideValue(IMarkupExtension extension)
	{
		return extension.ProvideValue(null);
	}

	/// <summary>
	/// Looks in the page's own Resources first, then falls back to Application.Current.Resources.
	/// </summary>
	private object FindResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
			return value;
		return Application.Current.Resources[key];
	}
}
