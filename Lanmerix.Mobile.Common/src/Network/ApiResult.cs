using System.Net.Http;

namespace Lanmerix.Mobile.Common.Network;

/// <summary>
/// Decoded API result with status code, response content and models.
/// </summary>
/// <typeparam name="T">Expected response type</typeparam>
internal struct ApiResult<T> : IApiResult<T>
{
	/// <summary>
	/// A struct, so copies share OriginalResponse but not the other fields.
	/// </summary>
	private readonly T result;
	
	public ApiResult(HttpResponseMessage response, T result)
	{
		// A success result must keep its response; the failure constructors accept null.
		if (response == null)
		{
			throw new ArgumentNullException(nameof(response));
		}

		this.Status = ResultStatus.ApiResult;
		this.result = result;
		this.OriginalResponse = response;
		this.HasResponse = true;
		this.Error = null;
		this.TimeStamp = DateTime.UtcNow;
	}
	
	/// <summary>
	/// Keeps the original response and gives a new success with a fresh TimeStamp, for example
	/// after mapping the model.
	/// </summary>
	public ApiResult<TNew> WithResult<TNew>(TNew result)
		=> new ApiResult<TNew>(this.OriginalResponse, result);

	/// <summary>
	/// Always reports ApiError, whatever status the source result held.
	/// </summary>
	public ApiResult<TNew> WithFailure<TNew>() =>
		ApiResult<TNew>.Failure(ResultStatus.ApiError, this.OriginalResponse);

	private ApiResult(ResultStatus failureReason, HttpResponseMessage response, CancellationToken cancellationToken = default)
	{
		this.Status = failureReason;
		this.OriginalResponse = response;
		this.result = default(T);
		// Failure and cancelled results never count as having a response.
		this.HasResponse = false;
		this.Error = null;
		this.TimeStamp = DateTime.UtcNow;
	}
	
	private ApiResult(ApiError error, HttpResponseMessage response)
	{
		this.Status = ResultStatus.ApiError;
		this.OriginalResponse = response;
		this.result = default(T);
		this.HasResponse = false;
		this.Error = error;
		this.TimeStamp = DateTime.UtcNow;
	}
	
	/// <summary>
	/// Uses the default token, so HasResponse is false.
	/// </summary>
	public static ApiResult<T> Failure(ResultStatus failureReason, HttpResponseMessage response = null)
		=> new ApiResult<T>(failureReason, response);

	public static ApiResult<T> ApiError(ApiError error, HttpResponseMessage response = null) =>
		new ApiResult<T>(error, response);

	/// <summary>
	/// HasResponse stays false whether or not the passed token is cancelled.
	/// </summary>
	public static ApiResult<T> OperationCancel(HttpResponseMessage response = null,
		CancellationToken cancellationToken = default) =>
		new ApiResult<T>(ResultStatus.Cancelled, response, cancellationToken);

	/// <summary>
	/// Easily check if result is ApiResult or not.
	/// </summary>
	public bool IsApiResult => Status == ResultStatus.ApiResult;

	/// <summary>
	/// Gets the time the result was created at
	/// </summary>
	/// <remarks>
	/// This can be useful to work out how old the result is (assuming Clock has not been changed on the phone !)
	/// e.g. Display to the user how long ago their data was retrieved
	/// </remarks>
	public DateTime TimeStamp { get; }

	/// <summary>
	/// Result code.
	/// </summary>
	public ResultStatus Status { get; }


	/// <summary>
	/// HTTP status code.
	/// </summary>
	public int? StatusCode => (int?)OriginalResponse?.StatusCode;

	/// <summary>
	/// Original HTTP response message.
	/// </summary>
	public HttpResponseMessage OriginalResponse { get; }

	/// <summary>
	/// API Error object
	/// </summary>
	public ApiError Error { get; }

	/// <summary>
	/// Gets if whether the response object result was set
	/// </summary>
	/// <remarks>
	/// this is currently the indicator of whether we got a result from the server, or if there was
	/// a non-200 response from the server or if the request was never made (e.g. internet connection unavailable, deserialisation error etc.)
	/// </remarks>
	public bool HasResponse { get; }

	/// <summary>
	/// Response data.
	/// </summary>
	public T Response => this.result;
}
