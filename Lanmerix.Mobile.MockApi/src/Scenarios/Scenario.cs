/*
 * Base type for scenarios; ScenarioApplier dispatches each one by its exact type.
 */
namespace Lanmerix.Mobile.MockApi.Scenarios;

public abstract class Scenario
{
}
