// Stand-in for Xamarin.Android.Net.AndroidClientHandler (Mono.Android): the HTTP handler that goes
// through Android's own network stack; here .NET's (settings such as AllowAutoRedirect come from it).
namespace Xamarin.Android.Net;

public class AndroidClientHandler : System.Net.Http.HttpClientHandler
{
}
