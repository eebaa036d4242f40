/*
 * Each converter is checked by feeding it one value, with an optional parameter, and comparing the
 * result to the expected text, number, colour or marker. The value rows are grouped into theory
 * tables: amounts, grouped numbers and dates, flags and choices, dates in words, and payment
 * texts. Forward conversions run through Converts on the app's UI thread with a fixed British
 * culture. The read-back rows call ConvertBack directly. Two facts build real UI: formatted spans
 * read a colour from the app's resources, and grid lengths depend on a laid-out main page.
 */
using System.Globalization;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Core.Converters;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.LostAndStolen;

namespace Lanmerix.Mobile.Tests.UICore;

/// <summary>What each converter shows for a value, and what it reads back, rule by rule.</summary>
[Collection("App")]
public class ConverterTests(AppHost host)
{
    /// <summary>
    /// Every call gets this fixed culture, so the expected texts do not depend on the machine's
    /// culture.
    /// </summary>
    static readonly CultureInfo Uk = new("en-GB");
    /// <summary>
    /// Read once when the class loads, so all rows share one instant. The "3 days ago at
    /// {Today:HH:mm}" row works because Today.AddDays(-3) keeps Today's time of day.
    /// </summary>
    static readonly DateTimeOffset Today = DateTimeOffset.Now;

    /// <summary>
    /// The target type is always string, even for rows expecting a colour, bool or int.
    /// Assert.Equal compares the results by value equality, so a Color row passes when its channels
    /// match.
    /// </summary>
    void Converts(IValueConverter converter, object value, object parameter, object expected) =>
        Assert.Equal(expected, host.Ui.Invoke(() => converter.Convert(value, typeof(string), parameter, Uk)));

    /// <summary>
    /// Values are in pence: 123456 shows as £1,234.56 and -250 as -£2.50. Per these rows, the
    /// pipe-separated parameter turns features off. A first flag of false leaves 123450 as
    /// "£1,234.5" without a padded second decimal. A second false drops the pound sign. A third
    /// false drops the thousands comma.
    /// </summary>
    public static TheoryData<IValueConverter, object, object, object> Amounts => new()
    {
        { new FormattedAmountConverter(), 123456, null, "£1,234.56" },
        { new FormattedAmountConverter(), 0, null, "£0.00" },
        { new FormattedAmountConverter(), -250, null, "-£2.50" },
        { new FormattedAmountConverter(), 123450, "false", "£1,234.5" },
        { new FormattedAmountConverter(), 123456, "true|false", "1,234.56" },
        { new FormattedAmountConverter(), 123456, "true|true|false", "£1234.56" },
        { new FormattedNullableAmountConverter(), 250, null, "£2.50" },
        { new FormattedNullableAmountConverter(), null, null, "" },
        { new PercentageConverter(), 15, null, "15%" },
        { new PaymentBalanceConverter(), SummaryState.OverLimit, null, Color.FromArgb("#e64949") },
        { new PaymentBalanceConverter(), SummaryState.MissedPayment, null, Color.FromArgb("#e64949") },
        { new PaymentBalanceConverter(), SummaryState.UpToDate, null, Color.FromArgb("#006eb8") },
    };

    [Theory, MemberData(nameof(Amounts))]
    public void Amounts_show_in_pounds(IValueConverter converter, object value, object parameter, object expected) =>
        Converts(converter, value, parameter, expected);

    /// <summary>
    /// Card numbers are grouped in fours, and a partial number such as "41111" is grouped as far as
    /// it goes, giving "4111 1". With AmericanExpress as the parameter the grouping is 4-6-5. Sort
    /// codes lose non-digits and stop at six digits, so "12a3" gives "12-3" and "1234567" gives
    /// "12-34-56". DateConverter adds a slash only after the first two digits, and it leaves an
    /// already formatted date alone. The address list splits on commas and trims the spaces around
    /// each part.
    /// </summary>
    public static TheoryData<IValueConverter, object, object, object> Grouping => new()
    {
        { new FormattedCardConverter(), "4111111111111111", null, "4111 1111 1111 1111" },
        { new FormattedCardConverter(), "41111", null, "4111 1" },
        { new FormattedCardConverter(), "378282246310005", PaymentCardType.AmericanExpress, "3782 822463 10005" },
        { new FormattedCardConverter(), null, null, "" },
        { new FormattedCardExpiryConverter(), new ExpiryDate(3, 2027), null, "03/27" },
        { new FormattedCardExpiryConverter(), default(ExpiryDate), null, "" },
        { new SortCodeConverter(), "123456", null, "12-34-56" },
        { new SortCodeConverter(), "12a3", null, "12-3" },
        { new SortCodeConverter(), "1234567", null, "12-34-56" },
        { new DateConverter(), "12", null, "12" },
        { new DateConverter(), "1225", null, "12/25" },
        { new DateConverter(), "01/01/2000", null, "01/01/2000" },
        { new FormattedPhoneNumberConverter(), "07700900123", null, "07700 900 123" },
        { new FormattedPhoneNumberConverter(), null, null, "" },
        { new AddressListConverter(), "1 High St, Town ,AB1 2CD", null, $"1 High St{Environment.NewLine}Town{Environment.NewLine}AB1 2CD" },
    };

    [Theory, MemberData(nameof(Grouping))]
    public void Numbers_dates_and_addresses_are_grouped(IValueConverter converter, object value, object parameter, object expected) =>
        Converts(converter, value, parameter, expected);

    /// <summary>
    /// NullableBoolConverter maps null to false, and it answers a non-bool such as "yes" with
    /// Binding.DoNothing, which leaves the target unchanged. Its inverse also gives false for null.
    /// NullableIntInverseConverter gives true only for null, so 0 counts as a value. The equality
    /// converters compare the value with the parameter.
    /// </summary>
    public static TheoryData<IValueConverter, object, object, object> Flags => new()
    {
        { new InverseBoolConverter(), true, null, false },
        { new BoolToIntConverter(), true, null, 1 },
        { new NullableBoolConverter(), null, null, false },
        { new NullableBoolConverter(), true, null, true },
        { new NullableBoolConverter(), "yes", null, Binding.DoNothing },
        { new NullableBoolInverseConverter(), null, null, false },
        { new NullableBoolInverseConverter(), true, null, false },
        { new NullableIntInverseConverter(), null, null, true },
        { new NullableIntInverseConverter(), 0, null, false },
        { new EqualityConverter(), NextPayment.AllPaid, NextPayment.AllPaid, true },
        { new EqualityConverter(), NextPayment.AllPaid, NextPayment.SomePaid, false },
        { new NotEqualConverter(), "a", "a", false },
        { new LostAndStolenPinCompromisedConverter(), false, null, "Your PIN will remain the same." },
        { new LostAndStolenLossTypeConverter(), LostAndStolenLossType.Stolen, null, "stolen" },
        { new SelectedItemEventArgsConverter(), new SelectedItemChangedEventArgs("card", 0), null, "card" },
    };

    [Theory, MemberData(nameof(Flags))]
    public void Flags_and_choices_pick_their_value(IValueConverter converter, object value, object parameter, object expected) =>
        Converts(converter, value, parameter, expected);

    /// <summary>
    /// NextPaymentDateConverter shows a single space for DateTimeOffset.MinValue, which stands for
    /// no date. It shows "Due today" for the current date and a full date otherwise. Passing
    /// SummaryDateFormat.Short shortens the month and drops the year, giving "5 Mar".
    /// SummaryRefreshTimeConverter uses "today" and "yesterday" for recent dates, and with Long it
    /// adds the day count and the time.
    /// </summary>
    public static TheoryData<IValueConverter, object, object, object> Dates => new()
    {
        { new PaymentDateTimeConverter(), new DateTime(2024, 3, 5), null, "5 March 2024" },
        { new PromiseToPayV2Converter(), new DateTimeOffset(2024, 3, 5, 0, 0, 0, TimeSpan.Zero), null, "Tuesday 5 March" },
        { new SummaryRefreshTimeConverter(), Today, null, "today" },
        { new SummaryRefreshTimeConverter(), Today.AddDays(-1), null, "yesterday" },
        { new SummaryRefreshTimeConverter(), Today.AddDays(-3), SummaryDateFormat.Long, $"3 days ago at {Today:HH:mm}" },
        { new NextPaymentDateConverter(), DateTimeOffset.MinValue, null, " " },
        { new NextPaymentDateConverter(), DateTimeOffset.UtcNow, null, "Due today" },
        { new NextPaymentDateConverter(), new DateTimeOffset(2030, 3, 5, 12, 0, 0, TimeSpan.Zero), null, "5 March 2030" },
        { new NextPaymentDateConverter(), new DateTimeOffset(2030, 3, 5, 12, 0, 0, TimeSpan.Zero), SummaryDateFormat.Short, "5 Mar" },
    };

    [Theory, MemberData(nameof(Dates))]
    public void Dates_read_in_words(IValueConverter converter, object value, object parameter, object expected) =>
        Converts(converter, value, parameter, expected);

    /// <summary>
    /// DirectDebitMethodToStringConverter reads a PaymentTypeParamTuple. For FixedAmount the
    /// Parameter is pence, so 2500 shows as "£25.00". For Percentage the Parameter is a whole
    /// percent, so 10 shows as "10%". A null tuple gives an empty string.
    /// AccountStateStringToColorConverter matches the state's display text, and "Up to date" maps
    /// to white.
    /// </summary>
    public static TheoryData<IValueConverter, object, object, object> Texts => new()
    {
        { new PaymentChoiceToTitleConverter(), PaymentChoice.MinimumPayment, null, "Minimum payment" },
        { new PaymentChoiceToIntroConverter(), PaymentChoice.StatementBalance, null, "You are paying the statement balance amount of" },
        { new PaymentChoiceToLongDescriptionConverter(), PaymentChoice.MissedPayment, null, "This is the payment you missed." },
        { new PaymentChoiceToColorConverter(), PaymentChoice.CurrentBalance, null, Color.FromArgb("#8cc63f") },
        { new DirectDebitMethodToStringConverter(), new DirectDebitWizardViewModel.PaymentTypeParamTuple { PaymentType = DirectDebitMethod.MinimumAmount }, null, "Minimum payment" },
        { new DirectDebitMethodToStringConverter(), new DirectDebitWizardViewModel.PaymentTypeParamTuple { PaymentType = DirectDebitMethod.FixedAmount, Parameter = 2500 }, null, "£25.00" },
        { new DirectDebitMethodToStringConverter(), new DirectDebitWizardViewModel.PaymentTypeParamTuple { PaymentType = DirectDebitMethod.Percentage, Parameter = 10 }, null, "10%" },
        { new DirectDebitMethodToStringConverter(), null, null, "" },
        { new AccountStateStringToColorConverter(), "Over limit", null, Color.FromArgb("#F9AD31") },
        { new AccountStateStringToColorConverter(), "Up to date", null, Colors.White },
    };

    [Theory, MemberData(nameof(Texts))]
    public void Payment_choices_and_states_name_and_colour_themselves(IValueConverter converter, object value, object parameter, object expected) =>
        Converts(converter, value, parameter, expected);

    /// <summary>
    /// Amount text reads back as pence, and characters that are not part of a number are dropped,
    /// so "12.3x" becomes 12.30 and then 1230. Empty text gives 0, but the nullable converter gives
    /// null for it. Card and phone numbers lose their spaces while the plus sign is kept. A
    /// formatted sort code comes back unchanged, and unparseable percentage text gives 0.
    /// </summary>
    public static TheoryData<IValueConverter, object, object> Back => new()
    {
        { new FormattedAmountConverter(), "£1,234.56", 123456 },
        { new FormattedAmountConverter(), "12.3x", 1230 },
        { new FormattedAmountConverter(), "", 0 },
        { new FormattedNullableAmountConverter(), "", null },
        { new PercentageConverter(), "12%", 12 },
        { new PercentageConverter(), "x", 0 },
        { new FormattedCardConverter(), "4111 1111", "41111111" },
        { new SortCodeConverter(), "12-34-56", "12-34-56" },
        { new FormattedPhoneNumberConverter(), "+44 7700 900", "+447700900" },
        { new BoolToIntConverter(), 0, false },
        { new InverseBoolConverter(), false, true },
        { new PaymentDateTimeConverter(), "5 March 2024", new DateTime(2024, 3, 5) },
    };

    /// <summary>
    /// Unlike Converts, this runs off the UI thread, asks for object as the target type and passes
    /// no parameter.
    /// </summary>
    [Theory, MemberData(nameof(Back))]
    public void Typed_text_reads_back(IValueConverter converter, object value, object expected) =>
        Assert.Equal(expected, converter.ConvertBack(value, typeof(object), null, Uk));

    [Fact]
    public void Marked_text_becomes_coloured_and_bold_spans() => host.Ui.Invoke(() =>
    {
        // Asterisks in the text mark bold spans and vertical bars mark coloured spans.
        var text = (FormattedString)new FormattedStringConverter().Convert("Pay *now* or |later|", typeof(FormattedString), null, Uk);

        // FormattedString.ToString joins the span texts, so this shows that the markers themselves
        // are dropped.
        Assert.Equal("Pay now or later", text.ToString());
        Assert.Equal(FontAttributes.Bold, text.Spans.Single(s => s.Text == "now").FontAttributes);
        // The colour is looked up in the running app's resources, so the host app must be built
        // with its resource dictionaries.
        Assert.Equal(host.App.Resources["GlobalColorValidationFailed"], text.Spans.Single(s => s.Text == "later").TextColor);
    });

    [Theory]
    [InlineData(450, 10)]
    [InlineData(650, 30)]
    [InlineData(800, 40)]
    public void Grid_lengths_follow_the_page_height(double height, double expected) => host.Ui.Invoke(() =>
    {
        // The converter gets a null value, so the page height set here is its only input besides
        // the parameter list.
        var page = new ContentPage();
        host.App.MainPage = page;
        // Laying the page out fixes its height. Per the rows, 450, 650 and 800 pick the first,
        // third and fourth entries of "10,20,30,40".
        page.Layout(new Rect(0, 0, 400, height));

        Assert.Equal(new GridLength(expected), new GridLengthConverter().Convert(null, typeof(GridLength), "10,20,30,40", Uk));
    });
}
