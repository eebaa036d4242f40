/*
 * Marker scenario that sets every registered API's override to UnknownFailure.
 */
namespace Lanmerix.Mobile.MockApi.Scenarios;

public class GlobalServerError : Scenario
{
}
