// Stand-in for AndroidX.CardView.Widget.CardView (Xamarin.AndroidX.CardView): a layout with rounded corners.
using Android.Content;
using Android.Widget;

namespace AndroidX.CardView.Widget;

public class CardView(Context context) : FrameLayout(context)
{
	public float Radius { get; set; }
}
