using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Lanmerix.Mobile.Platform.Droid.Badge;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// The app's activity. It sets up the in-app keyboard and the tab badges, sends touches to the
/// keyboard first, and hands activity results to the wallet or to whoever started a card scan.
/// </summary>
[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true)]
public partial class MainActivity : MauiAppCompatActivity, ICardIOResultActivity
{
    public static WeakReference<MainActivity> Current { get; private set; }
    public static Activity Activity { get; private set; }

    public event EventHandler<AndroidCardIOResultEventArgs> CardScanningComplete;

    protected override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        Current = new WeakReference<MainActivity>(this);
        Activity = this;
        LanmerixKeyboard.Setup(this);
        new BadgeUpdateDroid().BadgeUpdateInitialize();
    }

    public override bool DispatchTouchEvent(MotionEvent ev) =>
        LanmerixKeyboard.Instance.DispatchActivityTouchEvent(ev) || base.DispatchTouchEvent(ev);

    protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
    {
        base.OnActivityResult(requestCode, resultCode, data);
        OnWalletActivityResult(requestCode, resultCode, data);
        CardScanningComplete?.Invoke(this, new AndroidCardIOResultEventArgs(requestCode, resultCode, data));
    }

    partial void OnWalletActivityResult(int requestCode, Result resultCode, Intent data);
}
