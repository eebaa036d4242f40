/*
 * Checks how MagicBoxBase finds a method's endpoint and fills its placeholders, then how two API
 * clients treat server answers. The nested Box subclass declares overloaded Get methods the way
 * clients do and exposes the protected lookups. One lookup picks an overload by the argument
 * values and the other by a Type array, and both keep the APIEndpoint attribute whose flags match
 * CurrentAPI, throwing InvalidOperationException when none fits. The client tests run real
 * LanmerixApi and LanmerixPushNotificationApi instances over a scripted HttpMessageHandler, with
 * base URLs loaded from the embedded build data.
 */
using System.Net;
using System.Reflection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.Tests.UIModel;
using static Lanmerix.Mobile.Common.APIDefinitionIdentifier;

namespace Lanmerix.Mobile.Tests.Common;

public class EndpointTests
{
    // Endpoints declared the way the API clients declare theirs; the lookups are MagicBoxBase's own.
    public class Box : MagicBoxBase
    {
        /// <summary>
        /// Passes null for each of the base's five dependencies and then sets CurrentAPI, which is
        /// the value the theories vary.
        /// </summary>
        public Box(APIDefinitionIdentifier api) : base(null, null, null, null, null) => CurrentAPI = api;

        /// <summary>
        /// Three attributes on one method, told apart only by their API definition flags;
        /// ExternalLanmerix | Dev and ExternalPushNotification | UAT match none of them.
        /// </summary>
        [APIEndpoint(ExternalLanmerix | UAT, "/uat/{id}")]
        [APIEndpoint(ExternalLanmerix | Production, "/prd/{id}")]
        [APIEndpoint(ExternalSecurity | UAT, "/sec/{id}")]
        public void Get(string id) { }

        [APIEndpoint(ExternalLanmerix | UAT, "/uat/{id}/{n}")]
        public void Get(string id, int n) { }

        [APIEndpoint(ExternalLanmerix | UAT, "/uat")]
        public void Get() { }

        /// <summary>
        /// Has no APIEndpoint attribute, so both lookups refuse it, just as they refuse a name that
        /// no method has.
        /// </summary>
        public void Plain(string id) { }

        public string ByArgs(string name, params object[] args) => GetAPIEndpointForMethod(name, args).Endpoint;
        public string ByTypes(string name, params Type[] types) => GetAPIEndpointForMethod(name, types).Endpoint;
        public static string Format(string endpoint, IDictionary<string, string> values) => FormatEndpoint(endpoint, values);
    }

    [Theory]
    [InlineData(ExternalLanmerix | UAT, "/uat/{id}")]
    [InlineData(ExternalLanmerix | Production, "/prd/{id}")]
    [InlineData(ExternalSecurity | UAT, "/sec/{id}")]
    [InlineData(ExternalLanmerix | Dev, null)]
    [InlineData(ExternalPushNotification | UAT, null)]
    public void The_attribute_for_the_current_API_definition_is_chosen(APIDefinitionIdentifier api, string? expected)
    {
        var box = new Box(api);

        if (expected is null)
        {
            // No attribute carries the current API definition, so the lookup throws rather than
            // returning a default.
            Assert.Throws<InvalidOperationException>(() => box.ByTypes("Get", typeof(string)));
        }
        else
        {
            Assert.Equal(expected, box.ByTypes("Get", typeof(string)));
        }
    }

    [Theory]
    [InlineData("/uat/{id}", "a")]
    [InlineData("/uat/{id}", new object?[] { null })]
    [InlineData("/uat/{id}/{n}", "a", 2)]
    [InlineData("/uat")]
    public void Argument_values_pick_the_overload_they_fit(string expected, params object[] args)
    {
        Assert.Equal(expected, new Box(ExternalLanmerix | UAT).ByArgs("Get", args));
    }

    [Theory]
    [InlineData("/uat/{id}/{n}", typeof(string), typeof(int))]
    [InlineData("/uat")]
    public void Parameter_types_pick_the_overload(string expected, params Type[] types)
    {
        Assert.Equal(expected, new Box(ExternalLanmerix | UAT).ByTypes("Get", types));
    }

    [Theory]
    [InlineData("Plain")]
    [InlineData("Missing")]
    public void A_method_without_endpoint_is_refused(string name)
    {
        var box = new Box(ExternalLanmerix | UAT);

        Assert.Throws<InvalidOperationException>(() => box.ByArgs(name, "a"));
        Assert.Throws<InvalidOperationException>(() => box.ByTypes(name, typeof(string)));
    }

    [Fact]
    public void Every_endpoint_of_each_API_client_resolves_to_its_own_attribute()
    {
        // The lookup is overloaded, so the Type[] signature is named explicitly to reach the
        // protected instance method.
        var lookup = typeof(MagicBoxBase).GetMethod("GetAPIEndpointForMethod", BindingFlags.NonPublic | BindingFlags.Instance, [typeof(string), typeof(Type[])]);
        // LanmerixOpenBankingApi's constructor reads BuildData (the embedded Constants.json), which is not loaded here.
        MagicBoxBase[] clients =
        [
            new LanmerixApi(null, null, null, null, null),
            new LanmerixPushNotificationApi(null, null, null, null, null),
        ];

        foreach (var client in clients)
        {
            // GetMethods returns public methods, including inherited ones, and keeps each one that
            // carries the attribute.
            var methods = client.GetType().GetMethods().Where(m => m.IsDefined(typeof(APIEndpointAttribute))).ToList();
            Assert.NotEmpty(methods);
            foreach (var m in methods)
            {
                // Passes each method's exact parameter types, so every overload must resolve to
                // itself and not to a sibling with the same name.
                var ep = (APIEndpointAttribute)lookup.Invoke(client, [m.Name, m.GetParameters().Select(p => p.ParameterType).ToArray()]);
                Assert.Equal(m.GetCustomAttribute<APIEndpointAttribute>().Endpoint, ep.Endpoint);
            }
        }
    }

    [Theory]
    [InlineData("/my/products/creditcards/{productId}/transactions", "/my/products/creditcards/12/transactions")]
    [InlineData("/a/{productId}/b/{id}", "/a/12/b/x+y%2F%7B1%7D")]
    [InlineData("/my/products", "/my/products")]
    [InlineData("/a/{", "/a/{")]
    public void FormatEndpoint_puts_each_url_encoded_value_in_its_placeholder(string endpoint, string expected)
    {
        Assert.Equal(expected, Box.Format(endpoint, new Dictionary<string, string> { ["productId"] = "12", ["id"] = "x y/{1}" }));
    }

    [Theory]
    [InlineData("/a/{productId", typeof(FormatException))]
    [InlineData("/a/{other}", typeof(FormatException))]
    [InlineData("", typeof(ArgumentNullException))]
    public void FormatEndpoint_refuses_unclosed_or_undescribed_placeholders(string endpoint, Type exception)
    {
        Assert.Throws(exception, () => Box.Format(endpoint, new Dictionary<string, string> { ["productId"] = "12" }));
    }

    // A server answering each request with the next status in turn (the last one repeats).
    class Server(params HttpStatusCode[] codes) : HttpMessageHandler
    {
        /// <summary>
        /// Counts the requests served. Math.Min clamps the index, so with codes (500, 200) the
        /// first request gets 500, the second 200 and the third min(2, 1) = 1, which is 200 again.
        /// </summary>
        int requests;
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token)
            => Task.FromResult(new HttpResponseMessage(codes[Math.Min(requests++, codes.Length - 1)]) { Content = new StringContent("{}") });
    }

    static ISecurityProviderResolver Security()
    {
        // The base URLs come from the embedded Constants.json; encryption passes the body through.
        BuildData.Load<LanmerixBuildDataJson, LanmerixBuildConstants>();
        // Every call on the resolver yields a provider stub whose Encrypt returns its first
        // argument unchanged; the handler returns null for the provider's other members.
        return Stub.Of<ISecurityProviderResolver>((_, _) => Stub.Of<ISecurityProvider>((name, args) => name == "Encrypt" ? Task.FromResult((string)args[0]) : null));
    }

    [Theory]
    [InlineData(HttpStatusCode.OK, true)]
    [InlineData(HttpStatusCode.BadRequest, false)]
    public async Task The_notification_preference_counts_as_saved_only_when_the_server_takes_it(HttpStatusCode code, bool saved)
    {
        var api = new LanmerixPushNotificationApi(new Server(code), Stub.Of<IPlatformService>(), Security(), Stub.Of<IBearerTokenStorage>(), new DefaultMessengerHub());

        Assert.Equal(saved, await api.PostNotificationPreference(NotificationPreference.On));
    }

    [Fact]
    public async Task A_server_error_on_a_GET_is_not_served_again_from_the_cache()
    {
        // The first GetContactDetails receives 500 and the second receives 200. A response on the
        // second call shows that a new request was sent and that the failure was not cached.
        var api = new LanmerixApi(new Server(HttpStatusCode.InternalServerError, HttpStatusCode.OK), Stub.Of<IPlatformService>(), new DefaultMessengerHub(), Stub.Of<IBearerTokenStorage>(), Security());

        Assert.False((await api.GetContactDetails()).HasResponse);
        Assert.True((await api.GetContactDetails()).HasResponse);
    }
}
