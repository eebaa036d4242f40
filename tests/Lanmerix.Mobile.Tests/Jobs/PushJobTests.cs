/*
 * Logs in, closes the post-login message, then pushes a message and checks that the app shows it
 * as its notification.
 */
namespace Lanmerix.Mobile.Tests.Jobs;

public class PushJobTests
{
    [Fact]
    public void After_logging_in_a_pushed_message_shows_as_the_apps_notification()
    {
        using var phone = Phone.Registered();

        var screen = phone.Run([.. Phone.LogIn("11111"), "tap Close", "push Hello | Your statement is ready"]);

        Assert.Contains("== notification: Hello | Your statement is ready ==", screen);
    }
}
