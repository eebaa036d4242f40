/*
 * Builds the analytics event the router broadcasts when it cannot process a navigation request.
 * The event is tagged with the requested view type and the navigation root page.
 */
namespace Lanmerix.Mobile.UI.Core.Routing
{
    using Lanmerix.Mobile.Common;
    using Lanmerix.Mobile.UI.Model;

    public static class FirebaseAnalyticsRouterFailureMessage
    {
        public static FirebaseMessage Create(
            OpenViewMessage openViewMessage, Microsoft.Maui.Controls.NavigationPage rootPage)
        {
            FirebaseMessage firebaseMessage = new()
            {
                EventName = "RouterProcessQueueError",
            };

            LogOpenViewMessage(firebaseMessage, openViewMessage, rootPage);

            return firebaseMessage;
        }

        private static void LogOpenViewMessage(
            FirebaseMessage message, OpenViewMessage openViewMessage, Microsoft.Maui.Controls.NavigationPage rootPage)
        {
            // A null request yields an event with only its name and no properties, which is what
            // Router.Goto sends for a null message.
            if (openViewMessage == null)
            {
                return;
            }

            message.Properties.Add("openViewMessage", openViewMessage.ViewType?.ToString() ?? string.Empty);
            message.Properties.Add("navigationRootPage", rootPage?.ToString() ?? string.Empty);
        }
    }
}
