// Stand-in for the Java.Lang members the app uses beyond the bindings' (Mono.Android): a Throwable
// from a .NET exception, SecurityException, IllegalArgumentException, java.lang.String from chars and
// its upper case, and CharSequence.length().
using System;
using System.Globalization;
using System.Linq;
using Android.Runtime;

namespace Java.Lang;

public partial class Throwable
{
	/// <summary>The Java throwable for a .NET exception: its type name and message.</summary>
	public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable($"{e.GetType().FullName}: {e.Message}");
}

[Register("java/lang/SecurityException", DoNotGenerateAcw = true)]
public class SecurityException(string? message) : Exception(message);

[Register("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
public class IllegalArgumentException(string? message) : Exception(message);

public sealed partial class String
{
	public String(char[] value) : this(new string(value))
	{
	}

	public string ToUpperCase() => ToString().ToUpper(CultureInfo.CurrentCulture);
}

public partial interface ICharSequence
{
	int Length() => this.Count();
}

[Register("java/lang/IndexOutOfBoundsException", DoNotGenerateAcw = true)]
public class IndexOutOfBoundsException(string? message) : Exception(message);
