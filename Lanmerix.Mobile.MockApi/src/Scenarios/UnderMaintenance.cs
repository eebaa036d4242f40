/*
 * Marker scenario that sets every registered API's override to Maintenance.
 */
namespace Lanmerix.Mobile.MockApi.Scenarios;

public class UnderMaintenance : Scenario
{
}
