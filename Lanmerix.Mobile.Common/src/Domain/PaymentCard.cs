/*
 * Models a payment card and a builder that validates and creates one. PaymentCardBuilder holds
 * expiry, name and number. ValidateCardNumber checks length, uses DetermineCardType for the
 * leading digits, and finishes with the Luhn check digit. Build copies the fields into a
 * PaymentCard whose type is worked out from the number, and PaymentCard only derives display
 * strings from Number and Type.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Lanmerix.Mobile.Common.Domain
{
    public class PaymentCard
    {
        public string Description
        {
            get
            {
                // A null Number, or one of four characters or fewer, shows as ????. Any other
                // Number shows the type name and last four characters, such as Visa ending 1111.
                if ((Number?.Length ?? 0) <= 4)
                {
                    return "????";
                }
                return $"{Type} ending {Number.Substring(Number.Length - 4)}";
            }
        }
        public ExpiryDate Expiry { get; set; }
        public string Id { get; set; }

        public string Name { get; set; }
        public string Number { get; set; }

        public string NumberForDisplay
        {
            get
            {
                // A non-empty Number needs at least four characters, here and in
                // CardLastFourDigits, because Substring starts at Length minus 4. For example,
                // 4111111111111111 shows as •••• 1111.
                if (!string.IsNullOrEmpty(Number))
                    return "•••• " + Number.Substring(Number.Length - 4);    
                
                return "";
            }
        }

        public string CardLastFourDigits
        {
            get
            {
                if (!string.IsNullOrEmpty(Number))
                    return Number.Substring(Number.Length - 4);

                return "";
            }
        }

        public PaymentCardType Type { get; set; }
        public override string ToString()
        {
            return Description;
        }

    }

    public class PaymentCardBuilder
    {
        /// <summary>
        /// Copies expiry, name and number only. Id and Type are not carried over, and Build
        /// recomputes the type.
        /// </summary>
        public PaymentCardBuilder(PaymentCard initialValues = null)
        {
            if (initialValues != null)
            {
                Expiry = initialValues.Expiry;
                Name = initialValues.Name;
                Number = initialValues.Number;
            }
        }

        public ExpiryDate Expiry { get; set; }

        public string Name { get; set; }

        public string Number { get; set; }

        public static PaymentCardType DetermineCardType(string number)
        {
            if (string.IsNullOrEmpty(number))
            {
                return PaymentCardType.Unknown;
            }

            // http://stackoverflow.com/questions/72768/how-do-you-detect-credit-card-type-based-on-number
            // http://www.regular-expressions.info/creditcard.html

            var numericValues = number.ToCharArray()
                .Where(Char.IsDigit)
                .Select(x => Math.Max(0, x - '0'))
                .ToArray();

            // Only digits were kept above, so 4111 1111 and 41111111 produce the same prefix
            // positions.
            var numericValuesCount = numericValues.Length;

            // With at least three digits, a 34 or 37 prefix means American Express, a leading 4
            // means Visa and a leading 5 means MasterCard.
            if (numericValuesCount > 2)
            {
                if (numericValues[0] == 3 && (numericValues[1] == 4 || numericValues[1] == 7))
                {
                    return PaymentCardType.AmericanExpress;
                }
                if (numericValues[0] == 4)
                {
                    return PaymentCardType.Visa;
                }
                if (numericValues[0] == 5)
                {
                    return PaymentCardType.MasterCard;
                }
            }
            if (numericValuesCount >= 4 && numericValues[0] == 2)
            {
                // The three digits after a leading 2 form a number, so 2221 gives 221 and 2720
                // gives 720, both MasterCard. A prefix of 2100 gives 100 and falls through to
                // Unknown.
                var cardType = numericValues[1] * 100 + numericValues[2] * 10 + numericValues[3];
                if (cardType >= 221 && cardType <= 720)
                {
                    return PaymentCardType.MasterCard;
                }
            }
            return PaymentCardType.Unknown;
        }

        public static bool ValidateCardNumber(string number, PaymentCardType type = PaymentCardType.Unknown)
        {
            if (!string.IsNullOrEmpty(number))
            {
                // Splitting on a null separator array splits on whitespace, so joining the pieces
                // removes all spaces and 4111 1111 1111 1111 becomes 16 characters. Hyphens and
                // other characters stay and count toward the length.
                number = string.Join("", number.Split((string[])null, StringSplitOptions.RemoveEmptyEntries));
            }

            // first check card numbers that are do not need a match to determine card type

            // too short to be valid
            if (string.IsNullOrEmpty(number) || number.Length < 15)
            {
                return false;
            }

            // visa code is 16 digits, so if too short, exit
            if (type == PaymentCardType.Visa && number.Length < 16)
            {
                return false;
            }

            // if we are not trying to match a type then attempt to 
            // detect it and return "type unknown" if the number 
            // does not match a known card type.
            if (type == PaymentCardType.Unknown)
            {
                // With no type given, the detected type must be a known one. With a type given,
                // detection must agree with it, so a Visa check on a number starting with 5 fails.
                type = DetermineCardType(number);
                if (type == PaymentCardType.Unknown)
                {
                    return false;
                }
            }
            else
            {
                // otherwise confirm that the number matches the expected type
                if (type != DetermineCardType(number))
                {
                    return false;
                }
            }

            // The Luhn check runs last, on the number with whitespace removed.
            return Luhn.ValidateCheckDigit(number);
        }

        public PaymentCard Build()
        {
            // Type comes from DetermineCardType on Number, so it is Unknown for a null or
            // unrecognised number, and Id is left null.
            return new PaymentCard
            {
                Expiry = Expiry,
                Name = Name,
                Number = Number,
                Type = DetermineCardType(Number)
            };
        }

        /// <summary>
        /// The number is validated with its type detected rather than given, and Expiry is never
        /// checked. A null Name makes Regex.IsMatch throw.
        /// </summary>
        public bool Validate()
        {
            if (!ValidateCardNumber(Number))
            {
                return false;
            }
            if (!NameRegex.IsMatch(Name))
            {
                return false;
            }

            return true;
        }
        // Requires a word character followed by at least three word characters or spaces somewhere in the name.
        static readonly Regex NameRegex = new Regex(@"\w[\w\s]{3}");
    }
}
