using System;

namespace Lanmerix.Mobile.Common.Network;

/// <summary>
/// Result of one API call; the transport outcome and the decoded body are reported separately, so
/// check Status and HasResponse before reading Response.
/// </summary>
public interface IApiResult<out T> {
    int? StatusCode { get; }

    bool HasResponse { get; }
    T Response { get; }
    bool IsApiResult { get; }

    /// <summary>
    /// Status says which kind of outcome this was; Error carries the server's detail when the
    /// status is ApiError.
    /// </summary>
    ResultStatus Status { get; }
    ApiError Error { get; }

    /// <summary>
    /// When the result was produced, for callers that judge how fresh it is.
    /// </summary>
    DateTime TimeStamp { get; }
}

public enum ResultStatus {
    /// <summary>
    /// HTTP code 200, request was successful
    /// </summary>
    ApiResult,

    /// <summary>
    /// HTTP codes 400 or 404, request was semantically incorrect.
    ///
    /// The server has accepted the request, but an error
    /// occurred when trying to fulfil it.
    ///
    /// For example, this could be HTTP 400, for form validation
    /// exceptions, or 404 if reference not found
    /// </summary>
    ApiError,

    # region Local error handling

    /// <summary>
    /// No network connection
    /// </summary>
    NoConnection,

    /// <summary>
    /// Server error, between codes 500 and 599
    /// </summary>
    ServerError,

    /// <summary>
    /// HTTP code 503, server is down for maintenance
    /// </summary>
    Maintenance,

    /// <summary>
    /// HTTP code x, server doesn't support this version of the app
    /// </summary>
    AppIsObsolete,

    /// <summary>
    /// Bearer token expired, attempt to refresh
    /// </summary>
    BearerTokenExpired,

    /// <summary>
    /// Mysterious failure, this shouldn't happen because we've thought of every possible
    /// way, but you never know
    /// </summary>
    UnknownFailure,

    #endregion

    /// <summary>
    /// The request was cancelled before finishing, so it sits outside both server and local error
    /// handling.
    /// </summary>
    Cancelled
}
