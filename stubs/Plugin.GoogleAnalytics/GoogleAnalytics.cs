// Stand-in for the Plugin.GoogleAnalytics package (IGoogleAnalytics, its config and tracker):
// only the members the app calls. Nothing goes over the network; the tracker records each hit.
using System.Collections.Generic;

namespace Plugin.GoogleAnalytics.Abstractions
{
    public interface IGoogleAnalytics
    {
        TrackerConfig Config { get; }

        /// <summary>Null until InitTracker has run.</summary>
        ITracker Tracker { get; }

        void InitTracker();
    }

    public class TrackerConfig
    {
        public string TrackingId { get; set; }
        public string MeasurementId { get; set; }
        public string ApiSecret { get; set; }
        public string AltMeasurementId { get; set; }
        public string AltApiSecret { get; set; }
        public string AppName { get; set; }
        public string AppVersion { get; set; }
        public bool UseSecure { get; set; }
    }

    public interface ITracker
    {
        string UserId { get; set; }

        void SendView(string screenName);

        void SendEvent(string category, string action, string label = null, long value = 0);
    }

    /// <summary>One recorded hit: a screen view (ScreenName set) or an event.</summary>
    public record Hit(string UserId, string ScreenName, string Category = null, string Action = null, string Label = null, long Value = 0);
}

namespace Plugin.GoogleAnalytics
{
    using Plugin.GoogleAnalytics.Abstractions;

    public class GoogleAnalytics : IGoogleAnalytics
    {
        public TrackerConfig Config { get; } = new TrackerConfig();

        public ITracker Tracker { get; private set; }

        /// <summary>Starts a tracker with the config as it is now.</summary>
        public void InitTracker() => Tracker = new RecordingTracker(Config);
    }

    /// <summary>Keeps every hit it is sent, in order, with the user id of that moment.</summary>
    public class RecordingTracker : ITracker
    {
        public RecordingTracker(TrackerConfig config) => Config = config;

        public TrackerConfig Config { get; }

        public string UserId { get; set; }

        public List<Hit> Hits { get; } = new List<Hit>();

        public void SendView(string screenName) => Hits.Add(new Hit(UserId, screenName));

        public void SendEvent(string category, string action, string label = null, long value = 0)
            => Hits.Add(new Hit(UserId, null, category, action, label, value));
    }
}
