/*
 * Contract for showing a notification with a title, message and string data.
 */
using System.Collections.Generic;

namespace Lanmerix.Mobile.Platform.Droid;

public interface ILocalNotificationsService
{
    void ShowNotification(string title, string message, IDictionary<string, string> data);
}
