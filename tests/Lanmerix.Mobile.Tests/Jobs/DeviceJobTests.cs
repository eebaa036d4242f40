namespace Lanmerix.Mobile.Tests.Jobs;

/// <summary>Jobs that go through the phone's own parts: Android's permission dialog.</summary>
public class DeviceJobTests
{
    [Fact]
    public void Refusing_the_phone_state_permission_once_stays_on_its_page_and_allowing_it_then_goes_on_to_the_terms()
    {
        using var phone = new Phone();

        var screen = phone.Run([.. Phone.Permissions[..3], "tap Don't allow", .. Phone.Permissions[2..]]);

        Assert.Contains("> tap Don't allow\n== page: PhoneStatePermissionPage ==", phone.Transcript);
        Assert.Contains("RegisterTermsPage", screen);
    }
}
