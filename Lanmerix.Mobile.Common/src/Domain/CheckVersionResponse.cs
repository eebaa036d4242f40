namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// 3-D Secure 2 version check. A MethodUrl means device data is collected before the payment
    /// is initiated.
    /// </summary>
    public class CheckVersionResponse
    {
        public bool Enrolled { get; set; }

        public string MethodUrl { get; set; }

        public string EncodedMethodData { get; set; }

        public string ServerTransactionId { get; set; }
    }
}
