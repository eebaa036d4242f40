// Stand-in for Java.Net.InetAddress and Socket (Mono.Android): a host address and a connected socket.
namespace Java.Net;

public class InetAddress(string hostName) : Java.Lang.Object
{
	public string HostName { get; } = hostName;
}

public class Socket : Java.Lang.Object
{
	public Socket()
	{
	}

	public Socket(string host, int port)
	{
		Host = host;
		Port = port;
	}

	public string? Host { get; }
	public int Port { get; }
}
