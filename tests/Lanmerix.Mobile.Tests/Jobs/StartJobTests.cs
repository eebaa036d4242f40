namespace Lanmerix.Mobile.Tests.Jobs;

public class StartJobTests
{
    [Fact]
    public void A_fresh_device_asks_for_the_terms_then_opens_registration()
    {
        using var phone = new Phone();

        Assert.Contains("RegisterTermsPage", phone.Run());
        Assert.Contains("WelcomePage", phone.Run("tap Accept"));
        Assert.Contains("WelcomePage", phone.Run());
    }
}
