/*
 * Holds the Open Banking part of a consent screen: headings, footer text, grouped consents, the
 * account access and funds confirmation sections, a transaction message flag and name/value items.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerix.Mobile.Common.Domain.OpenBanking
{
    public class OpenBankingConsents
    {
        [JsonProperty("Heading")]
        public string Heading { get; set; }

        [JsonProperty("SubHeading")]
        public string SubHeading { get; set; }

        [JsonProperty("FooterText")]
        public string FooterText { get; set; }

        [JsonProperty("GroupedConsentsIntro")]
        public string GroupedConsentsIntro { get; set; }

        /// <summary>
        /// No default value, so this stays null when the JSON omits it, unlike the two section
        /// objects below.
        /// </summary>
        [JsonProperty("GroupedConsents")]
        public string[] GroupedConsents { get; set; }

        [JsonProperty("AccountAccessConsents")]
        public OpenBankingAccountAccessConsents AccountAccessConsents { get; set; } = new OpenBankingAccountAccessConsents();

        [JsonProperty("FundsConfirmationConsents")]
        public OpenBankingFundsConfirmationConsents FundsConfirmationConsents { get; set; } = new OpenBankingFundsConfirmationConsents();

        [JsonProperty("ShowTransactionMessage")]
        public bool ShowTransactionMessage { get; set; }

        [JsonProperty("NameValueItems")]
        public NameValueItem[] NameValueItems { get; set; }
    }

    /// <summary>
    /// Newtonsoft reads and writes NameValueItem through NameValueItemConverter instead of mapping
    /// Name and Value by default.
    /// </summary>
    [JsonConverter(typeof(NameValueItemConverter))]
    public class NameValueItem
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
