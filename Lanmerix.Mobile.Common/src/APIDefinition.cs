/*
 * Maps each API identifier combined with UAT by bitwise OR to a base address taken from the loaded
 * build constants, and names which combination is current.
 */
using System.Collections.Generic;

namespace Lanmerix.Mobile.Common
{
    internal static class APIDefinition
	{
		/// <summary>
		/// ExternalLanmerix ORed with UAT, which is the first key in APIs.
		/// </summary>
		public const APIDefinitionIdentifier CurrentAPI = APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.UAT;

        /// <summary>
        /// Filled during type initialization, which reads BuildData.Instance; if BuildData.Load has
        /// not succeeded by then, Instance throws and this type fails to initialize.
        /// </summary>
        public static readonly Dictionary<APIDefinitionIdentifier, string> APIs = new Dictionary<APIDefinitionIdentifier, string>
        {
            { APIDefinitionIdentifier.ExternalLanmerix    | APIDefinitionIdentifier.UAT, BuildData.Instance.Constants.ApiMain },
            { APIDefinitionIdentifier.ExternalSecurity   | APIDefinitionIdentifier.UAT, BuildData.Instance.Constants.ApiSecurity },
            { APIDefinitionIdentifier.ExternalPushNotification | APIDefinitionIdentifier.UAT, BuildData.Instance.Constants.ApiPush },
			{ APIDefinitionIdentifier.ExternalOpenBanking   | APIDefinitionIdentifier.UAT, BuildData.Instance.Constants.ApiOpenBanking },
        };
	}
}
