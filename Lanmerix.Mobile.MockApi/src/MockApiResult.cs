using System;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.MockApi;

/// <summary>
/// Builds canned results: a 200 success, or a failure with the given status.
/// </summary>
public static class MockApiResult
{
    public static IApiResult<T> Success<T>(T response) => new MockApiResult<T>(response);

    public static IApiResult<T> Error<T>(ResultStatus status = ResultStatus.ApiError) => new MockApiResult<T>(status);
}

/// <summary>
/// A canned reply with its HTTP status code and the seconds the mock waits before giving it. A 2xx
/// code is a success; 500 is a server error, 503 maintenance, anything else an API error.
/// </summary>
public class MockApiResult<T> : IApiResult<T>, IMockApiResult
{
    public MockApiResult(T response, int statusCode = 200, int delaySeconds = 0)
    {
        Response = response;
        StatusCode = statusCode;
        DelaySeconds = delaySeconds;
        Status = statusCode switch
        {
            >= 200 and < 300 => ResultStatus.ApiResult,
            500 => ResultStatus.ServerError,
            503 => ResultStatus.Maintenance,
            _ => ResultStatus.ApiError
        };
        // An error reply that carries a body (such as a 422) still has a response to read.
        HasResponse = IsApiResult || response != null;
    }

    internal MockApiResult(ResultStatus status)
    {
        Status = status;
    }

    public int? StatusCode { get; }

    public bool HasResponse { get; }

    public T Response { get; }

    public bool IsApiResult => Status == ResultStatus.ApiResult;

    public ResultStatus Status { get; }

    public ApiError Error => null;

    public DateTime TimeStamp { get; } = DateTime.UtcNow;

    public int DelaySeconds { get; }
}
