/*
 * Raises a static badge event after a half-second delay, passing visibility, count text, colours
 * and the notification id, as the tab index, to subscribers; with none it only waits.
 */
namespace Lanmerix.Mobile.UI.Model.Badge
{
    using Microsoft.Maui.Graphics;

    public static class BadgeUpdate
    {
        public delegate Task BadgeDelegate(bool isVisible = true, string count = "", Color? textColor = null, Color? badgeColor = null, int tabIndex = 0);
        public static event BadgeDelegate? SetBadgeEvent;
        public static async Task Updatebadge(bool isVisible = true, string count = "", Color? textColor = null, Color? badgeColor = null, int notificationId = 0)
        {
            await Task.Delay(500);
            SetBadgeEvent?.Invoke(isVisible, count, textColor, badgeColor, notificationId);
        }
    }
}
