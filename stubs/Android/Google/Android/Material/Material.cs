// Stand-in for Google.Android.Material's bottom navigation and badges (Xamarin.Google.Android.Material):
// a bottom navigation view holds its menu view, whose children are the tab items; a badge keeps what is set.
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Google.Android.Material.Badge;

namespace Google.Android.Material.BottomNavigation
{
	public class BottomNavigationView : global::Android.Widget.FrameLayout
	{
		readonly Dictionary<int, BadgeDrawable> badges = [];

		public BottomNavigationView(Context context) : base(context) => AddView(new BottomNavigationMenuView(context));

		public BadgeDrawable GetOrCreateBadge(int menuItemId)
		{
			if (!badges.TryGetValue(menuItemId, out var badge))
				badges[menuItemId] = badge = new BadgeDrawable();
			return badge;
		}
	}

	public class BottomNavigationMenuView(Context context) : global::Android.Widget.FrameLayout(context);

	public class BottomNavigationItemView(Context context) : global::Android.Widget.FrameLayout(context);
}

namespace Google.Android.Material.Badge
{
	public class BadgeDrawable : global::Android.Graphics.Drawables.Drawable
	{
		public int VerticalOffset { get; set; }
		public int HorizontalOffset { get; set; }
		public int BadgeTextColor { get; set; }
		public int BackgroundColor { get; set; }
		public int Number { get; set; }
		public bool IsVisible { get; private set; } = true;
		public bool SetVisible(bool visible)
		{
			var changed = IsVisible != visible;
			IsVisible = visible;
			return changed;
		}
	}
}
