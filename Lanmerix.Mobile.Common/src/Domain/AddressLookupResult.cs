using System.Collections.Generic;

namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Candidate addresses for a postcode; each Reference gives the full address.
    /// </summary>
    public class AddressLookupResult
    {
        public bool Success { get; set; }

        public List<AddressLookupItem> Addresses { get; set; }
    }

    public class AddressLookupItem
    {
        public string Address { get; set; }

        public string Reference { get; set; }
    }

    /// <summary>
    /// The full address behind one lookup reference.
    /// </summary>
    public class AddressReferenceResult
    {
        public bool Success { get; set; }

        public AddressItem Address { get; set; }
    }

    public class AddressItem
    {
        public string HouseName { get; set; }

        public string HouseNumber { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string County { get; set; }

        public string PostCode { get; set; }

        public bool Organisation { get; set; }
    }
}
