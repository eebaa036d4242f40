/*
 * Runs card, bank-transfer, Direct Debit and recurring payment journeys on copies of the
 * registered phone, each logged in to a mock account through Account. Each test checks the
 * confirmation the last screen shows. Dates are derived from today inside each test, so the
 * expected text matches on any day. Journeys that ask for the passcode again end with a second
 * Phone.LogIn.
 */
namespace Lanmerix.Mobile.Tests.Jobs;

public class PaymentJobTests
{
    /// <summary>Logged in to mock account N: account 1's post-login message, or account 6's card-activation prompt, closed.</summary>
    static string[] Account(int n) => [.. Phone.LogIn($"1111{n}"), n == 6 ? "tap [x.png]" : "tap Close"];

    [Fact]
    public void A_card_payment_within_the_balance_is_received()
    {
        using var phone = Phone.Registered();

        // Typing 60 goes over the £50.00 limit and only leaves that message in the transcript; the
        // 10 typed after it is the amount paid.
        var screen = phone.Run([.. Account(6), "tap Pay my credit card", "type PaymentAmount 60", "type PaymentAmount 10", "tap Next", "tap PayButton"]);

        Assert.Contains("The most you can pay is £50.00", phone.Transcript);
        Assert.Contains("Payment of £10.00 received", screen);
    }

    [Fact]
    public void A_card_payment_the_issuer_checks_ends_on_the_payment_made()
    {
        using var phone = Phone.Registered();

        // The mock's issuer checks a payment of £3.33 (3-D Secure, no device-data page).
        var screen = phone.Run([.. Account(6), "tap More", "tap Statements", "tap Make a payment", "tap Pay by debit card [2]",
            "tap Continue with debit card", "tap Custom amount", "type £0.00 3.33", "tap PaymentOtherContinue", "tap Continue", "tap Card ending 5321"]);

        // The page header and both labels must appear in this order, with nothing printed between
        // them.
        Assert.Contains("== page: PaymentSuccessPage ==\nlabel: Payment made:\nlabel: £3.33", screen);
    }

    [Theory]
    [InlineData("SUCCESS", "Payment of £1.00 received")]
    [InlineData("DECLINED", "Your payment of £1.00 was declined")]
    public void A_card_saved_through_the_hosted_card_form_ends_on_the_payment_result(string result, string shown)
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Account(6), "tap Payments", "tap Change card", "tap Continue", "tap PaymentMinimumButton", "tap Next", "tap Continue",
            $"go lanmerixresponse://{result}"]);

        Assert.Contains("Replace your card", phone.Transcript);
        Assert.Contains("Save this card?", phone.Transcript);
        Assert.Contains("== page: WebEditCardPage", phone.Transcript);
        // The mock form's address must be the last thing the web view showed before the go
        // command.
        Assert.Contains("web: lanmerix://mock-form-request/ #WebView\n> go", phone.Transcript);
        Assert.Contains(shown, screen);
    }

    [Fact]
    public void A_payment_dated_next_week_is_scheduled()
    {
        using var phone = Phone.Registered();
        // A week from today keeps the date in the future; it is typed into the picker as
        // yyyy-MM-dd and looked for on the result page as dd MMMM yyyy.
        var date = DateTime.Today.AddDays(7);

        var screen = phone.Run([.. Account(6), "tap Pay my credit card", "type PaymentAmount 10", "tap Next", $"type PaymentDatePicker {date:yyyy-MM-dd}", "tap PayButton"]);

        Assert.Contains("Payment scheduled", screen);
        Assert.Contains(date.ToString("dd MMMM yyyy"), screen);
    }

    [Fact]
    public void A_direct_debit_for_a_fixed_amount_is_set_up_after_the_passcode()
    {
        using var phone = Phone.Registered();

        // Account(1) logs in with 11111, and the same passcode is entered again after Set up
        // Direct Debit to confirm it.
        var screen = phone.Run([.. Account(1), "tap Payments", "tap Set up Direct Debit", "tap Fixed amount", "type Enter amount 50", "tap Next",
            "type Account holder name John Doe", "type Sort code 123456", "type Account number 12345678",
            "tap AcceptTermsAndConditionsSwitch [1]", "tap AcceptTermsAndConditionsSwitch [2]", "tap Set up Direct Debit", .. Phone.LogIn("11111")]);

        Assert.Contains("Monthly amount | £50.00", phone.Transcript);
        // The sort code typed as 123456 comes back grouped in pairs.
        Assert.Contains("\"Sort code\" 12-34-56", phone.Transcript);
        Assert.Contains("Your Direct Debit has been set up.", screen);
    }

    [Fact]
    public void A_recurring_card_payment_from_the_saved_card_is_set_up_after_the_passcode()
    {
        using var phone = Phone.Registered();

        // Account 6's passcode is 11116, so that is the confirmation entered at the end.
        var screen = phone.Run([.. Account(6), "tap Payments", "tap Set up a recurring payment", "tap Recurring card payment", "tap Continue",
            "tap ContinueButton", "tap Use this card", "tap Set up payment", .. Phone.LogIn("11116")]);

        Assert.Contains("**** **** **** 5321", phone.Transcript);
        Assert.Contains("Recurring payment set up", screen);
    }

    /// <summary>
    /// Account 1 has no saved card and is offered Save card; account 6's saved card has expired.
    /// </summary>
    [Theory]
    [InlineData(1, "Save card")]
    [InlineData(6, "Your saved card has expired. Please add a new card.")]
    public void The_payments_tab_shows_the_statement_the_minimum_due_and_the_card(int account, string card)
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Account(account), "tap Payments"]);

        Assert.Contains("£5.00", screen);
        Assert.Contains("Minimum payment\nlabel: £3.00", screen);
        // The due date shown is one month from today, in d MMMM yyyy form.
        Assert.Contains(DateTime.Today.AddMonths(1).ToString("d MMMM yyyy"), screen);
        Assert.Contains("Set up Direct Debit", screen);
        Assert.Contains(card, screen);
    }

    [Fact]
    public void A_promise_to_pay_by_bank_transfer_on_a_date_chosen_from_the_list_is_set_up()
    {
        using var phone = Phone.Registered();
        var date = DateTime.Today.AddDays(3);

        // The ▾ opens the date list, whose entries read like dddd d MMMM, so the date three days
        // ahead is tapped by that label.
        var screen = phone.Run([.. Account(6), "tap Can't pay now?", "tap Choose date", "tap ▾", $"tap {date:dddd d MMMM}", "tap Continue", "tap Continue",
            "tap ContinueButton", "tap Manually via a bank transfer.", "tap Continue", "tap Set up Promise to Pay"]);

        Assert.Contains($"You are promising to pay\nlabel: £1.00 #PromiseToPayAmount\nlabel: on the {date:d MMMM yyyy}", phone.Transcript);
        Assert.Contains("Your Promise to Pay has been set up.", screen);
    }

    [Fact]
    public void Changing_the_due_date_opens_a_text_to_the_bank()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Account(1), "tap More", "tap Change payment date", "tap Send text"]);

        // Send text must hand Android an SMSTO intent to 07700900000 with DATE as the message
        // body.
        Assert.Contains("== opened: android.intent.action.SENDTO smsto:07700900000 sms_body=DATE ==", screen);
    }
}
