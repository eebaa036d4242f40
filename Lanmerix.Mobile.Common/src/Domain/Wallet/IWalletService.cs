/*
 * Exposes initialisation through InitAsync and IsInitialized, and status changes through an event.
 * Per-card checks are keyed by account suffix. Card provisioning takes the card details result and
 * an ILanmerixApi from the caller.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain.Wallet;

public interface IWalletService
{
    event EventHandler<WalletServiceStatusChangedEventArgs> StatusChanged;
    bool IsInitialized { get; }
    bool IsWalletAvailable { get; set; }
    Task InitAsync();
    Task<bool> HasCardBeenAddedToWalletAsync(string primaryAccountSuffix);
    Task<CardProvisioningResult> StartCardProvisioningAsync(string paymentNetwork, string cardholderName, string localizedDescription, string primaryAccountSuffix, CardDetailsResult cardDetailsResult, ILanmerixApi api);
    bool IsFeatureEnabled { get; }
    Task<bool> CanShowWalletSplashScreenAsync(string primaryAccountSuffixNumber);
}
