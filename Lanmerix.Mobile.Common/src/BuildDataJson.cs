/*
 * JSON root holding the raw Features string and the typed Constants object.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common
{
    [JsonObject]
    public abstract class BuildDataJson<T> where T : BuildConstantsData
    {
        public string Features { get; set; }
        public T Constants { get; set; }
    }
}
