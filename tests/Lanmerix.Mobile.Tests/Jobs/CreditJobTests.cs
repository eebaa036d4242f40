/*
 * Runs credit, transfer, partner offer, feedback and help journeys end to end on the Phone
 * harness. Most start from Account1, the login to mock account 1 with its first message closed,
 * and check the final screen that Run returns. After pulls out the screens passed on the way: it
 * splits the transcript where each command echo begins and keeps the last chunk starting with that
 * exact command and a newline. As a result, tap Next never matches tap NextButton, and a repeated
 * command gives its last screen. Both transfer journeys end with the login steps because the
 * request is confirmed with the passcode.
 */
namespace Lanmerix.Mobile.Tests.Jobs;

public class CreditJobTests
{
    static readonly string[] Account1 = [.. Phone.LogIn("11111"), "tap Close"];

    /// <summary>The screen a run showed right after the last time it took this command.</summary>
    static string After(Phone phone, string command) => phone.Transcript.Split("\n> ").Last(s => s.StartsWith(command + "\n"));

    [Fact]
    public void Account_8_asks_for_income_and_outgoings_for_its_credit_limit_offer_and_thanks_the_customer()
    {
        using var phone = Phone.Registered();

        // The wheels are dragged one row (54) per choice: Full-time; Neither, then the parents pay; one dependent.
        var screen = phone.Run([.. Phone.LogIn("11118"), "tap CreditLimitIncreaseButton", "tap Continue", "tap I understand",
            "drag EmploymentStatus -54", "tap Next", "type Enter amount 2000", "tap Next", "drag RentMortgage -162", "tap Next",
            "drag ZeroRentReason -54", "tap Next", "tap Enter a total", "type Enter amount 400", "tap NextButton", "drag NoOfDependents -108", "tap Next",
            "tap TotalMonthlyIncomeRow", "type Enter amount 2500", "tap Next", "tap Submit"]);

        // The last tap Next is the summary before Submit, where the 2500 typed into the income row
        // must show.
        Assert.Contains("Total monthly income: | £2,500.00", After(phone, "tap Next"));
        Assert.Contains("We'll be in touch within the next 24 hours", screen);
    }

    [Fact]
    public void Reducing_the_credit_limit_means_calling_us()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Account1, "tap More", "tap Reduce my credit limit", "tap Call Lanmerix"]);

        // Calling opens a dial intent rather than a form.
        Assert.Contains("== opened: android.intent.action.DIAL tel:", screen);
        Assert.Contains("please call us to discuss", screen);
    }

    [Fact]
    public void Choosing_no_credit_limit_offers_for_6_months_is_confirmed_and_marked()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Account1, "tap More", "tap My preferences", "tap CLIPreferenceCell",
            "tap Don’t offer me increases for the next 6 months", "tap ConfirmButton"]);

        // The selected image comes right before the chosen option's label, so the marker sits on
        // that row.
        Assert.Contains("image: [selected.png]\nlabel: Don’t offer me increases for the next 6 months", screen);
    }

    [Fact]
    public void A_balance_transfer_from_another_card_is_requested_after_the_passcode()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Account1, "tap Transfers", "tap BalanceTransferCTA", "tap OfferNextButton",
            "type Enter an amount 200", "tap AmountNextButton", "type Card number 4111 1111 1111 1111",
            "type Expiry date (MM/YY) 12/29", "tap CardDetailsNextButton", "tap ConfirmTransferButton", .. Phone.LogIn("11111")]);

        // £4.00 is shown on the confirm screen for the £200 entered.
        Assert.Contains("label: £4.00", After(phone, "tap CardDetailsNextButton"));
        Assert.Contains("Balance transfer requested", screen);
    }

    [Fact]
    public void A_money_transfer_to_the_customers_bank_account_is_requested_after_the_passcode()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Account1, "tap Transfers", "tap MoneyTransferCTA", "tap NextButton", "tap Get started",
            "type Enter amount 5", "tap Confirm amount", "type Your name John Doe", "type Your sort code 110693",
            "type Your account number 01031134", "tap Confirm account", "tap DoneButton", .. Phone.LogIn("11111")]);

        // Variable rate is checked on the Transfers screen, and £3.00 on the screen after the bank
        // details, for the £5 entered.
        Assert.Contains("label: Variable rate", After(phone, "tap Transfers"));
        Assert.Contains("label: £3.00", After(phone, "tap Confirm account"));
        Assert.Contains("We've got your Money Transfer request", screen);
    }

    [Fact]
    public void Partner_offers_open_their_sites_show_the_referral_link_and_vehicle_finance_can_be_hidden()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Account1, "tap More", "tap Loans", "tap Apply now", "back", "tap Save with Snoop",
            "tap Try our free app", "back", "tap Vehicle finance", "tap Find out more", "tap Don't show this again", "tap Refer a friend"]);

        Assert.Contains("opened: android.intent.action.VIEW https://loans-uat.example/", After(phone, "tap Apply now"));
        Assert.Contains("opened: android.intent.action.VIEW https://www.lender.example/partner/savings", After(phone, "tap Try our free app"));
        Assert.Contains("opened: android.intent.action.VIEW https://www.vehiclefinance.example/", After(phone, "tap Find out more"));
        // After Don't show this again, the vehicle finance entry is gone from the screen.
        Assert.DoesNotContain("Vehicle finance", After(phone, "tap Don't show this again"));
        Assert.Contains("refer?code=REF-419954388007698471", screen);
    }

    [Fact]
    public void The_persistent_debt_popup_shows_once_after_registering_and_opens_the_repayment_plan()
    {
        using var phone = new Phone();

        // A fresh Phone goes through the full registration, since the popup must show once after
        // registering.
        var screen = phone.Run([.. Phone.Registration, "tap View your plan"]);

        Assert.Contains("£50.00 #PersistentDebtBalance", screen);
    }

    [Fact]
    public void Feedback_is_sent_once_it_is_long_enough()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Account1, "tap More", "tap Feedback", "type FeedbackTextField Too short",
            "type FeedbackTextField The app makes paying my card really easy.", "tap Send"]);

        // The short text must leave Send disabled; only the longer text is sent.
        Assert.Contains("Send (disabled)", After(phone, "type FeedbackTextField Too short"));
        Assert.Contains("Thank you for your feedback", screen);
    }

    [Fact]
    public void After_a_payment_a_customer_enjoying_the_app_is_sent_to_the_store_to_rate_it()
    {
        using var phone = Phone.Registered();

        // Account 6 closes its popup by the x image and pays 10. It then answers Yes and Yes,
        // sure, which must open the store listing.
        var screen = phone.Run([.. Phone.LogIn("11116"), "tap [x.png]", "tap Pay my credit card", "type PaymentAmount 10", "tap Next",
            "tap PayButton", "tap Yes", "tap Yes, sure"]);

        Assert.Contains("== opened: android.intent.action.VIEW market://details?id=", screen);
    }

    [Fact]
    public void Help_pages_open_from_More_and_contact_us_calls()
    {
        using var phone = Phone.Registered();

        // Each back returns from a help page so the next entry can be tapped.
        var screen = phone.Run([.. Account1, "tap More", "tap Service guide", "back", "tap FAQs", "back", "tap Contact us",
            "tap CallUsButton", "back", "tap Terms of use", "back", "tap Privacy notice"]);

        Assert.Contains("LocalWebPage \"Service guide\"", After(phone, "tap Service guide"));
        Assert.Contains("web: https://www.lender.example/faq", After(phone, "tap FAQs"));
        Assert.Contains("opened: android.intent.action.VIEW tel:", After(phone, "tap CallUsButton"));
        Assert.Contains("LocalWebPage \"Terms of use\"", After(phone, "tap Terms of use"));
        Assert.Contains("LocalWebPage \"Privacy Notice\"", screen);
    }
}
