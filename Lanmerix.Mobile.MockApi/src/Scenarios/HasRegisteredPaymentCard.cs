/*
 * Marker scenario that adds one registered payment card to the shared state.
 */
namespace Lanmerix.Mobile.MockApi.Scenarios;

public class HasRegisteredPaymentCard : Scenario
{
}
