/*
 * Opens a third-party consent link on a registered phone and checks the results: the consent page
 * and the client's redirect after Allow, the redirect after a server error, and an unsupported
 * response mode.
 */
namespace Lanmerix.Mobile.Tests.Jobs;

public class LinkJobTests
{
    const string Consent = "open https://www.lender.example/connect/authorize?response_mode=fragment&scopes=accounts";

    [Fact]
    public void A_consent_link_starts_the_app_and_once_allowed_opens_the_providers_redirect()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([Consent, .. Phone.LogIn("11111"), "tap Allow"]);

        Assert.Contains("label: Example Lender would like to see your account information", phone.Transcript);
        Assert.Contains("   •   Your balances", phone.Transcript);
        Assert.Contains("== opened: android.intent.action.VIEW https://www.lender.example/ ==", screen);
        Assert.Contains("AccountsPageOld", screen);
    }

    [Fact]
    public void A_consent_the_server_answers_with_an_error_goes_back_to_the_client_on_Done()
    {
        using var phone = Phone.Registered();

        // Swapping the scopes parameter for makeme=fail makes the mock consent call fail; Done
        // still opens the client's address.
        var screen = phone.Run([Consent.Replace("scopes=accounts", "makeme=fail"), .. Phone.LogIn("11111"), "tap Done"]);

        Assert.Contains("An error occured (access_denied)", phone.Transcript);
        Assert.Contains("== opened: android.intent.action.VIEW https://www.lender.example/ ==", screen);
    }

    [Fact]
    public void A_consent_link_the_running_app_gets_with_another_response_mode_shows_it_unsupported()
    {
        using var phone = Phone.Registered();

        // The first "tap 1" leaves the app running on its keypad when the query-mode link arrives;
        // the four taps after it complete passcode 11111.
        var screen = phone.Run("tap 1", Consent.Replace("fragment", "query"), "tap 1", "tap 1", "tap 1", "tap 1");

        Assert.Contains("Third Party Consent Unsupported", screen);
    }
}
