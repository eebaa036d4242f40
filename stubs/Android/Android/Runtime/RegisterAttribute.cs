// Stand-in for Android.Runtime.RegisterAttribute and GeneratedEnumAttribute (Mono.Android): the Java
// class or member a managed type or member is bound to (JNI name, signature, connector).
using System;

namespace Android.Runtime;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Constructor, AllowMultiple = false)]
public sealed class RegisterAttribute : Attribute
{
	public RegisterAttribute(string name) => Name = name;

	public RegisterAttribute(string name, string signature, string connector) : this(name)
	{
		Signature = signature;
		Connector = connector;
	}

	public string Name { get; }

	public string? Signature { get; set; }

	public string? Connector { get; set; }

	/// <summary>The type binds an existing Java class (no Java wrapper class is made for it).</summary>
	public bool DoNotGenerateAcw { get; set; }
}

[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
public sealed class GeneratedEnumAttribute : Attribute
{
}
