/*
 * Wraps another SSLSocketFactory, by default the one HttpsURLConnection uses. Every CreateSocket
 * overload is forwarded to the wrapped factory, and each socket it returns passes through
 * EnableAll before being handed back. EnableAll changes only sockets that are SSLSocket instances
 * and returns any other socket as it came. Both cipher-suite queries forward to the wrapped
 * factory's supported list, so the reported defaults match what EnableAll switches on.
 */
using System;
using Android.Runtime;
using Java.Net;
using Javax.Net.Ssl;

namespace Lanmerix.Mobile.Platform.Droid.OkHttp
{
    /// <summary>
    /// SSL socket factory that enables every protocol and cipher suite the socket supports, so TLS 1.2 can be used on older Android versions.
    /// </summary>
    public class Tls12SocketFactory : SSLSocketFactory
    {
        private readonly SSLSocketFactory baseFactory;

        public Tls12SocketFactory() : this(HttpsURLConnection.DefaultSSLSocketFactory) { }

        public Tls12SocketFactory(SSLSocketFactory baseFactory)
        {
            // Rejecting null here means the CreateSocket overloads never need their own null check
            // on the wrapped factory.
            if (baseFactory == null)
                throw new ArgumentNullException("baseFactory");

            this.baseFactory = baseFactory;
        }

        private Socket EnableAll(Socket socket)
        {
            var sslSocket = socket as SSLSocket;

            if (sslSocket != null)
            {
                // This replaces the socket's default enabled lists with everything it reports as
                // supported, so the set of protocols that can be negotiated depends only on what
                // the socket supports.
                sslSocket.SetEnabledProtocols(sslSocket.GetSupportedProtocols());
                sslSocket.SetEnabledCipherSuites(sslSocket.GetSupportedCipherSuites());
            }

            return socket;
        }

        public override Socket CreateSocket(InetAddress host, int port)
        {
            return EnableAll(baseFactory.CreateSocket(host, port));
        }

        public override Socket CreateSocket(string host, int port)
        {
            return EnableAll(baseFactory.CreateSocket(host, port));
        }

        public override Socket CreateSocket(InetAddress address, int port, InetAddress localAddress, int localPort)
        {
            return EnableAll(baseFactory.CreateSocket(address, port, localAddress, localPort));
        }

        public override Socket CreateSocket(string host, int port, InetAddress localHost, int localPort)
        {
            return EnableAll(baseFactory.CreateSocket(host, port, localHost, localPort));
        }

        /// <summary>
        /// Layers TLS over an already connected socket; autoClose is passed on unchanged, so
        /// closing the TLS socket closes s only when it is true.
        /// </summary>
        public override Socket CreateSocket(Socket s, string host, int port, bool autoClose)
        {
            return EnableAll(baseFactory.CreateSocket(s, host, port, autoClose));
        }

        public override string[] GetDefaultCipherSuites()
        {
            // Supported suites are reported as the defaults because EnableAll enables all of them
            // on every socket this factory creates.
            return baseFactory.GetSupportedCipherSuites();
        }

        public override string[] GetSupportedCipherSuites()
        {
            return baseFactory.GetSupportedCipherSuites();
        }
    }
}
