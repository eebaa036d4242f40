using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Network;

/// <summary>
/// Turns a result without a response into an ApiResultNotSetException, so callers get either data
/// or an exception.
/// </summary>
public static class ApiResultExtension
{
	/// <summary>
	/// Await task and get API result.
	/// </summary>
	/// <typeparam name="T">Response data type.</typeparam>
	/// <param name="task">API request task.</param>
	/// <returns>Response data object.</returns>
	public static async Task<T> TryGetResult<T>(this Task<IApiResult<T>> task)
	{
		if (task == null)
		{
			throw new ArgumentNullException(nameof(task));
		}

		var result = await task;
		if (result == null)
			throw new NullReferenceException("TryGetResult: API result is null");
		if (!result.HasResponse)
		{
			throw ApiResultNotSetException.FromApiResult(result);
		}

		return result.Response;
	}
	
	/// <summary>
	/// Throws NullReferenceException when apiResult is null, since it is not checked.
	/// </summary>
	public static T TryGetResult<T>(this IApiResult<T> apiResult)
	{
		if (!apiResult.HasResponse)
		{
			throw ApiResultNotSetException.FromApiResult(apiResult);
		}
		return apiResult.Response;
	}
}
