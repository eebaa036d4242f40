/*
 * Tap-and-pay result codes, with Unknown as the default value 0.
 */
namespace Lanmerix.Mobile.Common.Domain.Wallet
{
    public enum TapAndPayResultCode
    {
        Unknown,
        TapAndPayNoActiveWallet,
        TapAndPayTokenNotFound,
        TapAndPayInvalidTokenState,
        TapAndPayAttestationError,
        TapAndPayUnavailable
    }
}
