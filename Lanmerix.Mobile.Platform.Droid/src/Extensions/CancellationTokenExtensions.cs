/*
 * Bridges a .NET CancellationToken to an AndroidX CancellationSignal that is cancelled when the
 * token is.
 */
using AndroidX.Core.OS;

namespace Lanmerix.Mobile.Platform.Droid.Extensions
{
    public static class CancellationTokenExtensions
    {
        public static CancellationSignal AsCancellationSignal(this CancellationToken token)
        {
            var tokenSignal = new CancellationSignal();
            // CancellationToken.None can never be cancelled, so no callback is registered and the
            // returned signal stays uncancelled.
            if (token != CancellationToken.None)
            {
                token.Register(tokenSignal.Cancel);
            }
            return tokenSignal;
        }
    }
}
