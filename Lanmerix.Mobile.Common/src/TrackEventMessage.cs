/*
 * Hub message with an analytics event's category, action and optional label and value;
 * DefaultAnalyticsService forwards it to TrackEvent.
 */
namespace Lanmerix.Mobile.Common
{
    public class TrackEventMessage
    {
        public string Category;
        public string Action;
        public string Label;
        public long? Value;

        public TrackEventMessage(string category, string action, string label = null, long? value = null)
        {
            this.Category = category;
            this.Action = action;
            this.Label = label;
            this.Value = value;
        }
    }
}
