// Stand-in for Javax.Net.Ssl (Mono.Android): the platform's default trust manager (the system CAs)
// and SSL sockets with the protocols and cipher suites they support and have enabled.
using System;
using Android.Runtime;
using Java.Net;

namespace Javax.Net.Ssl;

public interface ITrustManager : IJavaObject
{
}

public interface IX509TrustManager : ITrustManager
{
}

internal sealed class SystemTrustManager : Java.Lang.Object, IX509TrustManager
{
}

public class TrustManagerFactory : Java.Lang.Object
{
	ITrustManager[] managers = [];

	TrustManagerFactory()
	{
	}

	public static string DefaultAlgorithm => "PKIX";

	/// <summary>
	/// Any algorithm name is accepted here; Java's getInstance throws NoSuchAlgorithmException for
	/// an unknown one.
	/// </summary>
	public static TrustManagerFactory GetInstance(string algorithm) => new();

	/// <summary>A null key store means the system's CA certificates.</summary>
	public void Init(Java.Security.KeyStore? ks) => managers = [new SystemTrustManager()];

	public ITrustManager[] GetTrustManagers() => managers;
}

public abstract class SSLSocketFactory : Java.Lang.Object
{
	public abstract Socket CreateSocket(InetAddress host, int port);
	public abstract Socket CreateSocket(string host, int port);
	public abstract Socket CreateSocket(InetAddress address, int port, InetAddress localAddress, int localPort);
	public abstract Socket CreateSocket(string host, int port, InetAddress localHost, int localPort);
	public abstract Socket CreateSocket(Socket s, string host, int port, bool autoClose);
	public abstract string[] GetDefaultCipherSuites();
	public abstract string[] GetSupportedCipherSuites();
}

public class SSLSocket(string host, int port) : Socket(host, port)
{
	internal static readonly string[] Protocols = ["TLSv1.2", "TLSv1.3"];
	internal static readonly string[] Suites = ["TLS_AES_128_GCM_SHA256", "TLS_AES_256_GCM_SHA384", "TLS_ECDHE_RSA_WITH_AES_128_GCM_SHA256", "TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384"];

	public string[] EnabledProtocols { get; private set; } = ["TLSv1.3"];
	public string[] EnabledCipherSuites { get; private set; } = ["TLS_AES_128_GCM_SHA256"];

	public string[] GetSupportedProtocols() => Protocols;
	public string[] GetSupportedCipherSuites() => Suites;
	public void SetEnabledProtocols(string[] protocols) => EnabledProtocols = protocols;
	public void SetEnabledCipherSuites(string[] suites) => EnabledCipherSuites = suites;
}

public class HttpsURLConnection : Java.Lang.Object
{
	public static SSLSocketFactory DefaultSSLSocketFactory { get; } = new DefaultFactory();

	/// <summary>Makes SSL sockets to the host named (this phone opens no connection until data is sent).</summary>
	sealed class DefaultFactory : SSLSocketFactory
	{
		public override Socket CreateSocket(InetAddress host, int port) => new SSLSocket(host.HostName, port);
		public override Socket CreateSocket(string host, int port) => new SSLSocket(host, port);
		/// <summary>
		/// The local address and port are ignored in this stub, unlike Java, which binds the socket
		/// to them.
		/// </summary>
		public override Socket CreateSocket(InetAddress address, int port, InetAddress localAddress, int localPort) => new SSLSocket(address.HostName, port);
		public override Socket CreateSocket(string host, int port, InetAddress localHost, int localPort) => new SSLSocket(host, port);
		/// <summary>
		/// The socket s and autoClose are ignored here; Java layers the SSL socket over s.
		/// </summary>
		public override Socket CreateSocket(Socket s, string host, int port, bool autoClose) => new SSLSocket(host, port);
		public override string[] GetDefaultCipherSuites() => SSLSocket.Suites;
		public override string[] GetSupportedCipherSuites() => SSLSocket.Suites;
	}
}
