using Android.Widget;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// Shows a message as an Android toast, on the main thread: a long one when it should stay for
/// more than the 2 seconds of a short one.
/// </summary>
public class AndroidToastMessage : IToastMessage
{
    public void ShowToast(string message, double delay) =>
        MainThread.BeginInvokeOnMainThread(() =>
            Toast.MakeText(Android.App.Application.Context, message, delay > 2 ? ToastLength.Long : ToastLength.Short).Show());
}
