/*
 * Holds browser and screen details as strings and converts them into an InitiatePaymentRequest for
 * a given server transaction id. Numeric, boolean and date strings are parsed during the
 * conversion. If any step throws, a minimal request marked UNAVAILABLE is returned instead,
 * keeping only the transaction id.
 */
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model
{
    public class DeviceData
    {
        public string BrowserLanguage { get; set; }
        public string ScreenDepth { get; set; }
        public string ScreenHeight { get; set; }
        public string ScreenWidth { get; set; }
        public string UserAgent { get; set; }
        public string JavaEnabled { get; set; }
        public string JavaScriptEnabled { get; set; }
        public string BrowserTime { get; set; }
        public string BrowserTimeOffset { get; set; }

        /// <summary>
        /// Example: language "en-GB", depth "24" and offset "-60" give "en", TWENTY_FOUR_BITS and
        /// -60, with MethodUrlCompletion "YES". A one-character language, a non-numeric screen size
        /// or an unparseable BrowserTime throws and ends in the catch.
        /// </summary>
        public InitiatePaymentRequest ToInitiatePaymentRequest(string serverTransactionId)
        {
            try
            {
                var dto = new InitiatePaymentRequest
                {
                    ServerTransactionId = serverTransactionId,
                };

                // Only the first two characters are kept. A null or empty language leaves the
                // field unset instead of failing.
                if (!string.IsNullOrEmpty(BrowserLanguage))
                    dto.BrowserLanguage = BrowserLanguage.Substring(0, 2);

                dto.ColorDepth = ConvertColorDepth(ScreenDepth);
                dto.ScreenHeight = Convert.ToInt32(ScreenHeight);
                dto.ScreenWidth = Convert.ToInt32(ScreenWidth);
                dto.UserAgent = UserAgent;
                dto.JavaEnabled = Convert.ToBoolean(JavaEnabled);
                // Set to true without reading the JavaScriptEnabled property.
                dto.JavaScriptEnabled = true;

                dto.BrowserTime = DateTimeOffset.Parse(BrowserTime).UtcDateTime;
                dto.Timezone = Convert.ToInt32(BrowserTimeOffset);
                dto.MethodUrlCompletion = "YES";
                return dto;
            }
            catch (Exception)
            {
                return new InitiatePaymentRequest
                {
                    MethodUrlCompletion = "UNAVAILABLE",
                    ServerTransactionId = serverTransactionId
                };
            }
        }

        private string ConvertColorDepth(string screenDepth)
        {
            // Maps a bit depth to the band at or below it. For example, 30 gives TWENTY_FOUR_BITS,
            // and anything below 2, including 0 and negatives, gives ONE_BIT. Only an exact 15
            // gives FIFTEEN_BITS, and 48 or more falls through to FORTY_EIGHT_BITS. A non-numeric
            // value throws, and the caller turns that into the UNAVAILABLE request.
            var screenDepthValue = Convert.ToInt32(screenDepth);

            if (screenDepthValue < 2)
                return "ONE_BIT";
            if (screenDepthValue >= 2 && screenDepthValue < 4)
                return "TWO_BITS";
            if (screenDepthValue >= 4 && screenDepthValue < 8)
                return "FOUR_BITS";
            if (screenDepthValue >= 8 && screenDepthValue < 15)
                return "EIGHT_BITS";
            if (screenDepthValue == 15)
                return "FIFTEEN_BITS";
            if (screenDepthValue >= 16 && screenDepthValue < 24)
                return "SIXTEEN_BITS";
            if (screenDepthValue >= 24 && screenDepthValue < 32)
                return "TWENTY_FOUR_BITS";
            if (screenDepthValue >= 32 && screenDepthValue < 48)
                return "THIRTY_TWO_BITS";

            return "FORTY_EIGHT_BITS";
        }
    }
}
