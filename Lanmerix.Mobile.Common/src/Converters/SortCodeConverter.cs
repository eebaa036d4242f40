/*
 * Formats a sort code by stripping every non-digit and joining the digits in pairs with hyphens.
 * Null, empty or whitespace input gives an empty string.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace Lanmerix.Mobile.Common.Converters;

public static class SortCodeConverter
{
    public static string Convert(string sortCode)
    {
        if (string.IsNullOrWhiteSpace(sortCode))
        {
            return string.Empty;
        }

        sortCode = CleanNumber(sortCode);

        var sb = new StringBuilder();
        for (var i = 0; i < sortCode.Length; i++)
        {
            // A hyphen goes before each even index after the first, so "123456" gives "12-34-56"
            // and five digits give "12-34-5".
            if (i % 2 == 0 && i != 0)
            {
                sb.Append('-');
            }
            sb.Append(sortCode[i]);
        }

        return sb.ToString();
    }

    private static string CleanNumber(string phone)
    {
        var digitsOnly = new Regex(@"[^\d]");
        return digitsOnly.Replace(phone, "");
    }
}
