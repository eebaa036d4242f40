/*
 * Lists the names of the popups the server says to show.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain;

public class PopupsToBeShownResponse
{
    [JsonProperty("popup_names")]
    public string[] PopupNames { get; set; }
}
