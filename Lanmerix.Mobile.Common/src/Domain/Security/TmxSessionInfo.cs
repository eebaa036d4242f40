namespace Lanmerix.Mobile.Common.Domain.Security
{
    /// <summary>
    /// The last ThreatMetrix profiling session, kept in secure storage.
    /// </summary>
    public class TmxSessionInfo
    {
        public string SessionId { get; set; }

        public DateTimeOffset Timestamp { get; set; }
    }
}
