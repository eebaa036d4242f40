/*
 * Holds an address change as separate house name, house number, two address lines, city, county
 * and postcode fields, together with its outcome.
 */
namespace Lanmerix.Mobile.Common.Domain
{
    public class ChangeOfAddressRequest
    {
        public string HouseName { get; set; }

        public string HouseNumber { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string City { get; set; }

        public string County { get; set; }

        public string Postcode { get; set; }

        public ChangeOfAddressOutcome Outcome { get; set; }
    }
}
