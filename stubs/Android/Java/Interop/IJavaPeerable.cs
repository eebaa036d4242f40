// Stand-in for Java.Interop's IJavaPeerable (Mono.Android): a managed object tied to a Java object.
using System;

namespace Java.Interop;

public interface IJavaPeerable : IDisposable
{
	JniObjectReference PeerReference { get; }

	JniPeerMembers JniPeerMembers { get; }
}
