/*
 * Pins server certificates to host names, then checks a URL by making a real HTTPS request that
 * succeeds only if the server presents the pinned certificate. AddCertificate fills the
 * host-to-certificate map that CheckHttpsUrl consults, and hosts without a pin are not checked.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.Platform.Droid
{
    public class PlatformCertificateService : CertificateService, ICertificateService
    {
        Dictionary<string, System.Security.Cryptography.X509Certificates.X509Certificate2> certificates = null;

        /// <summary>
        /// Maps the certificate's DNS name, the DNS name from its alternative names, and each extra
        /// domain to it. A later call for the same domain replaces the earlier pin.
        /// </summary>
        public void AddCertificate(string resourceName, params string[] additionalDomains)
        {
            certificates = certificates ?? new Dictionary<string, System.Security.Cryptography.X509Certificates.X509Certificate2>();
            var pinnedCertificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(LoadCertificate(resourceName));
            var primaryDomain = pinnedCertificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.DnsName, false);
            var subjectDomain = pinnedCertificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.DnsFromAlternativeName, false);
            if (!string.IsNullOrEmpty(primaryDomain))
                certificates[primaryDomain] = pinnedCertificate;
            if (!string.IsNullOrEmpty(subjectDomain))
                certificates[subjectDomain] = pinnedCertificate;

            foreach (var domain in additionalDomains)
                certificates[domain] = pinnedCertificate;
        }

        /// <summary>
        /// Returns false only when a pinned https host fails, because a hash mismatch or any
        /// network error makes GetAsync throw. Unparseable URLs, other schemes and unpinned hosts
        /// return true, and the response status is not checked.
        /// </summary>
        public async virtual Task<bool> CheckHttpsUrl(string url)
        {
            Uri uri;

            try
            {
                uri = new Uri(url);
            }
            catch (Exception)
            {
                return true;
            }

            if (uri.Scheme == "https" && certificates != null && certificates.ContainsKey(uri.Host))
            {
                try
                {
                    var pinnedCertificate = certificates[uri.Host];
                    var handler = new System.Net.Http.HttpClientHandler();
                    // Compares the SHA-1 hash strings of the presented and pinned certificates and
                    // ignores chain errors, so a self-signed pinned certificate still passes.
                    handler.ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) =>
                        certificate != null && certificate.GetCertHashString() == pinnedCertificate.GetCertHashString();
                    var httpClient = new HttpClient(handler);
                    await httpClient.GetAsync(url);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
