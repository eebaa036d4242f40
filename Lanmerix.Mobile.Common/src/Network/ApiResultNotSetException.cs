/*
 * Exception raised when an API result has no response, such as a failure, a cancellation or an API
 * error. It records the expected result type, HTTP status, result status and request id.
 */
namespace Lanmerix.Mobile.Common.Network;

/// <summary>
/// Custom exception type to indicate that an ApiResult<> does not have a response
/// </summary>
public class ApiResultNotSetException : Exception
{
    public Type ResultType { get; }
    public int? HttpStatusCode { get; }
    public ResultStatus Status { get; }
    public string RequestId { get; }

    /// <summary>
    /// No message is passed to the base, so Message holds the default text, and the details are
    /// only in the properties.
    /// </summary>
    public ApiResultNotSetException(Type resultType, int? code, ResultStatus status, string requestId)
    {
        this.ResultType = resultType;
        this.HttpStatusCode = code;
        this.Status = status;
        this.RequestId = requestId;
    }
    
    /// <summary>
    /// RequestId is null whenever the result carries no ApiError.
    /// </summary>
    public static ApiResultNotSetException FromApiResult<T>(IApiResult<T> apiResult) =>
        new(typeof(T), apiResult.StatusCode, apiResult.Status, apiResult.Error?.RequestId);

    /// <summary>
    /// This override replaces the default output, so the stack trace does not appear in ToString.
    /// </summary>
    public override string ToString() =>
        $"ApiResultNotSetException for {ResultType?.Name} (HTTP status {HttpStatusCode}, reason {Status})";
}
