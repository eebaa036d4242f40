using Android.App;
using Android.Content;
using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Platform.Droid.Wallet;

namespace Lanmerix.Mobile.Platform.Droid;

public partial class MainActivity
{
    /// <summary>
    /// Hands the result of a Tap and Pay activity to the wallet service. Such an activity answers
    /// with OK, Canceled or a Tap and Pay status code as its result.
    /// </summary>
    partial void OnWalletActivityResult(int requestCode, Result resultCode, Intent data)
    {
        var wallet = IPlatformApplication.Current?.Services.GetService<IWalletService>() as AndroidWalletService;
        if (requestCode == AndroidWalletService.RequestCreateWallet)
            wallet?.CompleteCreateWallet(resultCode);
        else if (requestCode == AndroidWalletService.RequestPushTokenize)
            wallet?.CompletePushTokenize(resultCode, (int)resultCode, data?.GetStringExtra("extra_issuer_token_id"));
    }
}
