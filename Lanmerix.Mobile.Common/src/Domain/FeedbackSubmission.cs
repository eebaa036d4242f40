/*
 * Carries feedback text with a product type, and the product type is written to JSON as the enum's
 * name.
 */
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerix.Mobile.Common.Domain
{
    public class FeedbackSubmission
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public ProductType ProductType { get; set; }

        private string message;
        public string Message
        {
            get => message;
            set
            {
                // Each character other than ASCII letters, digits, whitespace, comma, period and
                // exclamation mark becomes a space, so Hi :) is stored as Hi followed by three
                // spaces. A null value throws.
                var x = new Regex(@"[^a-zA-Z0-9\s,.!]");
                message = x.Replace(value, " ");
            }
        }
    }
}
