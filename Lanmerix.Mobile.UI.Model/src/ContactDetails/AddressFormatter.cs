using System;
using System.Collections.Generic;
using System.Linq;
using static System.Environment;
using Lanmerix.Mobile.Common.Domain;
namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    /// <summary>
    /// Builds multi-line addresses. Blank parts are dropped and house number and first line share
    /// one line; for example "12" and "High St" become "12 High St".
    /// </summary>
    public static class AddressFormatter
    {
        /// <summary>
        /// Formats the supplied <see cref="IHasAddress" /> object as a multi-line string.
        /// </summary>
        /// <param name="address">The address to format</param>
        /// <returns>A multi-line string containing the formatted address</returns>
        public static string Format(IHasAddress address)
        {
            // The order of lines is house name, number with street, further lines, city, county
            // and postcode.
            List<string> addressLines = new();
            AddAddressLine(addressLines, address.HouseName);
            AddAddressLine(addressLines, address.HouseNumber, address.AddressLine1);
            AddAddressLine(addressLines, address.AddressLine2);
            AddAddressLine(addressLines, address.AddressLine3);
            AddAddressLine(addressLines, address.AddressLine4);
            AddAddressLine(addressLines, address.City);
            AddAddressLine(addressLines, address.County);
            AddAddressLine(addressLines, address.Postcode);
            return string.Join(NewLine, addressLines);
        }
        /// <summary>
        /// Formats the supplied <see cref="AddressItem" /> object as a multi-line string.
        /// </summary>
        /// <param name="address">The address to format</param>
        /// <returns>A multi-line string containing the formatted address</returns>
        public static string Format(AddressItem address)
        {
            // AddressItem has fewer address lines but follows the same order.
            List<string> addressLines = new();
            AddAddressLine(addressLines, address.HouseName);
            AddAddressLine(addressLines, address.HouseNumber, address.Address1);
            AddAddressLine(addressLines, address.Address2);
            AddAddressLine(addressLines, address.City);
            AddAddressLine(addressLines, address.County);
            AddAddressLine(addressLines, address.PostCode);
            return string.Join(NewLine, addressLines);
        }

        private static void AddAddressLine(ICollection<string> list, string element1, string element2 = "")
        {
            // A null part trims to null, and the concatenation below treats it as empty.
            string trimmed1 = element1?.Trim();
            string trimmed2 = element2?.Trim();
            // The space is added only when both parts are non-empty after trimming, so there is
            // never a leading, trailing or doubled space.
            string separator = trimmed1?.Any() == true && trimmed2 != null && trimmed2.Any() ? " " : string.Empty;
            string line = trimmed1 + separator + trimmed2;
            // A line that is empty after trimming is skipped, so no blank lines appear in the
            // output.
            if (!string.IsNullOrEmpty(line))
            {
                list.Add(line);
            }
        }
    }
}
