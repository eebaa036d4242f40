/*
 * Android implementation of IWalletExtensionsService that does nothing. Task methods complete
 * immediately, and the debug methods return a fixed message saying the feature is unavailable.
 */
using Android.App;
using Android.Content;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common.Domain.Wallet;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Platform.Droid;

public class WalletExtensionsService : IWalletExtensionsService
{
    public Task RefreshWalletExtension(string pin) => Task.CompletedTask;
    public Task RemoveBiometrics() => Task.CompletedTask;
    public Task AddBiometrics(string pin) => Task.CompletedTask;
    public Task<string> DebugEligibility() => Task.FromResult("Not available on this platform");
    public Task<string> DebugUser() => Task.FromResult("Not available on this platform");
    public Task NukeSettingsAsync() => Task.CompletedTask;
}
