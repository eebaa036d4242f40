// Stand-in for Java.Util.UUID and Locale (Mono.Android): a UUID from its two 64-bit halves, written
// as Java writes it, and the phone's locale (the .NET culture of the process).
using System.Globalization;

namespace Java.Util;

public sealed class UUID(long mostSigBits, long leastSigBits) : Java.Lang.Object
{
	public override string ToString()
	{
		var hex = $"{mostSigBits:x16}{leastSigBits:x16}";
		return $"{hex[..8]}-{hex[8..12]}-{hex[12..16]}-{hex[16..20]}-{hex[20..]}";
	}
}

public sealed class Locale(string language, string country) : Java.Lang.Object
{
	public static Locale Default
	{
		get {
			var culture = CultureInfo.CurrentCulture;
			return new(culture.TwoLetterISOLanguageName, culture.Name.Contains('-') ? culture.Name[(culture.Name.IndexOf('-') + 1)..] : "");
		}
	}

	/// <summary>As Java writes it: language, then an underscore and the country when there is one.</summary>
	public override string ToString() => country.Length == 0 ? language : $"{language}_{country}";
}
