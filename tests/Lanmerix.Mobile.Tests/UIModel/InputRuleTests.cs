/*
 * View models are created directly with a real messenger hub, a mock API and a stubbed platform
 * service. Each test sets the input properties a screen would set and checks the flag or amount
 * the view model derives from them. Build data is loaded in the constructor before the mock API is
 * created. Nothing here runs through the app host or its UI thread.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.AddressLookup;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.MockApi;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.UI.Model.ContactDetails;
using Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;
using Lanmerix.Mobile.UI.Model.Feedback;
using Lanmerix.Mobile.UI.Model.LostAndStolen;

namespace Lanmerix.Mobile.Tests.UIModel;

/// <summary>
/// The input rules the screens enforce, through the view models' own properties.
/// </summary>
public class InputRuleTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each test gets its own messenger, API and
    /// platform stub.
    /// </summary>
    readonly IMessengerHub messenger = new DefaultMessengerHub();
    readonly ILanmerixApi api;
    readonly IPlatformService platform = Stub.Of<IPlatformService>();

    // The lost-and-stolen screens read their phone numbers from the embedded Constants.json.
    class Constants : BuildConstantsData { public override string ClientId => null; }
    class Json : BuildDataJson<Constants> { }

    public InputRuleTests()
    {
        // The embedded Constants.json is loaded into BuildData before any view model reads it.
        BuildData.Load<Json, Constants>();
        api = new MockLanmerixApi(platform, messenger, new ScenarioApplier());
    }

    /// <summary>
    /// CurrentBalance is in pence, so 1000 is £10.00. Under these rows 0.02 through 10.00 pass,
    /// while 0.01, 10.01 and empty text fail.
    /// </summary>
    [Theory]
    [InlineData("0.01", false)]
    [InlineData("0.02", true)]
    [InlineData("10.00", true)]
    [InlineData("10.01", false)]
    [InlineData("", false)]
    public void A_payment_is_at_least_2p_and_at_most_the_balance(string amount, bool ok)
    {
        var vm = new PaymentOtherInputViewModel(messenger, api, platform) { CurrentBalance = 1000 };

        vm.PaymentEntryText = amount;

        Assert.Equal(ok, vm.CanContinue);
        // An invalid entry leaves PaymentAmount at 0, and a valid one holds the entry converted to
        // pence.
        Assert.Equal(ok ? CurrencyFormatter.ConvertFromFormattedAmount(amount) : 0, vm.PaymentAmount);
    }

    /// <summary>
    /// The rows expect a dashed sort code with six digits and an account number of exactly eight
    /// digits. A letter in either one fails.
    /// </summary>
    [Theory]
    [InlineData("12-34-56", "12345678", true)]
    [InlineData("12-34-5", "12345678", false)]
    [InlineData("12-34-5a", "12345678", false)]
    [InlineData("12-34-56", "1234567", false)]
    [InlineData("12-34-56", "1234567x", false)]
    public void Direct_debit_needs_a_six_digit_sort_code_and_an_eight_digit_account_number(string sortCode, string accountNumber, bool ok)
    {
        var vm = new DirectDebitAccountDetailsViewModel(messenger, api) { AccountName = "A Person", SortCode = sortCode, AccountNumber = accountNumber };

        Assert.Equal(ok, vm.CanContinue);
    }

    /// <summary>
    /// "GY1 1AA" and "1AB 2CD" are flagged while typing. A partial code such as "SW1A 1A" is
    /// flagged only once focus leaves. "m11ae", lower case and without a space, is accepted on
    /// leaving.
    /// </summary>
    [Theory]
    [InlineData("GY1 1AA", false, true)]
    [InlineData("1AB 2CD", false, true)]
    [InlineData("SW1A 1A", true, true)]
    [InlineData("SW1A 1AA", true, false)]
    [InlineData("m11ae", true, false)]
    public void A_new_address_needs_a_uk_postcode_without_an_island_prefix_checked_while_typing_and_in_full_on_leaving(string postcode, bool leave, bool error)
    {
        var vm = new ChangeOfAddressPostcodeSearchViewModel(messenger, api, Stub.Of<IAddressLookupApi>());
        // Wait blocks until InitAsync finishes, so the postcode is set on an initialised view
        // model.
        vm.InitAsync().Wait();

        vm.PostcodeValue = postcode;
        if (leave) vm.PostcodeLostFocus();

        Assert.Equal(error, vm.HasError);
    }

    [Theory]
    [InlineData("mobile", "07700 900123", true)]
    [InlineData("mobile", "+447700900123", true)]
    [InlineData("mobile", "0770090012", false)]
    [InlineData("mobile", "01632 960000", false)]
    [InlineData("home", "01632 960000", true)]
    [InlineData("home", "020 7946 0000", true)]
    [InlineData("home", "0800", false)]
    [InlineData("home", "11632 960000", false)]
    public void A_phone_number_must_be_a_uk_number_of_its_kind(string kind, string number, bool ok)
    {
        ContactDetailsEditViewModelBase vm = kind == "mobile"
            ? new ContactDetailsEditMobileNumberViewModel(messenger, api)
            : new ContactDetailsEditHomeNumberViewModel(messenger, api);
        // Contact details are set before InitAsync.
        vm.SetContactDetails(new ContactDetails());
        vm.InitAsync().Wait();

        vm.EditedValue = number;

        Assert.Equal(ok, vm.UpdateCommandEnabled);
    }

    /// <summary>
    /// 24 characters cannot be sent and 25 can. IsRemainingNone turns true at 350 characters.
    /// </summary>
    [Theory]
    [InlineData(24, false, false)]
    [InlineData(25, true, false)]
    [InlineData(350, true, true)]
    public void Feedback_is_sent_from_25_characters_and_runs_out_at_350(int length, bool canSend, bool noneLeft)
    {
        var vm = new FeedbackViewModel(messenger, api) { FeedbackText = new string('a', length) };

        Assert.Equal(canSend, vm.CanSend);
        Assert.Equal(noneLeft, vm.IsRemainingNone);
    }

    /// <summary>
    /// The Luhn checksum accepts both valid test numbers. Changing the last digit to 2 breaks the
    /// checksum, and the eleven-digit number is flagged as well.
    /// </summary>
    [Theory]
    [InlineData("4111 1111 1111 1111", false)]
    [InlineData("5555555555554444", false)]
    [InlineData("4111 1111 1111 1112", true)]
    [InlineData("4111 1111 111", true)]
    public void A_card_number_must_pass_the_luhn_check(string number, bool error)
    {
        var vm = new RegistrationCardValidationViewModel(messenger, api, platform, Stub.Of<IPermissionsService>(),
            Stub.Of<ISecurityProviderResolver>(), Stub.Of<IPostLoginMessageService>()) { CardNumber = number };

        Assert.Equal(error, vm.CardNumberHasError);
    }

    [Theory]
    [InlineData(-1, null, true)]
    [InlineData(-30, null, true)]
    [InlineData(1, null, false)]
    [InlineData(-31, null, false)]
    [InlineData(0, "31/02/2024", false)]
    public void The_date_of_loss_lies_between_the_card_issue_date_and_today(int days, string text, bool ok)
    {
        // The issue date is 30 days before today in UTC. So -1 and -30 pass, while +1 is in the
        // future and -31 is before issue.
        var vm = new DateOfLossViewModel(messenger, platform, api) { DateOfIssue = DateTime.UtcNow.Date.AddDays(-30) };

        // Dates are typed as dd/MM/yyyy, and "31/02/2024" is refused because no such day exists.
        vm.DateOfLossInput = text ?? DateTime.UtcNow.Date.AddDays(days).ToString("dd/MM/yyyy");

        Assert.Equal(ok, vm.NextCommandEnabled);
    }
}
