/*
 * Describes one consent scope by name, display name and description. Its permissions list defaults
 * to empty when the JSON omits it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerix.Mobile.Common.Domain.OpenBanking
{
    public class Scope
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        [JsonProperty("Permissions")]
        public List<Permission> Permissions { get; set; } = new List<Permission>();
    }
}
