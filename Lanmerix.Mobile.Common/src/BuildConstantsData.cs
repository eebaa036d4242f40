/*
 * Declares the typed configuration values that BuildData.Load reads from the Constants object of
 * the embedded JSON and exposes as BuildData.Instance.Constants. Newtonsoft.Json fills each
 * settable property by matching its name, case-insensitively by default, so renaming a property
 * stops it loading without any error. A value missing from the JSON keeps its default: null for
 * strings, zero for integers. ClientId is abstract and excluded from the JSON, so each concrete
 * subclass must supply it in code.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common
{
    [JsonObject]
    public abstract class BuildConstantsData
    {
        [JsonIgnore]
        public abstract string ClientId { get; }

        /// <summary>
        /// FingerprintSalt and FingerprintSalt64 are separate JSON entries, and each is loaded on
        /// its own.
        /// </summary>
        public string FingerprintSalt { get; set; }
        
        public string FingerprintSalt64 { get; set; }

        /// <summary>
        /// Used to create a logged out key pair
        /// </summary>
        public string IdentifierSalt64 { get; set; }

        public string StatementsUri { get; set; }

        public int InactivityTimeout { get; set; }

        public string GoogleAnalyticsTrackingId { get; set; }

        public string GoogleAnalyticsMeasurementId { get; set; }

        public string GoogleAnalyticsApiSecret { get; set; }

        public string GoogleAnalyticsAltMeasurementId { get; set; }

        public string GoogleAnalyticsAltApiSecret { get; set; }

        public string Brand { get; set; }
        
        /// <summary>
        /// These four addresses are copied into APIDefinition.APIs once, when that type
        /// initializes, so later changes to them are not seen there.
        /// </summary>
        public string ApiMain { get; set; }
        
        public string ApiSecurity { get; set; }

        public string ApiPush { get; set; }
        
        public string ApiOpenBanking { get; set; }
        
        public string CallCentreNumber { get; set; }
        
        public string OutOfHoursCallCentreNumber { get; set; }
        
        public string LostAndStolenNumber { get; set; }
        
        public string PhoneBankingNumber { get; set; }
        
        public string OnlineBankingUri { get; set; }
        
        /// <summary>
        /// Held as text, so any version comparison is left to whoever reads it.
        /// </summary>
        public string CurrentTermsVersion { get; set; }
        
        public string BuildBranch { get; set; }
        
        public string BuildType { get; set; }
        
        public string AppCenterAndroid { get; set; }
        
        public string AppCenteriOS { get; set; }
        
        /// <summary>
        /// Timeouts are kept per HTTP verb as plain integers; their unit is not fixed here, and an
        /// absent entry reads as zero.
        /// </summary>
        public int ApiTimeoutGet { get; set; }
        
        public int ApiTimeoutPost { get; set; }
        
        public int ApiTimeoutPut { get; set; }
        
        public int ApiTimeoutDelete { get; set; }
        
        public int ECommerceHousekeepingDays { get; set; }
        
        public string EnquiryUri { get; set; }
        
        public string FraudScreenTeamLabelPhoneNumber { get; set; }
        
        public string FraudScreenAbroadLabelPhoneNumber { get; set; }
        
        public string FraudScreenTeamPhoneNumber { get; set; }
        
        public string FraudScreenAbroadPhoneNumber { get; set; }
        
        public string HowToApplyUri { get; set; }
        
        public string InteractiveFaqWebPageUri { get; set; }
        
        public string ReferFriendWebUri { get; set; }
        
        public string SnoopLinkTransaction { get; set; }
        
        public string SnoopLinkInApp { get; set; }
        
        public string SnoopLinkMenuItem { get; set; }
        
        public string ThreatMetrixOrgId { get; set; }
        
        public string ThreatMetrixFpServer { get; set; }

        /// <summary>The Payit page the result screen opens in the browser to confirm a payment's status.</summary>
        public string PayitPaymentMiScope2Url { get; set; }
    }
}
