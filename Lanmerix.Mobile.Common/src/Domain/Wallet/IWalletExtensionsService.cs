/*
 * Wallet extension operations: refresh or add biometrics with a pin, remove them, wipe settings,
 * and return debug strings.
 */
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Domain.Wallet;

public interface IWalletExtensionsService
{
    Task RefreshWalletExtension(string pin);
    Task RemoveBiometrics();
    Task AddBiometrics(string pin);
    Task NukeSettingsAsync();
    Task<string> DebugEligibility();
    Task<string> DebugUser();
}
