using Android.Content;
using Android.Provider;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// Adds a calendar entry through the phone's calendar app: its new-event screen opens filled in
/// with an all-day event on that date.
/// </summary>
public class AndroidCalendar : ICalendar
{
    public Task AddCalendarEntry(DateTimeOffset date, string title, string description)
    {
        var intent = new Intent(Intent.ActionInsert, CalendarContract.Events.ContentUri);
        intent.PutExtra(CalendarContract.Events.InterfaceConsts.Title, title);
        intent.PutExtra(CalendarContract.Events.InterfaceConsts.Description, description);
        intent.PutExtra(CalendarContract.ExtraEventBeginTime, date.ToUnixTimeMilliseconds());
        intent.PutExtra(CalendarContract.ExtraEventAllDay, true);
        Microsoft.Maui.ApplicationModel.Platform.CurrentActivity.StartActivity(intent);
        return Task.CompletedTask;
    }
}
