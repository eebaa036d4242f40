/*
 * Outcome codes for wallet initialization; Unknown is first, so it is the default.
 */
namespace Lanmerix.Mobile.Droid.Wallet.Entities;
public enum WalletInitResult
{
    Unknown,
    Failure, 
    Success, 
    NoActiveWallet
}
