using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Platform.Droid.Badge;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// The app's activity. It sets up the in-app keyboard and the tab badges, sends touches to the
/// keyboard first, and hands activity results to the wallet or to whoever started a card scan.
/// A link another app opens (the paths of the [UniversalLink] pages: the consent on the host of the
/// app's web links in Constants.json, the pay-by-bank return on the host PayItExtensions takes as
/// Payit's) starts it or reaches it while it runs, and UniversalLinkService holds it for its page.
/// </summary>
[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, LaunchMode = LaunchMode.SingleTop)]
[IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, AutoVerify = true,
    DataScheme = "https", DataHost = "www.lender.example", DataPaths = new[] { "/connect/authorize" })]
[IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable }, AutoVerify = true,
    DataScheme = "https", DataHost = "bankapi.example", DataPaths = new[] { "/production/natwestpayit/api/confirmation" })]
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
        HoldLink(Intent);
    }

    protected override void OnNewIntent(Intent intent)
    {
        base.OnNewIntent(intent);
        HoldLink(intent);
    }

    // Reset first, as the service asks, so a new link opens its page even after an earlier one did.
    static void HoldLink(Intent intent)
    {
        if (intent?.Data is null)
            return;
        var links = IPlatformApplication.Current.Services.GetService<UniversalLinkService>();
        links.Reset();
        links.UniversalUri = new Uri(intent.Data.ToString());
    }

    // PermissionsService reads whether a permission was asked before under its name.
    public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
    {
        base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        var asked = PreferenceManager.GetDefaultSharedPreferences(this).Edit();
        foreach (var permission in permissions)
            asked.PutBoolean(permission, true);
        asked.Apply();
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
