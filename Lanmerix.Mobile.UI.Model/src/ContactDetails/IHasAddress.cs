/*
 * Read-only contract for types that expose an address as house name, house number, four address
 * lines, city, county and postcode.
 */
namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    public interface IHasAddress
    {
        string HouseName { get; }

        string HouseNumber { get; }

        string AddressLine1 { get; }

        string AddressLine2 { get; }

        string AddressLine3 { get; }

        string AddressLine4 { get; }

        string City { get; }

        string County { get; }

        string Postcode { get; }
    }
}
