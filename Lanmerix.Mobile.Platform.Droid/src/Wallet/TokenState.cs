namespace Lanmerix.Mobile.Platform.Droid.Wallet;

/// <summary>
/// States of a Tap and Pay token, numbered as TokenInfo.TokenState reports them.
/// </summary>
public enum TokenState
{
    Pending = 2,
    Needs_Identity_Verification,
    Suspended,
    Active
}
