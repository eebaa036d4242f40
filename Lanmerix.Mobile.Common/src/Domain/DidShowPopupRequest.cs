/*
 * Carries a popup name and an optional next show date under snake_case JSON keys.
 */
using System;
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain
{
    public class DidShowPopupRequest
    {
        [JsonProperty("popup_name")]
       public string PopupName { get; set; }

        [JsonProperty("next_show_date")]
        public DateTime? NextShowDate { get; set; }
    }
}
