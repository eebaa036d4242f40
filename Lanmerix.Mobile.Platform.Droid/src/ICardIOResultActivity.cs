/*
 * Contract for an activity that starts intents for a result and raises CardScanningComplete.
 */
using Android.Content;

namespace Lanmerix.Mobile.Platform.Droid;

interface ICardIOResultActivity
{
    event EventHandler<AndroidCardIOResultEventArgs> CardScanningComplete;
    void StartActivityForResult(Intent intent, int requestCode);
}
