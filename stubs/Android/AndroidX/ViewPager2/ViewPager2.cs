// Stand-in for AndroidX.ViewPager2.Widget.ViewPager2 (Xamarin.AndroidX.ViewPager2): swipeable pages.
using Android.Content;

namespace AndroidX.ViewPager2.Widget;

public class ViewPager2(Context context) : Android.Views.ViewGroup(context)
{
	public int OffscreenPageLimit { get; set; } = -1;
}
