// Stand-in for Card.IO (Xamarin card.io binding): the scanner activity and the card it reads. This
// phone has no camera, so no card can be read with one.
namespace Card.IO;

public class CardIOActivity : Android.App.Activity
{
	public static bool CanReadCardWithCamera() => false;
}

public class CreditCard : Java.Lang.Object
{
	public string? CardNumber { get; set; }
	public string? CardholderName { get; set; }
	public int ExpiryMonth { get; set; }
	public int ExpiryYear { get; set; }
}
