/*
 * Drives the app through Phone runs on two device paths: refusing Android's phone-state dialog
 * once, and fingerprint login turned on at registration, then used on a later start.
 */
namespace Lanmerix.Mobile.Tests.Jobs;

/// <summary>Jobs that go through the phone's own parts: Android's permission dialog, the fingerprint sensor.</summary>
public class DeviceJobTests
{
    [Fact]
    public void Refusing_the_phone_state_permission_once_stays_on_its_page_and_allowing_it_then_goes_on_to_the_terms()
    {
        using var phone = new Phone();

        // Permissions[..3] stops at Android's phone-state dialog, which is refused;
        // Permissions[2..] then repeats the app's phone-state page and its Allow.
        var screen = phone.Run([.. Phone.Permissions[..3], "tap Don't allow", .. Phone.Permissions[2..]]);

        Assert.Contains("> tap Don't allow\n== page: PhoneStatePermissionPage ==", phone.Transcript);
        Assert.Contains("RegisterTermsPage", screen);
    }

    [Fact]
    public void With_fingerprint_login_switched_on_at_registration_the_enrolled_finger_logs_in_on_the_next_start_and_another_does_not()
    {
        using var phone = new Phone();
        // Registration's last "tap 1" is at index 20 (four permission taps, six more steps, then
        // ten digits), so the switch tap goes in at 21.
        var fingerprintStep = Array.LastIndexOf(Phone.Registration, "tap 1") + 1;   // after the passcode, before its Next
        phone.Run([.. Phone.Registration[..fingerprintStep], "tap RegistrationEnableFingerprintAuthenticationSwitch", .. Phone.Registration[fingerprintStep..]]);

        var screen = phone.Run("touch other");
        Assert.Contains("Not recognised. Try again.", screen);
        Assert.Contains("LoginPage", screen);

        Assert.Contains("£60.00 #Balance", phone.Run("touch", "tap Close"));
    }
}
