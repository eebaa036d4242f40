using System.Text.RegularExpressions;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    /// <summary>
    /// Input rules of the contact-details and change-of-address screens. Spaces in numbers and
    /// postcodes are ignored.
    /// </summary>
    public static class ContactDetailsValidator
    {
        /// <summary>
        /// name@domain.tld, without spaces.
        /// </summary>
        public static bool IsEmailAddressValid(string email) =>
            email != null && Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// A UK mobile number: 07 and nine digits, or +447 and nine digits.
        /// </summary>
        public static bool IsMobileNumberValid(string number) => Matches(number, @"^(07|\+447)\d{9}$");

        /// <summary>
        /// A UK phone number: 0, a non-zero digit, then eight or nine digits.
        /// </summary>
        public static bool IsHomeNumberValid(string number) => Matches(number, @"^0[1-9]\d{8,9}$");

        public static bool IsWorkNumberValid(string number) => IsHomeNumberValid(number);

        /// <summary>
        /// A UK postcode, e.g. SW1A 1AA, M1 1AE or b338th.
        /// </summary>
        public static bool IsPostcodeValid(string postcode) =>
            Matches(postcode?.ToUpperInvariant(), @"^[A-Z]{1,2}\d[A-Z\d]?\d[A-Z]{2}$");

        private static bool Matches(string value, string pattern) =>
            value != null && Regex.IsMatch(value.Replace(" ", string.Empty), pattern);
    }
}
