using Android.Widget;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// Shows a message as an Android toast, posted to the main thread: a long one when it should stay
/// for more than the 2 seconds of a short one.
/// </summary>
public class AndroidToastMessage : IToastMessage
{
    public void ShowToast(string message, double delay) =>
        Android.App.Application.SynchronizationContext.Post(_ =>
            Toast.MakeText(Android.App.Application.Context, message, delay > 2 ? ToastLength.Long : ToastLength.Short).Show(), null);
}
