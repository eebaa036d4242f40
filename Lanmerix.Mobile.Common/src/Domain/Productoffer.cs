/*
 * Text for a product offer popup: title, content and sub content, with the popup type read by enum
 * name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerix.Mobile.Common.Domain;

public class Productoffer
{
    [JsonConverter(typeof(StringEnumConverter))]
    [JsonProperty("popup_offer_type")]
    public PopupType PopupOfferType { get; set; }
    [JsonProperty("title")]
    public string Title { get; set; }
    [JsonProperty("content")]
    public string Content { get; set; }
    [JsonProperty("sub_content")]
    public string SubContent { get; set; }
}
