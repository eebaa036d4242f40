/*
 * Stores a card expiry month and year as a value type, with (0, 0) as the empty value. FromString
 * matches text such as 03/27 or 1225 and passes the numbers to the constructor, which widens
 * two-digit years. IsValid, IsValidMonth and HasExpired test against the current date, while
 * equality compares month and year only.
 */
using System;
using System.Text.RegularExpressions;

namespace Lanmerix.Mobile.Common.Domain
{
    public struct ExpiryDate
    {
        public ExpiryDate(int month, int year)
            : this()
        {
            Month = month;
            // Years up to 99 are two-digit and get 2000 added, so (3, 27) becomes March 2027.
            // The empty date (0, 0) keeps year 0.
            Year = (year > TwoDigitMaximum || (month == 0 && year == 0)) ? year : BaseYear + year;
        }

        public int Month { get; }

        public int Year { get; }

        public bool IsEmpty => (Month == 0) && (Year == 0);

        public bool IsValid
        {
            get
            {
                // A valid date needs a month of 1 to 12 and a year no earlier than MinYear. Within
                // that year, the month must also be the current month or later, so a March date
                // stays valid until March ends.
                var valid = IsValidMonth && !(Year < MinYear);
                if (valid && Year == MinYear)
                {
                    valid = !(Month < DateTime.Now.Month);
                }
                return valid;
            }
        }

        public bool IsValidMonth => !IsEmpty && Month >= MinMonth && Month <= MaxMonth;

        /// <summary>
        /// An empty date is neither valid nor expired. Any other invalid date counts as expired,
        /// including a constructed one whose month is outside 1 to 12.
        /// </summary>
        public bool HasExpired => !IsEmpty && !IsValid;

        public override bool Equals(object obj)
        {
            if (obj is ExpiryDate)
            {
                var candidate = (ExpiryDate)obj;
                return (candidate.Month == Month) && (candidate.Year == Year);
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Month.GetHashCode() + Year.GetHashCode();
        }

        public static bool operator ==(ExpiryDate d1, ExpiryDate d2)
        {
            return d1.Equals(d2);
        }

        public static bool operator !=(ExpiryDate d1, ExpiryDate d2)
        {
            return !d1.Equals(d2);
        }        

        public DateTimeOffset ToDateTimeOffset()
        {
            // Returns midnight UTC on the first of the month. An empty date has month and year 0,
            // which the DateTimeOffset constructor rejects with ArgumentOutOfRangeException.
            return new DateTimeOffset(Year, Month, 1, 0, 0, 0, TimeSpan.Zero);
        }

        public static ExpiryDate FromString(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return new ExpiryDate(0, 0);

            // The pattern takes a month of 1 to 12 with an optional leading zero, an optional
            // slash, and then a two- or four-digit year. So 12/2027 keeps 2027, 03/27 becomes
            // March 2027, and text that does not match gives the empty date.
            var match = expiryDateRegex.Value.Match(input);
            if (!match.Success) return new ExpiryDate(0, 0);

            var month = int.Parse(match.Groups[1].Captures[0].Value);
            var year = int.Parse(match.Groups[2].Captures[0].Value);

            return new ExpiryDate(month, year);
        }

        static readonly int MinMonth = 1;
        static readonly int MaxMonth = 12;
        /// <summary>
        /// MinYear is fixed when the type is first used, whereas IsValid reads the current month on
        /// every call.
        /// </summary>
        static readonly int MinYear = DateTime.Now.Year;

        public static readonly ExpiryDate Empty = new ExpiryDate(0, 0);

        private const int TwoDigitMaximum = 99;
        private const int BaseYear = 2000;

        private static Lazy<Regex> expiryDateRegex = 
            new Lazy<Regex>(()=>new Regex(@"^(0[1-9]|[1-9]|1[0-2])\/?([0-9]{4}|[0-9]{2})$"));
    }

}
