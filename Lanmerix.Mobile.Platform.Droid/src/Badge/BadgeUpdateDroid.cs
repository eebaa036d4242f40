/*
 * Shows, hides and styles the Material badge on one bottom-navigation tab whenever the shared
 * BadgeUpdate raises SetBadgeEvent. The static BottomNavigationView must be assigned before an
 * event arrives, because while it is null every update is dropped without notice.
 * BadgeUpdateInitialize wires the handler.
 */
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Badge;
using Microsoft.Maui.Platform;
using Lanmerix.Mobile.UI.Model.Badge;
using Microsoft.Maui.ApplicationModel;

namespace Lanmerix.Mobile.Platform.Droid.Badge;

public class BadgeUpdateDroid
{
    public static BottomNavigationView BottomNavigationView
    {
        get; set;
    }

    public void BadgeUpdateInitialize()
    {
        // Removing before adding keeps a single subscription from this instance even when
        // initialization runs more than once.
        BadgeUpdate.SetBadgeEvent -= UpdateBadgeForDroid;
        BadgeUpdate.SetBadgeEvent += UpdateBadgeForDroid;
    }

    private async Task UpdateBadgeForDroid(
        bool isVisible = true,
        string count = "",
        Microsoft.Maui.Graphics.Color? textColor = null,
        Microsoft.Maui.Graphics.Color? badgeColor = null,
        int tabIndex = 0)
    {
        // The navigation view's first child is taken as the menu view, and that view's child at
        // tabIndex as the tab item; a null at any step skips the whole update.
        var destination = (BottomNavigationItemView)((BottomNavigationMenuView)BottomNavigationView?.GetChildAt(0))?.GetChildAt(tabIndex);
        if (destination != null)
        {
            BadgeDrawable badge = ((BottomNavigationView)BottomNavigationView)?.GetOrCreateBadge(destination.Id);
            if (badge != null)
            {
                badge.VerticalOffset = 4;
                badge.HorizontalOffset = -4;
                if (!isVisible)
                {                    
                    badge.SetVisible(false);
                }
                else
                {
                    badge.SetVisible(true);
                    // When no colours are passed, the text falls back to the BadgeWhiteColor app
                    // resource and the background to BadgeRedColor.
                    badge.BadgeTextColor = (textColor == null ? (Microsoft.Maui.Graphics.Color)Microsoft.Maui.Controls.Application.Current.Resources["BadgeWhiteColor"] : textColor).ToPlatform();
                    badge.BackgroundColor = (badgeColor == null ? (Microsoft.Maui.Graphics.Color)Microsoft.Maui.Controls.Application.Current.Resources["BadgeRedColor"] : badgeColor).ToPlatform();

                    // A count that is empty or not an integer leaves countInt at 0, so both "" and
                    // "9+" give 0.
                    int.TryParse(count, out int countInt);

                    badge.Number = countInt;
                }
            }
        }
    }
}
