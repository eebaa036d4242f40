/*
 * Gets the platform's default X.509 trust manager by building a TrustManagerFactory for the
 * default algorithm on each read of Instance. Instance throws if the factory returns no managers,
 * more than one, or one that cannot be cast to IX509TrustManager.
 */
using System;
using Android.Runtime;
using Javax.Net.Ssl;

namespace Lanmerix.Mobile.Platform.Droid.OkHttp
{
    internal class DefaultTrustManager
    {
        public static IX509TrustManager Instance
        {
            get
            {
                var managers = GetTrustManagers();
                if (managers.Length == 0)
                {
                    throw new Exception("No trust managers");
                }

                if (managers.Length > 1)
                {
                    throw new Exception("More than one trust manager");
                }

                var result = managers[0].JavaCast<IX509TrustManager>();
                if (result == null)
                {
                    throw new Exception("Couldn't find a default IX509TrustManager");
                }
                return result;
            }
        }

        private static ITrustManager[] GetTrustManagers()
        {
            var tmf = TrustManagerFactory.GetInstance(TrustManagerFactory.DefaultAlgorithm);
            // With a null key store, the factory falls back to the system's default trusted
            // certificates.
            tmf.Init((Java.Security.KeyStore)null);

            return tmf.GetTrustManagers();
        }
    }
}
