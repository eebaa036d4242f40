/*
 * Marker scenario that sets every registered API's override to AppIsObsolete.
 */
namespace Lanmerix.Mobile.MockApi.Scenarios;

public class AppIsObsolete : Scenario
{
}
