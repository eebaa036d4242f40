// Stand-in for Android.Net.Uri (Mono.Android): a parsed URI string.
namespace Android.Net;

public class Uri : Java.Lang.Object
{
	readonly string value;

	Uri(string value) => this.value = value;

	public static Uri Parse(string uriString) => new(uriString);

	public string? Scheme => System.Uri.TryCreate(value, System.UriKind.Absolute, out var u) ? u.Scheme : null;

	public override string ToString() => value;
}
