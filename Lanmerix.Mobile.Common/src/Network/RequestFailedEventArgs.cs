/*
 * Event data for a failed request, holding the reason and an optional request id.
 */
using System;

namespace Lanmerix.Mobile.Common.Network;

public class RequestFailedEventArgs : EventArgs
{
	public ResultStatus FailureReason { get; }

    public string RequestId { get; }

    public RequestFailedEventArgs(ResultStatus failureReason, string requestId = null)
    {
	    // ApiResult is rejected because it is the status that a successful result carries.
	    if (failureReason == ResultStatus.ApiResult)
	    {
		    throw new ArgumentOutOfRangeException(nameof(failureReason));
	    }

	    FailureReason = failureReason;
	    RequestId = requestId;
    }
  }
