/*
 * Builds the page's form in code: a scrolling stack of entries bound by property name to the
 * binding context, styled through FindResource, labelled through Translate, then set as the page's
 * inner content.
 */
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Behaviors;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core
{
    public partial class DevMenuEntryPage : LanmerixContentPage
    {
        private void InitializeComponent()
        {
            var rootLayout = new StackLayout { Spacing = 0 };
            var scrollView = new ScrollView { VerticalOptions = LayoutOptions.FillAndExpand };
            var contentLayout = new StackLayout { Margin = new Thickness(16) };

            var picker = new LanmerixPicker { WidthRequest = 100, HeightRequest = 100 };
            contentLayout.Children.Add(picker);

            var dateOfBirthEntry = new LanmerixEntry();
            dateOfBirthEntry.AutomationId = "DateOfBirthPicker";
            dateOfBirthEntry.SetValue(VisualElement.StyleProperty, FindResource("LozengeEntry"));
            dateOfBirthEntry.SetBinding(LanmerixEntry.TextProperty, new Binding("DateOfBirthInput"));
            dateOfBirthEntry.SetValue(LanmerixEntry.PlaceholderProperty, Translate("RegistrationDateOfBirth"));
            dateOfBirthEntry.SetValue(LanmerixEntry.KeyboardProperty, Keyboard.Numeric);
            dateOfBirthEntry.SetValue(ValidationBehavior.PristineStyleProperty, FindResource("LanmerixEntryPristine"));
            dateOfBirthEntry.SetBinding(ValidationBehavior.IsPristineProperty, new Binding("IsDateOfBirthEmpty"));
            dateOfBirthEntry.SetValue(ValidationBehavior.DefaultStyleProperty, FindResource("DirectDebitAccountEntry"));
            dateOfBirthEntry.SetValue(ValidationBehavior.DoneStyleProperty, FindResource("LanmerixEntryDone"));
            dateOfBirthEntry.SetValue(ValidationBehavior.ErrorStyleProperty, FindResource("LanmerixEntryInvalid"));
            dateOfBirthEntry.SetBinding(ValidationBehavior.HasErrorProperty, new Binding("HasDateOfBirthError"));
            dateOfBirthEntry.SetValue(ValidationBehavior.ErrorPlaceholderProperty, Translate("DateOfBirthError"));
            dateOfBirthEntry.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("RegistrationDateOfBirth"));
            dateOfBirthEntry.SetValue(ValidationBehavior.UpdateLiveProperty, false);
            dateOfBirthEntry.SetValue(ValidationBehavior.FocusedPlaceholderProperty, Translate("DateOfBirthFormat"));
            dateOfBirthEntry.Behaviors.Add(new DateEntryBehavior());
            contentLayout.Children.Add(dateOfBirthEntry);

            var phoneNumberEntry = new LanmerixEntry();
            phoneNumberEntry.AutomationId = "PhoneNumber";
            phoneNumberEntry.SetValue(LanmerixEntry.KeyboardProperty, Keyboard.Numeric);
            phoneNumberEntry.SetBinding(LanmerixEntry.TextProperty, new Binding("PhoneNumber", BindingMode.OneTime));
            phoneNumberEntry.SetValue(LanmerixEntry.MaximumLengthProperty, 14);
            phoneNumberEntry.HorizontalOptions = LayoutOptions.FillAndExpand;
            phoneNumberEntry.SetValue(VisualElement.StyleProperty, FindResource("DirectDebitAccountEntry"));
            phoneNumberEntry.SetBinding(ValidationBehavior.HasErrorProperty, new Binding("PhoneNumberHasError"));
            phoneNumberEntry.SetValue(ValidationBehavior.DefaultStyleProperty, FindResource("DirectDebitAccountEntry"));
            phoneNumberEntry.SetValue(ValidationBehavior.ErrorStyleProperty, FindResource("LanmerixEntryInvalid"));
            phoneNumberEntry.SetValue(ValidationBehavior.DoneStyleProperty, FindResource("LanmerixEntryDone"));
            phoneNumberEntry.SetValue(ValidationBehavior.PristineStyleProperty, FindResource("LanmerixEntryPristine"));
            phoneNumberEntry.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("RegistrationPhoneNumber"));
            phoneNumberEntry.SetValue(ValidationBehavior.ErrorPlaceholderProperty, Translate("RegistrationInvalidPhoneNumber"));
            phoneNumberEntry.Behaviors.Add(new DigitsOnlyEntryBehavior());
            contentLayout.Children.Add(phoneNumberEntry);

            var nameEntry = new LanmerixEntry();
            nameEntry.AutomationId = "EditName";
            nameEntry.SetValue(VisualElement.StyleProperty, FindResource("LozengeEntry"));
            nameEntry.SetBinding(LanmerixEntry.TextProperty, new Binding("AccountName", BindingMode.OneTime));
            nameEntry.SetValue(LanmerixEntry.KeyboardProperty, Keyboard.Default);
            nameEntry.SetValue(LanmerixEntry.MaximumLengthProperty, 50);
            nameEntry.SetValue(ValidationBehavior.PristineStyleProperty, FindResource("LanmerixEntryPristine"));
            nameEntry.SetBinding(ValidationBehavior.IsPristineProperty, new Binding("IsAccountNameEmpty"));
            nameEntry.SetValue(ValidationBehavior.DefaultStyleProperty, FindResource("DirectDebitAccountEntry"));
            nameEntry.SetValue(ValidationBehavior.DoneStyleProperty, FindResource("LanmerixEntryDone"));
            nameEntry.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("EnterNamePlaceholder"));
            nameEntry.SetValue(ValidationBehavior.ErrorPlaceholderProperty, Translate("DirectDebitNameError"));
            contentLayout.Children.Add(nameEntry);

            var sortCodeEntry = new LanmerixEntry();
            sortCodeEntry.AutomationId = "EditSortCode";
            sortCodeEntry.SetValue(VisualElement.StyleProperty, FindResource("LozengeEntry"));
            sortCodeEntry.SetBinding(LanmerixEntry.TextProperty, new Binding("SortCode", BindingMode.OneTime));
            sortCodeEntry.SetValue(LanmerixEntry.KeyboardProperty, Keyboard.Numeric);
            sortCodeEntry.SetValue(ValidationBehavior.PristineStyleProperty, FindResource("LanmerixEntryPristine"));
            sortCodeEntry.SetBinding(ValidationBehavior.IsPristineProperty, new Binding("IsSortCodeEmpty"));
            sortCodeEntry.SetValue(ValidationBehavior.DefaultStyleProperty, FindResource("DirectDebitAccountEntry"));
            sortCodeEntry.SetValue(ValidationBehavior.DoneStyleProperty, FindResource("LanmerixEntryDone"));
            sortCodeEntry.SetValue(ValidationBehavior.ErrorStyleProperty, FindResource("LanmerixEntryInvalid"));
            sortCodeEntry.SetBinding(ValidationBehavior.HasErrorProperty, new Binding("HasSortCodeError"));
            sortCodeEntry.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("ViewDirectDebitSortCodeLabel"));
            sortCodeEntry.SetValue(ValidationBehavior.ErrorPlaceholderProperty, Translate("DirectDebitErrorSortCode"));
            sortCodeEntry.Behaviors.Add(new SortCodeEntryBehavior());
            contentLayout.Children.Add(sortCodeEntry);

            var secondSortCodeEntry = new LanmerixEntry();
            secondSortCodeEntry.AutomationId = "EditSortCode2";
            secondSortCodeEntry.SetValue(VisualElement.StyleProperty, FindResource("LozengeEntry"));
            secondSortCodeEntry.SetBinding(LanmerixEntry.TextProperty, new Binding("SortCode", BindingMode.OneTime));
            secondSortCodeEntry.SetValue(LanmerixEntry.KeyboardProperty, Keyboard.Numeric);
            secondSortCodeEntry.SetValue(ValidationBehavior.PristineStyleProperty, FindResource("LanmerixEntryPristine"));
            secondSortCodeEntry.SetBinding(ValidationBehavior.IsPristineProperty, new Binding("IsSortCodeEmpty"));
            secondSortCodeEntry.SetValue(ValidationBehavior.DefaultStyleProperty, FindResource("DirectDebitAccountEntry"));
            secondSortCodeEntry.SetValue(ValidationBehavior.DoneStyleProperty, FindResource("LanmerixEntryDone"));
            secondSortCodeEntry.SetValue(ValidationBehavior.ErrorStyleProperty, FindResource("LanmerixEntryInvalid"));
            secondSortCodeEntry.SetBinding(ValidationBehavior.HasErrorProperty, new Binding("HasSortCodeError"));
            secondSortCodeEntry.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("ViewDirectDebitSortCodeLabel"));
            secondSortCodeEntry.SetValue(ValidationBehavior.ErrorPlaceholderProperty, Translate("DirectDebitErrorSortCode"));
            secondSortCodeEntry.Behaviors.Add(new SortCodeEntryBehavior());
            contentLayout.Children.Add(secondSortCodeEntry);

            var accountNumberEntry = new LanmerixEntry();
            accountNumberEntry.AutomationId = "EditAccountNumber";
            accountNumberEntry.SetValue(VisualElement.StyleProperty, FindResource("LozengeEntry"));
            accountNumberEntry.SetBinding(LanmerixEntry.TextProperty, new Binding("AccountNumber", BindingMode.OneTime));
            accountNumberEntry.SetValue(LanmerixEntry.KeyboardProperty, Keyboard.Numeric);
            accountNumberEntry.SetValue(LanmerixEntry.MaximumLengthProperty, 8);
            accountNumberEntry.SetValue(ValidationBehavior.PristineStyleProperty, FindResource("LanmerixEntryPristine"));
            accountNumberEntry.SetBinding(ValidationBehavior.IsPristineProperty, new Binding("IsAccountNumberEmpty"));
            accountNumberEntry.SetValue(ValidationBehavior.DefaultStyleProperty, FindResource("DirectDebitAccountEntry"));
            accountNumberEntry.SetValue(ValidationBehavior.DoneStyleProperty, FindResource("LanmerixEntryDone"));
            accountNumberEntry.SetValue(ValidationBehavior.ErrorStyleProperty, FindResource("LanmerixEntryInvalid"));
            accountNumberEntry.SetBinding(ValidationBehavior.HasErrorProperty, new Binding("HasAccountNumberError"));
            accountNumberEntry.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("ViewDirectDebitAccountNumberLabel"));
            accountNumberEntry.SetValue(ValidationBehavior.ErrorPlaceholderProperty, Translate("DirectDebitErrorAccountNumber"));
            contentLayout.Children.Add(accountNumberEntry);

            var percentageLabel = new Label { WidthRequest = 20, Text = "%" };
            percentageLabel.SetValue(VisualElement.StyleProperty, FindResource("DDPercentageStyle"));
            percentageLabel.Margin = new Thickness(0, 7, 0, 0);
            var percentageEntry = new LanmerixCurrencyEntry();
            percentageEntry.SetValue(LanmerixEntry.RightContentProperty, percentageLabel);
            contentLayout.Children.Add(percentageEntry);

            var cvvLabel = new Label { Text = "CVV field - should hide text after typing:" };
            contentLayout.Children.Add(cvvLabel);

            var cvvEntry = new LanmerixEntry();
            cvvEntry.AutomationId = "CVV";
            cvvEntry.SetValue(LanmerixEntry.KeyboardProperty, Keyboard.Numeric);
            cvvEntry.SetBinding(LanmerixEntry.TextProperty, new Binding("Cvv", BindingMode.OneTime));
            cvvEntry.SetValue(LanmerixEntry.MaximumLengthProperty, 3);
            cvvEntry.HorizontalOptions = LayoutOptions.FillAndExpand;
            cvvEntry.SetValue(LanmerixEntry.PlaceholderProperty, Translate("SecurityCode"));
            cvvEntry.SetValue(VisualElement.StyleProperty, FindResource("LozengeEntry"));
            cvvEntry.SetValue(LanmerixEntry.IsPasswordProperty, true);
            cvvEntry.SetBinding(ValidationBehavior.IsPristineProperty, new Binding("IsCvvEmpty"));
            cvvEntry.SetBinding(ValidationBehavior.HasErrorProperty, new Binding("CvvHasError"));
            cvvEntry.SetValue(ValidationBehavior.DefaultStyleProperty, FindResource("DirectDebitAccountEntry"));
            cvvEntry.SetValue(ValidationBehavior.ErrorStyleProperty, FindResource("LanmerixEntryInvalid"));
            cvvEntry.SetValue(ValidationBehavior.DoneStyleProperty, FindResource("LanmerixEntryDone"));
            cvvEntry.SetValue(ValidationBehavior.PristineStyleProperty, FindResource("LanmerixEntryPristine"));
            cvvEntry.SetValue(ValidationBehavior.ErrorPlaceholderProperty, Translate("RegistrationInvalidSecurityCode"));
            cvvEntry.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("SecurityCode"));
            contentLayout.Children.Add(cvvEntry);

            scrollView.Content = contentLayout;
            rootLayout.Children.Add(scrollView);
            SetValue(LanmerixContentPage.InnerContentProperty, rootLayout);
        }

        private object FindResource(string key)
        {
            // Page resources win over application resources. A missing key throws instead of
            // returning null.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }

        private static object Translate(string key)
        {
            return new TranslateExtension { Text = key }.ProvideValue(null);
        }
    }
}
