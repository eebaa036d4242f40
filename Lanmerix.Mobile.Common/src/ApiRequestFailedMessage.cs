/*
 * Carries the ResultStatus of a failed request; the constructor rejects ResultStatus.ApiResult
 * with ArgumentOutOfRangeException, so FailureReason always holds some other status.
 */
using System;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common
{
    public class ApiRequestFailedMessage
    {
        public ApiRequestFailedMessage(ResultStatus status)
        {
            if (status == ResultStatus.ApiResult)
            {
                throw new ArgumentOutOfRangeException(nameof(status));
            }

            FailureReason = status;
        }

        public ResultStatus FailureReason { get; }
    }
}
