/*
 * Outcome results whose numeric values are HTTP status codes.
 */
namespace Lanmerix.Mobile.Common.Domain.ECommerce;

public enum PostStepUpRequestOutcomeResult
{
    Success = 200,
    AlreadyActedUpon = 409,
    Expired = 410,
    NotFound = 403,
    Failed = 500,
    BadRequest = 400
}
