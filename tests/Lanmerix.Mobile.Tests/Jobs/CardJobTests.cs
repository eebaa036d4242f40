/*
 * Covers the card and contact jobs in two ways. Most tests copy a registered Phone and drive the
 * app through typed commands, then check the transcript, which holds everything printed, and the
 * last screen. The other tests build view models directly over Stub.Of fakes and watch the calls,
 * the handlers and the messages. More, Passcode and Date build command lists, and the constructor
 * loads the embedded build data before each test.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.MockApi;
using Lanmerix.Mobile.Tests.UIModel;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.UI.Model.LostAndStolen;

namespace Lanmerix.Mobile.Tests.Jobs;

public class CardJobTests
{
    /// <summary>Account 1 (passcode 11111): past its post-login message to More.</summary>
    static readonly string[] More = [.. Phone.LogIn("11111"), "tap Close", "tap More"];

    /// <summary>The passcode asked again before a card or contact screen opens.</summary>
    static readonly string[] Passcode = Phone.LogIn("11111");

    /// <summary>
    /// Formats the date as day, month and four-digit year with no separators, which is what the
    /// DD/MM/YYYY field is typed in as below.
    /// </summary>
    static string Date(int days) => DateTime.Today.AddDays(days).ToString("ddMMyyyy");

    // The view models read the embedded Constants.json.
    public CardJobTests() => BuildData.Load<LanmerixBuildDataJson, LanmerixBuildConstants>();

    /// <summary>
    /// Answers only the CurrentPlatformType getter, with Android; the handler returns null for
    /// every other member.
    /// </summary>
    static readonly IPlatformService Android = Stub.Of<IPlatformService>((name, _) => name == "get_CurrentPlatformType" ? PlatformType.Android : null);

    [Fact]
    public void A_card_awaiting_activation_asks_the_customer_to_call()
    {
        using var phone = Phone.Registered();

        // Call us opens the dialler intent, and the image button then leaves the activation screen
        // for the accounts page.
        var screen = phone.Run([.. Phone.LogIn("11116"), "tap Call us", "tap [x.png]"]);

        Assert.Contains("Your card needs activating", phone.Transcript);
        Assert.Contains("== opened: android.intent.action.DIAL", phone.Transcript);
        Assert.Contains("AccountsPageOld", screen);
    }

    [Fact]
    public void A_card_awaiting_activation_is_checked_again_when_the_customer_comes_back_from_the_dialler()
    {
        using var phone = Phone.Registered();

        // Waits after the dialler opens instead of closing. The page is still the activation page
        // and is not left in the busy state.
        var screen = phone.Run([.. Phone.LogIn("11116"), "tap Call us", "wait 1"]);

        Assert.Contains("== opened: android.intent.action.DIAL", phone.Transcript);
        Assert.Contains("CardNeedsActivatingPage", screen);
        Assert.Contains("Your card needs activating", screen);
        Assert.DoesNotContain("(busy)", screen);
    }

    [Fact]
    public void Reporting_a_stolen_card_checks_the_date_then_blocks_the_card()
    {
        using var phone = Phone.Registered();

        // Three dates are typed in turn: three days ahead is refused as future, 01012020 is
        // refused as earlier than issue, and three days back is accepted before Next.
        var screen = phone.Run([.. More, "tap Manage your card", "tap Report lost or stolen", "tap Stolen", "tap Use this address",
            $"type DD/MM/YYYY {Date(3)}", "type DD/MM/YYYY 01012020", $"type DD/MM/YYYY {Date(-3)}", "tap Next",
            "tap I need a new PIN", "tap Block my card", .. Passcode, "tap I recognise these"]);

        Assert.Contains("The date cannot be in the future.", phone.Transcript);
        Assert.Contains("Your card was issued after this date.", phone.Transcript);
        Assert.Contains("report your card, ending 1234, as stolen", phone.Transcript);
        Assert.Contains("Here are your 16 recent transactions", phone.Transcript);
        Assert.Contains("YourCardIsBlockedPage", screen);
        Assert.Contains("Your card is blocked", screen);
    }

    [Theory]
    [InlineData("11113", "Your new card has not yet been issued.")]
    [InlineData("11114", "Your card is on the way, are you sure you want to block it?")]
    public void A_card_already_reported_or_just_issued_is_not_reported_again(string passcode, string shown)
    {
        using var phone = Phone.Registered();

        // Passcodes 11113 and 11114 are accounts whose reporting flow stops at the given message.
        Assert.Contains(shown, phone.Run([.. Phone.LogIn(passcode), "tap Close", "tap More", "tap Manage your card", "tap Report lost or stolen"]));
    }

    [Fact]
    public void A_frozen_card_is_unfrozen()
    {
        using var phone = Phone.Registered();

        // The transcript shows the frozen label before the toggle is tapped; the final screen no
        // longer shows it.
        var screen = phone.Run([.. More, "tap Manage your card", "tap Unfreeze Card", "tap FreezeToggleButton"]);

        Assert.Contains("label: Your card is frozen", phone.Transcript);
        Assert.Contains("Freeze all card functions", screen);
        Assert.DoesNotContain("Your card is frozen", screen);
    }

    [Theory]
    [InlineData("tap Accept", "label: Your card has been added to your wallet")]
    [InlineData("back", "button: Add to wallet #AddToWalletButton")]
    public void The_unfrozen_card_is_added_to_Google_Pay_when_its_sheet_is_accepted_and_not_when_cancelled(string answer, string shown)
    {
        using var phone = Phone.Registered();

        // Unfreezes the card, goes back twice to Manage your card, and then either accepts or
        // leaves Google Pay's sheet.
        var screen = phone.Run([.. More, "tap Manage your card", "tap Unfreeze Card", "tap FreezeToggleButton", "back", "back",
            "tap Add to wallet", "tap AddToGooglePay", answer]);

        Assert.Contains("== opened: com.google.android.gms.tapandpay.PUSH_TOKENIZE display_name=Credit card last_digits=1234 ==", phone.Transcript);
        Assert.Contains(shown, screen);
    }

    [Fact]
    public void The_PIN_shows_after_the_passcode_while_its_button_is_held()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. More, "tap Manage your card", "tap View PIN", .. Passcode, "hold Tap and hold to view PIN 2"]);

        // The "(lifted)" marker splits the output into what was shown while the button was held
        // and what was shown after it was released.
        var lifted = screen.IndexOf("(lifted)");
        Assert.Contains("ViewPinPage", screen);
        Assert.Contains("label: 1\nlabel: 2\nlabel: 3\nlabel: 4\n", screen[..lifted]);
        Assert.DoesNotContain("label: 4", screen[lifted..]);
    }

    [Fact]
    public void The_card_details_show_the_number_expiry_and_security_code()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. More, "tap Manage your card", "tap View card details", .. Passcode]);

        Assert.Contains("label: 4111 1111 1111 1234", screen);
        // The expiry is three years from today's date, printed as MM/yy.
        Assert.Contains($"label: {DateTime.Today.AddYears(3):MM/yy}", screen);
        Assert.Contains("label: 123", screen);
    }

    [Fact]
    public void A_mobile_number_is_added_to_the_contact_details()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. More, "tap Contact details", .. Passcode, "tap [addIcon.png]", "type EditValue 07700900456", "tap Update"]);

        Assert.Contains("ContactDetailsSummaryPage", screen);
        Assert.Contains("label: 07700900456", screen);
    }

    [Fact]
    public void The_address_is_changed_to_one_found_by_its_postcode()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. More, "tap Contact details", .. Passcode, "tap Edit", "tap Permanent", "tap Yes",
            "type PostcodeValue ab1-2cd", "tap Next", "tap 1 Juniper", "tap Next", "tap Change my address"]);

        // The typed postcode "ab1-2cd" appears as "AB12CD", upper-cased and with the hyphen
        // dropped.
        Assert.Contains(" AB12CD #PostcodeValue", phone.Transcript);
        Assert.Contains("item: 8 Juniper Avenue", phone.Transcript);
        Assert.Contains("Your address has been changed", screen);
    }

    [Theory]
    [InlineData("Approve", "You have approved your payment")]
    [InlineData("Decline", "Suspect fraud?", "tap I don't recognise this payment")]
    public void An_online_payment_request_is_approved_or_declined_and_reported(string choice, string shown, params string[] then)
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Phone.LogIn("11112"), $"tap {choice}", .. Passcode, .. then]);

        Assert.Contains("Tesco Superstore", phone.Transcript);
        Assert.Contains(shown, screen);
    }

    [Fact]
    public void A_failed_report_of_unrecognised_transactions_does_not_open_the_fraud_call_screen()
    {
        var messenger = new DefaultMessengerHub();
        var opened = new List<OpenViewMessage>();
        messenger.Subscribe<OpenViewMessage>(opened.Add);
        // PostLostAndStolen succeeds as a call but carries Success = false; the handler returns
        // null for every other member.
        var api = Stub.Of<ILanmerixApi>((name, _) => name == "PostLostAndStolen" ? Task.FromResult(MockApiResult.Success(new LostAndStolenResult { Success = false })) : null);

        new CheckRecentTransactionsViewModel(messenger, Stub.Of<IPlatformService>(), api).DontRecogniseCommand.Execute(null);

        Assert.DoesNotContain(opened, m => m.ViewType == typeof(CallUsFraudViewModel));
    }

    [Fact]
    public void The_card_details_load_the_collection_details_with_the_PIN_view_off()
    {
        var loads = 0;
        var api = Stub.Of<ILanmerixApi>((name, _) => { loads += name == "GetIncollectionDetailsV2" ? 1 : 0; return null; });
        // The switch is off only while the constructor runs and is enabled again right after, so
        // the other tests see it on.
        Feature.ViewPin.Disable();
        var vm = new ManageMyCardViewModel(new DefaultMessengerHub(), Android, api, Stub.Of<IWalletService>());
        Feature.ViewPin.Enable();

        vm.OnAppearingAsync().Wait();

        // Appearing must load the collection details exactly once, even though ViewPin was off at
        // construction.
        Assert.Equal(1, loads);
    }

    [Fact]
    public void Manage_my_card_listens_to_the_wallet_once_however_often_it_appears_and_not_once_disposed()
    {
        Delegate handlers = null;
        var wallet = Stub.Of<IWalletService>((name, args) =>
        {
            // Mimics the event accessors: an add combines the handler in, a remove takes it out,
            // and any other call leaves the list as it was.
            handlers = name == "add_StatusChanged" ? Delegate.Combine(handlers, (Delegate)args[0]) : name == "remove_StatusChanged" ? Delegate.Remove(handlers, (Delegate)args[0]) : handlers;
            return null;
        });
        var messenger = new DefaultMessengerHub();
        var vm = new ManageMyCardViewModel(messenger, Android, new MockLanmerixApi(Android, messenger, new ScenarioApplier()), wallet);

        vm.OnAppearingAsync().Wait();
        vm.OnAppearingAsync().Wait();
        // Appearing twice must leave one handler, so each appearance does not subscribe again.
        Assert.Single(handlers.GetInvocationList());
        // Raising the event must not throw, and Dispose must then remove the handler, leaving
        // null.
        handlers.DynamicInvoke(wallet, new WalletServiceStatusChangedEventArgs());

        vm.Dispose();
        Assert.Null(handlers);
    }

    [Fact]
    public void Manage_my_card_without_a_wallet_service_appears_offers_no_wallet_and_is_disposed()
    {
        var messenger = new DefaultMessengerHub();
        // This overload takes no wallet service at all.
        var vm = new ManageMyCardViewModel(messenger, Android, new MockLanmerixApi(Android, messenger, new ScenarioApplier()));

        vm.OnAppearingAsync().Wait();

        // Without a wallet service, IsWalletAvailable must be false, and Dispose must not fail.
        Assert.False(vm.IsWalletAvailable);
        vm.Dispose();
    }
}
