namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Describes the result of a request to create a new CPA
    /// </summary>
    public enum CreateCpaResult
    {
        /// <summary>
        /// Not eligible for reasons unknown to the handset
        /// </summary>
        NotEligible,

        /// <summary>
        /// CPA created
        /// </summary>
        Created
    }
}
