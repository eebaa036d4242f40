using System;
using System.Collections.Generic;

namespace Lanmerix.Mobile.Common
{
    public static class DateTimeOffsetExtensions
    {
        /// <summary>
        /// Yields an IEnumerable which includes every date in the date range, inclusive from and to.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static IEnumerable<DateTimeOffset> RangeTo(this DateTimeOffset startDate, DateTimeOffset endDate)
        {
            // Starts at midnight of the start day, keeping its offset.
            var date = new DateTimeOffset(startDate.Date, startDate.Offset);
            // Runs at least once, so a start after the end still yields the start date.
            do
            {
                yield return date;
                date = date.AddDays(1);
            }
            while (date <= endDate);
        }

        /// <summary>
        /// When supplied with a positive amount of days, this will calculate the date x amount of business days ahead.
        /// </summary>
        /// <param name="date">The input date.</param>
        /// <param name="days">The amount of business days to add to the supplied date.</param>
        /// <returns>The calculated date x amount of business days ahead.</returns>
        public static DateTimeOffset AddBusinessDays(this DateTimeOffset date, int days)
        {
            var sign = days < 0
                ? -1
                : 1;
            while (days != 0)
            {
                date = date.AddDays(sign);

                if (IsAWeekDay(date))
                {
                    days -= sign;
                }
            }

            // if after the days are added we end up on a weekend, go to the next week day
            if (IsAWeekEnd(date))
            {
                // Always moves forward one business day, even when walking backwards.
                return AddBusinessDays(date, 1);
            }

            return date;
        }

        /// <summary>
        /// Maps a date to the string format that Lanmerix has decided it should be displayed in.
        /// i.e. dddd d<dayOfMonthSuffix/> MMM where <dayOfMonthSuffix/> is one of th, st, nd, rd based on the day of month.
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string ToLanmerixDateString(this DateTimeOffset date)
        {
            var suffix = GetDateSuffix(date);

            // Example: Tuesday 2 June gives "Tuesday 2nd Jun".
            return date.ToString("dddd d" + suffix + " MMM");
        }
        
        public static string ToNewPaymentDateString(this DateTimeOffset date)
		{
			// MinValue stands for no date and shows as empty text.
			if (date == DateTimeOffset.MinValue)
			{
				return String.Empty;
			}

			return date.ToString("d MMMM yyyy");
        }

        /// <summary>
        /// Maps a date to the string format that Lanmerix has decided it should be displayed in.
        /// i.e. d<dayOfMonthSuffix/> MMM where <dayOfMonthSuffix/> is one of th, st, nd, rd based on the day of month.
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string ToDateAndMonthString(this DateTimeOffset date)
        {
            var suffix = GetDateSuffix(date);

            return date.ToString("d" + suffix + " MMMM");
        }

        private static bool IsAWeekEnd(this DateTimeOffset date)
        {
            return date.DayOfWeek == DayOfWeek.Saturday
                || date.DayOfWeek == DayOfWeek.Sunday;
        }

        private static bool IsAWeekDay(this DateTimeOffset date)
        {
            return !IsAWeekEnd(date);
        }

        private static string GetDateSuffix(DateTimeOffset date)
        {
            // Remember to surround with quotes else it will do date FORMAT (e.g 15Y MMM)
            string suffix;

            var day = date.Day % 10;
            // 11 to 19 always take "th", so 11 is "11th" not "11st".
            if (date.Day > 10 && date.Day < 20)
            {
                return "\"th\"";
            }

            switch (day)
            {
                case 1:
                    suffix = "\"st\"";
                    break;
                case 2:
                    suffix = "\"nd\"";
                    break;
                case 3:
                    suffix = "\"rd\"";
                    break;
                default:
                    suffix = "\"th\"";
                    break;
            }

            return suffix;
        }
    }
}
