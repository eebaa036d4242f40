/*
 * Formats a time as "Today @ 2:05pm", "Yesterday @ 2:05pm" or "5th March @ 2:05pm", printing the
 * day, month and clock in local time.
 */
using System;
using System.Text;

namespace Lanmerix.Mobile.Common.Domain.ECommerce;

public static class TimeFormatter
{
    public static string Format(DateTime dateTime, DateTime now)
    {
        var local = TimeZoneInfo.ConvertTime(dateTime, TimeZoneInfo.Local);
        var builder = new StringBuilder();

        // The Today and Yesterday checks compare dateTime's own date with now, not the local
        // conversion.
        if (dateTime.Date == now.Date)
        {
            builder.Append("Today @ ");
        }
        else if (dateTime.Date == now.AddDays(-1).Date)
        {
            builder.Append("Yesterday @ ");
        }
        else
        {
            // The suffix is inserted after the day digits, e.g. "5 March @ " becomes "5th March @
            // ". It is chosen from the local day.
            builder.Append(local.ToString("d MMMM @ ").Insert(local.Day < 10 ? 1 : 2, GetDaySuffix(local.Day)));
        }

        // Lower-cased 12-hour clock: 14:05 gives "2:05pm" where the culture's designator is PM.
        builder.Append(local.ToString("h:mmtt").ToLower());

        return builder.ToString();
    }

    private static string GetDaySuffix(int day)
    {
        switch (day)
        {
            // 11, 12 and 13 reach the default and get "th".
            case 1:
            case 21:
            case 31:
                return "st";
            case 2:
            case 22:
                return "nd";
            case 3:
            case 23:
                return "rd";
            default:
                return "th";
        }
    }
}
