/*
 * Checks the app's start on fresh and registered phones: the terms and welcome pages, login with
 * right and wrong passcodes, lock-out, and the weak-passcode check during registration.
 */
namespace Lanmerix.Mobile.Tests.Jobs;

public class StartJobTests
{
    [Fact]
    public void A_fresh_device_asks_for_the_terms_then_opens_registration()
    {
        using var phone = new Phone();

        Assert.Contains("RegisterTermsPage", phone.Run(Phone.Permissions));
        Assert.Contains("WelcomePage", phone.Run("tap Accept"));
        // An empty run only sends quit, so this is the start screen: the accepted terms were kept
        // in the phone's data.
        Assert.Contains("WelcomePage", phone.Run());
    }

    [Fact]
    public void After_registering_the_device_starts_on_the_login_screen()
    {
        using var phone = Phone.Registered();

        Assert.Contains("LoginPage", phone.Run());
    }

    [Fact]
    public void Logging_in_with_11111_shows_account_1s_overview()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Phone.LogIn("11111"), "tap Close"]);

        Assert.Contains("AccountsPageOld", screen);
        Assert.Contains("£60.00 #Balance", screen);
    }

    [Fact]
    public void A_wrong_passcode_shows_the_error_and_counts_the_attempt()
    {
        using var phone = Phone.Registered();

        Assert.Contains("Incorrect passcode. Try again.", phone.Run(Phone.LogIn("11211")));
        // A new run enters two more wrong passcodes; the screen after them must show the
        // remaining-attempts count.
        Assert.Contains("3 attempts remaining", phone.Run([.. Phone.LogIn("11211"), .. Phone.LogIn("11211")]));
    }

    [Fact]
    public void Five_wrong_passcodes_lock_the_device_out_until_it_registers_again()
    {
        using var phone = Phone.Registered();

        // Five copies of 22222 are flattened into 25 keypad taps in one run.
        var screen = phone.Run([.. Enumerable.Repeat(Phone.LogIn("22222"), 5).SelectMany(x => x)]);

        Assert.Contains("RegistrationMaxAttemptsPage", screen);
        Assert.Contains("You need to register this device again.", screen);
    }

    [Fact]
    public void Registration_refuses_the_weak_passcode_99999()
    {
        using var phone = new Phone();

        // Registration[..11] ends on the Continue before the passcode keypad, where ten taps of 9
        // take the place of the ten taps of 1.
        var screen = phone.Run([.. Phone.Registration[..11], .. Enumerable.Repeat("tap 9", 10)]);

        Assert.Contains("This passcode is too easy to guess.", screen);
    }
}
