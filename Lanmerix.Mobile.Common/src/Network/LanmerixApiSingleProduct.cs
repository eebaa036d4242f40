/*
 * Extension that fetches the product list and reduces it to a single product ID: the first
 * product's Id is logged and returned, and a warning is logged when further products are dropped.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.Common.Network
{
    public static class LanmerixApiSingleProduct
    {
        public static async Task<string> GetSingleProductId(this ILanmerixApi api)
        {
            if (api == null) {
                throw new ArgumentNullException(nameof(api));
            }

            var response = (await api.GetProducts()).TryGetResult();
            if (response.Count() > 1) {
                Logger.Warn("More than one product returned. App only uses first product, all others ignored.");
            }
            // An empty list gives null here rather than throwing, so callers must handle a null
            // ID.
            var productId = response.FirstOrDefault()?.Id;
            Logger.Info($"Got product ID: {productId}");
            return productId;
        }
    }
}
