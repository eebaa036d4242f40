/*
 * Turns a statement date string in day/month/year form into display text: the year alone for
 * annual statements, otherwise an ordinal day, the full English month name and the year, so
 * "03/03/2024" becomes "3rd March 2024". Unparseable input gives an empty string.
 */
using System;
using System.Globalization;
using HtmlAgilityPack;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model.Statements;

public static class DownloadStatementDateConverter
{
    public static string ConvertTo(string value, StatementPeriod parameter)
    {
        if (DateTime.TryParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
        {
            if (parameter == StatementPeriod.Annual)
                return $"{date.Year}";
            else
            {
                var dayWithPrefix = GetDayWithPrefix(date.Day);
                var month = date.ToString("MMMM", CultureInfo.InvariantCulture);
                return $"{dayWithPrefix} {month} {date.Year}";
            }
        }
        return string.Empty;
    }

    private static string GetDayWithPrefix(int day)
    {
        var lastDigit = day % 10;
        // Days 11 to 19 always take "th", so 12 gives "12th" while 22 gives "22nd".
        var prefix = day > 10 && day < 20
            ? "th"
            : lastDigit switch
            {
                3 => "rd",
                2 => "nd",
                1 => "st",
                _ => "th",
            };

        return $"{day}{prefix}";
    }
}
