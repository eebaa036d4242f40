// Stand-in for Android.Runtime.IJavaObject (Mono.Android): an object with a JNI handle.
using System;
using Java.Interop;

namespace Android.Runtime;

public interface IJavaObject : IDisposable, IJavaPeerable
{
	IntPtr Handle { get; }
}
