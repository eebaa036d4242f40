namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Credit limit increase consents. A null flag is left out of the request.
    /// </summary>
    public class CliPreferences
    {
        public bool? OptOut { get; set; }

        public bool? PermanentExclusion { get; set; }

        public bool? TemporaryExclusion { get; set; }

        /// <summary>
        /// True while the customer has made none of the choices.
        /// </summary>
        public bool ShouldAskForPreferences() => OptOut == null && PermanentExclusion == null && TemporaryExclusion == null;
    }
}
