/*
 * Runs account journeys end to end on the Phone harness. Each test starts a Phone, usually already
 * registered, and feeds it text commands such as tap and type in order. It then checks the screen
 * text Run returns or, for screens passed on the way, the whole Transcript. The mock account is
 * chosen by the fifth digit of a 1111N passcode given to Phone.LogIn, and Overview adds the Close
 * tap that accounts 1, 3 and 4 need before their summary.
 */
using System.Globalization;
using Lanmerix.Mobile.UI.Model.Statements;

namespace Lanmerix.Mobile.Tests.Jobs;

public class AccountJobTests
{
    /// <summary>Logging in to mock account N and closing what shows first (account 1's message, 3's and 4's offers).</summary>
    static string[] Overview(int account) => [.. Phone.LogIn($"1111{account}"), .. account is 1 or 3 or 4 ? ["tap Close"] : new string[0]];

    [Theory]
    [InlineData("TermsButton", "LocalWebPage \"Terms of use\"")]
    [InlineData("PrivacyPolicyButton", "LocalWebPage \"Privacy Notice\"")]
    public void Before_accepting_the_terms_the_terms_of_use_and_privacy_notice_can_be_read(string link, string page)
    {
        using var phone = new Phone();

        // Only the permission steps run, so the terms links are tapped before any registration.
        var screen = phone.Run([.. Phone.Permissions, $"tap {link}"]);

        Assert.Contains(page, screen);
        Assert.Contains("web: (html)", screen);
    }

    [Theory]
    [InlineData("RegistrationActivatePage", "tap Forgotten passcode?", "tap Register again")]
    [InlineData("WelcomePage", "tap 1", "tap 1", "tap 1", "tap 1", "tap 1", "tap Close", "tap More", "tap Close my account", "tap Deregister Lanmerix App", "tap Deregister")]
    public void Forgetting_the_passcode_or_deregistering_wipes_the_registration(string next, params string[] commands)
    {
        // The second case keys passcode 11111 digit by digit, closes account 1's message, and then
        // goes through the deregistration screens.
        using var phone = Phone.Registered();

        Assert.Contains(next, phone.Run(commands));
        // Run with no commands shows the current screen again; after the wipe the app must be back
        // at the start.
        Assert.Contains("WelcomePage", phone.Run());
    }

    [Fact]
    public void Logging_out_returns_to_the_login_screen()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Overview(1), "tap More", "tap Log out"]);

        Assert.Contains("LoginPage \"Logged out\"", screen);
    }

    [Theory]
    [InlineData(3, "Balance Transfer.", "£125.00 #Balance", "You've promised to make a payment.")]
    [InlineData(4, "You have a Personal Loan offer", "£95.00 #Balance", "You're close to your credit limit.")]
    public void The_account_summary_shows_the_accounts_offer_balance_and_state(int account, string offer, string balance, string state)
    {
        using var phone = Phone.Registered();

        // This logs in without Overview, so the first popup, with the account's offer, is still on
        // screen.
        var screen = phone.Run(Phone.LogIn($"1111{account}"));

        Assert.Contains("== popup: PopUp ==", screen);
        Assert.Contains(offer, screen);
        Assert.Contains(balance, screen);
        Assert.Contains(state, screen);
    }

    [Theory]
    [InlineData(1, "item: November", "OLDER TRANSACTION", "Merchant | Older transaction")]
    [InlineData(5, "item: Pending", "PAYMENT PENDING", "Merchant | Payment pending - Pay by bank")]
    public void Transactions_list_by_month_or_pending_and_open_in_detail(int account, string group, string row, string detail)
    {
        using var phone = Phone.Registered();

        // Remind me later dismisses a prompt on the transactions screen. The group header is
        // looked for in the whole transcript because the last screen is the detail page.
        var screen = phone.Run([.. Overview(account), "tap Transactions", "tap Remind me later", $"tap {row}"]);

        Assert.Contains(group, phone.Transcript);
        Assert.Contains("TransactionDetailPage", screen);
        Assert.Contains(detail, screen);
    }

    [Fact]
    public void A_past_statement_shows_its_month_balance_and_transactions()
    {
        using var phone = Phone.Registered();
        var month = DateTime.Today.AddMonths(-2);

        // The list is tapped by the short month label, while the opened page's title uses the full
        // month name.
        var screen = phone.Run([.. Overview(1), "tap More", "tap Statements", $"tap {month:MMM yyyy}"]);

        Assert.Contains($"StatementsPage \"{month:MMMM yyyy}\"", screen);
        Assert.Contains("£8,888.88", screen);
        Assert.Contains("Older transaction | -£5.00", screen);
    }

    [Fact]
    public void Downloading_a_statement_shares_its_pdf()
    {
        using var phone = Phone.Registered();
        // The converter turns last month's date, written as dd/MM/yyyy, into the same monthly
        // label the download list shows, so the tap finds it.
        var date = DownloadStatementDateConverter.ConvertTo(DateTime.Today.AddMonths(-1).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), StatementPeriod.Monthly);

        var screen = phone.Run([.. Overview(1), "tap More", "tap Statements", "tap Download a statement", $"tap {date}"]);

        Assert.Contains("== opened: android.intent.action.SEND", screen);
        Assert.Contains("statement.pdf", screen);
        Assert.Contains("Your Lanmerix Statement", screen);
    }

    [Fact]
    public void Choosing_paper_statements_too_switches_the_preference_on()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Overview(1), "tap More", "tap My preferences", "tap Your statement preferences", "tap StatementPreferenceToggle"]);

        Assert.Contains("switch: on", screen);
        Assert.Contains("To stop receiving paper statements", screen);
    }

    [Fact]
    public void An_account_asked_for_its_statement_preferences_is_offered_paperless_statements_at_login()
    {
        using var phone = Phone.Registered();

        // Account 9 shows the paperless consent page after login, and Continue moves on to the
        // accounts page, so the consent is checked in the transcript.
        var screen = phone.Run([.. Phone.LogIn("11119"), "tap Continue"]);

        Assert.Contains("DigitalStatementConsentPage", phone.Transcript);
        Assert.Contains("Go paperless", phone.Transcript);
        Assert.Contains("AccountsPageOld", screen);
    }

    [Theory]
    [InlineData(1, "CloseLanmerixAccountPage", "You can close your Lanmerix account by calling us.")]
    [InlineData(3, "AccountClosedPage", "Your Lanmerix account is closed.")]
    public void Closing_the_account_offers_a_call_or_says_it_is_closed(int account, string page, string text)
    {
        using var phone = Phone.Registered();

        // Account 1 can only be closed by calling, while account 3 is already closed.
        var screen = phone.Run([.. Overview(account), "tap More", "tap Close my account", "tap Close Lanmerix account"]);

        Assert.Contains(page, screen);
        Assert.Contains(text, screen);
    }
}
