// Stand-in for the Java VM's class path: marks a C# class as the stand-in of a Java class.
using System;

namespace Jni;

/// <summary>
/// Names the Java class (JNI form, e.g. "java/lang/Boolean") a C# class stands in for; a class may
/// name the interfaces it implements too. Its public methods, constructors and fields, named as in
/// Java, are what bound calls reach (see <see cref="JavaVM"/>). A stand-in exception (derived from
/// System.Exception) is a Java throwable: thrown out of a bound call it surfaces as the binding's
/// exception type.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
internal sealed class JavaClassAttribute(string name) : Attribute
{
	public string Name { get; } = name;
}
