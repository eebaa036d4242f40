/*
 * Checks scenarios and mock-account switches on a MockSolretixApi and a MockLanmerixApi that share
 * one ScenarioApplier and one messenger hub. xUnit builds a new instance per test, so this state
 * does not carry between tests. Outage scenarios fail calls and report through
 * ApiRequestFailedMessage until DefaultScenario. Logging in with test credentials switches the
 * account for both APIs, and other scenarios add a saved card or a post-dated payment.
 */
using System.Reflection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.MockApi;
using Lanmerix.Mobile.MockApi.Scenarios;
using Lanmerix.Mobile.MockApi.Solretix;

namespace Lanmerix.Mobile.Tests.MockApi;

public class ScenarioTests
{
    readonly DefaultMessengerHub messenger = new();
    readonly ScenarioApplier applier = new();
    readonly MockSolretixApi solretix;
    readonly MockLanmerixApi api;

    // Two mock APIs on one applier, as in the app: scenarios must change their shared state once.
    public ScenarioTests()
    {
        solretix = new MockSolretixApi(applier, messenger);
        api = new MockLanmerixApi(null, messenger, applier);
    }

    /// <summary>
    /// Each row pairs applying an outage with the status that calls then get; a global server error
    /// comes back as UnknownFailure.
    /// </summary>
    public static TheoryData<Action<IScenarioApplier>, ResultStatus> Outages => new()
    {
        { a => a.Apply(new UnderMaintenance()), ResultStatus.Maintenance },
        { a => a.Apply(new AppIsObsolete()), ResultStatus.AppIsObsolete },
        { a => a.Apply(new GlobalServerError()), ResultStatus.UnknownFailure },
    };

    [Theory, MemberData(nameof(Outages))]
    public async Task Outage_scenario_fails_every_call_and_tells_the_app_until_Default(Action<IScenarioApplier> apply, ResultStatus status)
    {
        var told = new List<ResultStatus>();
        // Collects every failure the API posts, so the exact count can be checked.
        messenger.Subscribe<ApiRequestFailedMessage>(m => told.Add(m.FailureReason));

        apply(applier);
        var failed = await api.GetProductDetails("1");
        applier.Apply(new DefaultScenario());
        var restored = await api.GetProductDetails("1");

        Assert.Equal(status, failed.Status);
        Assert.False(failed.IsApiResult);
        // Exactly one message: the failed call reports, and the call after DefaultScenario does
        // not.
        Assert.Equal(new[] { status }, told);
        Assert.True(restored.IsApiResult);
    }

    [Theory]
    [InlineData(1, 11000, SummaryState.UpToDate)]
    [InlineData(2, 9900, SummaryState.UpToDate)]
    [InlineData(3, 12500, SummaryState.Closed)]
    [InlineData(5, 7000, SummaryState.Reinstatement)]
    [InlineData(9, 888888, SummaryState.Reinstatement)]
    [InlineData(10, 10000, SummaryState.UpToDate)]
    public async Task Login_with_test_credentials_switches_to_that_mock_account(int account, int balance, SummaryState status)
    {
        // CreateTestCredentials(n) selects mock account n; the login itself must still succeed.
        Assert.True((await api.Login(AccountCredentials.CreateTestCredentials(account))).IsApiResult);

        var details = (await api.GetProductDetails("1")).Response;
        Assert.Equal(balance, details.CurrentBalance);
        Assert.Equal(status, details.Status);
    }

    [Fact]
    public async Task Only_mock_accounts_1_to_10_exist()
    {
        // The out-of-range account surfaces wrapped in TargetInvocationException, as an exception
        // thrown from a method called through reflection does.
        var e = await Assert.ThrowsAsync<TargetInvocationException>(() => api.Login(AccountCredentials.CreateTestCredentials(0)));
        Assert.IsType<ArgumentOutOfRangeException>(e.InnerException);
    }

    [Fact]
    public async Task Account_switch_reaches_every_registered_mock_api()
    {
        await api.Login(AccountCredentials.CreateTestCredentials(2));
        // Account 2's APR, 37.5, reaches the Solretix mock even though only the Lanmerix mock
        // logged in; account 3 makes the same call fail.
        Assert.Equal(37.5, (await solretix.GetAPR()).Response);
        await api.Login(AccountCredentials.CreateTestCredentials(3));
        Assert.False((await solretix.GetAPR()).IsApiResult);
    }

    [Fact]
    public async Task HasRegisteredPaymentCard_adds_card_1234_expiring_01_25()
    {
        // The card list is empty before the scenario, so the one card found afterwards comes from
        // it.
        Assert.Empty((await api.GetPaymentCards("1")).Response);
        applier.Apply(new HasRegisteredPaymentCard());

        var card = Assert.Single((await api.GetPaymentCards("1")).Response);
        Assert.Equal(("1234", "01", "25"), (card.CardDigits, card.ExpiryMonth, card.ExpiryYear));
    }

    [Fact]
    public async Task ExistingPdp_schedules_a_50_pound_payment_a_month_ahead()
    {
        Assert.Empty((await api.GetPaymentPostDated("1")).Response);
        applier.Apply(new ExistingPdp());

        var pdp = Assert.Single((await api.GetPaymentPostDated("1")).Response);
        // Amount 5000 is the £50 payment, dated one month from today.
        Assert.Equal((5000, DateTime.Today.AddMonths(1)), (pdp.Amount, pdp.Date));
    }
}
