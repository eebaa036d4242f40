// Stand-in for Square.OkHttp3 (Square.OkHttp3 binding): the client builder's TLS settings, kept as set.
using System.Collections.Generic;
using Javax.Net.Ssl;

namespace Square.OkHttp3;

public class OkHttpClient : Java.Lang.Object
{
	public class Builder : Java.Lang.Object
	{
		public SSLSocketFactory? SocketFactory { get; private set; }
		public IX509TrustManager? TrustManager { get; private set; }
		public IList<ConnectionSpec>? Specs { get; private set; }

		/// <summary>
		/// This stub takes null arguments without a check, unlike OkHttp, which throws on a null
		/// socket factory or trust manager.
		/// </summary>
		public Builder SslSocketFactory(SSLSocketFactory sslSocketFactory, IX509TrustManager trustManager)
		{
			(SocketFactory, TrustManager) = (sslSocketFactory, trustManager);
			return this;
		}

		public Builder ConnectionSpecs(IList<ConnectionSpec> connectionSpecs)
		{
			Specs = connectionSpecs;
			return this;
		}
	}
}

public sealed class TlsVersion(string javaName) : Java.Lang.Object
{
	public static TlsVersion Tls12 { get; } = new("TLSv1.2");
	public string JavaName { get; } = javaName;
}

public sealed class CipherSuite(string javaName) : Java.Lang.Object
{
	public static CipherSuite TlsEcdheRsaWithAes256GcmSha384 { get; } = new("TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384");
	public static CipherSuite TlsEcdheRsaWithAes256CbcSha384 { get; } = new("TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA384");
	public static CipherSuite TlsEcdheRsaWithAes128GcmSha256 { get; } = new("TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256");
	public static CipherSuite TlsEcdheRsaWithAes128CbcSha256 { get; } = new("TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256");
	public static CipherSuite TlsRsaWithAes256GcmSha384 { get; } = new("TLS_RSA_WITH_AES_256_GCM_SHA384");
	public static CipherSuite TlsRsaWithAes128GcmSha256 { get; } = new("TLS_RSA_WITH_AES_128_GCM_SHA256");
	public string JavaName { get; } = javaName;
}

public sealed class ConnectionSpec : Java.Lang.Object
{
	/// <summary>
	/// This stub allows only TLS 1.2 and leaves the cipher suites null; OkHttp's MODERN_TLS also
	/// allows TLS 1.3 and names its own cipher suites.
	/// </summary>
	public static ConnectionSpec ModernTls { get; } = new([TlsVersion.Tls12], null);

	ConnectionSpec(TlsVersion[] tlsVersions, CipherSuite[]? cipherSuites) => (TlsVersions, CipherSuites) = (tlsVersions, cipherSuites);

	public TlsVersion[] TlsVersions { get; }
	public CipherSuite[]? CipherSuites { get; }

	public sealed class Builder(ConnectionSpec spec) : Java.Lang.Object
	{
		TlsVersion[] tls = spec.TlsVersions;
		CipherSuite[]? suites = spec.CipherSuites;

		public Builder TlsVersions(params TlsVersion[] tlsVersions)
		{
			tls = tlsVersions;
			return this;
		}

		public Builder CipherSuites(params CipherSuite[] cipherSuites)
		{
			suites = cipherSuites;
			return this;
		}

		public ConnectionSpec Build() => new(tls, suites);
	}
}
