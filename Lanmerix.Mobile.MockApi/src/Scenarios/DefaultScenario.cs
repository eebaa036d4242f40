/*
 * Marker scenario that installs a shared MockAccount1 and clears all overrides.
 */
namespace Lanmerix.Mobile.MockApi.Scenarios;

public class DefaultScenario : Scenario
{
}
