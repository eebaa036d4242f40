/*
 * Builds the direct debit details page in code: scrolling amount, account and terms groups above a
 * done button, all bound by path to the binding context.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Behaviors;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;

namespace Lanmerix.Mobile.UI.Core.DirectDebits;

public partial class DirectDebitAccountDetailsPage : LanmerixContentPage
{
    private void InitializeComponent()
    {
        Resources = new ResourceDictionary
        {
            {"DirectDebitMethodConverter", new DirectDebitMethodToStringConverter()},
            {"InverseBoolConverter", new InverseBoolConverter()}
        };
        this.SetValue(BackgroundColorProperty, GetStaticResource("GlobalBrandLightBackground"));
        this.SetValue(AutomationIdProperty, "DirectDebitAccountDetailsScreen");
        this.SetBinding(TitleProperty, new Binding("Title"));

        var cancelButton = new LanmerixButton();
        cancelButton.SetValue(WidthRequestProperty, 90.0);
        cancelButton.SetValue(AutomationIdProperty, "CancelButton");
        cancelButton.SetValue(LanmerixButton.TextProperty, Translate("CancelButton"));
        cancelButton.SetBinding(ContentButton.CommandProperty, new Binding("CancelCommand"));
        cancelButton.SetValue(LanmerixButton.TextColorProperty, GetStaticResource("GlobalColorTextBlack"));
        cancelButton.SetValue(StyleProperty, GetStaticResource("RightSideHeaderButton"));
        cancelButton.SetValue(View.MarginProperty, new Thickness(0, 0, 16, 0));
        cancelButton.SetBinding(IsVisibleProperty,
            new Binding("IsInEditMode", converter: (IValueConverter) GetStaticResource("InverseBoolConverter")));
        this.SetValue(HeaderRightSideContentProperty, cancelButton);

        var stackLayout = new StackLayout();
        stackLayout.SetValue(StackBase.SpacingProperty, 0.0);
        stackLayout.SetValue(View.VerticalOptionsProperty, LayoutOptions.Fill);
        var scrollView = new ScrollView();
        scrollView.SetValue(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
        var stackLayout2 = new StackLayout();
        stackLayout2.SetValue(StackBase.SpacingProperty, 0.0);
        stackLayout2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Fill);

        var formGroup = new FormGroup();
        formGroup.SetValue(FormGroup.TitleProperty, Translate("DirectDebitAmounts"));
        var contentButton = new ContentButton();
        contentButton.SetValue(HeightRequestProperty, 53.0);
        contentButton.SetValue(AutomationIdProperty, "ChangeAmountButton");
        contentButton.SetBinding(ContentButton.CommandProperty, new Binding("EditAmountCommand"));
        var grid = new Grid();
        grid.SetValue(View.MarginProperty, new Thickness(0));
        grid.SetValue(Microsoft.Maui.Controls.Layout.PaddingProperty, new Thickness(16, 0));
        grid.SetValue(BackgroundColorProperty, Colors.White);
        grid.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
        grid.SetValue(Grid.ColumnSpacingProperty, 0.0);
        grid.SetValue(HeightRequestProperty, 43.0);
        grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        grid.RowDefinitions.Add(new RowDefinition(GridLength.Star));
        var image = new Microsoft.Maui.Controls.Image();
        image.SetValue(Microsoft.Maui.Controls.Image.AspectProperty, Aspect.AspectFit);
        image.SetValue(HeightRequestProperty, 40.0);
        image.SetValue(Microsoft.Maui.Controls.Image.SourceProperty, ImageSource.FromFile("directDebitLogoDarkBlue.png"));
        image.SetValue(Grid.RowProperty, 0);
        image.SetValue(Grid.ColumnProperty, 0);
        grid.Children.Add(image);
        var label = new Microsoft.Maui.Controls.Label();
        label.SetValue(Grid.RowProperty, 0);
        label.SetValue(Grid.ColumnProperty, 1);
        label.SetValue(Microsoft.Maui.Controls.Label.TextProperty, Translate("MonthlyAmountLabel"));
        label.SetValue(View.MarginProperty, new Thickness(4, 0, 0, 0));
        label.SetValue(StyleProperty, GetStaticResource("DirectDebitMonthlyAmountLabel"));
        grid.Children.Add(label);
        var label2 = new Microsoft.Maui.Controls.Label();
        label2.SetValue(Grid.RowProperty, 0);
        label2.SetValue(AutomationIdProperty, "EditAmount");
        label2.SetValue(Grid.ColumnProperty, 2);
        label2.SetBinding(Microsoft.Maui.Controls.Label.TextProperty,
            new Binding("PaymentParamTuple", converter: (IValueConverter) GetStaticResource("DirectDebitMethodConverter")));
        label2.SetValue(StyleProperty, GetStaticResource("DirectDebitPaymentTypeLabel"));
        grid.Children.Add(label2);
        var image2 = new Microsoft.Maui.Controls.Image();
        image2.SetValue(Grid.RowProperty, 0);
        image2.SetValue(Grid.ColumnProperty, 3);
        image2.SetValue(Microsoft.Maui.Controls.Image.SourceProperty, ImageSource.FromFile("forwardIconGrey.png"));
        image2.SetValue(View.MarginProperty, new Thickness(12, 0, 0, 0));
        image2.SetValue(HeightRequestProperty, 13.0);
        image2.SetValue(WidthRequestProperty, 8.0);
        image2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
        image2.SetBinding(IsVisibleProperty, new Binding("IsInEditMode"));
        grid.Children.Add(image2);
        contentButton.SetValue(ContentView.ContentProperty, grid);
        formGroup.Children.Add(contentButton);
        stackLayout2.Children.Add(formGroup);

        var formGroup2 = new FormGroup();
        formGroup2.SetValue(FormGroup.TitleProperty, Translate("AccountDetailsLabel"));
        formGroup2.SetValue(StackBase.SpacingProperty, 10.0);
        var lanmerixEntry = new LanmerixEntry();
        lanmerixEntry.SetValue(AutomationIdProperty, "EditName");
        lanmerixEntry.SetValue(StyleProperty, GetStaticResource("LozengeEntry"));
        lanmerixEntry.SetBinding(LanmerixEntry.TextProperty, new Binding("AccountName", BindingMode.TwoWay));
        lanmerixEntry.SetValue(View.MarginProperty, new Thickness(16, 0));
        lanmerixEntry.SetValue(LanmerixEntry.KeyboardProperty, Keyboard.Default);
        lanmerixEntry.SetValue(LanmerixEntry.MaximumLengthProperty, 50);
        lanmerixEntry.SetValue(ValidationBehavior.PristineStyleProperty, GetStaticResource("LanmerixEntryPristine"));
        lanmerixEntry.SetBinding(ValidationBehavior.IsPristineProperty, new Binding("IsAccountNameEmpty"));
        lanmerixEntry.SetValue(ValidationBehavior.DefaultStyleProperty, GetStaticResource("DirectDebitAccountEntry"));
        lanmerixEntry.SetValue(ValidationBehavior.DoneStyleProperty, GetStaticResource("LanmerixEntryDone"));
        lanmerixEntry.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("EnterNamePlaceholder"));
        lanmerixEntry.SetValue(ValidationBehavior.ErrorPlaceholderProperty, Translate("DirectDebitNameError"));
        formGroup2.Children.Add(lanmerixEntry);
        var lanmerixEntry2 = new LanmerixEntry();
        lanmerixEntry2.SetValue(AutomationIdProperty, "EditSortCode");
        lanmerixEntry2.SetValue(StyleProperty, GetStaticResource("LozengeEntry"));
        lanmerixEntry2.SetBinding(LanmerixEntry.TextProperty, new Binding("SortCode", BindingMode.TwoWay));
        lanmerixEntry2.SetValue(View.MarginProperty, new Thickness(16, 0));
        lanmerixEntry2.SetValue(LanmerixEntry.KeyboardProperty, Keyboard.Numeric);
        lanmerixEntry2.SetValue(ValidationBehavior.PristineStyleProperty, GetStaticResource("LanmerixEntryPristine"));
        lanmerixEntry2.SetBinding(ValidationBehavior.IsPristineProperty, new Binding("IsSortCodeEmpty"));
        lanmerixEntry2.SetValue(ValidationBehavior.DefaultStyleProperty, GetStaticResource("DirectDebitAccountEntry"));
        lanmerixEntry2.SetValue(ValidationBehavior.DoneStyleProperty, GetStaticResource("LanmerixEntryDone"));
        lanmerixEntry2.SetValue(ValidationBehavior.ErrorStyleProperty, GetStaticResource("LanmerixEntryInvalid"));
        lanmerixEntry2.SetBinding(ValidationBehavior.HasErrorProperty, new Binding("HasSortCodeError"));
        lanmerixEntry2.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("ViewDirectDebitSortCodeLabel"));
        lanmerixEntry2.SetValue(ValidationBehavior.ErrorPlaceholderProperty, Translate("DirectDebitErrorSortCode"));
        lanmerixEntry2.Behaviors.Add(new SortCodeEntryBehavior());
        formGroup2.Children.Add(lanmerixEntry2);
        var lanmerixEntry3 = new LanmerixEntry();
        lanmerixEntry3.SetValue(AutomationIdProperty, "EditAccountNumber");
        lanmerixEntry3.SetValue(StyleProperty, GetStaticResource("LozengeEntry"));
        lanmerixEntry3.SetBinding(LanmerixEntry.TextProperty, new Binding("AccountNumber", BindingMode.TwoWay));
        lanmerixEntry3.SetValue(View.MarginProperty, new Thickness(16, 0));
        lanmerixEntry3.SetValue(LanmerixEntry.KeyboardProperty, Keyboard.Numeric);
        lanmerixEntry3.SetValue(LanmerixEntry.MaximumLengthProperty, 8);
        lanmerixEntry3.SetValue(ValidationBehavior.PristineStyleProperty, GetStaticResource("LanmerixEntryPristine"));
        lanmerixEntry3.SetBinding(ValidationBehavior.IsPristineProperty, new Binding("IsAccountNumberEmpty"));
        lanmerixEntry3.SetValue(ValidationBehavior.DefaultStyleProperty, GetStaticResource("DirectDebitAccountEntry"));
        lanmerixEntry3.SetValue(ValidationBehavior.DoneStyleProperty, GetStaticResource("LanmerixEntryDone"));
        lanmerixEntry3.SetValue(ValidationBehavior.ErrorStyleProperty, GetStaticResource("LanmerixEntryInvalid"));
        lanmerixEntry3.SetBinding(ValidationBehavior.HasErrorProperty, new Binding("HasAccountNumberError"));
        lanmerixEntry3.SetValue(ValidationBehavior.DefaultPlaceholderProperty, Translate("ViewDirectDebitAccountNumberLabel"));
        lanmerixEntry3.SetValue(ValidationBehavior.ErrorPlaceholderProperty, Translate("DirectDebitErrorAccountNumber"));
        formGroup2.Children.Add(lanmerixEntry3);
        stackLayout2.Children.Add(formGroup2);

        var formGroup3 = new FormGroup();
        formGroup3.SetValue(FormGroup.TitleProperty, Translate("DirectDebitGuaranteeLabel"));
        formGroup3.SetValue(View.VerticalOptionsProperty, LayoutOptions.Fill);
        var contentButton2 = new ContentButton();
        contentButton2.SetValue(HeightRequestProperty, 53.0);
        contentButton2.SetValue(AutomationIdProperty, "ShowDirectDebitGuaranteeButton");
        contentButton2.SetBinding(ContentButton.CommandProperty, new Binding("DirectDebitGuaranteeCommand"));
        var grid2 = new Grid();
        grid2.SetValue(View.MarginProperty, new Thickness(0));
        grid2.SetValue(Microsoft.Maui.Controls.Layout.PaddingProperty, new Thickness(16, 0));
        grid2.SetValue(BackgroundColorProperty, Colors.White);
        grid2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
        grid2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
        grid2.SetValue(Grid.ColumnSpacingProperty, 0.0);
        grid2.SetValue(HeightRequestProperty, 43.0);
        grid2.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        grid2.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        grid2.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        var image3 = new Microsoft.Maui.Controls.Image();
        image3.SetValue(HeightRequestProperty, 40.0);
        image3.SetValue(Microsoft.Maui.Controls.Image.AspectProperty, Aspect.AspectFit);
        image3.SetValue(Microsoft.Maui.Controls.Image.SourceProperty, ImageSource.FromFile("directDebitLogoDarkBlue.png"));
        image3.SetValue(Grid.RowProperty, 0);
        image3.SetValue(Grid.ColumnProperty, 0);
        grid2.Children.Add(image3);
        var label3 = new Microsoft.Maui.Controls.Label();
        label3.SetValue(Grid.RowProperty, 0);
        label3.SetValue(Grid.ColumnProperty, 1);
        label3.SetValue(Microsoft.Maui.Controls.Label.TextProperty, Translate("TheDirectDebitGuaranteeLabel"));
        label3.SetValue(StyleProperty, GetStaticResource("FormCellValue"));
        label3.SetValue(View.MarginProperty, new Thickness(4, 0, 0, 0));
        grid2.Children.Add(label3);
        var image4 = new Microsoft.Maui.Controls.Image();
        image4.SetValue(Grid.RowProperty, 0);
        image4.SetValue(Grid.ColumnProperty, 2);
        image4.SetValue(Microsoft.Maui.Controls.Image.SourceProperty, ImageSource.FromFile("forwardIconGrey.png"));
        image4.SetValue(HeightRequestProperty, 13.0);
        image4.SetValue(WidthRequestProperty, 8.0);
        image4.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
        grid2.Children.Add(image4);
        contentButton2.SetValue(ContentView.ContentProperty, grid2);
        formGroup3.Children.Add(contentButton2);
        var grid3 = new Grid();
        grid3.SetValue(HeightRequestProperty, 23.0);
        grid3.SetValue(View.MarginProperty, new Thickness(16, 0));
        var label4 = new Microsoft.Maui.Controls.Label();
        label4.SetValue(AutomationIdProperty, "ShowDirectDebitGuaranteeButton");
        label4.SetValue(Microsoft.Maui.Controls.Label.TextProperty, Translate("ConfirmToProceed"));
        label4.SetValue(StyleProperty, GetStaticResource("ErrorLabel"));
        label4.SetBinding(IsVisibleProperty, new Binding("ShowConfirmError"));
        grid3.Children.Add(label4);
        formGroup3.Children.Add(grid3);
        var grid4 = new Grid();
        grid4.SetValue(Grid.RowSpacingProperty, 0.0);
        grid4.SetValue(Microsoft.Maui.Controls.Layout.PaddingProperty, new Thickness(0));
        grid4.SetValue(View.MarginProperty, new Thickness(16, 0));
        grid4.SetValue(Grid.ColumnSpacingProperty, 10.0);
        grid4.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        grid4.RowDefinitions.Add(new RowDefinition(GridLength.Star));
        grid4.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        grid4.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        var checkBox = new ExtendedSwitch();
        checkBox.SetValue(Grid.RowProperty, 0);
        checkBox.SetValue(Grid.ColumnProperty, 0);
        checkBox.SetValue(AutomationIdProperty, "AcceptTermsAndConditionsSwitch");
        checkBox.SetBinding(Switch.IsToggledProperty, new Binding("HasConfirmedTerms", BindingMode.TwoWay));
        grid4.Children.Add(checkBox);
        var label5 = new Microsoft.Maui.Controls.Label();
        label5.SetValue(Microsoft.Maui.Controls.Label.LineBreakModeProperty, LineBreakMode.WordWrap);
        label5.SetValue(Grid.RowSpanProperty, 2);
        label5.SetValue(Grid.ColumnProperty, 1);
        label5.SetValue(View.MarginProperty, new Thickness(0, 0, 0, 16));
        label5.SetValue(Microsoft.Maui.Controls.Label.TextProperty, Translate("DirectDebitTerms"));
        label5.SetValue(StyleProperty, GetStaticResource("SmallCopyText"));
        grid4.Children.Add(label5);
        formGroup3.Children.Add(grid4);
        var grid5 = new Grid();
        grid5.SetValue(Grid.RowSpacingProperty, 0.0);
        grid5.SetValue(Microsoft.Maui.Controls.Layout.PaddingProperty, new Thickness(0));
        grid5.SetValue(View.MarginProperty, new Thickness(16, 0));
        grid5.SetValue(Grid.ColumnSpacingProperty, 10.0);
        grid5.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        grid5.RowDefinitions.Add(new RowDefinition(GridLength.Star));
        grid5.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
        grid5.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        var checkBox2 = new ExtendedSwitch();
        checkBox2.SetValue(Grid.RowProperty, 0);
        checkBox2.SetValue(Grid.ColumnProperty, 0);
        checkBox2.SetValue(AutomationIdProperty, "AcceptTermsAndConditionsSwitch");
        checkBox2.SetBinding(Switch.IsToggledProperty, new Binding("HasConfirmedNewTerms", BindingMode.TwoWay));
        grid5.Children.Add(checkBox2);
        var label6 = new Microsoft.Maui.Controls.Label();
        label6.SetValue(Grid.RowSpanProperty, 2);
        label6.SetValue(Grid.ColumnProperty, 1);
        label6.SetValue(Microsoft.Maui.Controls.Label.LineBreakModeProperty, LineBreakMode.WordWrap);
        label6.SetValue(Microsoft.Maui.Controls.Label.TextProperty, Translate("DirectDebitTermsNew"));
        label6.SetValue(StyleProperty, GetStaticResource("SmallCopyText"));
        label6.SetValue(View.MarginProperty, new Thickness(0, 0, 0, 16));
        grid5.Children.Add(label6);
        formGroup3.Children.Add(grid5);
        stackLayout2.Children.Add(formGroup3);
        scrollView.Content = stackLayout2;
        stackLayout.Children.Add(scrollView);

        var lanmerixButton = new LanmerixButton();
        lanmerixButton.SetValue(AutomationIdProperty, "DoneButton");
        lanmerixButton.SetBinding(LanmerixButton.TextProperty, new Binding("ButtonLabel"));
        lanmerixButton.SetValue(LanmerixButton.TextColorProperty, GetStaticResource("GlobalColorTextDefaultLight"));
        lanmerixButton.SetValue(StyleProperty, GetStaticResource("DoneButton"));
        lanmerixButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.End);
        lanmerixButton.SetBinding(ContentButton.CommandProperty, new Binding("NextCommand"));
        lanmerixButton.SetBinding(IsEnabledProperty, new Binding("CanContinue"));
        stackLayout.Children.Add(lanmerixButton);
        this.SetValue(InnerContentProperty, stackLayout);
    }

    private object GetStaticResource(string key)
    {
        // Page resources are checked first, so the two converters must be registered before any
        // control looks them up; other keys fall back to application resources.
        if (Resources.TryGetValue(key, out var value))
            return value;
        return Application.Current.Resources[key];
    }

    private static object Translate(string key)
    {
        return new TranslateExtension { Text = key }.ProvideValue(null);
    }
}
