/*
 * Hub message naming a screen for DefaultAnalyticsService to track as a view.
 */
namespace Lanmerix.Mobile.Common
{
    public class TrackViewMessage
    {
        public string ScreenName;

        public TrackViewMessage(string screenName)
        {
            this.ScreenName = screenName;
        }
    }
}
