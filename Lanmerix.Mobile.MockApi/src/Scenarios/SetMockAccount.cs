/*
 * Carries the mock account number, 1 to 10, for ScenarioApplier.
 */
namespace Lanmerix.Mobile.MockApi.Scenarios;

public class SetMockAccount : Scenario
{
	public int Account { get; }

	public SetMockAccount(int account)
	{
		Account = account;
	}
}
