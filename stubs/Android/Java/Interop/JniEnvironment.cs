// Stand-in for Java.Interop's JniEnvironment (Mono.Android); the bindings only import its Types class.
namespace Java.Interop;

public static partial class JniEnvironment
{
	public static partial class Types
	{
	}
}
