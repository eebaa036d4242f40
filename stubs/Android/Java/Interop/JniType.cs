// Stand-in for Java.Interop's JniType (Mono.Android): a Java class, found by its JNI name.
using Jni;

namespace Java.Interop;

public sealed class JniType(string classname)
{
	public string Name { get; } = classname;

	/// <summary>A global reference to the class object; the class need not have a stand-in until a member is used.</summary>
	public JniObjectReference PeerReference { get; } = new(JavaVM.NewRef(JavaVM.ClassRef(classname)), JniObjectReferenceType.Global);
}
