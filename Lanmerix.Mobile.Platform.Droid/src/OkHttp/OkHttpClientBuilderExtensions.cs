/*
 * Adds an EnableTls12 step to an OkHttp client builder. Only on API levels 16 to 20, it installs
 * Tls12SocketFactory together with the default trust manager. It also limits connections to one
 * TLS 1.2 spec with a fixed list of six cipher suites. On any other API level the builder is
 * returned unchanged.
 */
using System.Collections.Generic;
using Android.OS;
using Square.OkHttp3;

namespace Lanmerix.Mobile.Platform.Droid.OkHttp
{
    public static class OkHttpClientBuilderExtensions
    {
        public static OkHttpClient.Builder EnableTls12(this OkHttpClient.Builder builder)
        {
            if (Tls12NeedsEnabling)
            {
                builder
                    .SslSocketFactory(new Tls12SocketFactory(), DefaultTrustManager.Instance)
                    .ConnectionSpecs(GetConnectionSpecs());
            }
            return builder;
        }
        
        private static IList<ConnectionSpec> GetConnectionSpecs()
        {
            // Starts from the ModernTls spec and overrides its versions and suites. The returned
            // list holds only this spec, so OkHttp is offered no other spec to fall back on.
            var cs = new ConnectionSpec.Builder(ConnectionSpec.ModernTls)
                .TlsVersions(new[] { TlsVersion.Tls12 })
                .CipherSuites(new[]
                {
                    CipherSuite.TlsEcdheRsaWithAes256GcmSha384,
                    CipherSuite.TlsEcdheRsaWithAes256CbcSha384,
                    CipherSuite.TlsEcdheRsaWithAes128GcmSha256,
                    CipherSuite.TlsEcdheRsaWithAes128CbcSha256,
                    CipherSuite.TlsRsaWithAes256GcmSha384,
                    CipherSuite.TlsRsaWithAes128GcmSha256
                })
                .Build();
            return new List<ConnectionSpec> { cs };
        }
        
        /// <summary>
        /// The lower bound is inclusive and the upper bound exclusive: API 20 takes the TLS 1.2
        /// path and API 21 does not.
        /// </summary>
        static bool Tls12NeedsEnabling =>
            (int) Build.VERSION.SdkInt >= 16 &&
            (int) Build.VERSION.SdkInt < 21;
    }
}
