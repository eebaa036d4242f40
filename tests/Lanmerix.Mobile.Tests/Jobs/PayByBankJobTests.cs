namespace Lanmerix.Mobile.Tests.Jobs;

public class PayByBankJobTests
{
    [Fact]
    public void A_payment_by_bank_from_the_statement_is_started_at_the_bank_and_its_return_shows_it_received()
    {
        using var phone = Phone.Registered();

        // The bank sends the customer back with the app's return link: status Approved, amount 1.50, each Base64.
        var screen = phone.Run([.. Phone.LogIn("11111"), "tap Close", "tap More", "tap Statements", "tap Make a payment", "tap Pay by bank",
            "tap Full amount due", "tap Continue", "wait 5",
            "go https://bankapi.example/production/natwestpayit/api/confirmation?s=QXBwcm92ZWQ%3D&a=MS41MA%3D%3D"]);

        Assert.Contains("== page: WebPayItPage ==", phone.Transcript);
        Assert.Contains("Thank you, your payment of £1.50 was received.", screen);
    }
}
