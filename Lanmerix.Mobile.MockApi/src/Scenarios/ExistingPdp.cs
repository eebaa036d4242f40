/*
 * Marker scenario that adds one post-dated payment to the shared state.
 */
namespace Lanmerix.Mobile.MockApi.Scenarios;

public class ExistingPdp : Scenario
{
}
