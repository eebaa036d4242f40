/*
 * Declares address lookups by postcode or by reference, each returning an IApiResult carrying
 * status and error details.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.Common.Network.AddressLookup;

public interface IAddressLookupApi : INetworkDefinition {
    Task<IApiResult<AddressLookupResult>> GetAddressesFromPostCode(string postcode);
    Task<IApiResult<AddressReferenceResult>> GetAddressFromReference(string reference);
}
