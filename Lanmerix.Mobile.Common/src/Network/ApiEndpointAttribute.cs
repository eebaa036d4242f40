/*
 * Declares method attributes that describe an API endpoint: its API definition, path, HTTP method,
 * bearer and secure-messaging needs, accept headers, cache flags and a timeout. The base attribute
 * has four constructors, and every one chains to the first, which sets the defaults of GET and no
 * bearer; the other overloads then overwrite Method, RequiresBearer or both. Four subclasses fix
 * the API definition to a flag combination of one external API with Production. They are marked
 * Conditional on RELEASE_PRODUCTION, so their uses are only emitted into metadata where that
 * symbol is defined.
 */
using System.Diagnostics;

namespace Lanmerix.Mobile.Common.Network;

/// <summary>
/// AllowMultiple lets one method carry several endpoint attributes at once, for example a base
/// attribute next to one of the production subclasses.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class APIEndpointAttribute : Attribute
{
	public APIDefinitionIdentifier APIDefinition { get; }
	/// <summary>
	/// Endpoint is the only property with a setter, so it can be replaced after construction; all
	/// the others are fixed by the constructor.
	/// </summary>
	public string Endpoint { get; set; }
	public APIDefinitionHttpMethod Method { get; }
	public bool RequiresBearer { get; }
	public bool ShouldUseSecureMessaging { get; }
	public bool ShouldAddAcceptHeaders { get; }
	public bool PreserveCache { get; }
	public int Timeout { get; }
	public bool DoNotCache { get; }

	/// <summary>
	/// Every other constructor, including those of the subclasses, passes through here, so Method
	/// starts as GET and RequiresBearer starts as false unless a later assignment changes them.
	/// </summary>
	public APIEndpointAttribute(
		APIDefinitionIdentifier apiDefinition,
		string endpoint,
		bool shouldUseSecureMessaging = false,
		bool shouldAddAcceptHeaders = true,
		bool preserveCache = false,
		int timeout = 0,
		bool doNotCache = false)
	{
		APIDefinition = apiDefinition;
		Endpoint = endpoint;
		Method = APIDefinitionHttpMethod.Get;
		RequiresBearer = false;
		ShouldUseSecureMessaging = shouldUseSecureMessaging;
		ShouldAddAcceptHeaders = shouldAddAcceptHeaders;
		PreserveCache = preserveCache;
		Timeout = timeout;
		DoNotCache = doNotCache;
	}

	/// <summary>
	/// Here a third positional bool means requiresBearer, while in the first constructor it means
	/// shouldUseSecureMessaging; named arguments make the intended meaning explicit at the call
	/// site.
	/// </summary>
	public APIEndpointAttribute(APIDefinitionIdentifier apiDefinition,
		string endpoint,
		bool requiresBearer,
		bool shouldUseSecureMessaging = false,
		bool shouldAddAcceptHeaders = true,
		bool preserveCache = false,
		int timeout = 0,
		bool doNotCache = false) : this(apiDefinition, endpoint, shouldUseSecureMessaging, shouldAddAcceptHeaders, preserveCache, timeout, doNotCache)
	{
		// This runs after the chained constructor has set RequiresBearer to false, so the caller's
		// value wins.
		RequiresBearer = requiresBearer;
	}

	public APIEndpointAttribute(APIDefinitionIdentifier apiDefinition,
		string endpoint,
		APIDefinitionHttpMethod method,
		bool shouldUseSecureMessaging = false,
		bool shouldAddAcceptHeaders = true,
					bool preserveCache = false,
		int timeout = 0,
		bool doNotCache = false) : this(apiDefinition, endpoint, shouldUseSecureMessaging, shouldAddAcceptHeaders, preserveCache, timeout, doNotCache)
	{
		// This overwrites the GET default that the chained constructor set.
		Method = method;
	}


	public APIEndpointAttribute(APIDefinitionIdentifier apiDefinition,
		string endpoint,
		APIDefinitionHttpMethod method,
		bool requiresBearer,
		bool shouldUseSecureMessaging = false,
		bool shouldAddAcceptHeaders = true,
		bool preserveCache = false,
		int timeout = 0,
		bool doNotCache = false) : this(apiDefinition, endpoint, shouldUseSecureMessaging, shouldAddAcceptHeaders, preserveCache, timeout, doNotCache)
	{
		// Both values overwrite the defaults that the chained constructor set, so RequiresBearer
		// is false and Method is GET only when the caller passes those values.
		Method = method;
		RequiresBearer = requiresBearer;
	}
}

/// <summary>
/// When RELEASE_PRODUCTION is not defined where this attribute is applied, the compiler drops the
/// application, so reflection finds no production endpoint on that method.
/// </summary>
[Conditional("RELEASE_PRODUCTION")]
public class APIProductionMainEndpointAttribute : APIEndpointAttribute
{
	/// <summary>
	/// A const is needed because a field can't be referenced in a base constructor call; the value
	/// is the bitwise OR of two flags.
	/// </summary>
	private const APIDefinitionIdentifier Identifier = APIDefinitionIdentifier.ExternalLanmerix | APIDefinitionIdentifier.Production;

	/// <summary>
	/// Of the four subclasses, only this one exposes shouldAddAcceptHeaders, preserveCache and
	/// doNotCache to callers.
	/// </summary>
	public APIProductionMainEndpointAttribute(
		string endpoint,
		bool shouldUseSecureMessaging = false,
		bool shouldAddAcceptHeaders = true,
		bool preserveCache = false,
		int timeout = 0,
		bool doNotCache = false) : base(Identifier, endpoint, shouldUseSecureMessaging, shouldAddAcceptHeaders, preserveCache, timeout, doNotCache)
	{
	}
	
	public APIProductionMainEndpointAttribute(string endpoint,
		bool requiresBearer,
		bool shouldUseSecureMessaging = false,
		bool shouldAddAcceptHeaders = true,
		bool preserveCache = false,
		int timeout = 0,
		bool doNotCache = false) : base(Identifier, endpoint, requiresBearer, shouldUseSecureMessaging, shouldAddAcceptHeaders, preserveCache, timeout, doNotCache)
	{
	}
	
	public APIProductionMainEndpointAttribute(string endpoint,
		APIDefinitionHttpMethod method,
		bool shouldUseSecureMessaging = false,
		bool shouldAddAcceptHeaders = true,
		bool preserveCache = false,
		int timeout = 0,
		bool doNotCache = false) : base(Identifier, endpoint, method, shouldUseSecureMessaging, shouldAddAcceptHeaders, preserveCache, timeout, doNotCache)
	{
	}
	
	public APIProductionMainEndpointAttribute(string endpoint,
		APIDefinitionHttpMethod method,
		bool requiresBearer,
		bool shouldUseSecureMessaging = false,
		bool shouldAddAcceptHeaders = true,
		bool preserveCache = false,
		int timeout = 0,
		bool doNotCache = false) : base(Identifier, endpoint, method, requiresBearer, shouldUseSecureMessaging, shouldAddAcceptHeaders,
		preserveCache, timeout, doNotCache)
	{
	}
}

[Conditional("RELEASE_PRODUCTION")]
public class APIProductionSecurityEndpointAttribute : APIEndpointAttribute
{
	private const APIDefinitionIdentifier Identifier = APIDefinitionIdentifier.ExternalSecurity | APIDefinitionIdentifier.Production;

	/// <summary>
	/// Accept headers are always on and preserveCache is always off; doNotCache is left at its base
	/// default of false.
	/// </summary>
	public APIProductionSecurityEndpointAttribute(
		string endpoint,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier, endpoint, shouldUseSecureMessaging, true, false, timeout)
	{
	}

	public APIProductionSecurityEndpointAttribute(string endpoint,
		bool requiresBearer,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier, endpoint, requiresBearer, shouldUseSecureMessaging, true, false, timeout)
	{
	}

	/// <summary>
	/// The method overload starts from the same fixed header and cache values, then replaces the
	/// GET default with the given method.
	/// </summary>
	public APIProductionSecurityEndpointAttribute(string endpoint,
		APIDefinitionHttpMethod method,

		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier, endpoint, method, shouldUseSecureMessaging, true, false, timeout)
	{
	}

	public APIProductionSecurityEndpointAttribute(string endpoint,
		APIDefinitionHttpMethod method,
		bool requiresBearer,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier, endpoint, method, requiresBearer, shouldUseSecureMessaging, true, false, timeout)
	{
	}
}

[Conditional("RELEASE_PRODUCTION")]
public class APIProductionPushEndpointAttribute : APIEndpointAttribute
{
	/// <summary>
	/// This is the same pattern as the other subclasses, with push notifications as the external
	/// API.
	/// </summary>
	private const APIDefinitionIdentifier Identifier = APIDefinitionIdentifier.ExternalPushNotification | APIDefinitionIdentifier.Production;

	public APIProductionPushEndpointAttribute(
		string endpoint,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier, endpoint, shouldUseSecureMessaging, true, false, timeout)
	{
	}

	public APIProductionPushEndpointAttribute(string endpoint,
		bool requiresBearer,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier, endpoint, requiresBearer, shouldUseSecureMessaging, true, false, timeout)
	{
	}

	public APIProductionPushEndpointAttribute(string endpoint,
		APIDefinitionHttpMethod method,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier, endpoint, method, shouldUseSecureMessaging, true, false, timeout)
	{
	}

	public APIProductionPushEndpointAttribute(string endpoint,
		APIDefinitionHttpMethod method,
		bool requiresBearer,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier, endpoint, method, requiresBearer, shouldUseSecureMessaging, true, false, timeout)
	{
	}
}

[Conditional("RELEASE_PRODUCTION")]
public class APIProductionOpenBankingEndpointAttribute : APIEndpointAttribute
{
	/// <summary>
	/// As with security and push, callers can only choose the path, method, bearer, secure
	/// messaging and timeout.
	/// </summary>
	private const APIDefinitionIdentifier Identifier = APIDefinitionIdentifier.ExternalOpenBanking | APIDefinitionIdentifier.Production;

	public APIProductionOpenBankingEndpointAttribute(
		string endpoint,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier, endpoint, shouldUseSecureMessaging, true, false, timeout)
	{ }

	public APIProductionOpenBankingEndpointAttribute(string endpoint,
		bool requiresBearer,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier,
		endpoint, requiresBearer, shouldUseSecureMessaging, true, false, timeout)
	{ }

	public APIProductionOpenBankingEndpointAttribute(string endpoint,
		APIDefinitionHttpMethod method,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier,
		endpoint, method, shouldUseSecureMessaging,
		true,
		false, timeout)
	{ }

	public APIProductionOpenBankingEndpointAttribute(string endpoint,
		APIDefinitionHttpMethod method,
		bool requiresBearer,
		bool shouldUseSecureMessaging = false,
		int timeout = 0) : base(Identifier,
		endpoint, method,
		requiresBearer,
		shouldUseSecureMessaging,
		true, false, timeout)
	{ }
}
