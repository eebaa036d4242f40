// Stand-in for the java.lang classes the Java stand-ins use (Java side of the JNI layer).
using System;

namespace Jni.Classes;

[JavaClass("java/lang/Throwable")]
internal class JavaThrowable(string? message = null) : Exception(message)
{
	public string? getMessage() => Message;

	public override string ToString() => JavaVM.ClassName(this).Replace('/', '.') + (Message == null ? "" : ": " + Message);
}

[JavaClass("java/lang/Exception")]
internal class JavaException(string? message = null) : JavaThrowable(message);

[JavaClass("java/lang/RuntimeException")]
internal class JavaRuntimeException(string? message = null) : JavaException(message);

[JavaClass("java/lang/Boolean")]
internal sealed class JavaBoolean(bool value)
{
	static readonly JavaBoolean True = new(true), False = new(false);

	public static JavaBoolean valueOf(bool b) => b ? True : False;

	public bool booleanValue() => value;

	public override string ToString() => value ? "true" : "false";
}
