using Android.App;
using Android.Content;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// The result an activity started for a result (such as the card scanner) handed back.
/// </summary>
public class AndroidCardIOResultEventArgs : EventArgs
{
    public AndroidCardIOResultEventArgs(int requestCode, Result resultCode, Intent data)
    {
        RequestCode = requestCode;
        ResultCode = resultCode;
        Data = data;
    }

    public int RequestCode { get; }
    public Result ResultCode { get; }
    public Intent Data { get; }
}
