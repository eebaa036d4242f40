// Stand-in for Java.IO.ISerializable (Mono.Android): java.io.Serializable.
using Android.Runtime;

namespace Java.IO;

[Register("java/io/Serializable", "", "Java.IO.ISerializableInvoker")]
public partial interface ISerializable : IJavaObject
{
}
